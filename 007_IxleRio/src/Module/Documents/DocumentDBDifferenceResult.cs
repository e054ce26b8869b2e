/*
 * Holds the outcome of a document database comparison as three lists of row dictionaries keyed by
 * column names such as MAN_MODEL and MAN_VER, filled by DocumentDifference. In UpdateDocuments,
 * MAN_VER holds "old→new" rather than a single version. The helpers split updated rows into
 * upgrades and downgrades by converting both sides of that string with ConvertAlphabetToInt, and
 * list the MAN_MODEL values of one category.
 */
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.Documents
{
	public class DocumentDBDifferenceResult
	{
		/// <summary>
		/// 削除対象の文書リスト
		/// </summary>
		public List<Dictionary<string, object>> DeleteDocuments = new List<Dictionary<string, object>>();

		/// <summary>
		/// 新規追加の文書リスト
		/// </summary>
		public List<Dictionary<string, object>> NewDocuments = new List<Dictionary<string, object>>();

		/// <summary>
		/// 更新対象の文書リスト
		/// </summary>
		public List<Dictionary<string, object>> UpdateDocuments = new List<Dictionary<string, object>>();

		/// <summary>
		/// 差分結果に1件でもある場合trueを返却する
		/// </summary>
		public bool CheckDiffExist()
		{
			// The nested checks reach false only when all three lists are empty; one row in any
			// list keeps the result true.
			bool result = true;
			if (DeleteDocuments.Count == 0)
			{
				if (NewDocuments.Count == 0)
				{
					if (UpdateDocuments.Count == 0)
					{
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 旧文書リストを取得する
		/// </summary>
		public List<Dictionary<string, object>> GetOldDocuments(bool reverse = false)
		{
			List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();

			//更新は指定したバージョンより小さいかを見る（例　B→C）
			foreach (var documentInfo in UpdateDocuments)
			{
				// Requires MAN_VER in the "old→new" form that DocumentDifference writes; a value
				// without '→' has no second element, and indexing it throws.
				string[] versionInfoArr = documentInfo["MAN_VER"].ToString().Split('→');
                int oldInt = IxleRioUtility.ConvertAlphabetToInt(versionInfoArr[0]);
                int newInt = IxleRioUtility.ConvertAlphabetToInt(versionInfoArr[1]);
                // Keeps rows whose left value converts higher than the right one. Rows whose
                // values convert equal appear neither here nor in GetUpdateDocuments.
                if (oldInt > newInt)
				{
					result.Add(documentInfo);
				}
			}
			return result;
		}

		/// <summary>
		/// 更新文書リストを取得する
		/// </summary>
		public List<Dictionary<string, object>> GetUpdateDocuments()
		{
			List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();

			//更新は指定したバージョンより大きいかを見る（例　B→C）
			foreach (var documentInfo in UpdateDocuments)
			{
				string[] versionInfoArr = documentInfo["MAN_VER"].ToString().Split('→');
                int oldInt = IxleRioUtility.ConvertAlphabetToInt(versionInfoArr[0]);
                int newInt = IxleRioUtility.ConvertAlphabetToInt(versionInfoArr[1]);
                // The mirror of GetOldDocuments: keeps only rows whose right value converts higher
                // than the left one.
                if (oldInt < newInt)
				{
					result.Add(documentInfo);
				}
			}
			return result;
		}

		public List<string> GetResultTypeDocumentNumberList(CommonConstants.DocumentDBDiffResultType documentDBDiffResultType)
		{
			List<string> documentNumberInfoList = new List<string>();

			List<Dictionary<string, object>> documentInfoList = new List<Dictionary<string, object>>();
			// An enum value not handled here leaves the list empty, so an empty number list is
			// returned.
			switch (documentDBDiffResultType)
			{
				case CommonConstants.DocumentDBDiffResultType.DeleteDocument:
					documentInfoList = this.DeleteDocuments;
					break;
				case CommonConstants.DocumentDBDiffResultType.NewDocument:
					documentInfoList = this.NewDocuments;
					break;
				case CommonConstants.DocumentDBDiffResultType.UpdateDocument:
					documentInfoList = this.UpdateDocuments;
					break;
				default:
					break;
			}

			foreach (var documentInfo in documentInfoList)
			{
				// Returns MAN_MODEL values in the order the rows are stored; for UpdateDocuments
				// these come from the target-side rows.
				documentNumberInfoList.Add(documentInfo["MAN_MODEL"].ToString());
			}
			return documentNumberInfoList;
		}
    }
}
