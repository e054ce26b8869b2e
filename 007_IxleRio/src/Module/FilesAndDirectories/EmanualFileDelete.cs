/*
 * Deletes manual documents from the document database and from their content folders, either one
 * at a time or as a batch. Both public DeleteDocument overloads use the viewer settings to decide
 * whether a shared document exclusive lock is needed. The batch overload takes that lock once,
 * then calls the single overload for each document with locking and the related-data refresh
 * turned off. ExecDeleteDocument removes the database rows through DbRecordDelete, then the
 * matching files and emptied folders for five content types, then the suggest data.
 * DeletedRelatedDataUpdate runs after the deletions so that the reloaded manual table and product
 * categories reflect them.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.SearchSystem;
using System;
using System.Collections.Generic;
using System.IO;
using IxleRio.Module.SydalixShareExclusiveLock;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.FilesAndDirectories
{
	/// <summary>
	/// manegerで使用するファイル削除処理クラス
	/// </summary>
	public class EmanualFileDelete
	{
		/// <summary>
		/// 共有 or ローカルから引き数の情報を参照できるDatabaseからドキュメントを削除する。
		/// </summary>
		/// <param name="documents">削除するドキュメント一覧</param>
		/// <param name="dataAccessMode">CommonConstants.DataAccessModeの参照者によって異なる</param>
		/// <param name="useExclusiveLock">排他ロックを使用するか</param>
		/// <param name="isDeletedRelatedDataUpdate">削除後に関連情報を更新するか</param>
		/// <returns></returns>
		public bool DeleteDocument(List<DocumentEntity> documents, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true, bool isDeletedRelatedDataUpdate = true)
		{
			bool ret = false;
			ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
			ExclusiveLockCheck exclusiveLockCheck = new ExclusiveLockCheck();
			CommonConstants.ExecExclusiveLockResult execResult = CommonConstants.ExecExclusiveLockResult.Success;
			// The lock is taken only when locking is requested and the settings enable both
			// sharing and document sharing. execResult starts at Success, so in every other case
			// the check below lets deletion proceed.
			if (useExclusiveLock && viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
			{
				execResult = exclusiveLockCheck.ExecExclusiveLock(CommonConstants.LockType.Document, CommonConstants.ExecShareExclusiveLockMode.BackgroundTask);
			}
			// A failed lock returns false before any document is touched, so there is nothing to
			// release.
			if (execResult != CommonConstants.ExecExclusiveLockResult.Success)
			{
				return false;
			}

			// An empty list returns false even though nothing failed, and a null list throws on
			// Count.
			ret = documents.Count > 0;
			foreach (DocumentEntity doc in documents)
			{
				// The call comes before && ret, so every document is still attempted after an
				// earlier failure, and the result is true only if all succeed. Locking and the
				// refresh are off per document because this overload already holds the lock and
				// refreshes once below.
				ret = DeleteDocument(doc.ManualModel, doc.ManualVer, "", dataAccessMode, false, false) && ret;
			}
			if (isDeletedRelatedDataUpdate)
			{
				DeletedRelatedDataUpdate();
			}

			// This uses the same condition as the acquire step, and reaching here means
			// acquisition succeeded, so the lock is released exactly when it was taken.
			if (useExclusiveLock && viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
			{
				exclusiveLockCheck.ExclusiveLockForcedRelease(CommonConstants.LockType.Document);
			}

			return ret;
		}

		/// <summary>
		/// 共有 or ローカルから引き数の情報を参照できるDatabaseからドキュメントを削除する
		/// </summary>
		/// <param name="docNumber">削除するドキュメントNo</param>
		/// <param name="docVersion">削除するドキュメントVer</param>
		/// <param name="emaindexFilePath">emaindexのファイルパス。クリアすると接続ダイアログを表示する</param>
		/// <param name="dataAccessMode">CommonConstants.DataAccessModeの参照者によって異なる</param>
		/// <returns></returns>
		public bool DeleteDocument(string docNumber, string docVersion, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath,
			bool useExclusiveLock = true, bool isDeletedRelatedDataUpdate = true)
		{
			bool ret = false;
			ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
			ExclusiveLockCheck exclusiveLockCheck = new ExclusiveLockCheck();
			// Unlike the batch overload this starts at Failure, so a lock attempt that was never
			// made is not treated as held by the release check below.
			CommonConstants.ExecExclusiveLockResult execResult = CommonConstants.ExecExclusiveLockResult.Failure;

			if (useExclusiveLock && viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
			{
				execResult = exclusiveLockCheck.ExecExclusiveLock(CommonConstants.LockType.Document, CommonConstants.ExecShareExclusiveLockMode.OpenTask);
			}

			//一括処理かそうでないか
			if (useExclusiveLock == false)
			{
				// With locking off, as in calls from the batch overload that already holds the
				// lock, deletion runs without looking at execResult.
				ret = ExecDeleteDocument(docNumber, docVersion, emaindexFilePath, dataAccessMode);
			}
			else if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
			{
				// Only Success and Failure are handled; any other lock result leaves ret false and
				// skips deletion.
				switch (execResult)
				{
					case CommonConstants.ExecExclusiveLockResult.Success:
						ret = ExecDeleteDocument(docNumber, docVersion, emaindexFilePath, dataAccessMode);
						break;

					case CommonConstants.ExecExclusiveLockResult.Failure:
						ret = false;
						break;
				}
			}
			else
			{
				ret = ExecDeleteDocument(docNumber, docVersion, emaindexFilePath, dataAccessMode);
			}

			if (isDeletedRelatedDataUpdate)
			{
				DeletedRelatedDataUpdate();
			}
			if (useExclusiveLock && viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
			{
				// Release only a lock that this call actually acquired.
				if (execResult == CommonConstants.ExecExclusiveLockResult.Success)
				{
					//排他ロックの解除
					exclusiveLockCheck.ExclusiveLockForcedRelease(CommonConstants.LockType.Document);
				}
			}

			return ret;
		}

		/// <summary>
		/// Blank number or version returns false before anything changes, including the
		/// update-management file. Files, folders and suggest data are removed only after the
		/// record delete succeeds.
		/// </summary>
		private bool ExecDeleteDocument(string docNumber, string docVersion, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
		{
			bool ret = false;
			if (string.IsNullOrWhiteSpace(docNumber))
			{
				return false;
			}
			if (string.IsNullOrWhiteSpace(docVersion))
			{
				return false;
			}

			ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
			bool isShare = viewerSetting.ShareSetting.IsShare;
			bool isShareDocument = viewerSetting.ShareSetting.ShareData.IsShareDocument;
			//CommonConstants.DataAccessModeの値で引数で渡されてきたdataAccessModeを上書きし、Database参照先 or Databaseローカル参照先を先にAutoパスを探してから削除する
			switch (dataAccessMode)
			{
				// Under sharing, rows are removed from the shared database first and from the
				// share-local one only if that succeeded, so a shared failure leaves the local
				// rows untouched.
				case CommonConstants.DataAccessMode.AutoPath:
					if (isShare && isShareDocument)
					{
						ret = DbRecordDelete(docNumber, emaindexFilePath, CommonConstants.DataAccessMode.SharePath);
						if (ret == true) { ret = DbRecordDelete(docNumber, emaindexFilePath, CommonConstants.DataAccessMode.ShareLocalPath); }
					}
					else
					{
						ret = DbRecordDelete(docNumber, emaindexFilePath, CommonConstants.DataAccessMode.LocalPath);
					}
					break;
				// An explicit mode deletes from that one database only; any other mode value
				// leaves ret false, so no files are removed.
				case CommonConstants.DataAccessMode.SharePath:
				case CommonConstants.DataAccessMode.ShareLocalPath:
				case CommonConstants.DataAccessMode.LocalPath:
					// 指定したモードでデータベースアクセスする
					ret = DbRecordDelete(docNumber, emaindexFilePath, dataAccessMode);
					break;
			}

			// The requested mode is overwritten here, so folder paths follow only the current
			// sharing settings; for example, a LocalPath delete under sharing still clears the
			// SharePath folders.
			if (isShare && isShareDocument)
			{
				dataAccessMode = CommonConstants.DataAccessMode.SharePath;
			}
			else
			{
				dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
			}

			string sydalixFolderName = IxleRioUtility.GetSydalixFolderName(docNumber, docVersion);
			string emanualFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, dataAccessMode), sydalixFolderName);
			string pdfFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Pdf, dataAccessMode), sydalixFolderName);
			string attachFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Attach, dataAccessMode), sydalixFolderName);
			string printFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Print, dataAccessMode), sydalixFolderName);
			string findsFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Finds, dataAccessMode), sydalixFolderName);
			// Each DeleteFolder that runs overwrites ret, so after this block ret holds the last
			// folder result, or stays true if no folder became empty.
			if (ret)
			{
				if (Directory.Exists(emanualFolder))
				{
					// Only files whose names start with docNumber are removed, so the folder
					// itself goes only when nothing else remains in it.
					FileDelete(emanualFolder, docNumber);
					//フォルダ内のファイルが空の時のみフォルダ削除する
					if (IxleRioUtility.CheckFolderIsEmpty(emanualFolder) == CommonConstants.CheckIfFolderIsEmptyResult.Empty)
					{
						ret = OperateFolder.DeleteFolder(emanualFolder, false, true);
					}
				}
				if (Directory.Exists(pdfFolder))
				{
					FileDelete(pdfFolder, docNumber);
					if (IxleRioUtility.CheckFolderIsEmpty(pdfFolder) == CommonConstants.CheckIfFolderIsEmptyResult.Empty)
					{
						ret = OperateFolder.DeleteFolder(pdfFolder, false, true);
					}
				}
				if (Directory.Exists(printFolder))
				{
					FileDelete(printFolder, docNumber);
					if (IxleRioUtility.CheckFolderIsEmpty(printFolder) == CommonConstants.CheckIfFolderIsEmptyResult.Empty)
					{
						ret = OperateFolder.DeleteFolder(printFolder, false, true);
					}
				}
				if (Directory.Exists(attachFolder))
				{
					FileDelete(attachFolder, docNumber);
					if (IxleRioUtility.CheckFolderIsEmpty(attachFolder) == CommonConstants.CheckIfFolderIsEmptyResult.Empty)
					{
						ret = OperateFolder.DeleteFolder(attachFolder, false, true);
					}
				}
				if (Directory.Exists(findsFolder))
				{
					FileDelete(findsFolder, docNumber);
					if (IxleRioUtility.CheckFolderIsEmpty(findsFolder) == CommonConstants.CheckIfFolderIsEmptyResult.Empty)
					{
						ret = OperateFolder.DeleteFolder(findsFolder, false, true);
					}
				}

				// Under sharing, Finds content also sits under ShareLocalPath, so that copy is
				// cleared too. FileDelete does nothing if that folder is missing.
				if (dataAccessMode == CommonConstants.DataAccessMode.SharePath)
				{
					// データベース（共有/ローカル）共有パスの場合（データベース共有利用時）運用上、ファインドのみ共有パスとローカルパス（＝ローカルPC）の２か所には存在する
					string sharefindsFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Finds, CommonConstants.DataAccessMode.ShareLocalPath), sydalixFolderName);
					FileDelete(sharefindsFolder, docNumber);
					if (IxleRioUtility.CheckFolderIsEmpty(sharefindsFolder) == CommonConstants.CheckIfFolderIsEmptyResult.Empty)
					{
						ret = OperateFolder.DeleteFolder(sharefindsFolder, false, true);
					}
				}

				DbSuggestDataDelete(docNumber);
			}

			// This runs whenever the inputs were non-blank, even if the record delete failed.
			InstanceCommonModule.UpdateManagementStructEditor.CraeteUpdateManagementFile(CommonConstants.UpdateType.Document);
			return ret;
		}

		/// <summary>
		/// Returns false only when the folder is missing, and true even if no file matched. The
		/// pattern is a name prefix, so the number AB1 also matches files starting with AB10.
		/// </summary>
		private bool FileDelete(string targetPath, string docNumber)
		{
			if (!Directory.Exists(targetPath))
			{
				return false;
			}

			foreach (string filepath in Directory.EnumerateFiles(targetPath, docNumber + @"*.*"))
			{
				// Skips a file that vanished after enumeration.
				if (File.Exists(filepath))
				{
					OperateFolder.DeleteFile(filepath, true);
				}
			}
			return true;
		}

		/// <summary>
		/// 指定したドキュメントNoのデータをDBから削除する
		/// </summary>
		/// <param name="docNumber">ドキュメントNoを指定</param>
		/// <returns></returns>
		private bool DbRecordDelete(string docNumber, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
		{
			bool result = false;

			List<Int32> resultList = new List<int>();

			//Entityを使用したDRLのやり方
			DbDocumentManageDelete deleteAll = new DbDocumentManageDelete();

			// 関連テーブルは削除する文書のMAN_IDで消す
			string manId = InstanceCommonModule.DocumentManager.GetDocumentId(docNumber, dataAccessMode).ToString();
			// manId was fetched before any row is deleted; the four related tables below are
			// cleared by it, and the manual table by document number.
			resultList.Add(deleteAll.DeleteRecord("TBL_MANUAL", "MAN_MODEL", docNumber, emaindexFilePath, dataAccessMode));
			Console.WriteLine("Delete record TBL_MANUAL.MAN_MODEL = {0}", resultList[resultList.Count - 1]);

			resultList.Add(deleteAll.DeleteRecord("TBL_SERIES", "SER_MANID", manId, emaindexFilePath, dataAccessMode));
			Console.WriteLine("Delete record TBL_SERIES.SER_MANID = {0}", resultList[resultList.Count - 1]);

			resultList.Add(deleteAll.DeleteRecord("TBL_CATEGORY", "CAT_MANID", manId, emaindexFilePath, dataAccessMode));
			Console.WriteLine("Delete record TBL_CATEGORY.CAT_MANID = {0}", resultList[resultList.Count - 1]);

			resultList.Add(deleteAll.DeleteRecord("TBL_JOINS", "JIN_MANID", manId, emaindexFilePath, dataAccessMode));
			Console.WriteLine("Delete record TBL_JOINS.JIN_MANID = {0}", resultList[resultList.Count - 1]);

			resultList.Add(deleteAll.DeleteRecord("TBL_ILLUSTS", "ILS_MANID", manId, emaindexFilePath, dataAccessMode));
			Console.WriteLine("Delete record TBL_ILLUSTS.ILS_MANID = {0}", resultList[resultList.Count - 1]);

			// Results of -1 or -2 mean failure, while any other value, including zero rows, counts
			// as success. For example, 1, 0, 2, 0, 5 gives true and 1, 0, -2, 0, 5 gives false.
			// All five deletes run regardless.
			if ((resultList.Contains(-1) == false) && (resultList.Contains(-2) == false))
			{
				result = true;
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// 指定したドキュメントNoのデータをDBから削除する
		/// </summary>
		/// <param name="docNumber">ドキュメントNoを指定</param>
		/// <returns></returns>
		public bool DbFindFx2AllDataDelete(string docNumber)
		{
			DbFindFx2AllManager data = new DbFindFx2AllManager();
			return data.DeleteDocumentFx2Data(docNumber);
		}

		/// <summary>
		/// 指定したドキュメントNoのデータをDBから削除する
		/// </summary>
		/// <param name="docNumber">ドキュメントNoを指定</param>
		/// <returns></returns>
		public bool DbSuggestDataDelete(string docNumber)
		{
			SuggestManager suggestManager = new SuggestManager();
			suggestManager.DeleteDocument(docNumber);
			// The result of SuggestManager.DeleteDocument is not used.
			return true;
		}

		/// <summary>
		/// 関連情報の更新
		/// </summary>
		public void DeletedRelatedDataUpdate()
		{
			//DB情報リロード
			InstanceCommonModule.DbInfoTblManual.Reload(CommonConstants.DocumentDBAccessMode.Auto);

			//商品分類再構成
			InstanceCommonModule.ProductCategoryStructEditor.AllUpdateProductCategory(CommonConstants.DocumentDBAccessMode.Auto, false);

			//パネルの表示情報を更新したことをVIEWERに通知
			InstanceCommonModule.WindowsMessageSend.SendMessage(CommonConstants.WM_Type.WM_PANELUPDATEMFA);
		}

	}
}
