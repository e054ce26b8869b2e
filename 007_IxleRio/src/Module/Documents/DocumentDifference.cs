/*
 * Compares TBL_MANUAL rows from two index databases chosen by a mode, matching rows by MAN_MODEL.
 * Rows found only on the base side become deletions and rows found only on the target side become
 * new documents. Rows on both sides with different MAN_VER values become updates, with MAN_VER
 * rewritten to "base→target". GetTargetDocumentDBDifferenceStatus runs this comparison for one
 * document number and reports which of the three lists it landed in.
 */
using System.Collections.Generic;
using IxleRio.Module.Common;
using IxleRio.Module.Db;

namespace IxleRio.Module.Documents
{
	public class DocumentDifference
	{

        /// <summary>
        /// 差分情報を取得する
        /// </summary>
        /// <param name="documentDBDiffMode">調査モード</param>
        /// <param name="documentNumber">調査対象の文書番号</param>
        /// <param name="baseRootPath">基準側のルートディレクトリ　CommonConstants.DocumentDBDiffMode.Comparison_Of_SelectDBの場合に使用</param>
        /// <param name="targetRootPath">ターゲット側のルートディレクトリ　CommonConstants.DocumentDBDiffMode.Comparison_Of_SelectDBの場合に使用</param>
		public DocumentDBDifferenceResult GetDocumentDifference(CommonConstants.DocumentDBDiffMode documentDBDiffMode, string documentNumber = "", string baseRootPath = "", string targetRootPath = "")
		{
			DocumentDBDifferenceResult documentDBDifferenceResult = new DocumentDBDifferenceResult();

			// Created with an empty root; the three fixed-path modes choose their database through
			// the access mode passed to IndexDbSelect.
			DatabaseManager localDatabaseManager = new DatabaseManager("");

			string documentListQuery = "";
			Dictionary<string, object> bindValues = null;
			// A blank number reads every row; otherwise the number is bound as a parameter, so
			// only rows with that MAN_MODEL are compared.
			if (string.IsNullOrWhiteSpace(documentNumber))
			{
				documentListQuery = "SELECT MAN_MODEL, MAN_VER, MAN_DISPLAY, MAN_TITLE, MAN_BOOK FROM TBL_MANUAL";
			}
			else
			{
				documentListQuery = "SELECT MAN_MODEL, MAN_VER, MAN_DISPLAY, MAN_TITLE, MAN_BOOK FROM TBL_MANUAL WHERE MAN_MODEL = @DOCUMENTNUMBER";
				bindValues = new Dictionary<string, object>()
				{
					{ "@DOCUMENTNUMBER", documentNumber }
				};
			}


			List<Dictionary<string, object>> baseDocuments = new List<Dictionary<string, object>>();
			List<Dictionary<string, object>> targetDocuments = new List<Dictionary<string, object>>();

			// A mode not listed here leaves both lists empty, so the result has no differences.
			switch (documentDBDiffMode)
			{
				case CommonConstants.DocumentDBDiffMode.Comparison_Of_LocalDB_And_ShareDB:
					baseDocuments = localDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.LocalPath);
					targetDocuments = localDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.SharePath);
					break;
				case CommonConstants.DocumentDBDiffMode.Comparison_Of_ShareDB_And_LocalDB:
					baseDocuments = localDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.SharePath);
					targetDocuments = localDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.LocalPath);
					break;
				case CommonConstants.DocumentDBDiffMode.Comparison_Of_ShareLocalDB_And_ShareDB:
					baseDocuments = localDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.ShareLocalPath);
					targetDocuments = localDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.SharePath);
					break;
				// This is the only mode that uses baseRootPath and targetRootPath, each opened
				// through its own DatabaseManager.
				case CommonConstants.DocumentDBDiffMode.Comparison_Of_SelectDB:
					DatabaseManager basedDatabaseManager = new DatabaseManager(baseRootPath);
					baseDocuments = basedDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.SelectRootPath);
					
					DatabaseManager targetDatabaseManager = new DatabaseManager(targetRootPath);
					targetDocuments = targetDatabaseManager.IndexDbSelect(documentListQuery.ToString(), bindValues, CommonConstants.DocumentDBAccessMode.SelectRootPath);
					break;
			}

			// Iterates backwards so RemoveAt does not shift rows that have not yet been visited.
			// Base-only rows are removed here, so the later version pass only sees rows that have
			// a target match.
			for (int i = baseDocuments.Count - 1; 0 <= i; i--)
			{
				Dictionary<string, object> baseDocumentInfo = baseDocuments[i];

				var targetDocumentInfo = GetDocumentInfo(targetDocuments, baseDocumentInfo["MAN_MODEL"].ToString());
                if (targetDocumentInfo == null)
                {
                    documentDBDifferenceResult.DeleteDocuments.Add(baseDocumentInfo);
                    baseDocuments.RemoveAt(i);
                }
            }
            // Matches against the base list after the first pass has trimmed it; the removed rows
            // were base-only and could not have matched a target row anyway.
            for (int i = targetDocuments.Count - 1; 0 <= i; i--)
            {
                Dictionary<string, object> targetDocumentInfo = targetDocuments[i];
                var baseDocumentInfo = GetDocumentInfo(baseDocuments, targetDocumentInfo["MAN_MODEL"].ToString());
                if (baseDocumentInfo == null)
                {
                    documentDBDifferenceResult.NewDocuments.Add(targetDocumentInfo);
                    targetDocuments.RemoveAt(i);
                }
            }
            
			// Every base row still present here has a target row with the same MAN_MODEL. Versions
			// are compared as exact strings, so "B" against "C" becomes "B→C".
			for (int i = baseDocuments.Count - 1; 0 <= i; i--)
			{
				Dictionary<string, object> baseDocumentInfo = baseDocuments[i];
				Dictionary<string, object> targetDocumentInfo = GetDocumentInfo(targetDocuments, baseDocumentInfo["MAN_MODEL"].ToString());
				if (targetDocumentInfo != null)
				{
					string baseDocumentVer = baseDocumentInfo["MAN_VER"].ToString();
					string targetDocumentVer = targetDocumentInfo["MAN_VER"].ToString();

					if (baseDocumentVer != targetDocumentVer)
					{
						object changeVersion = string.Format("{0}→{1}", baseDocumentVer, targetDocumentVer);
						// The target row is changed in place and stored, so an update entry
						// carries the target side's title, display and book values.
						targetDocumentInfo["MAN_VER"] = changeVersion;
						documentDBDifferenceResult.UpdateDocuments.Add(targetDocumentInfo);
					}
				}
			}
			return documentDBDifferenceResult;
		}

		/// <summary>
		/// Linear search that returns the first row whose MAN_MODEL matches, or null when none
		/// does; with duplicate MAN_MODEL values, later rows are never found.
		/// </summary>
		private Dictionary<string, object> GetDocumentInfo(List<Dictionary<string, object>> searchDocuments, string documentNumber)
		{
			Dictionary<string, object> result = null;

			for (int i = 0; i < searchDocuments.Count; i++)
			{
				Dictionary<string, object> targetDocumentInfo = searchDocuments[i];
				if (targetDocumentInfo["MAN_MODEL"].ToString() == documentNumber)
				{
					result = targetDocumentInfo;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// 文書の状態をDocumentDBの差分を参照して取得する
		/// </summary>
		public CommonConstants.SelectDocumentDBDiffStatus GetTargetDocumentDBDifferenceStatus(CommonConstants.DocumentDBDiffMode documentDBDiffMode, string documentNumber)
		{
			// NoChange is returned when the document appears in none of the lists: present on both
			// sides with equal versions, or absent from both.
			CommonConstants.SelectDocumentDBDiffStatus status = CommonConstants.SelectDocumentDBDiffStatus.NoChange;

			// No root paths are passed, so the SelectDB mode reaches its DatabaseManagers with
			// empty roots.
			DocumentDBDifferenceResult documentDBDifferenceResult = GetDocumentDifference(documentDBDiffMode, documentNumber);
			//差分の削除データから検索して存在していたら抜ける
			foreach (var documentInfo in documentDBDifferenceResult.DeleteDocuments)
			{
				// Deletions are checked first, then new documents, then updates; the first match
				// decides the status.
				if (documentInfo["MAN_MODEL"].ToString() == documentNumber)
				{
					status = CommonConstants.SelectDocumentDBDiffStatus.DeleteDocument;
					return status;
				}
			}
			//差分の新しい文書から検索して存在していたら抜ける
			foreach (var documentInfo in documentDBDifferenceResult.NewDocuments)
			{
				if (documentInfo["MAN_MODEL"].ToString() == documentNumber) 
				{
					status = CommonConstants.SelectDocumentDBDiffStatus.NewDocument;
					return status;
				}
			}
			//差分の更新文書から検索して存在していたら抜ける
			foreach (var documentInfo in documentDBDifferenceResult.UpdateDocuments)
			{
				if (documentInfo["MAN_MODEL"].ToString() == documentNumber)
				{
					status = CommonConstants.SelectDocumentDBDiffStatus.UpdateDocuments;
					return status;
				}
			}
			return status;
		}
    }
}
