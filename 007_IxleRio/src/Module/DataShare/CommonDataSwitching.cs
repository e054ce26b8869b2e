/*
 * Clears local shared data after the sharing destination changes, driven by flags on the message
 * result struct. Nothing happens unless LocalDataDelete is set. When documents are shared, it
 * deletes the top-level files of the database folder, then empties the e-Manual, PDF, attach and
 * finds subfolders. It then calls HelpDocumentRegistration and deletes all product category data.
 * Next, for each of bookmarks, checklists, fuzzy terms and notes whose flag is set, it empties the
 * matching folder under the user folder. Every deletion is preceded by an application log entry
 * naming the target folder.
 */
using System.Reflection;
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.DataShare
{
    /// <summary>
    /// 共有データ切替処理
    /// </summary>
    public class CommonDataSwitching
    {
        /// <summary>
        /// 共有先切替えが発生時、ローカルデータの削除
        /// </summary>
        /// <param name="messageResultStruct"></param>
        public void DeleteLocalData(PrisaVelMessageResultStruct messageResultStruct)
        {
            // This is the single gate: when LocalDataDelete is false, nothing is logged or
            // deleted, whatever the other share flags say.
            if (!messageResultStruct.LocalDataDelete)
            {
                return;
            }
            string context;
            // rId is only the out parameter required by DeleteAllInTheSelectDirectory; each call
            // below overwrites it.
            CommonConst.EnumReasonId rId;
            // The document branch is independent of the user-folder blocks further down, so any
            // mix of flags may apply in one call.
            if (messageResultStruct.IsShareDocument)
            {
                //  辞書ファイルを削除
                string dbFolder = IxleRioUtility.GetDatabaseFolderPath(false);
                context = string.Format("e-Manualファイルのデータを統括管理するフォルダ({0})直下のファイルを全て削除する。", dbFolder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                // TopDirectoryOnly removes just the files directly in the database folder, which
                // is why each subfolder is emptied by its own call below.
                OperateFolder.DeleteFiles(dbFolder, SearchOption.TopDirectoryOnly, true);
                //  E-Manualファイル格納フォルダ
                string eManualFolder = Path.Combine(dbFolder, CommonConstants.EManualFolderName);
                context = string.Format("e-Manualファイルのデータを格納するフォルダ({0})内のデータを全て削除する。", eManualFolder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(eManualFolder, out rId, true);
                string pdfFolder = Path.Combine(dbFolder, CommonConstants.PdfFolderName);
                context = string.Format("e-Manualファイル(empf形式)で使用するPDFファイルを格納するフォルダ({0})内のデータを全て削除する。", pdfFolder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(pdfFolder, out rId, true);
                string attachFolder = Path.Combine(dbFolder, CommonConstants.AttachFolderName);
                context = string.Format("e-Manualファイルで使用するアタッチファイルを格納するフォルダ({0})内のデータを全て削除する。", attachFolder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(attachFolder, out rId, true);
                string findsFolder = Path.Combine(dbFolder, CommonConstants.FindsFolderName);
                context = string.Format("拡張横断検索で使用するFX2ファイルを格納するフォルダ({0})内のデータを全て削除する。", findsFolder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(findsFolder, out rId, true);
                // 辞書登録
                EmanualRegister.EmanualRegister clEmanualRegister = new EmanualRegister.EmanualRegister();
                // Registration runs after all four document folders have been emptied and before
                // the product category data is removed; it happens only in the IsShareDocument
                // branch.
                clEmanualRegister.HelpDocumentRegistration();
                // 機種名保存ファイル削除
                InstanceCommonModule.ProductCategoryStructEditor.AllDeleteProductCategory();
            }

            // The user folder is resolved once and shared by the four blocks below, which run even
            // when IsShareDocument is false.
            string userFolder = IxleRioUtility.GetUserFolderPath(false);
            
            #region お気に入り
            // Each user-data block follows the same steps: check its own flag, build the folder
            // under the user folder, log it, then empty it. A new shared category would follow the
            // same pattern.
            if (messageResultStruct.IsShareBookmark)
            {
                // お気に入りデータ作成用フォルダを削除する。
                string folder = Path.Combine(userFolder, CommonConstants.BookmarkFolderName);
                context = string.Format("お気に入りデータを格納するフォルダ({0})内のデータを全て削除する。", folder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(folder, out rId, true);
            }
            #endregion
            #region 検索条件保存リスト
            // This reads IsShareCheckList on the message struct, a different flag from the viewer
            // setting's IsShareSearchTargetSaveList that gates checklist task creation.
            if (messageResultStruct.IsShareCheckList)
            {
                //  検索条件保存リスト作成用フォルダを削除する。
                string folder = Path.Combine(userFolder, CommonConstants.ChklistFolderName);
                context = string.Format("検索条件保存リストデータを格納するフォルダ({0})内のデータを全て削除する。", folder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(folder, out rId, true);
            }
            #endregion
            #region あいまいな用語格納フォルダ
            if (messageResultStruct.IsShareFuzzy)
            {
                // あいまいな用語作成用フォルダを削除する。
                string folder = Path.Combine(userFolder, CommonConstants.FuzzyFolderName);
                context = string.Format("あいまい用語データを格納するフォルダ({0})内のデータを全て削除する。", folder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(folder, out rId, true);
            }
            #endregion
            #region メモフォルダ
            // Notes are the last category handled; the method returns after this block with no
            // result value.
            if (messageResultStruct.IsShareNote)
            {
                // メモフォルダ作成用フォルダを削除する。
                string folder = Path.Combine(userFolder, CommonConstants.MemoFolderName);
                context = string.Format("メモデータを格納するフォルダ({0})内のデータを全て削除する。", folder);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", context, "", null);
                OperateFolder.DeleteAllInTheSelectDirectory(folder, out rId, true);
            }
            #endregion
        }
    }
}
