/*
 * Registers or updates one e-Manual document in two stores: files placed in register folders, and
 * records written to an emaindex.msql database. The constructor picks the main database (and, when
 * documents are shared, a sub database), reads the registration state of the model and version,
 * and works out the temp-work, register and backup paths that every later method reads. AddUpdate
 * must be called after construction, and it returns false at once unless the constructor found the
 * main index file. AddUpdate first places files according to the main state, then writes records
 * through AddEmanual or UpdateEmanual, and then repeats the record step for the sub document. An
 * update deletes the current entry and adds it anew; if that fails, RestoreEmanual rebuilds the
 * old entry from the backup folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using IxleRio.Module.Common;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Documents;
using IxleRio.Module.EmanualFileInclude;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.Db;

namespace IxleRio.Module.EmanualRegister
{
    /// <summary>
    /// e-Manualファイルを追加と更新する機能を提供するクラス。
    /// </summary>
    public class EmanualAddUpdate
    {
        /// <summary>e-Manualが初期化完了しているかを示す値（true:初期化完了）</summary>
        private bool _isInited;

        /// <summary>メインに登録したドキュメント情報</summary>
        private DocumentInformation _mainDocInfo;

        /// <summary>サブに登録したドキュメント情報</summary>
        private DocumentInformation _subDocInfo;

        /// <summary>メインに登録したドキュメントの登録状態</summary>
        private CommonConst.EnumRegistrationState _mainRegistrationState;

        /// <summary>サブに登録したドキュメントの登録状態</summary>
        private CommonConst.EnumRegistrationState _subRegistrationState;

        /// <summary>ヘルプドキュメントか</summary>
        private bool _isHelpDocument;

        /// <summary>登録元ファイル名</summary>
        private string _originFileName = "";

        /// <summary>登録元拡張子</summary>
        private string _originFileExtension = "";

        /// <summary>メインの登録先emaindex.msqlファイルパス</summary>
        private string _mainSydalixIndexRegisterPath = "";

        /// <summary>サブの登録先emaindex.msqlファイルパス</summary>
        private string _subSydalixIndexRegisterPath = "";

        /// <summary>e-Manual本登録先の母フォルダパス</summary>
        private string _sydalixRegisterPath = "";

        /// <summary>e-Manual本登録先のmelsec.xmlのファイルパス</summary>
        private string _xmlRegisterPath = "";

        /// <summary>e-Manual本登録先のPDFファイル格納先のフォルダパス</summary>
        private string _pdfRegiserPath = "";

        /// <summary>e-Manual本登録先のムービー格納先のフォルダパス</summary>
        private string _movieRegisterPath = "";

        /// <summary>e-Manual本登録先のemaindex.msqlのフォルダパス</summary>
        private string _sydalixIndexRegisterPath = "";

        /// <summary>e-Manual本登録先のprint用emppのフォルダパス</summary>
        private string _printEmppRegisterPath = "";

        /// <summary>e-Manual本登録先のprint用pdfのフォルダパス</summary>
        private string _printPdfRegisterPath = "";

        /// <summary>e-Manual一時作業先の母フォルダパス</summary>
        private string _sydalixTempPath = "";

        /// <summary>e-Manual一時作業先のmelsec.xmlのファイルパス</summary>
        private string _xmlTempPath = "";

        /// <summary>e-Manual一時作業先のPDF格納フォルダパス</summary>
        private string _pdfTempPath = "";

        /// <summary>e-Manual一時作業先のムービー格納先のフォルダパス</summary>
        private string _movieTempPath = "";

        /// <summary>e-Manual一時作業先のprint用empp格納フォルダパス</summary>
        private string _printEmppTempPath = "";

        /// <summary>e-Manual一時作業先のprint用pdf格納フォルダパス</summary>
        private string _printPdfTempPath = "";

        /// <summary>バックアップemaindex.msqlのファイルパス</summary>
        private string _sydalixIndexBackupPath = "";

        /// <summary>e-Manualバックアップ先の母フォルダパス</summary>
        private string _sydalixBackupPath = "";

        /// <summary>e-Manualバックアップ先のPDF格納フォルダパス</summary>
        private string _pdfBackupPath = "";

        /// <summary>e-Manualバックアップ先のムービー格納フォルダパス</summary>
        private string _movieBackupPath = "";

        /// <summary>e-Manualバックアップ先のprint用empp格納フォルダパス</summary>
        private string _printEmppBackupPath = "";

        /// <summary>e-Manualバックアップ先のprint用pdf格納フォルダパス</summary>
        private string _printPdfBackupPath = "";

        #region <<< 初期化処理 >>>

        /// <summary>
        /// e-Manualファイルを追加/更新する処理の初期化を行うコンストラクタ。
        /// </summary>
        /// <param name="mainDocInfo">メインに登録するドキュメント情報</param>
        /// <param name="subDocInfo">サブに登録するドキュメント情報</param>
        /// <param name="registrationState">登録するドキュメントの登録状態</param>
        /// <param name="originFileName">登録元e-Manualファイル名</param>
        /// <param name="originFileExtention">登録元e-Manualファイル拡張子</param>
        /// <param name="dataAccessMode">データ格納先の指定</param>
        public EmanualAddUpdate(
            DocumentInformation mainDocInfo,
            DocumentInformation subDocInfo,
            CommonConst.EnumRegistrationState registrationState,
            string originFileName,
            string originFileExtention,
            CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {

            #region < まず、初期化条件をチェック >

            // The constructor works out all state once and keeps it in fields. AddUpdate and every
            // helper read only these fields, so the states and paths reflect the settings and
            // database contents at construction time, not at the time AddUpdate runs.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "コンストラクタ実行。", "", null);

            // 初期化状態
            _isInited = false;

            // _isInited becomes true only when mainDocInfo and its Document exist, the model and
            // version are non-empty, and CheckImaIndex finds the main index file. In every other
            // case the paths keep their "" defaults and AddUpdate returns false without touching
            // files or records.
            if (mainDocInfo != null && mainDocInfo.Document != null)
            {
                //
                // 設定ファイルから、共有設定情報を読み込む
                //
                var viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                // This is a snapshot of the share settings. AddUpdate loads the settings again and
                // makes its own choice of main and sub modes, so the two decisions can differ if
                // the settings change between the two calls.
                bool tmpIsShare = viewerSetting.ShareSetting.IsShare;
                bool tmpIsShareDoc = viewerSetting.ShareSetting.ShareData.IsShareDocument;

                // ビューア側で保持するドキュメント情報を更新
                this._mainDocInfo = mainDocInfo;
                // subDocInfo is stored without a null check. It is read only in the sub
                // registration step of AddUpdate and in its failure cleanup, where DeleteEmanual
                // catches any exception a null value causes.
                this._subDocInfo = subDocInfo;


                string docModel = this._mainDocInfo.Document.ManualModel;
                string docVer = this._mainDocInfo.Document.ManualVer;
                // Master is dereferenced without a check, so a mainDocInfo whose Master is null
                // throws out of the constructor. The surrounding code does not catch that
                // exception.
                long makedTimeUnix = this._mainDocInfo.Master.MakedTimeUnix;

                // If either the model or the version is null or empty, nothing below runs.
                // _isInited then stays false and every path field stays "".
                if (!string.IsNullOrEmpty(docModel) && !string.IsNullOrEmpty(docVer))
                {
                    // ヘルプドキュメントかを判定
                    _isHelpDocument = InstanceCommonModule.HelpDocumentStructEditor.Exists(docModel);

                    // 引数の値を保持
                    _originFileName = originFileName;
                    _originFileExtension = originFileExtention;

                    #endregion <<< 初期化条件をチェック >>>

                    #region < 機種の登録状態を取得 >

                    // 機種の登録状態を取得
                    switch (dataAccessMode)
                    {
                        //機種登録状態チェック dataAccessMode を上書き（登録状態チェックはローカルと共有は別で行うため）
                        case CommonConstants.DataAccessMode.AutoPath:
                            // The non-short-circuit & gives the same result as && for these two
                            // bools. When documents are shared, the main state comes from the
                            // share database and the sub state from the share-local database. The
                            // two are checked separately because one document can stand
                            // differently in each.
                            if (tmpIsShare & tmpIsShareDoc)
                            {
                                this._mainRegistrationState = DocumentManager.GetDocumentState(docModel, docVer, makedTimeUnix, CommonConstants.DocumentDBAccessMode.SharePath);
                                this._subRegistrationState = DocumentManager.GetDocumentState(docModel, docVer, makedTimeUnix, CommonConstants.DocumentDBAccessMode.ShareLocalPath);
                            }
                            else
                            {
                                this._mainRegistrationState = DocumentManager.GetDocumentState(docModel, docVer, makedTimeUnix, CommonConstants.DocumentDBAccessMode.LocalPath);
                                // Outside sharing there is no sub database, so the sub state is
                                // marked unknown. AddUpdate does not reach the sub step in this
                                // case, because its sub mode is None.
                                this._subRegistrationState = CommonConst.EnumRegistrationState.unknown;
                            }
                            break;
                        case CommonConstants.DataAccessMode.LocalPath:
                            this._mainRegistrationState = DocumentManager.GetDocumentState(docModel, docVer, makedTimeUnix, CommonConstants.DocumentDBAccessMode.LocalPath);
                            this._subRegistrationState = CommonConst.EnumRegistrationState.unknown;
                            break;
                        case CommonConstants.DataAccessMode.SharePath:
                        // ShareLocalPath is checked against the share database here, the same as
                        // SharePath. The index path chosen later for ShareLocalPath is the
                        // share-local one, however.
                        case CommonConstants.DataAccessMode.ShareLocalPath:
                            this._mainRegistrationState = DocumentManager.GetDocumentState(docModel, docVer, makedTimeUnix, CommonConstants.DocumentDBAccessMode.SharePath);
                            this._subRegistrationState = CommonConst.EnumRegistrationState.unknown;
                            break;
                    }

                    // #5127 追加した登録状態 同日同一バージョンで、ファイルサイズが異なる場合の状態
                    if (this._mainRegistrationState == CommonConst.EnumRegistrationState.sameVersionRegistered && this._mainDocInfo.Document.DocumentSize != 0)
                    {
                        // This lookup uses only the model (no version) and the Auto access mode,
                        // whatever dataAccessMode was passed to the constructor.
                        DocumentEntity RegisteredEntity = new DocumentEntity(docModel, null, CommonConstants.DocumentDBAccessMode.Auto, "");
                        if (RegisteredEntity != null && RegisteredEntity.DocumentSize != this._mainDocInfo.Document.DocumentSize)
                        {
                            this._mainRegistrationState = CommonConst.EnumRegistrationState.oldVersionRegistered;
                        }
                    }

                    #endregion <<< 機種の登録状態を取得 >>>

                    #region <<< 各フォルダパスの取得 >>>

                    // docDate names the per-model, per-version subfolder. It is shared by the
                    // temp-work, register PDF, movie and print paths, so each version of a model
                    // gets its own folders.
                    string docDate = IxleRioUtility.GetSydalixFolderName(docModel, docVer);

                    // e-Manual一時作業先
                    this._sydalixTempPath = Path.Combine(CommonConst.cnsFolderTempWork, docDate, "pelmetor", "database");
                    // The temp-work XML has a fixed file name, while the register copy is named
                    // model_version.mxml. CopyToRegisterFolder does that rename when it copies the
                    // file.
                    this._xmlTempPath = Path.Combine(CommonConst.cnsFolderTempWork, docDate, "pelmetor", "pelmetor.xml");
                    this._pdfTempPath = Path.Combine(CommonConst.cnsFolderTempWork, docDate, "pelmetor", "pdf");
                    this._movieTempPath = Path.Combine(CommonConst.cnsFolderTempWork, docDate, "pelmetor", "attach");
                    // The print files are named from the model alone: model + "-T.msql" and model
                    // + ".pdf". The same names are used in the register and backup paths, so the
                    // three locations match one another.
                    this._printEmppTempPath = Path.Combine(CommonConst.cnsFolderTempWork, docDate, "print", "pelmetor", "database", docModel + "-T.msql");
                    this._printPdfTempPath = Path.Combine(CommonConst.cnsFolderTempWork, docDate, "print", "pelmetor", "pdf", docModel + ".pdf");

                    // e-Manualバックアップ先
                    this._sydalixBackupPath = Path.Combine(CommonConst.cnsFolderTempWork, "backup", "sydalix", docModel);
                    this._pdfBackupPath = CommonConst.cnsFolderTempWork + "\\backup\\pdf\\" + docModel;
                    this._movieBackupPath = CommonConst.cnsFolderTempWork + "\\backup\\movie\\" + docModel;
                    this._printEmppBackupPath = CommonConst.cnsFolderTempWork + "\\backup\\print\\pelmetor\\database\\" + docModel + "-T.msql";
                    this._printPdfBackupPath = CommonConst.cnsFolderTempWork + "\\backup\\print\\pelmetor\\pdf\\" + docModel + ".pdf";
                    this._sydalixIndexBackupPath = CommonConst.cnsFolderTempWork + "\\backup\\emaindex\\emaindex.msql";



                    // 機種名_バージョンのフォルダパスを構築する
                    string dstPath = "";

                    // e-Manual本登録先の母フォルダパス
                    // データ格納先のモードが共有の場合
                    switch (dataAccessMode)
                    {
                        // The register root follows the same rule as the state lookup above. Files
                        // therefore land in the store whose database state was checked: the share
                        // folder when documents are shared, otherwise the local one.
                        case CommonConstants.DataAccessMode.AutoPath:
                            if (tmpIsShare & tmpIsShareDoc)
                            {
                                dstPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.SharePath);
                            }
                            else
                            {
                                dstPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.LocalPath);
                            }
                            break;
                        case CommonConstants.DataAccessMode.LocalPath:
                        case CommonConstants.DataAccessMode.SharePath:
                            dstPath = IxleRioUtility.SelectDatabaseFolderPath(dataAccessMode);
                            break;
                        // ShareLocalPath keeps its files in the share folder. Only its index path,
                        // chosen further down, differs from SharePath.
                        case CommonConstants.DataAccessMode.ShareLocalPath:
                            dstPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.SharePath);
                            break;
                    }
                    // For example, a dstPath of D and a docDate of F give D\<EManualFolderName>\F.
                    // BackupEmanual, CopyToRegisterFolder and DeleteEmanual all work on the
                    // model's files inside this folder.
                    this._sydalixRegisterPath = Path.Combine(dstPath, CommonConstants.EManualFolderName, docDate);

                    // e-Manual本登録先のmelsec.xmlのファイルパス
                    this._xmlRegisterPath = Path.Combine(this._sydalixRegisterPath, docModel + "_" + docVer + ".mxml");

                    // e-Manual本登録先のPDFファイル格納先のフォルダパス
                    this._pdfRegiserPath = Path.Combine(dstPath, CommonConstants.PdfFolderName, docDate);

                    // e-Manual本登録先のムービー格納先のフォルダパス
                    this._movieRegisterPath = Path.Combine(dstPath, CommonConstants.AttachFolderName, docDate);

                    // e-Manual本登録先のprint用emppのフォルダパス
                    this._printEmppRegisterPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Print, CommonConstants.DataAccessMode.AutoPath), docDate, docModel + "-T.msql");
                    // e-Manual本登録先のprint用pdfのフォルダパス
                    this._printPdfRegisterPath = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Print, CommonConstants.DataAccessMode.AutoPath), docDate, docModel + ".pdf");

                    // emaindex.msqlのファイルパスを構築する
                    switch (dataAccessMode)
                    {
                        // Only the shared AutoPath case fills both index paths. Every other case
                        // fills only the main one, and _subSydalixIndexRegisterPath keeps its ""
                        // default.
                        case CommonConstants.DataAccessMode.AutoPath:
                            if (tmpIsShare & tmpIsShareDoc)
                            {
                                dstPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.SharePath);
                                _mainSydalixIndexRegisterPath = Path.Combine(dstPath, CommonConstants.EmaindexFileName);
                                dstPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.ShareLocalPath);
                                _subSydalixIndexRegisterPath = Path.Combine(dstPath, CommonConstants.EmaindexFileName);
                            }
                            else
                            {
                                dstPath = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.LocalPath);
                                _mainSydalixIndexRegisterPath = Path.Combine(dstPath, CommonConstants.EmaindexFileName);
                            }
                            break;
                        case CommonConstants.DataAccessMode.LocalPath:
                        case CommonConstants.DataAccessMode.SharePath:
                        case CommonConstants.DataAccessMode.ShareLocalPath:
                            dstPath = IxleRioUtility.SelectDatabaseFolderPath(dataAccessMode);
                            _mainSydalixIndexRegisterPath = Path.Combine(dstPath, CommonConstants.EmaindexFileName);
                            break;
                    }
                    // UNCパスに変換する
                    _mainSydalixIndexRegisterPath = IxleRioUtility.ConvertUncPath(_mainSydalixIndexRegisterPath);

                    // emaindex.msql を確認
                    if (this.CheckImaIndex())
                    {
                        // 初期化完了
                        _isInited = true;
                    }
                }
            }

            #endregion <<< 各フォルダパスの取得 >>>
        }

        #endregion <<< 初期化処理 >>>

        #region <<< emaindex.msql ファイルの存在確認 >>>

        /// <summary>
        /// emaindex.msql ファイルの存在確認を行います.
        /// </summary>
        /// <remarks>
        /// 引数についてはメンバ変数の値を使用するので、引数はありません.
        /// </remarks>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool CheckImaIndex()
        {
            // 戻り値用
            bool result = false;

            // CheckImaIndex returns true only when the main index file exists. A missing file and
            // any exception both give false, and the finally block logs the outcome in all three
            // cases.
            string log = string.Format("emaindex.msqlが存在するか確認するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            try
            {
                // 引数で指定されたファイル存在を確認する
                if (File.Exists(IxleRioUtility.DeleteEscapeUncPath(_mainSydalixIndexRegisterPath)))
                {
                    result = true;
                    log = string.Format("emaindex.msqlが存在するか確認するメソッドを実行。 → 登録用パスにemaindex.msqlが存在した。");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
                }
                else
                {
                    result = false;
                    log = string.Format("emaindex.msqlが存在するか確認するメソッドを実行。 → emaindex.msql は{0}に存在しない。", _mainSydalixIndexRegisterPath);
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
                }
            }
            catch (Exception err)
            {
                string str = string.Format("emaindex.msqlが存在するか確認するメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                result = false;
            }
            finally
            {
                log = string.Format("emaindex.msqlが存在するか確認するメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;
        }

        #endregion <<< emaindex.msql ファイルの存在確認 >>>

        #region <<< e-Manual ファイルの登録／更新 >>>

        /// <summary>
        /// e-Manual ファイルの登録／更新を行います.機種の登録状態によって、新規登録／更新登録となります
        /// </summary>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <param name="useExclusiveLock">DBの排他ロック適用フラグ</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        public bool AddUpdate(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true)
        {

            // The work runs in two phases. First, files are placed in the register folders
            // according to the main state. Second, the database records are added or updated for
            // the main document and then, when sharing, for the sub document. The second phase
            // runs only when the first one succeeds.
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "e-Manualファイルの登録/更新処理を実行するメソッドを実行。", "", null);

            // 戻り値用
            bool result = false;

            //
            // 初期化完了している場合
            //
            try
            {
                // When the constructor did not finish initialising, nothing is copied or written
                // and the result is false.
                if (this._isInited)
                {

                    //
                    // メインドキュメントの登録処理
                    //
                    bool tmpResult = false;
                    // 旧バージョンのバックアップ結果
                    bool isBackedUp = false;

                    // This file phase uses the state decided in the constructor. tmpResult tells
                    // the record phase whether the files for the main document are in place.
                    switch (_mainRegistrationState)
                    {
                        // 非登録の場合
                        case CommonConst.EnumRegistrationState.unregistered:
                            // For a new registration, the files are copied from the temp-work area
                            // into the register folders. AddEmanual runs CopyToRegisterFolder
                            // again in the record phase below.
                            tmpResult = CopyToRegisterFolder(this._mainDocInfo);
                            break;
                        // 旧バージョン登録済みの場合
                        case CommonConst.EnumRegistrationState.oldVersionRegistered:
                            // The order is backup, then delete, then copy. The old files are
                            // deleted only after a complete backup, and the new ones are copied
                            // only after the delete succeeded. isBackedUp is kept so the failure
                            // branch below knows whether the old files may be removed.
                            isBackedUp = BackupEmanual(this._mainDocInfo);
                            if (isBackedUp && DeleteEmanual(this._mainDocInfo))
                            {
                                tmpResult = CopyToRegisterFolder(this._mainDocInfo);
                            }
                            break;
                        // No file work is done for these states here. The record phase sends them
                        // through UpdateEmanual, which clears the entry and copies the files again
                        // through AddEmanual.
                        case CommonConst.EnumRegistrationState.sameVersionRegistered:
                        case CommonConst.EnumRegistrationState.newVersionRegistered:
                            tmpResult = true;
                            break;
                        // 判別不能の場合
                        default:
                            tmpResult = false;
                            break;
                    }

                    // The record phase runs only when the files for the main document are in
                    // place.
                    if (tmpResult)
                    {
                        //
                        // 設定ファイルから、共有設定情報を読み込む
                        //
                        var viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                        CommonConstants.DataAccessMode tmpMainMode = CommonConstants.DataAccessMode.None;
                        CommonConstants.DataAccessMode tmpSubMode = CommonConstants.DataAccessMode.None;

                        // 引数の値で切り替える（引数が自動設定の場合はここで登録先Dir指定する）
                        switch (dataAccessMode)
                        {
                            // With AutoPath, the main step writes to the share database and the
                            // sub step to the share-local database. Without sharing, only the
                            // local database is written. An explicit mode writes to that one
                            // database and never has a sub step.
                            case CommonConstants.DataAccessMode.AutoPath:
                                // 共有設定がTRUEかつドキュメントを共有に持つ設定がTRUEの場合
                                if (viewerSetting.ShareSetting.IsShare && viewerSetting.ShareSetting.ShareData.IsShareDocument)
                                {
                                    tmpMainMode = CommonConstants.DataAccessMode.SharePath; // 共有側のDB
                                    tmpSubMode = CommonConstants.DataAccessMode.ShareLocalPath; // 共有側の個人のDB
                                }
                                else
                                {
                                    tmpMainMode = CommonConstants.DataAccessMode.LocalPath;  // 個人のDB
                                    tmpSubMode = CommonConstants.DataAccessMode.None;      // なし
                                }
                                break;
                            case CommonConstants.DataAccessMode.LocalPath:
                                tmpMainMode = CommonConstants.DataAccessMode.LocalPath;  // 個人のDB
                                tmpSubMode = CommonConstants.DataAccessMode.None;      // なし
                                break;
                            case CommonConstants.DataAccessMode.SharePath:
                                tmpMainMode = CommonConstants.DataAccessMode.SharePath; // 共有側のDB
                                tmpSubMode = CommonConstants.DataAccessMode.None;      // なし
                                break;
                            case CommonConstants.DataAccessMode.ShareLocalPath:
                                tmpMainMode = CommonConstants.DataAccessMode.ShareLocalPath; // 共有側の個人のDB
                                tmpSubMode = CommonConstants.DataAccessMode.None;          // なし
                                break;
                        }

                        // 追加登録
                        switch (_mainRegistrationState)
                        {
                            // 非登録の場合
                            case CommonConst.EnumRegistrationState.unregistered:
                                result = AddEmanual(this._mainDocInfo, _mainSydalixIndexRegisterPath, tmpMainMode, useExclusiveLock);
                                break;
                            // 旧バージョン登録済みの場合
                            case CommonConst.EnumRegistrationState.oldVersionRegistered:
                                // UpdateEmanual either returns true or throws. A thrown exception
                                // lands in the catch of this method, which turns it into false.
                                result = UpdateEmanual(this._mainDocInfo, _mainSydalixIndexRegisterPath, tmpMainMode, useExclusiveLock);
                                break;
                            // 旧バージョン登録済み以外の場合
                            case CommonConst.EnumRegistrationState.sameVersionRegistered:
                            case CommonConst.EnumRegistrationState.newVersionRegistered:
                                result = UpdateEmanual(this._mainDocInfo, _mainSydalixIndexRegisterPath, tmpMainMode, useExclusiveLock);
                                break;
                            // 判別不能の場合
                            default:
                                result = false;
                                break;
                        }

                        // The sub document is handled only after the main one succeeded, and only
                        // in the shared AutoPath case. result is overwritten by the outcome of the
                        // sub step.
                        if (result && tmpSubMode != CommonConstants.DataAccessMode.None)
                        {
                            //
                            // 登録をしたサブのドキュメントを登録する
                            //
                            switch (_subRegistrationState)
                            {
                                // 非登録の場合
                                case CommonConst.EnumRegistrationState.unregistered:
                                    // The sub entry is written to the share-local index.
                                    // AddEmanual still copies files into the same register folders
                                    // used for the main document, naming them with the version of
                                    // _subDocInfo.
                                    result = AddEmanual(this._subDocInfo, _subSydalixIndexRegisterPath, tmpSubMode, useExclusiveLock);
                                    break;
                                case CommonConst.EnumRegistrationState.oldVersionRegistered:
                                    result = UpdateEmanual(this._subDocInfo, _subSydalixIndexRegisterPath, tmpSubMode, useExclusiveLock);
                                    break;
                                case CommonConst.EnumRegistrationState.sameVersionRegistered:
                                case CommonConst.EnumRegistrationState.newVersionRegistered:
                                    // Nothing is written for the sub document when it is already
                                    // at the same or a newer version. The sub step counts as a
                                    // success in that case.
                                    result = true;
                                    break;
                                // 判別不能の場合
                                default:
                                    result = false;
                                    break;
                            }
                        }

                    }
                    else
                    {
                        // サーバ側の登録に失敗した場合はローカル側も削除（旧バージョンをバックアップできずに残した場合は削除しない）
                        if (_mainRegistrationState == CommonConst.EnumRegistrationState.unregistered || isBackedUp)
                        {
                            // DeleteEmanual catches its own exceptions, including one caused by a
                            // null _subDocInfo. Its result is ignored because the call returns
                            // false either way.
                            DeleteEmanual(_subDocInfo);
                        }
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception err)
            {
                result = false;
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "e-Manualファイルの登録/更新処理を実行するメソッドでトライ失敗。" + err.Message, "", null);
            }

            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "e-Manualファイルの登録/更新処理を実行するメソッドのresult:" + result.ToString(), "", null);

            return result;
        }
        #endregion <<< e-Manual ファイルの登録／更新 >>>

        #region <<< e-Manual ファイルの新規追加登録 >>>

        /// <summary>
        /// e-Manual ファイルの新規追加登録を行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <param name="emaindexFilePath">emaindex.msqlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <param name="useExclusiveLock">DBの排他ロック適用フラグ</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool AddEmanual(DocumentInformation docInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true)
        {
            // AddEmanual places the files first, then inserts the records. Each failure is
            // followed by cleanup of what the earlier step left behind, so a failed add does not
            // leave a half-registered model.
            bool result = false;

            string log = string.Format("e-Manualファイルを新規登録するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            try
            {

                // CopyToRegisterFolder also sets docInfo.Document.ManualPrint from the result of
                // copying the print files. That happens before AddRecord, so the inserted document
                // row carries the updated value.
                if (CopyToRegisterFolder(docInfo))
                {

                    // AddRecord succeeds only when the document row got a new ID and every
                    // dependent insert affected at least one row.
                    if (AddRecord(docInfo, emaindexFilePath, dataAccessMode))
                    {
                        result = true;
                    }
                    else
                    {
                        // When the records fail, the files are already in place. DeleteDocument
                        // clears the entry for this model and version through the same index path
                        // and mode, covering both files and any rows AddRecord inserted before it
                        // failed.
                        EmanualFileDelete fileDelete = new EmanualFileDelete();
                        fileDelete.DeleteDocument(docInfo.Document.ManualModel, docInfo.Document.ManualVer, emaindexFilePath, dataAccessMode, false, true);
                        result = false;
                    }
                }
                else
                {
                    // When the copy fails, the files that did get copied are removed. No records
                    // have been written yet.
                    DeleteEmanual(docInfo);
                    result = false;
                }

            }
            catch (Exception err)
            {
                // An exception from the copy, the insert or the cleanup ends here as false.
                // Cleanup may not have finished in that case.
                string str = string.Format("e-Manualファイルを新規登録するメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                result = false;
            }
            finally
            {
                log = string.Format("e-Manualファイルを新規登録するメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;
        }

        #endregion <<< e-Manual ファイルの新規追加登録 >>>

        #region <<< e-Manual レコードの新規登録 >>>

        /// <summary>
        /// e-Manual ファイルのレコードの新規登録を行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <param name="emaindexFilePath">emaindex.msqlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool AddRecord(DocumentInformation docInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            bool result = false;

            string log = string.Format("e-Manualファイルのレコードを新規登録するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            // newDocId alone decides the result in the finally block: above 0 means success. The
            // catch sets it to -1, so any thrown failure reports false even though a document ID
            // was already assigned.
            int newDocId = 0;

            DbDocumentManageInsert dbManualInsert = new DbDocumentManageInsert();

            try
            {
                // ドキュメント情報テーブルのみ別で処理する
                newDocId = dbManualInsert.InsertDocument(docInfo.Document, emaindexFilePath, dataAccessMode, this._isHelpDocument);
                if (newDocId > 0)
                {
                    // ドキュメントIDを新規登録したIDに振り替え
                    docInfo.SetDocumentId(newDocId);
                    // マスター情報テーブルを新規登録する
                    if (dbManualInsert.InsertMastaDocument(docInfo.Master, emaindexFilePath, dataAccessMode) <= 0)
                    {
                        throw new Exception("マスタ情報テーブル(TBL_MASTER)の新規登録に失敗");
                    }
                    // プロジェクトシリーズテーブルを新規登録する
                    if (dbManualInsert.InsertSelectSeries(docInfo.ProjectSeries, emaindexFilePath, dataAccessMode, this._isHelpDocument) <= 0)
                    {
                        throw new Exception("プロジェクトシリーズテーブル(TBL_SERIES)の新規登録に失敗");
                    }
                    // カテゴリテーブルを新規登録する
                    foreach (CategoryEntity cate in docInfo.Categories)
                    {
                        if (dbManualInsert.InsertCategory(cate, emaindexFilePath, dataAccessMode, this._isHelpDocument) <= 0)
                        {
                            throw new Exception("カテゴリテーブル(TBL_CATEGORY)の新規登録に失敗");
                        }
                    }

                    // 分冊グループテーブルを新規登録する
                    foreach (JoinEntity join in docInfo.Joins)
                    {
                        if (dbManualInsert.InsertJoin(join, emaindexFilePath, dataAccessMode) <= 0)
                        {
                            throw new Exception("分冊グループテーブル(TBL_JOINS)の新規登録に失敗");
                        }
                    }

                    // イラスト目次テーブルを新規登録する
                    foreach (IllsutTocEntity illust in docInfo.IllsutTocs)
                    {
                        if (dbManualInsert.InsertIllusts(illust, emaindexFilePath, dataAccessMode) <= 0)
                        {
                            throw new Exception("イラスト目次テーブル(TBL_ILLUSTS)の新規登録に失敗");
                        }
                    }

                    // 関連ドキュメントテーブルを新規登録する
                    foreach (RelatedEntity Related in docInfo.RelatedDocument)
                    {
                        if (dbManualInsert.InsertRelatedDocument(Related, emaindexFilePath, dataAccessMode) <= 0)
                        {
                            throw new Exception("関連言語テーブル(TBL_RELATED)の新規登録に失敗");
                        }
                    }
                }

            }
            catch (Exception err)
            {
                // Rows already inserted are not removed here. AddEmanual relies on DeleteDocument
                // to clear them after this method returns false.
                string str = string.Format("e-Manualファイルのレコードを新規登録するメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                // 登録失敗
                newDocId = -1;
            }
            finally
            {
                // The result is derived in finally from newDocId. For example, a new ID of 57 with
                // every insert succeeding gives true, while a throw after that ID was set leaves
                // -1 and gives false.
                if (newDocId > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                log = string.Format("e-Manualファイルのレコードを新規登録するメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;
        }

        #endregion <<< e-Manual レコードの新規登録 >>>

        #region <<< e-Manual ファイルの登録の更新 >>>

        /// <summary>
        /// e-Manual ファイルの登録の更新を行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <param name="emaindexFilePath">emaindex.msqlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <param name="useExclusiveLock">DBの排他ロック適用フラグ</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool UpdateEmanual(DocumentInformation docInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true)
        {
            // 前バージョンを消してから新規登録する。
            // 失敗した場合はバックアップから前バージョンを復元する。
            return UpdateEmanual_DeleteToAddManual(docInfo, emaindexFilePath, dataAccessMode, useExclusiveLock);
        }

        /// <summary>
        /// e-Manual ファイルの登録の更新を行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <param name="emaindexFilePath">emaindex.msqlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <param name="useExclusiveLock">DBの排他ロック適用フラグ</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool UpdateEmanual_DeleteToAddManual(DocumentInformation docInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, bool useExclusiveLock = true)
        {
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "e-Manualファイルを更新登録するメソッドを実行。", "", null);

            // The entry is cleared and added anew. If the add fails, the old version is restored
            // from the backup folders, and the original exception is rethrown.
            bool result = false;

            // ドキュメント情報取得
            var registeredEntity = new DocumentEntity(docInfo.Document.ManualModel, null, CommonConstants.DocumentDBAccessMode.Auto, "");

            // メインドキュメント（共有ドキュメント）を新規登録する
            try
            {
                // 登録先をクリアする（共有の排他ロックは呼び出し元の登録処理が取得済み）
                EmanualFileDelete fileDelete = new EmanualFileDelete();
                // registeredEntity, created just above, is read before this clear, so it holds the
                // model and version that were registered before the update. The restore below
                // needs exactly those values.
                fileDelete.DeleteDocument(docInfo.Document.ManualModel, docInfo.Document.ManualVer, emaindexFilePath, dataAccessMode, false, true);

                // AddEmanual copies the files from the temp-work area and inserts fresh records,
                // which get a new document ID.
                result = AddEmanual(docInfo, emaindexFilePath, dataAccessMode, useExclusiveLock);
                // A false result is turned into an exception so that both failure kinds, a false
                // result and a thrown error, go through the same restore path in the catch.
                if (!result)
                {
                    // 更新登録失敗
                    throw new Exception();
                }
            }
            catch
            {
                // The catch clears the partial new entry, removes the files from the register
                // folders, and then rebuilds the old entry from the backup XML. isRestore is only
                // logged; it does not change the outcome.
                bool isRestore = false;
                // 更新登録失敗の時は登録先を再度クリアする
                EmanualFileDelete fileDelete = new EmanualFileDelete();
                // This second clear removes any rows or files the failed add left for this model
                // and version, so the restore inserts into an empty slot.
                fileDelete.DeleteDocument(docInfo.Document.ManualModel, docInfo.Document.ManualVer, emaindexFilePath, dataAccessMode, false, true);

                // The restore runs only after the register folders were cleared. Otherwise
                // restored files could mix with leftovers of the failed version.
                if (DeleteEmanual(docInfo))
                {
                    // バックアップから旧ドキュメント情報を作成する
                    if (registeredEntity != null && !string.IsNullOrEmpty(registeredEntity.ManualModel) && !string.IsNullOrEmpty(registeredEntity.ManualVer))
                    {
                        // A registered model "M1" at version "A" gives <backup>\M1_A.mxml, which
                        // is the name BackupEmanual copied from the register folder. AddUpdate
                        // calls BackupEmanual only for oldVersionRegistered, so for other states
                        // this file is whatever an earlier backup left there.
                        string xmlPath = Path.Combine(this._sydalixBackupPath, registeredEntity.ManualModel + "_" + registeredEntity.ManualVer + ".mxml");
                        // null here means there is no backup XML or it could not be read. In that
                        // case no restore is attempted.
                        DocumentInformation registeredDocInfo = GetDocumentInfo(xmlPath);
                        if (registeredDocInfo != null && registeredDocInfo.Document != null)
                        {
                            // RestoreEmanual copies the backup files back and inserts the old
                            // records again under a new ID.
                            isRestore = RestoreEmanual(registeredDocInfo, emaindexFilePath, dataAccessMode);
                        }
                    }
                }
                // The rethrow keeps the original exception, or the empty one raised for a false
                // result. AddUpdate catches it and turns it into false.
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "更新登録に失敗したため，リストア処理を実行した。リストア結果。isRestore: " + isRestore.ToString(), "", null);

                // 失敗
                throw;
            }

            return result;
        }

        /// <summary>
        /// 保存先のフォルダパスのXMLからドキュメント情報の取得を行います.
        /// </summary>
        /// <param name="xmlPath">pelmetor.xmlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns>
        /// 正常取得したDocumentInformationのインスタンスを返します。
        /// 取得に失敗したらnullを返します。
        /// </returns>
        private DocumentInformation GetDocumentInfo(string xmlPath, CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // GetDocumentInfo returns null when the file is missing or reading it throws. Callers
            // only need to test for null.
            DocumentInformation documentInfo = null;

            string log = string.Format("pelmetor.xml からドキュメント情報を取得するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            try
            {
                // A missing file is a normal result here, not an error, so nothing is logged at
                // ERROR level.
                if (File.Exists(xmlPath))
                {
                    // The document information is built by DocumentManager.Create from the XML,
                    // with the given access mode. The only caller passes no mode, so AutoPath is
                    // used.
                    documentInfo = InstanceCommonModule.DocumentManager.Create(xmlPath, null, dataAccessMode);
                }
                else
                {
                    documentInfo = null;
                }
            }
            catch (Exception err)
            {
                string str = string.Format("pelmetor.xml からドキュメント情報を取得するメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                documentInfo = null;
            }
            finally
            {
                // The finally block logs success or failure from the null state of documentInfo
                // alone.
                if (documentInfo != null)
                {
                    log = string.Format("pelmetor.xml からドキュメント情報を取得するメソッドを実行。 → 取得成功。");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
                }
                else
                {
                    log = string.Format("pelmetor.xml からドキュメント情報を取得するメソッドを実行。 → 取得失敗。");
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
                }
            }
            return documentInfo;
        }

        /// <summary>
        /// e-Manualファイルをバックアップを行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool BackupEmanual(DocumentInformation docInfo)
        {
            // BackupEmanual copies the current registration of this model into the backup folders.
            // Only the register XML folder is required. Every other part is copied only if it
            // exists, and the method returns true only when nothing failed.
            bool result = false;

            string log = string.Format("e-Manualファイルをバックアップするメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            bool isErrorOccured = false;
            try
            {
                // XMLのファイルをコピーする
                string sydalixSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._sydalixRegisterPath);
                // The backup folders are keyed by model, so this overwrites files left by any
                // earlier backup of the same model.
                string sydalixDestPath = IxleRioUtility.DeleteEscapeUncPath(this._sydalixBackupPath);
                // A missing register folder counts as a backup failure. AddUpdate then neither
                // deletes nor replaces anything for an old-version registration.
                if (Directory.Exists(sydalixSourcePath))
                {
                    // コピー元が存在する場合のみ処理
                    //
                    // 指定フォルダの直下かつ、機種_で始まるファイルだけをコピーする
                    string searchPattern = docInfo.Document.ManualModel + "_*.*";
                    // GetFiles without a search option looks only at the top folder. For model
                    // "M1" the pattern "M1_*.*" picks files such as M1_A.mxml and M1_A-T.msql,
                    // which are the names CopyToRegisterFolder gives.
                    foreach (string filePath in Directory.GetFiles(sydalixSourcePath, searchPattern))
                    {
                        string destFilePath = Path.Combine(sydalixDestPath, Path.GetFileName(filePath));
                        // One failed file copy marks the backup as failed, but the loop goes on,
                        // so the other files are still backed up.
                        if (!OperateFolder.CopyFile(filePath, destFilePath, overwrite: true, created: true, forced: true))
                        {
                            isErrorOccured = true;
                        }
                    }
                }
                else
                {
                    // コピー元がない場合は戻り値をFalse
                    isErrorOccured = true;
                }

                // PDFフォルダをコピーする
                string pdfSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._pdfRegiserPath);
                string pdfDestPath = IxleRioUtility.DeleteEscapeUncPath(this._pdfBackupPath);
                // The whole PDF folder for this docDate is copied, not just the model's files. A
                // missing PDF folder is not an error.
                if (Directory.Exists(pdfSourcePath))
                {
                    if (!OperateFolder.CopyFolder(pdfSourcePath, pdfDestPath))
                    {
                        isErrorOccured = true;
                    }
                }

                // ムービーフォルダをコピーする
                string movieSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._movieRegisterPath);
                string movieDestPath = IxleRioUtility.DeleteEscapeUncPath(this._movieBackupPath);
                if (Directory.Exists(movieSourcePath))
                {
                    if (!OperateFolder.CopyFolder(movieSourcePath, movieDestPath))
                    {
                        isErrorOccured = true;
                    }
                }

                // print用ファイルをコピーする
                string pringEmppSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._printEmppRegisterPath);
                string pringEmppDestPath = IxleRioUtility.DeleteEscapeUncPath(this._printEmppBackupPath);
                // The print files are optional. Only a failed copy of an existing file counts as
                // an error, and that failure is logged with both paths.
                if (File.Exists(pringEmppSourcePath))
                {
                    if (!OperateFolder.CopyFile(pringEmppSourcePath, pringEmppDestPath, overwrite: true, created: true, forced: true))
                    {
                        isErrorOccured = true;
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "バックアップ失敗。_printEmppRegisterPath: " + pringEmppSourcePath + " _printEmppBackupPath: " + pringEmppDestPath, "", null);
                    }
                }

                string pringPdfSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._printPdfRegisterPath);
                string pringPdfDestPath = IxleRioUtility.DeleteEscapeUncPath(this._printPdfBackupPath);
                if (File.Exists(pringPdfSourcePath))
                {
                    if (!OperateFolder.CopyFile(pringPdfSourcePath, pringPdfDestPath, overwrite: true, created: true, forced: true))
                    {
                        isErrorOccured = true;
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "バックアップ失敗。_printPdfRegisterPath: " + pringPdfSourcePath + " _printPdfBackupPath: " + pringPdfDestPath, "", null);
                    }
                }

                // true only when the register XML folder existed and every attempted copy
                // succeeded.
                if (!isErrorOccured)
                {
                    result = true;
                }
            }
            catch (Exception err)
            {
                string str = string.Format("e-Manualファイルをバックアップするメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                result = false;
            }
            finally
            {
                log = string.Format("e-Manualファイルをバックアップするメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;
        }

        /// <summary>
        /// e-Manual ファイルのレコードの更新を行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <param name="emaindexFilePath">emaindex.msqlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool UpdateRecord(DocumentInformation docInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // UpdateRecord rewrites the records of an existing document ID in place. The document
            // and master rows are updated, and every dependent table is emptied for that ID and
            // inserted again.
            bool result = false;

            string log = string.Format("e-Manualファイルのレコードを更新登録するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            int upDocId = 0;

            DbDocumentManageInsert dbManualInsert = new DbDocumentManageInsert();
            DbDocumentManageUpdate dbManualUpdate = new DbDocumentManageUpdate();
            DbDocumentManageDelete dbDelelte = new DbDocumentManageDelete();
            try
            {

                upDocId = docInfo.Document.ManualId;
                // A ManualId of 0 or less skips all work. upDocId then stays at or below 0, so the
                // result is false without an exception.
                if (upDocId > 0)
                {
                    //
                    // ドキュメント情報テーブルは更新処理
                    //
                    if (dbManualUpdate.UpdateDocument(docInfo.Document, emaindexFilePath, dataAccessMode, this._isHelpDocument) <= 0)
                    {
                        // UpdateDocument must change at least one row.
                        throw new Exception("ドキュメント情報テーブル(TBL_MANUAL)の更新に失敗");
                    }
                    //
                    // マスター情報テーブルは更新処理
                    //
                    if (dbManualUpdate.UpdateMaster(docInfo.Master, emaindexFilePath, dataAccessMode) < 0)
                    {
                        // This is reached only when UpdateMaster returns a negative count. A count
                        // of 0 is accepted, unlike for the document row.
                        throw new Exception("マスタ情報テーブル(TBL_MASTER)の更新に失敗");
                    }
                    //
                    // プロジェクトシリーズテーブルは削除してから新規処理
                    //
                    if (dbDelelte.DeleteRecord("TBL_SERIES", "SER_MANID", upDocId.ToString(), emaindexFilePath, dataAccessMode) >= 0)
                    {
                        // DeleteRecord succeeds with any count of 0 or more, so a document with no
                        // previous series rows still goes on to the insert, which must add at
                        // least one row.
                        if (dbManualInsert.InsertSelectSeries(docInfo.ProjectSeries, emaindexFilePath, dataAccessMode, this._isHelpDocument) <= 0)
                        {
                            throw new Exception("プロジェクトシリーズテーブル(TBL_SERIES)の更新に失敗");
                        }
                    }
                    else
                    {
                        throw new Exception("プロジェクトシリーズテーブル(TBL_SERIES)の前バージョンデータの削除に失敗");
                    }
                    //
                    // カテゴリテーブルは削除してから新規処理
                    //
                    if (dbDelelte.DeleteRecord("TBL_CATEGORY", "CAT_MANID", upDocId.ToString(), emaindexFilePath, dataAccessMode) >= 0)
                    {

                        // Each category row is inserted after the old ones for this ID are gone.
                        // An empty Categories list leaves the table empty for this document and
                        // still counts as success.
                        foreach (CategoryEntity cate in docInfo.Categories)
                        {
                            if (dbManualInsert.InsertCategory(cate, emaindexFilePath, dataAccessMode, this._isHelpDocument) <= 0)
                            {
                                throw new Exception("カテゴリテーブル(TBL_CATEGORY)の更新に失敗");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("カテゴリテーブル(TBL_CATEGORY)の前バージョンデータの削除に失敗");
                    }

                    //
                    // 分冊グループテーブルは削除してから新規処理
                    //
                    if (dbDelelte.DeleteRecord("TBL_JOINS", "JIN_MANID", upDocId.ToString(), emaindexFilePath, dataAccessMode) >= 0)
                    {
                        // 分冊グループテーブルを新規登録する
                        foreach (JoinEntity join in docInfo.Joins)
                        {
                            if (dbManualInsert.InsertJoin(join, emaindexFilePath, dataAccessMode) <= 0)
                            {
                                throw new Exception("分冊グループテーブル(TBL_JOINS)の更新に失敗");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("分冊グループテーブル(TBL_JOINS)の前バージョンデータの削除に失敗");
                    }
                    //
                    // イラスト目次テーブルは削除してから新規処理
                    //
                    if (dbDelelte.DeleteRecord("TBL_ILLUSTS", "ILS_MANID", upDocId.ToString(), emaindexFilePath, dataAccessMode) >= 0)
                    {
                        // イラスト目次テーブルを新規登録する
                        foreach (IllsutTocEntity illust in docInfo.IllsutTocs)
                        {
                            if (dbManualInsert.InsertIllusts(illust, emaindexFilePath, dataAccessMode) <= 0)
                            {
                                throw new Exception("イラスト目次テーブル(TBL_ILLUSTS)の更新に失敗");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("イラスト目次テーブル(TBL_ILLUSTS)の前バージョンデータの削除に失敗");
                    }
                    //
                    // 機種を持つドキュメント関連テーブルは削除してから新規処理
                    //
                    if (dbDelelte.DeleteRecord("TBL_RELATED", "RTD_MASMODEL", docInfo.Document.ManualModel, emaindexFilePath, dataAccessMode) >= 0)
                    {
                        // 関連ドキュメントテーブルを新規登録する
                        foreach (RelatedEntity Related in docInfo.RelatedDocument)
                        {
                            // Related rows are deleted by model name, not by document ID, so the
                            // related entries of every version of this model are replaced by those
                            // of docInfo.
                            if (dbManualInsert.InsertRelatedDocument(Related, emaindexFilePath, dataAccessMode) <= 0)
                            {
                                throw new Exception("関連言語テーブル(TBL_RELATED)の更新に失敗");
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("関連言語テーブル(TBL_RELATED)の前バージョンデータの削除に失敗");
                    }
                }
            }
            catch (Exception err)
            {
                string str = string.Format("e-Manualファイルのレコードを更新登録するメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                // Any failure sets upDocId to -1. Rows already changed stay changed, because this
                // method does not undo them.
                upDocId = -1;
            }
            finally
            {
                if (upDocId > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                log = string.Format("e-Manualファイルのレコードを更新登録するメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;

        }

        #endregion <<< e-Manual ファイルの登録の更新 >>>

        #region <<< e-Manual ファイルをリストア >>>

        /// <summary>
        /// e-Manual ファイルをリストアを行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <param name="emaindexFilePath">emaindex.msqlのファイルパス</param>
        /// <param name="dataAccessMode">データアクセスモード</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool RestoreEmanual(DocumentInformation docInfo, string emaindexFilePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            string log = string.Format("e-Manualファイルをリストアするメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            bool result = false;
            bool isErrorOccured = false;

            // RestoreEmanual copies every backed-up part back into the register paths and then
            // inserts the records, but only if no copy failed. A missing backup part is skipped
            // without error.
            try
            {
                // XML

                // XMLのファイルをコピーする
                if (Directory.Exists(this._sydalixBackupPath))
                {
                    // 指定フォルダの直下かつ、機種_で始まるファイルだけをコピーする
                    string searchPattern = docInfo.Document.ManualModel + "_*.*";
                    // Only top-level files matching model_* are copied back, the same selection
                    // BackupEmanual made when copying them out.
                    foreach (string filePath in Directory.GetFiles(this._sydalixBackupPath, searchPattern))
                    {
                        string destFilePath = Path.Combine(this._sydalixRegisterPath, Path.GetFileName(filePath));
                        if (!OperateFolder.CopyFile(filePath, destFilePath, overwrite: true, created: true, forced: true))
                        {
                            isErrorOccured = true;
                            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "リストア失敗。filePath: " + filePath + " destFilePath: " + destFilePath, "", null);
                        }
                    }
                }
                // PDF
                // PDFフォルダをコピーする
                if (Directory.Exists(this._pdfBackupPath) && !OperateFolder.CopyFolder(this._pdfBackupPath, this._pdfRegiserPath))
                {
                    // The whole backed-up PDF folder is copied back over the register PDF folder.
                    // It is skipped when no backup folder exists.
                    isErrorOccured = true;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "リストア失敗。_pdfBackupPath: " + this._pdfBackupPath + " _pdfRegiserPath " + this._pdfRegiserPath, "", null);
                }

                // Movie
                // ムービーフォルダをコピーする
                if (Directory.Exists(this._movieBackupPath) && !OperateFolder.CopyFolder(this._movieBackupPath, this._movieRegisterPath))
                {
                    isErrorOccured = true;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "リストア失敗。_movieBackupPath: " + this._movieBackupPath + " _movieRegisterPath " + this._movieRegisterPath, "", null);
                }

                // print用empp
                // print用emppファイルをコピーする
                if (File.Exists(this._printEmppBackupPath) && !OperateFolder.CopyFile(this._printEmppBackupPath, this._printEmppRegisterPath, overwrite: true, created: true, forced: true))
                {
                    isErrorOccured = true;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "リストア失敗。_printEmppBackupPath: " + this._printEmppBackupPath + " _printEmppRegisterPath " + this._printEmppRegisterPath, "", null);
                }

                // print用PDF
                // print用PDFファイルをコピーする
                if (File.Exists(this._printPdfBackupPath) && !OperateFolder.CopyFile(this._printPdfBackupPath, this._printPdfRegisterPath, overwrite: true, created: true, forced: true))
                {
                    isErrorOccured = true;
                    InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "リストア失敗。_printPdfBackupPath: " + this._printPdfBackupPath + " _printPdfRegisterPath " + this._printPdfRegisterPath, "", null);
                }

                // ManualPrint is set again from what now exists at the register paths. AddRecord
                // below inserts this value, so the restored record matches the restored files. A
                // ManualPrint of 0 is left as it is.
                if (docInfo.Document.ManualPrint != 0)
                {
                    // printファイルのリストアが成功した場合は、ManulPrint属性を「展開済み」にしておく
                    if (File.Exists(this._printEmppRegisterPath) && File.Exists(this._printPdfRegisterPath))
                    {
                        // ファイル配置の成功
                        docInfo.Document.ManualPrint = 2;
                    }
                    else
                    {
                        // ファイル配置が失敗していた場合は、ManulPrint属性を今は使えない設定の値にしておく
                        docInfo.Document.ManualPrint = -1;
                    }
                }

                // The records are inserted only if every attempted copy succeeded. AddRecord gives
                // the restored document a new ID.
                if (!isErrorOccured)
                {
                    result = this.AddRecord(docInfo, emaindexFilePath, dataAccessMode);
                }
            }
            catch (Exception err)
            {
                string str = string.Format("e-Manualファイルをリストアするメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                result = false;
            }
            finally
            {
                log = string.Format("e-Manualファイルをリストアするメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;
        }

        #endregion <<< e-Manual ファイルをリストア >>>

        #region <<< e-Manual 関連ファイルを登録用フォルダへコピー >>>

        /// <summary>
        /// e-Manual 関連ファイルを登録用フォルダへコピーを行います.
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool CopyToRegisterFolder(DocumentInformation docInfo)
        {
            string log = string.Format("e-Manual関連ファイルを登録用フォルダへコピーするメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            bool result = false;
            bool isErrorOccured = false;


            // コピーに失敗したファイルパスのリスト
            List<string> copyFailFileList = new List<string>();
            // CopyToRegisterFolder requires the temp database folder and the temp XML. The PDF,
            // movie and print parts are copied only if present. A failed copy marks an error, but
            // the remaining copies still run.
            try
            {
                string docModel = docInfo.Document.ManualModel;
                string docVer = docInfo.Document.ManualVer;

                // e-manualファイルをコピーする
                string quickSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._sydalixTempPath);
                string quickDestPath = IxleRioUtility.DeleteEscapeUncPath(this._sydalixRegisterPath);
                // ファイル名にバージョンを付加してから、ファイルコピーを行う
                if (Directory.Exists(quickSourcePath))
                {
                    //ディレクトリ内のフォルダまで含めたファイルフルパスを取得
                    DirectoryInfo directoryInfo = new DirectoryInfo(quickSourcePath);
                    // Each file gets the version inserted before its first "-". With version "B",
                    // "M1-T.msql" becomes "M1_B-T.msql". A name with no "-" makes IndexOf return
                    // -1, Substring throws, and the catch returns false.
                    foreach (System.IO.FileInfo file in directoryInfo.EnumerateFiles("*", System.IO.SearchOption.AllDirectories))
                    {
                        // コピー先ファイル名にバージョンを付加する
                        string newFileName = file.Name.Substring(0, file.Name.IndexOf("-")) + "_" + docVer + file.Name.Substring(file.Name.IndexOf("-"));
                        string srcPath = Path.Combine(quickSourcePath, file.Name);
                        string dstPath = Path.Combine(quickDestPath, newFileName);


                        // The files are written with overwrite enabled, so running the copy again,
                        // as AddUpdate and AddEmanual do for one registration, replaces the
                        // earlier copies.
                        if (!OperateFolder.CopyFile(srcPath, dstPath, overwrite: true, created: true, forced: true))
                        {
                            copyFailFileList.Add(file.FullName);
                            isErrorOccured = true;
                        }
                    }
                }
                else
                {
                    // ない場合も戻り値をFalse
                    isErrorOccured = true;
                }

                // pelmetor.xmlのファイルをコピーする
                //
                string xmlSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._xmlTempPath);
                // The fixed temp name pelmetor.xml is stored under the model_version.mxml name
                // chosen in the constructor.
                string xmlDestPath = IxleRioUtility.DeleteEscapeUncPath(this._xmlRegisterPath);
                if (File.Exists(xmlSourcePath))
                {
                    if (!OperateFolder.CopyFile(xmlSourcePath, xmlDestPath, overwrite: true, created: true, forced: true))
                    {
                        copyFailFileList.Add(xmlSourcePath);
                        isErrorOccured = true;
                    }
                }
                else
                {
                    // ない場合も戻り値をFalse
                    isErrorOccured = true;
                }

                // PDFフォルダをコピーする
                //
                string pdfSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._pdfTempPath);
                string pdfDestPath = IxleRioUtility.DeleteEscapeUncPath(this._pdfRegiserPath);
                if (Directory.Exists(pdfSourcePath))
                {
                    //ディレクトリ内のフォルダまで含めたファイルフルパスを取得
                    DirectoryInfo directoryInfo = new DirectoryInfo(pdfSourcePath);
                    // The version is inserted before the first ".". With version "B", "M1.pdf"
                    // becomes "M1_B.pdf" and "M1.v2.pdf" becomes "M1_B.v2.pdf". A name with no "."
                    // throws, and the catch returns false.
                    foreach (System.IO.FileInfo file in directoryInfo.EnumerateFiles("*", System.IO.SearchOption.AllDirectories))
                    {
                        // コピー先ファイル名にバージョンを付加する
                        string newFileName = file.Name.Substring(0, file.Name.IndexOf(".")) + "_" + docVer + file.Name.Substring(file.Name.IndexOf("."));

                        if (!OperateFolder.CopyFile(Path.Combine(pdfSourcePath, file.Name), Path.Combine(pdfDestPath, newFileName), overwrite: true, created: true, forced: true))
                        {
                            copyFailFileList.Add(file.FullName);
                            isErrorOccured = true;
                        }
                    }
                }

                // ムービーフォルダをコピーする
                string movieSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._movieTempPath);
                string movieDestPath = IxleRioUtility.DeleteEscapeUncPath(this._movieRegisterPath);
                if (Directory.Exists(movieSourcePath))
                {
                    //ディレクトリ内のフォルダまで含めたファイルフルパスを取得
                    List<string> fileList = new List<string>();

                    // Movie files are found in all subfolders but written flat into the register
                    // folder, keeping their own names with no version added.
                    foreach (string file in Directory.GetFiles(this._movieTempPath, "*", System.IO.SearchOption.AllDirectories).ToList())
                    {
                        string addFile = Path.GetFileName(file);
                        string srcPath = file;
                        string dstPath = Path.Combine(movieDestPath, addFile);
                        // e-Manualファイルをコピーする
                        if (!OperateFolder.CopyFile(srcPath, dstPath, overwrite: true, created: true, forced: true))
                        {
                            copyFailFileList.Add(addFile);
                            isErrorOccured = true;
                        }
                    }
                }

                // The print files keep their model-based names. A missing source file is skipped
                // and is not an error.
                string printEmppSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._printEmppTempPath);
                string printEmppDestPath = IxleRioUtility.DeleteEscapeUncPath(this._printEmppRegisterPath);
                if (File.Exists(printEmppSourcePath))
                {
                    if (!OperateFolder.CopyFile(printEmppSourcePath, printEmppDestPath, overwrite: true, created: true, forced: true))
                    {
                        copyFailFileList.Add(printEmppSourcePath);
                        isErrorOccured = true;
                    }
                }

                // print用PDFファイルをコピーする
                string printPdfSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._printPdfTempPath);
                string printPdfDestPath = IxleRioUtility.DeleteEscapeUncPath(this._printPdfRegisterPath);
                if (File.Exists(printPdfSourcePath))
                {
                    if (!OperateFolder.CopyFile(printPdfSourcePath, printPdfDestPath, overwrite: true, created: true, forced: true))
                    {
                        copyFailFileList.Add(printPdfSourcePath);
                        isErrorOccured = true;
                    }
                }

                // docInfo.Document is changed here, before AddEmanual calls AddRecord, so the
                // inserted row records whether both print files reached their register paths. A
                // ManualPrint of 0 is left as it is.
                if (docInfo.Document.ManualPrint != 0)
                {
                    // printファイルのコピーが成功した場合は、ManulPrint属性を「展開済み」にしておく
                    if (File.Exists(printEmppDestPath) && File.Exists(printPdfDestPath))
                    {
                        // ファイル配置が成功していた場合は、ManulPrint属性に値を変更する
                        docInfo.Document.ManualPrint = 2;
                    }
                    else
                    {
                        // ファイル配置が失敗していた場合は、ManulPrint属性を今は使えない設定の値にしておく
                        docInfo.Document.ManualPrint = -1;
                    }
                }


                // true only when the temp database folder and the XML existed and every attempted
                // copy succeeded.
                if (!isErrorOccured)
                {
                    result = true;
                }
                else
                {
                    result = false;

                    // Which message ID is added to the message log depends on whether the document
                    // is a user document or has ManualAuther equal to 1. Both messages show the
                    // origin file name with its extension. The list of failed files is only
                    // counted here.
                    if (copyFailFileList.Count > 0)
                    {
                        // 警告メッセージの作成
                        string failFileList = "";
                        for (int i = 0; i < copyFailFileList.Count; i++)
                        {
                            failFileList = failFileList + copyFailFileList[i] + Environment.NewLine;
                        }

                        // ログ出力
                        if (docInfo.Document.DocType == CommonConst.EnumDocType.user || docInfo.Document.ManualAuther == 1)
                        {
                            // ログメッセージ処理
                            MessageLogList.AddMessageLogData("MSG_Y0023", new string[] { this._originFileName + this._originFileExtension }, CommonConstants.MessageLogIcon.Infomation);
                        }
                        else
                        {
                            // ログメッセージ処理
                            MessageLogList.AddMessageLogData("MSG_Y0003", new string[] { this._originFileName + this._originFileExtension }, CommonConstants.MessageLogIcon.Infomation);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Any exception, including those from the renaming, gives false. The files copied
                // before the exception stay in place, and AddEmanual removes them with
                // DeleteEmanual.
                string str = string.Format("e-Manual関連ファイルを登録用フォルダへコピーするメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                result = false;
            }
            finally
            {
                log = string.Format("e-Manual関連ファイルを登録用フォルダへコピーするメソッドを実行。 → result：{0}", result.ToString());
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);
            }

            return result;
        }

        #endregion <<< e-Manual 関連ファイルを登録用フォルダへコピー >>>

        #region <<< e-Manual ファイルの削除 >>>

        /// <summary>
        /// e-Manual ファイルの削除を行います.
        /// 共有状態の場合必ず個人側は対象となる機種が存在しないので、必ず共有のパスを指定して削除をすること
        /// </summary>
        /// <param name="docInfo">登録e-Manualドキュメント情報</param>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool DeleteEmanual(DocumentInformation docInfo)
        {
            string log = string.Format("e-Manualファイルを削除するメソッドを実行。");
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            // DeleteEmanual removes this model's files from the register folders and the print
            // paths. Missing folders or files are not errors, and a failed delete marks an error
            // but the remaining deletes still run.
            bool result = false;
            bool isErrorOccured = false;

            try
            {
                // XML

                // XMLのファイルを削除する
                string sydalixSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._sydalixRegisterPath);
                if (Directory.Exists(sydalixSourcePath))
                {
                    // 指定フォルダの直下かつ、機種_で始まるファイルだけを削除する
                    string searchPattern = docInfo.Document.ManualModel + "_*.*";
                    // Only top-level files whose names start with model_ are deleted, so the files
                    // of other models in the same folder stay.
                    foreach (string filePath in Directory.GetFiles(sydalixSourcePath, searchPattern))
                    {
                        if (!OperateFolder.DeleteFile(filePath, true))
                        {
                            isErrorOccured = true;
                        }
                    }
                }

                // PDF
                // PDFファイルを削除する
                string pdfSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._pdfRegiserPath);
                if (Directory.Exists(pdfSourcePath))
                {
                    // 指定フォルダの直下かつ、機種_で始まるファイルだけを削除する
                    string searchPattern = docInfo.Document.ManualModel + "_*.*";
                    // Unlike BackupEmanual, which copies the whole PDF folder, only the model_
                    // files are removed here.
                    foreach (string filePath in Directory.GetFiles(pdfSourcePath, searchPattern))
                    {
                        if (!OperateFolder.DeleteFile(filePath, true))
                        {
                            isErrorOccured = true;
                        }
                    }
                }

                // Movie
                // ムービーフォルダを削除する
                string movieSourcePath = IxleRioUtility.DeleteEscapeUncPath(this._movieRegisterPath);
                if (Directory.Exists(movieSourcePath))
                {
                    // 指定フォルダの直下かつ、機種_で始まるファイルだけを削除する
                    string searchPattern = docInfo.Document.ManualModel + "_*.*";
                    foreach (string filePath in Directory.GetFiles(movieSourcePath, searchPattern))
                    {
                        if (!OperateFolder.DeleteFile(filePath, true))
                        {
                            isErrorOccured = true;
                        }
                    }
                }

                // print用empp
                // print用emppファイルを削除する
                string printEmpp = IxleRioUtility.DeleteEscapeUncPath(this._printEmppRegisterPath);
                // The print files are removed only if present. A failed delete is logged with its
                // path.
                if (File.Exists(printEmpp))
                {
                    if (!OperateFolder.DeleteFile(printEmpp, true))
                    {
                        isErrorOccured = true;
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "削除失敗。_printEmppRegisterPath: " + printEmpp, "", null);
                    }
                }

                // print用PDF
                string printPdf = IxleRioUtility.DeleteEscapeUncPath(this._printPdfRegisterPath);
                if (File.Exists(printPdf))
                {
                    if (!OperateFolder.DeleteFile(printPdf, true))
                    {
                        isErrorOccured = true;
                        InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", "削除失敗。_printPdfRegisterPath: " + printPdf, "", null);
                    }
                }

                // true only when every attempted delete succeeded.
                if (!isErrorOccured)
                {
                    result = true;
                }
            }
            catch (Exception err)
            {
                // This also covers a null docInfo or Document, which AddUpdate can pass during
                // failure cleanup. The method then returns false instead of throwing.
                string str = string.Format("e-Manualファイルを削除するメソッドを実行。 → {0}：{1}", err.GetType().Name, err.Message);
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", str, "", null);
                result = false;
            }

            // The final log sits after the catch rather than in a finally, and it still runs on
            // every path because the catch does not rethrow.
            log = string.Format("e-Manualファイルを削除するメソッドを実行。 → result：{0}", result.ToString());
            InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.LOG, "", GetType().Name, MethodBase.GetCurrentMethod().Name, "", log, "", null);

            return result;
        }

        #endregion <<< e-Manual ファイルの削除 >>>

    }
}
