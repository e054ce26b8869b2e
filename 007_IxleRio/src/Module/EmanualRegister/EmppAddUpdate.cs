/*
 * Moves a document's newly built print files, an -T.msql database and a PDF, from the temporary
 * work folder into the print data folder, then records the outcome in the document's TBL_MANUAL
 * row of the index database. The constructor derives all four file paths from the document number
 * and version and picks a shared or local data location from the viewer settings. It marks the
 * instance usable only when the index file exists. AddUpdate then runs DeletePrintFiles,
 * MoveToRegisterFolder and UpdateRecord in that order and stops early on failure, setting
 * MAN_PRINT to 2 after a successful move or -1 after a failed one.
 */
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConstants;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
namespace IxleRio.Module.EmanualRegister
{
    public class EmppAddUpdate
    {
        #region クラス定数

        #endregion

        #region プロパティ変数

        #endregion

        #region 定数

        #endregion

        #region フィールド変数

        /// <summary>
        /// 初期化が成功している場合はTrue
        /// </summary>
        private bool _isInited;

        /// <summary>
        /// ドキュメント番号
        /// </summary>
        private string _docNumber = "";

        /// <summary>
        /// ドキュメントのバージョン
        /// </summary>
        private string _docVersion = "";

        /// <summary>
        /// インデックスファイルのパス
        /// </summary>
        private string _sydalixIndexRegisterPath = "";

        /// <summary>
        /// 登録された印刷用Emppファイルのフルパス
        /// </summary>
        private string _printEmppRegisterPath = "";

        /// <summary>
        /// 登録された印刷用PDFファイルのフルパス
        /// </summary>
        private string _printPdfRegisterPath = "";

        /// <summary>
        /// 印刷用Emppファイルのフルパス
        /// </summary>
        private string _printEmppTempPath = "";

		/// <summary>
		/// 印刷用PDFのフルパス
		/// </summary>
		private string _printPdfTempPath = "";

		#endregion

		#region メソッド変数

		#endregion

		#region イベント
		#endregion

		#region プロパティ
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタだよ
		/// </summary>
		/// <param name="docNumber">ドキュメント番号</param>
		/// <param name="docVer">ドキュメントのバージョン</param>
		public EmppAddUpdate(string docNumber, string docVer)
        {
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "コンストラクタ実行。");

            // _isInited becomes true only when both the number and the version are non-empty and
            // the index file is found, so AddUpdate does nothing for any other input. An empty
            // number or version leaves all paths as empty strings.
            _isInited = false;

            _docNumber = docNumber;
            _docVersion = docVer;
            if (!string.IsNullOrEmpty(_docNumber) && !string.IsNullOrEmpty(_docVersion))
            {
                var sydalixFolderName = IxleRioUtility.GetSydalixFolderName(_docNumber, _docVersion);
                // Temporary files sit under <temp work>/<folder name>/print/pelmetor. For document
                // number ABC, the database is database/ABC-T.msql and the PDF is pdf/ABC.pdf below
                // that folder.
                var work = Path.Combine(CommonConst.cnsFolderTempWork, sydalixFolderName, "print", "pelmetor");
				_printEmppTempPath = Path.Combine(work, "database", _docNumber + "-T.msql");
				_printPdfTempPath = Path.Combine(work, "pdf", _docNumber + ".pdf");

                CommonConstants.DataAccessMode dataAccessMode;
                ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                // Shared storage is used only when sharing is enabled and documents are included
                // in it; otherwise the local location is chosen. The same mode is used for both
                // the print folder and the index file.
                if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument) {
                    dataAccessMode = CommonConstants.DataAccessMode.SharePath;
                } else {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }

                // The registered files keep the temporary file names and sit directly under the
                // print contents folder joined with the document's folder name, so every run for
                // one document targets the same pair.
                var printData = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Print, dataAccessMode), sydalixFolderName);
                _printEmppRegisterPath = Path.Combine(printData, _docNumber + "-T.msql");
                _printPdfRegisterPath = Path.Combine(printData, _docNumber + ".pdf");

                _sydalixIndexRegisterPath = IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true);
                // The index file's existence is the last condition for initialisation; the print
                // files themselves are checked only later, in AddUpdate.
                if (CheckImaIndex())
                {
                    _isInited = true;
                }
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// _sydalixIndexRegisterPathにむけてemaindex.msqlが存在するか確認するメソッドだよ
        /// </summary>
        /// <returns>存在する場合はtrue</returns>
        private bool CheckImaIndex()
        {
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emaindex.msqlが存在するか確認するメソッドを実行。");

            bool result = false;
            try
            {
                // Any exception during the check is logged and reported as false, just like a
                // missing file, so callers cannot tell the two cases apart.
                if (File.Exists(_sydalixIndexRegisterPath))
                {
                    result = true;
                }
                else
                {
                    result = false;
                    InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emaindex.msqlは" + _sydalixIndexRegisterPath + "に存在しない。");
                }
            }
            catch (Exception e)
            {
                result = false;
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emaindex.msqlが存在するか確認するメソッドでトライ失敗。" + e.Message);
            }

            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emaindex.msqlが存在するか確認するメソッドのresult:" + result.ToString());
            return result;
        }

        /// <summary>
        /// e-Manualファイルを登録/更新するメソッドだよ
        /// </summary>
        public bool AddUpdate()
        {
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manualファイルの登録/更新処理を実行するメソッドを実行。");

            bool result = false;
            try
            {
                // Each stage runs only after the previous one succeeds. Only a successful move
                // followed by a successful record update makes the result true; every other path
                // returns false.
                if (_isInited)
                {
                    //古い印刷用ファイルの削除
                    var isDeleted = !(File.Exists(_printEmppTempPath) && File.Exists(_printPdfTempPath)) || DeletePrintFiles();
                    // The old registered files are deleted only when both temporary files are
                    // present. If either is missing, deletion is skipped and counted as success;
                    // the move that follows then fails on the same check, the record is set to -1,
                    // and the old registered files stay in place.
                    if (isDeleted)
                    {
                        //一時フォルダから運用フォルダへ印刷用ファイルを移動
                        var isMoved = MoveToRegisterFolder();
                        // After a failed move the record is still updated to -1, but the method
                        // returns false whether or not that update succeeds.
                        if (isMoved)
                        {
                            //運用フォルダに移動出来たらデータベースを作成中の印刷用にアップデート
                            var isUpdateRecord = UpdateRecord(true);
                            // This branch writes MAN_PRINT 2. The result stays false if the row is
                            // missing or the update fails, even though the files have already been
                            // moved.
                            if (isUpdateRecord)
                            {
                                result = true;
                                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "データベースのアップデートに成功した。isUpdateRecord:" + isUpdateRecord.ToString());
                            }
                            else
                            {
                                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "データベースのアップデートに失敗した。isUpdateRecord:" + isUpdateRecord.ToString());
                            }
                        }
                        else
                        {
                            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "登録用フォルダに印刷用ファイルを移動出来なかった。isMoved:" + isMoved.ToString());
                            //登録フォルダに移動出来なかった場合はデータベースを追加待ち前にアップデート
                            var isUpdateRecord = UpdateRecord(false);
                            if (isUpdateRecord)
                            {
                                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "データベースのアップデートに成功した。isUpdateRecord:" + isUpdateRecord.ToString());
                            }
                            else
                            {
                                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "データベースのアップデートに失敗した。isUpdateRecord:" + isUpdateRecord.ToString());
                            }
                        }
                    }
                    else
                    {
                        InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "古い印刷用ファイルの削除に失敗している。isDeleted:" + isDeleted.ToString());
                    }
                }
                else
                {
                    InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "初期化に失敗している。_isInited:" + _isInited.ToString());
                }
            }
            catch (Exception e)
            {
                // Exceptions from any stage, including the database calls in UpdateRecord, are
                // caught here and become a false result.
                result = false;
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manualファイルの登録/更新処理を実行するメソッドでトライ失敗。" + e.Message);
            }            

            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manualファイルの登録/更新処理を実行するメソッドのresult:" + result.ToString());
            return result;
        }

        /// <summary>
        /// e-Manualファイルのレコードに印刷用レコードを更新するメソッド(2:追加待ち -1:コピー中)
        /// </summary>
        private bool UpdateRecord(bool isStored)
        {
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", " e-Manualファイルのレコードに印刷用レコードを更新するメソッドを実行。");

            // @MAN_MODEL is added first so the same dictionary serves both the SELECT and the
            // UPDATE; @MAN_PRINT is added only after the row is found.
            bool result = false;
            // e-Manualデータベースのドキュメント番号を定義しておく
            Dictionary<string, object> sydalixDbDic = new Dictionary<string, object>();
            sydalixDbDic.Add("@MAN_MODEL", _docNumber);
            string sql = $@"SELECT * FROM TBL_MANUAL WHERE MAN_MODEL = @MAN_MODEL";
            // The update is attempted only when a row with this document number exists; with no
            // row nothing is written and false is returned. This method has no try/catch, so
            // database exceptions pass to AddUpdate.
            if (InstanceCommonModule.DatabaseManager.IndexDbSelect(sql.ToString(), sydalixDbDic, CommonConstants.DocumentDBAccessMode.Auto).FirstOrDefault() != null)
            {
                // isStored true writes 2 and false writes -1, matching the successful and failed
                // move branches in AddUpdate.
                if (isStored)
                {
                    sydalixDbDic.Add("@MAN_PRINT", 2);
                }
                else
                {
                    sydalixDbDic.Add("@MAN_PRINT", -1);
                }
                // MAN_MODEL is set to its own value, so only MAN_PRINT actually changes, and every
                // row with this document number is updated.
                string sqlUpdate = $@"UPDATE TBL_MANUAL SET MAN_MODEL = @MAN_MODEL,MAN_PRINT = @MAN_PRINT WHERE MAN_MODEL = @MAN_MODEL";
                if (InstanceCommonModule.DatabaseManager.IndexDbUpdate(sqlUpdate, sydalixDbDic, CommonConstants.DocumentDBAccessMode.Auto))
                {
                    InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "MAN_PRINTを2に更新した。_docNumber:" + _docNumber);
                    result = true;
                }
                else
                {
                    InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "MAN_PRINTを-1に更新した。_docNumber:" + _docNumber);
                }
            }
            else
            {
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "データベースからドキュメント番号に対する行を取得出来なかった。sql:" + sql + " _docNumber:" + _docNumber);
            }

            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", " e-Manualファイルのレコードに印刷用レコードを更新するメソッドのresult:" + result.ToString());
            return result;
        }

        /// <summary>
        /// 登録用フォルダへファイルを移動するメソッドだよ
        /// </summary>
        private bool MoveToRegisterFolder()
        {
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manual関連ファイルを登録用フォルダへコピーするメソッドを実行。");

            bool result = false;
            try
            {
                // Both temporary files must exist before either is moved; if one is missing,
                // nothing is moved and false is returned.
                if (File.Exists(_printEmppTempPath) && File.Exists(_printPdfTempPath))
                {
                    // EMPPを登録用フォルダへ移動する
                    bool isEmppMoved = OperateFolder.MoveFile(_printEmppTempPath, _printEmppRegisterPath, true, true);
                    // PDFを登録用フォルダへ移動する
                    bool isPdfMoved = OperateFolder.MoveFile(_printPdfTempPath, _printPdfRegisterPath, true, true);
                    // The two moves are independent. If the PDF move fails after the database file
                    // has moved, the database file stays in the register folder and the result is
                    // false.
                    if (isEmppMoved && isPdfMoved)
                    {
                        result = true;
                        InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emppファイルか，pdfファイルの移動に失敗。isEmppMoved:" + isEmppMoved.ToString() + " isPdfMoved:" + isPdfMoved.ToString());
                    }
                    else
                    {
                        InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emppファイルか，pdfファイルの移動に失敗。isEmppMoved:" + isEmppMoved.ToString() + " isPdfMoved:" + isPdfMoved.ToString());
                    }
                }
                else
                {
                    InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "emppファイルか，pdfファイルのどちらかが存在しない。File.Exists(_emppTempPath):" + File.Exists(_printEmppTempPath) + " File.Exists(_pdfTempPath):" + File.Exists(_printPdfTempPath));
                }
            }
            catch (Exception e)
            {
                result = false;
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manual関連ファイルを登録用フォルダへコピーするメソッドでトライ失敗。" + e.Message);
            }            

            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manual関連ファイルを登録用フォルダへコピーするメソッドのresult:" + result.ToString());
            return result;
        }

        /// <summary>
        /// 古い印刷用ファイルを削除するメソッドだよ
        /// </summary>
        private bool DeletePrintFiles()
        {
            // Deletion targets the register-folder copies, not the temporary files, so the move
            // that follows finds the target names free.
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manualファイルを削除するメソッドを実行。");

            bool result = false;

            try
            {
                bool isDeleteEmpp = false;
                // A registered file that does not exist counts as deleted, so a first registration
                // with no earlier files passes this step.
                if (File.Exists(_printEmppRegisterPath))
                {
                    isDeleteEmpp = OperateFolder.DeleteFile(_printEmppRegisterPath, true);
                }
                else
                {
                    isDeleteEmpp = true;
                }
                bool isDeletePdf = false;
                if (File.Exists(_printPdfRegisterPath))
                {
                    isDeletePdf = OperateFolder.DeleteFile(_printPdfRegisterPath, true);
                }
                else
                {
                    isDeletePdf = true;
                }
                // Both deletions are attempted before this line, so a failure on the database file
                // does not prevent the PDF deletion.
                result = isDeleteEmpp & isDeletePdf;
                if (!result)
                {
                    InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "印刷用ファイルの削除に失敗した。isDeleteEmpp:" + isDeleteEmpp.ToString() + " isDeletePdf:" + isDeletePdf.ToString());
                }
            }
            catch (Exception e)
            {
                result = false;
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manualファイルを削除するメソッドでトライ失敗。" + e.Message);
            }            

            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, $"", "e-Manualファイルを削除するメソッドのresult:" + result.ToString());
            return result;
        }
        #endregion


    }
}
