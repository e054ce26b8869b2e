/*
 * Finds which documents still lack an FX2 search database file, builds those files, and deletes
 * them again by document number. CheckDatabaseFx2Exists reads tbl_manual and fills
 * _genalateFx2List with one entry per usable row whose FX2 file is not on disk yet.
 * NeedsGenarateDatabaseFx2 and GenarateDatabaseFx2Files read that list, so the check has to run
 * first; otherwise the list is null and the batch does nothing. GenarateDatabaseFx2File builds one
 * named document without consulting the list. Deletion removes matching "-FX2.msql" files from the
 * local FINDS folder, and also from the shared one when document sharing is on.
 */
using System;
using System.Collections.Generic;
using System.IO;

using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.Db.Fx2 {
    /// <summary>
    /// FX2検索用のデータベーステーブルを作成するするクラスのマネージャクラス
    /// </summary>
    public class DbFindFx2GenarateManager {
        /// <summary>
        /// 作成対象となっているFX2ファイル情報を保持するリスト
        /// </summary>
        private List<DbFx2Info> _genalateFx2List;
        
        /// <summary>
        /// FX2検索用のデータベース内テーブルが存在しているかチェックする
        /// </summary>
        public void CheckDatabaseFx2Exists() {
            var dbManager = new DatabaseManager();
            
            // Rows whose man_doccl equals 100 are excluded in the query itself, so they are never
            // candidates.
            var sql = "select * from tbl_manual where man_doccl <> 100;";
            
            var resultList = dbManager.DbSelect(sql, null);
            
            // The list is replaced on each call, so entries from an earlier check are dropped and
            // files created since then are no longer queued.
            _genalateFx2List = new List<DbFx2Info>();
            
            foreach (var result in resultList) {
                var documentNumber = result["MAN_MODEL"].ToString();
                
                var version = result["MAN_VER"].ToString();
                
                var langId = IxleRioUtility.ConvertLanguageCodeFromLanguageId(result["MAN_LANGID"].ToString());
                
                // A row with an empty model or version cannot name an FX2 file, so it is skipped;
                // the language is converted before this test even for skipped rows.
                if (documentNumber == "" || version == "") {
                    continue;
                }
                
                var dbFindFx2Info = new DbFx2Info(documentNumber, version, langId);
                
                // Only documents whose FX2 file is missing are queued; existing files are never
                // rebuilt by the batch.
                if (!File.Exists(dbFindFx2Info.GetDbFindFx2FilePath())) {
                    _genalateFx2List.Add(dbFindFx2Info);
                }
            }
        }
        
        /// <summary>
        /// FX2検索用データベーステーブルを新規に作成する必要があるかどうか
        /// </summary>
        /// <returns>trueで作成する必要があるという判定、falseで作る必要はないという判定</returns>
        public bool NeedsGenarateDatabaseFx2() {
            // A null list means the check has not run yet; both null and empty are treated as
            // nothing to build.
            if (_genalateFx2List == null || _genalateFx2List.Count == 0) {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// FX2検索用データベーステーブルを作成する
        /// </summary>
        /// <param name="workingDirPath">FX2ファイルを作成する作業フォルダのパス</param>
        public void GenarateDatabaseFx2Files(string workingDirPath = "") {
            // Returning here, before the default path is resolved, means no working folder is
            // created when nothing is pending.
            if (!this.NeedsGenarateDatabaseFx2()) {
                return;
            }
            
            // An empty argument selects the application's default working folder; any other value
            // is used as given.
            if (workingDirPath == "") {
                workingDirPath = IxleRioUtility.GetGenarateFindsDirPath();
            }
            
            try {
                // The working folder must exist before any generator runs, because each one writes
                // into it.
                this.CheckWorkingDirPath(workingDirPath);
                
                // Only the first failure is kept so that the rest of the queued documents are
                // still attempted; later errors are discarded.
                Exception firstError = null;
                
                foreach (DbFx2Info dbFx2Info in this._genalateFx2List) {
                    DbFindFx2Genarator dbFind2Genarator = new DbFindFx2Genarator(
                                                                dbFx2Info,
                                                                workingDirPath);
                    
                    try {
                        dbFind2Genarator.GenarateDatabase();
                    }
                    catch (Exception ex) {
                        var errMsg = ex.Message;
                        if (firstError == null) {
                            firstError = ex;
                        }
                    }
                }
                
                // The first failure is raised only after every queued document has been tried.
                if (firstError != null) {
                    throw firstError;
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }
        
        /// <summary>
        /// 指定されたドキュメント番号のFX2ファイルを作成する処理
        /// </summary>
        public void GenarateDatabaseFx2File(
                        string documentNumber,
                        string version,
                        CommonConst.EnumLanguageId langId,
                        string workingDirPath = "") {
                            
            // The folder is created here only for the default path; a caller-supplied path is
            // passed on unchecked.
            if (workingDirPath == "") {
                workingDirPath = IxleRioUtility.GetGenarateFindsDirPath();
                
                if (!Directory.Exists(workingDirPath)) {
                    Directory.CreateDirectory(workingDirPath);
                }
            }
            
            var dbFx2Info = new DbFx2Info(documentNumber, version, langId);
            
            DbFindFx2Genarator dbFind2Genarator = new DbFindFx2Genarator(
                                                        dbFx2Info,
                                                        workingDirPath);
            
        	// Unlike the batch method, any exception from generation reaches the caller directly.
        	dbFind2Genarator.GenarateDatabase();
        }
        
        /// <summary>
        /// 指定したドキュメント番号に紐づくFX2ファイルを削除する
        /// </summary>
        /// <param name="documentNumber">ドキュメント番号</param>
        public void DeleteDatabaseFx2File(string documentNumber) {
            var currentSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting();
            
            var shareSetting = currentSetting.ShareSetting;
            
            // Both the sharing switch and document sharing must be on; then the local copy and the
            // network copy are both cleaned.
            if (shareSetting.IsShare && shareSetting.ShareData.IsShareDocument) {
                // 共有設定を使っているとき
                // ローカルとネットワーク上の共有のドキュメントのFINDS格納フォルダ内のFX2ファイルを削除
                this.ExecDeleteDatabaseFx2File(documentNumber, CommonConstants.DataAccessMode.ShareLocalPath);
                
                this.ExecDeleteDatabaseFx2File(documentNumber, CommonConstants.DataAccessMode.SharePath);
            }
            else {
                // 共有設定を使っていないとき
                // ローカルのドキュメントのFINDS格納フォルダ内のFX2ファイルを削除
                this.ExecDeleteDatabaseFx2File(documentNumber, CommonConstants.DataAccessMode.LocalPath);
            }
        }
        
        private void ExecDeleteDatabaseFx2File(string documentNumber, CommonConstants.DataAccessMode dataAccessMode) {
            // FINDSフォルダの格納先のパス
            var findsPath = IxleRioUtility.GetFindsFolderPath(dataAccessMode, documentNumber);
            
            // フォルダ内検索の検索条件
            var findCriteria = documentNumber + "_*-FX2.msql";
            
            // A missing FINDS folder means there is nothing to delete, and no error is raised.
            if (Directory.Exists(findsPath)) {
                foreach (var folderFileName in Directory.GetFiles(findsPath, findCriteria)) {
                    OperateFolder.DeleteFile(folderFileName);
                }
            }
        }
        
        /// <summary>
        /// FX2ファイルを作成するする作業フォルダの存在確認と作成
        /// </summary>
        /// <param name="workingDirPath">作業フォルダ</param>
        private void CheckWorkingDirPath(string workingDirPath) {
            if (!Directory.Exists(workingDirPath)) {
                try {
                    Directory.CreateDirectory(workingDirPath);
                }
                catch (Exception ex){
                    // The new message starts with the text form of the caught exception and adds
                    // the folder-creation notice; the caught exception is not attached as an inner
                    // exception.
                    throw new Exception(ex + "FX2ファイルを生成する作業ディレクトリを作成できませんでした。");
                }
            }
        }
    }
}
