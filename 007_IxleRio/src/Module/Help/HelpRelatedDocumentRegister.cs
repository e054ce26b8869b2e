/*
 * Rebuilds, in the local database, the tbl_related rows that link each help document to the other
 * help documents in other languages. The constructor reads the help document list once and builds
 * an OR condition over their numbers with matching parameters, which the check query and the
 * delete query both reuse. Execute checks that every help document exists in tbl_manual, deletes
 * the existing related rows for them, and inserts one row per ordered pair of documents. A failed
 * check or delete stops it before inserting.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using static IxleRio.Module.Common.CommonConst;

namespace IxleRio.Module.Help
{
	public class HelpRelatedDocumentRegister
	{
		private List<HelpDocument> _HelpInfoList;
		private List<string> _DocumentNoList;
		private string _SqlWhereOr = "";
		private Dictionary<string, object> _SqlWhereParameters = new Dictionary<string, object>();
		public HelpRelatedDocumentRegister()
		{
			_HelpInfoList = HelpDocumentStructEditor.GetInstance().GetHelpDocumentInfoList();
			_DocumentNoList = HelpDocumentStructEditor.GetInstance().GetDocumentNumberList();
			_SqlWhereOr = "man_model = @docNo0 ";
			// Index 0 is read directly, so an empty document number list throws. With three
			// numbers the clause becomes man_model = @docNo0 or man_model = @docNo1 or man_model =
			// @docNo2.
			_SqlWhereParameters.Add("@docNo0", _DocumentNoList[0]);
			for (int i = 1; i < _DocumentNoList.Count; i++)
			{
				_SqlWhereOr += "or man_model = @docNo" + i + " ";
				_SqlWhereParameters.Add("@docNo" + i, _DocumentNoList[i]);
			}
		}

		public void Execute()
		{
			IxleRioUtility.WriteApplicationLog("ヘルプドキュメントの関連言語データを登録します。");

			if (!CanRegistHelpRelatedDocument())
			{
				return;
			}
			if (!DeleteHelpRelatedData())
			{
				return;
			}
			// Insert failures are only logged inside InsertHelpRelatedData, so the completion log
			// is written whenever this step runs.
			InsertHelpRelatedData();
			IxleRioUtility.WriteApplicationLog("ヘルプドキュメントの関連言語データを登録しました。");
		}

		private bool CanRegistHelpRelatedDocument()
		{
			DatabaseManager dbm = new DatabaseManager("");
			string query = "select * from tbl_manual where " + _SqlWhereOr + ";";
			List<Dictionary<string, object>> results =
				dbm.DbSelect(query, _SqlWhereParameters, "", "", DbType.ENA_INDEX, CommonConstants.DocumentDBAccessMode.LocalPath);

			// A null result, or a row count other than the number of help documents, blocks
			// registration. For example, three help documents with only two tbl_manual rows return
			// false.
			if (results == null) { return false; }

			//DB登録数とヘルプドキュメント数が同じかどうか。
			if (results.Count != _DocumentNoList.Count) { return false; }

			return true;
		}

		private bool DeleteHelpRelatedData()
		{
			IxleRioUtility.WriteApplicationLog("ヘルプドキュメントの関連データの削除します。");
			// Removes every related row whose master model is any help document number, so the
			// inserts start from no rows for these documents.
			string query = "delete from tbl_related where " + _SqlWhereOr.Replace("man_model", "rtd_masmodel") + ";";
			DatabaseManager dbm = new DatabaseManager("");

			//mtgdb
			string emaindexPath = IxleRioUtility.GetEmaindexFilePath(
				CommonConstants.DataAccessMode.LocalPath, true);

			try
			{
				dbm.ExecuteNoneQueryWithTransaction(emaindexPath, query, _SqlWhereParameters);
				IxleRioUtility.WriteApplicationLog("ヘルプドキュメントの関連データの削除しました。");
				return true;
			}
			catch (Exception e)
			{
				// Returning false stops Execute before any insert.
				IxleRioUtility.WriteApplicationErrorLog("{0} : {1}", new string[] { e.GetType().Name, e.Message });
				IxleRioUtility.WriteApplicationErrorLog("ヘルプドキュメントの関連データの削除できませんでした。");
				return false;
			}
		}

		private void InsertHelpRelatedData()
		{
			IxleRioUtility.WriteApplicationLog("ヘルプドキュメントの関連言語情報を登録します。");
			List<string> sqlList = new List<string>();
			List<string> _checkList = new List<string>();
			List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();

			for (int i = 0; i < _HelpInfoList.Count; i++)
			{
				HelpDocument baseHelpDocument = _HelpInfoList[i];
				// Each ordered pair with different document numbers yields one row, so three help
				// documents with distinct numbers give six inserts. Entries that share a number,
				// including an entry paired with itself, are skipped.
				for (int j = 0; j < _HelpInfoList.Count; j++)
				{
					HelpDocument relatedHelpDocument = _HelpInfoList[j];
					if (baseHelpDocument.DocumentNumber == relatedHelpDocument.DocumentNumber) { continue; }
					// The stored language is that of the related document, not the base one.
					CommonConst.EnumLanguageSelectId langId = ConvertLanguage(relatedHelpDocument.GetEnumLanguageId());
					CreateSqlwithParamaterList(baseHelpDocument, relatedHelpDocument, langId, ref sqlList, ref parametersList, ref _checkList);
				}
			}

			DatabaseManager dbm = new DatabaseManager("");

			//mtgdb
			string emaindexPath = IxleRioUtility.GetEmaindexFilePath(
				CommonConstants.DataAccessMode.LocalPath, true);

			try
			{
				// All collected statements go through one call, and an exception is only logged.
				dbm.ExecuteNoneQueryWithTransaction(emaindexPath, sqlList, parametersList);
				IxleRioUtility.WriteApplicationLog("ヘルプドキュメントの関連言語情報を登録しました。");
			}
			catch (Exception e)
			{
				IxleRioUtility.WriteApplicationErrorLog("{0} : {1}", new string[] { e.GetType().Name, e.Message });
				IxleRioUtility.WriteApplicationErrorLog("ヘルプドキュメントの関連言語情報を登録できませんでした。");
			}
		}

		private void CreateSqlwithParamaterList(HelpDocument baseHelpDocument, HelpDocument relatedHelpDocument, CommonConst.EnumLanguageSelectId langId, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList, ref List<string> checkList)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("insert into TBL_RELATED ");
			sb.Append("(RTD_ID ,RTD_MASMODEL,RTD_LANGID,RTD_MANMODEL) ");
			sb.Append("values(@id ,@masmodel ,@langId ,@manmodel);");
			string sql = sb.ToString();

			Dictionary<string, object> paramerters = new Dictionary<string, object>();

			int langIdInt = (int)langId;

			paramerters.Add("@id", null);
			paramerters.Add("@masmodel", baseHelpDocument.DocumentNumber);
			paramerters.Add("@langId", langIdInt.ToString());
			paramerters.Add("@manmodel", relatedHelpDocument.DocumentNumber);

			// keySql has the values written into the text and serves only as a duplicate key; the
			// statement actually run is the parameterised sql. A repeated base, language and
			// related combination is added only once.
			string keySql = sql;
			keySql = keySql.Replace("@id", "null");
			keySql = keySql.Replace("@masmodel", baseHelpDocument.DocumentNumber);
			keySql = keySql.Replace("@langId", langIdInt.ToString());
			keySql = keySql.Replace("@manmodel", relatedHelpDocument.DocumentNumber);

			if (checkList.Contains(keySql)) { return; }//重複SQLチェック
			checkList.Add(keySql);

			sqlList.Add(sql);
			parametersList.Add(paramerters);
		}
		private CommonConst.EnumLanguageSelectId ConvertLanguage(CommonConst.EnumLanguageId langId)
		{
			if (langId == CommonConst.EnumLanguageId.English) return CommonConst.EnumLanguageSelectId.English;
			if (langId == CommonConst.EnumLanguageId.ChineseTraditional) return CommonConst.EnumLanguageSelectId.ChineseTraditional;
			if (langId == CommonConst.EnumLanguageId.ChineseSimplified) return CommonConst.EnumLanguageSelectId.ChineseSimplified;
			if (langId == CommonConst.EnumLanguageId.Korea) return CommonConst.EnumLanguageSelectId.Korea;
			if (langId == CommonConst.EnumLanguageId.German) return CommonConst.EnumLanguageSelectId.German;
			if (langId == CommonConst.EnumLanguageId.Italian) return CommonConst.EnumLanguageSelectId.Italian;

			// Any language not matched above, including Japanese itself, maps to Japanese.
			return CommonConst.EnumLanguageSelectId.Japanese;
		}
	}
}
