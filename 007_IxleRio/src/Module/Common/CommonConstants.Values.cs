/*
 * Holds the fixed values shared across screens and processes: process, mutex and executable names,
 * language codes, file and folder names, registry key paths, server defaults, retry counts, UI
 * timings and limits, and lookup tables keyed by the class's enums. Path fields are built once, at
 * type initialisation, with Path.Combine from the machine-wide application data folder and earlier
 * name fields, so their textual order matters. Values declared const are compiled into callers.
 * The many public static fields that are not readonly can be reassigned by any code at run time,
 * and every later reader sees the change.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IxleRio.Module.Common
{
    /// <summary>
    /// 共通定数
    /// </summary>
    public static partial class CommonConstants
    {
        #region 定数

        /// <summary>
        /// Declared const, so its value is compiled into every assembly that uses it, and a change
        /// needs those assemblies rebuilt.
        /// </summary>
        public const double GdprTextBoxScrollEndThreshold = 45;

        /// <summary>
        /// WebServiceServerのプロセス名
        /// </summary>
        public const string WebServiceServerProcessName = "mvserver";

        /// <summary>
        /// 言語コード １：日本語
        /// </summary>
        public const string CountryCode_Japanese = "ja";
        /// <summary>
        /// 言語コード ２：ドイツ語
        /// </summary>
        public const string CountryCode_German = "de";
        /// <summary>
        /// 言語コード ３：英語
        /// </summary>
        public const string CountryCode_English = "en";
        /// <summary>
        /// 言語コード ４：イタリア語
        /// </summary>
        public const string CountryCode_Italian = "it";
        /// <summary>
        /// 言語コード ５：韓国語
        /// </summary>
        public const string CountryCode_Korean = "ko";
        /// <summary>
        /// 言語コード ６：中国語（簡体）
        /// </summary>
        public const string CountryCode_ChineseSimplified = "zh-CN";
        /// <summary>
        /// 言語コード ７：中国語（繁体）
        /// </summary>
        public const string CountryCode_ChineseTraditional = "zh-TW";

        /// <summary>
        /// ソフトウェア名
        /// </summary>
        public const string AppSoftwareName = "e-Manual Viewer";
        /// <summary>
        /// webサーバー複数起動無効用
        /// </summary>
        public const string WebServerMutexName = "SyriRiaServiceServer";
        /// <summary>
        /// Mvdatsrv起動無効用
        /// </summary>
        public const string MvdatSrvMutexName = "SyriRiaMvdatsrv";
        /// <summary>
        /// ソフトウェアバージョン
        /// </summary>
        public const string AppSoftwareVersion = "2.06G";
        /// <summary>
        /// 開発版ソフトウェアバージョン
        /// </summary>
        public const string AppDevelopVersion = "";

        /// <summary>
        /// 世代番号
        /// </summary>
        public const int AppGenerationVersion = 20000000;

        /// <summary>
        /// インデックスファイル最新バージョン
        /// </summary>
        public const int AppIndexDbVersion = 5;

        /// <summary>
        /// 共有フォルダ操作可能な状態のファイルの世代番号
        /// </summary>
        public const int ShareDataVersion = 2;
        /// <summary>
        /// 添付ファイルを示す拡張子
        /// </summary>
        public const string AttachXmlFileExtension = ".axml";

        /// <summary>
        /// メモファイルを示す拡張子
        /// </summary>
        public const string MemoFileExtension = ".memo";

        /// <summary>
        /// XMLファイルを示す拡張子
        /// </summary>
        public const string XmlFileExtension = ".xml";

        /// <summary>
        ///  増分ファイルを示す拡張子
        /// </summary>
        public const string IncrementFileExtension = ".icf";

        /// <summary>
        /// These three extensions are const. TaskFileTypeDictionary repeats ".tsk" and ".exectsk"
        /// as separate literals, so changing one place does not change the other.
        /// </summary>
        public const string TaskFileExtension = ".tsk";
        public const string ExecTaskFileExtension = ".exectsk";
        public const string ExclusiveLockOrderFileExtension = ".ord";

        /// <summary>
        /// ControlStatusFilePath writes "ControlStatus.xml" as its own literal instead of using
        /// ControlStatusFileName, so the two are kept in step only by hand.
        /// </summary>
        public const string TabLockInfoFileName = "TabLockInfo.xml";
        public const string SyncHistoryFileName = "SyncHistory.xml";
        public const string ControlStatusFileName = "ControlStatus.xml";

        public const string IncdocsTxtFileName = "incdocs.txt";
        public const string MvdatsrvTxtFileName = "mvdatsrv.txt";

        /// <summary>
        /// IPC通信待機フラグファイル
        /// </summary>
        public const string IpcWaitingFlagFileName = "ipc_waiting";

        /// <summary>
        /// Executable names with ".exe"; ProcessNameDict holds the same four names without the
        /// extension.
        /// </summary>
        public const string SyriRiaFileName = "SyriRia.exe";

        /// <summary>
        /// Same base name as WebServiceServerProcessName, "mvserver", plus ".exe".
        /// </summary>
        public const string WebServiceServerFileName = "mvserver.exe";

        public const string PrisaVelFileName = "PrisaVel.exe";

        public const string SydalixTaskFileName = "SydalixTask.exe";

        public const string AutoSyncTimeStampFileName = "AutoSyncTimeStamp.txt";

        public const string AccessTestFileName = "AccessTest.txt";

        /// <summary>
        /// フォルダへのアクセス検査中フラグ
        /// </summary>
        public const string AccessCheckedFileName = "AccessChecked";

        /// <summary>
        /// 故障影響を極小化対策ツールの出力ファイル
        /// </summary>
        public const string UserConfigFileName = "user.config";

        /// <summary>
        /// 強制解放共有ファイル
        /// </summary>
        public const string ForceReleaseShareFileName = "ForceReleaseShare.frs";

        /// <summary>
        /// デフォルトのWebサーバー接続　URL
        /// </summary>
        public const string DefaultServerHostUri = "http://127.0.0.1:55355/";

        /// <summary>
        /// デフォルトのWebサーバー接続　アドレス
        /// </summary>
        public const string DefaultServerHost = "http://127.0.0.1";

        /// <summary>
        /// デフォルトのWebサーバー接続　ポート番号
        /// </summary>
        public const string DefaultServerPort = "55355";

        /// <summary>
        /// ログファイルの最大数
        /// </summary>
        public const int MaxWrittingLogCount = 10;

        /// <summary>
        /// フォルダへのアクセス検査のトライ回数
        /// </summary>
        public const int FolderAccessCheckTry = 5;

        /// <summary>
        /// MvdbInfomationデータのトライ回数
        /// </summary>
        public const int LoadExclusiveLockFileTry = 5;
        /// <summary>
        /// IncrementStructのトライ回数
        /// </summary>
        public const int LoadIncrementStructTry = 5;

        #endregion 定数
    }

    public static partial class CommonConstants
    {
        #region 定数
        #region 共通
        /// <summary>
        /// eBinderから呼ばれたとき Highlight機能でキーワード間を仕切る文字を 文字列で返す
        /// </summary>        
        /// <returns>Highlight機能でキーワード間を仕切る文字</returns>
        public static string GetHighLightKeywordsSplitText()
        {
            // The separator is a private const reached only through this method. Callers get its
            // value without naming the field, and because the method reads it at run time, a
            // change needs only this assembly rebuilt.
            return CommonConstants.HighLightKeywordsSplitText;
        }
        private const string HighLightKeywordsSplitText = "[@Split@]";

        /// <summary>
        /// Covers every ProcessType: the viewer and its service server may run more than once,
        /// PrisaVel and SydalixTask may not. readonly fixes only the reference; entries can
        /// still be added or changed through the indexer.
        /// </summary>
        public static readonly Dictionary<ProcessType, bool> MultipleStartupPermissionDict = new Dictionary<ProcessType, bool>()
        {
            // 複数起動を許可するプロセス
            {ProcessType.SyriRia, true},
            {ProcessType.SyriRiaServiceServer, true},
            // 複数起動を許可しないプロセス
            {ProcessType.PrisaVel, false},
            {ProcessType.SydalixTask, false},
            {ProcessType.Mvdbconv, true}
        };

        /// <summary>
        /// Process names without ".exe"; for example SyriRiaServiceServer maps to "mvserver", the
        /// same text as WebServiceServerProcessName.
        /// </summary>
        public static readonly Dictionary<ProcessType, String> ProcessNameDict = new Dictionary<ProcessType, String>()
        {
            {ProcessType.SyriRia, "SyriRia"},
            {ProcessType.SyriRiaServiceServer, "mvserver"},
            {ProcessType.PrisaVel, "PrisaVel"},
            {ProcessType.SydalixTask, "SydalixTask"},
            {ProcessType.Mvdbconv, "mvdbconv"}
        };

        /// <summary>
        /// Neither readonly nor immutable, so both the reference and the list contents can change
        /// at run time; it starts with SyriRia as its only entry.
        /// </summary>
        public static List<ProcessType> TaskCreateAllowList = new List<ProcessType>()
        {
            ProcessType.SyriRia
        };
        /// <summary>
        /// 時刻表記形式
        /// </summary>
        public static string DatetimeFormat = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// Starts empty, so Contains returns false for every version until code adds one.
        /// </summary>
        public static List<int> NotSupportedShareDataVerList = new List<int>();

        public static string TabXaml = "/Tab.xaml";
        public static string QuickAccessBarXaml = "/QuickAccessBar.xaml";
        public static string BreadcrumbXaml = "/Breadcrumb.xaml";
        public static string StatusBarXaml = "StatusBar.xaml";

        /// <summary>
        /// デフォルトのfuzzyファイル
        /// </summary>        
        public static readonly Dictionary<string, string> FuzzySettingFileNameDict = new Dictionary<string, string>()
        {
            {CountryCode_German ,"0007.xml"},             
            {CountryCode_Italian, "0010.xml"},
            {CountryCode_English, "0009.xml"},
            {CountryCode_Japanese , "0011.xml"},
            {CountryCode_Korean, "0012.xml"},
            {CountryCode_ChineseSimplified, "0004.xml"},
            {CountryCode_ChineseTraditional , "F009.xml"},
        };

        /// <summary>
        /// Mutable statics rather than const. A path field built from one of them is combined once,
        /// at type initialisation: SETTING_DIR takes UserSettingFileName then, so assigning a new
        /// UserSettingFileName later leaves SETTING_DIR unchanged.
        /// </summary>
        public static string BookmarkSettingFileName = "bookmark.xml";
        public static string MemoManagementStructFileName = "memo.xml";
        public static string PinningManagementStructFileName = "pinning.xml";
        public static string CheckListManagementStructFileName = "chklist.xml";
        public static string ProductSettingFileName = "product.xml";
        public static string EdfdataFileName = "edfdata.xml";
        /// <summary>
        /// CurrentLanguageFuzzyDirectoryName holds the same "fuzzy" text as FuzzyFolderName, but as
        /// a separate field, so reassigning one leaves the other as it was.
        /// </summary>
        public static string CurrentLanguageFuzzyFileName = "fuzzy.xml";
        public static string CurrentLanguageFuzzyDirectoryName = "fuzzy";
        public static string PelmetorFileName = "pelmetor.xml";
        public static string UserSettingFileName = "Setting.xml";
        public static string EmareferFileName = "emarefer.xml";
        public static string PrintSettingFileName = "PrintSetting.xml";
        public static string SelectedDownloadFileName = "SelectedDownloadItem.xml";
        public static string FuzzyStateFlgFileName = "FuzzyStateFlgItem.xml";
        public static string RecentlyViewedDocumentsStructFileName = "RecentlyViewedDocuments.xml";
        public static string PrisaVelMessageResultFileName = "PrisaVelMessageResult.xml";
        public static string EmaownerFileName = "emaowner.xml";
        public static string HelpDocumentFileName = "HelpDocument.xml";
        public static string ImportTempFolderPathInfoFileName = "ImportTempFolderPathInfo.xml";
        public static string NavigationSettingFileName = "NavigationSetting.xml";
        public static string SydalixNewsModelListFileName = "newsmodellist.xml";
        public static string EmaindexFileName = "emaindex.msql";
        public static string EmahistoryFileName = "emahistory.msql";
        public static string EmafindallFileName = "emafindall.msql";
        public static string SydalixFx2AllFileName = "emafx2all.msql";
        public static string SydalixNewsFileName = "emanews.msql";
        public static string HelpPageDataMasterFileName = "HelpPageDataMaster.txt";
        // フォルダ

        public static string EManualFolderName = "e-Manual";
        /// <summary>
        /// Lower-case subfolder names that match the stems of the bookmark, chklist and memo file
        /// names above.
        /// </summary>
        public static string BookmarkFolderName = "bookmark";
        public static string ChklistFolderName = "chklist";
        public static string FuzzyFolderName = "fuzzy";
        public static string MemoFolderName = "memo";
        public static string PinningFolderName = "pinning";
        public static string UserFolderName = "user";
        public static string ManualFolderName = "manual";
        public static string PelmetorFolderName = "pelmetor";
        /// <summary>
        /// DatabaseFolderName and DocumentDatabaseFolderName both hold "database" but are separate
        /// fields; TemplateDataBaseFolderPath uses the first.
        /// </summary>
        public static string DatabaseFolderName = "database";
        public static string DevicesFolderName = "devices";
        public static string FindsFolderName = "finds";
        public static string BackupFolderName = "Backup";
        public static string TreeDataFolderName = "TreeData";
        public static string ExctrlFolderName = "exctrl";
        public static string ConnectFolderName = "connect";
        public static string ResourceFolderName = "Resource";
        public static string ImageFolderName = "Image";
        public static string MessageFolderName = "Message";
        public static string CommonFolderName = "common";
        public static string CommandOptionFolderName = "CommandOption";
        public static string CommandOptionFilePrefixName = "CommandOptionRegDocument";
        /// <summary>
        /// Differs from EManualDataShareKeyName by a space ("e-Manual DataShare" versus
        /// "e-ManualDataShare"), so the folder name and the registry key name cannot stand in for
        /// each other.
        /// </summary>
        public static string EManualDataShareFolderName = "e-Manual DataShare";
        public static string TempFolderName = "temp";
        public static string ShareTempFolderName = "sharetemp";
        public static string AttachFolderName = "attach";
        public static string SydalixFolderName = "sydalix";
        public static string EmaindexFolderName = "emaindex";
        /// <summary>
        /// Used as the first folder level under the common application data folder, in both
        /// LocalDataFolderPath and OutputCashFilePath.
        /// </summary>
        public static string ElviviaFolderName = "ELVIVIA";
        public static string EManualViewerFolderName = "e-Manual Viewer";
        public static string RegepubFolderName = "regepub";
        public static string UpdateFolderName = "update";
        public static string DownloadFolderName = "download";
        public static string RootDatabaseFolderName = "e-Manual Database";
        public static string DocumentDatabaseFolderName = "database";
        public static string PdfFolderName = "pdf";
        public static string PrintFolderName = "print";
        public static string PrinTempFolderName = "printemp";
        public static string UsersFolderName = "users";
        public static string SyncdataFolderName = "syncdata";
        public static string PicupFolderName = "picup";
        public static string SearchResultFolderName = "SearchResult";

        /// <summary>
        /// static readonly, unlike the names around them, so these two cannot be reassigned after
        /// type initialisation.
        /// </summary>
        public static readonly string ExclusionFolderName = "Exclusion";
        public static readonly string BrowserFolderName = "Browser";

        public static string ShareDataBackupFolderName = "ShareDataBackup";
        public static string TempGeneratDocumentFolderName = "TempGeneratDocument";
        public static string LogsFolderName = "logs";
        public static string LogFolderName = "eMVlog_";
        public static string CorpoFolderName = "GalleRex_Corpo";

        /// <summary>
        /// Ends in "*", which makes it usable as a search pattern for calls such as
        /// Directory.GetDirectories, not as a literal folder name.
        /// </summary>
        public static string UserConfigFolderName = "SyriRia.exe_Url_*";
        /// <summary>
        /// Environment.SpecialFolder.CommonApplicationData is the machine-wide application data
        /// folder shared by all users on Windows; it is read once, when the class is first
        /// initialised.
        /// </summary>
        public static string ProgramDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        /// <summary>
        /// Every local path below starts here. Static field initializers run in textual order
        /// within this file, so the name fields used here must stay above this line. A field read
        /// before its initializer has run is still null, and Path.Combine throws
        /// ArgumentNullException on a null part.
        /// </summary>
        public static string LocalDataFolderPath = Path.Combine(ProgramDataFolderPath, ElviviaFolderName, EManualViewerFolderName);
        public static string TemplateDataBaseFolderPath = Path.Combine(LocalDataFolderPath, DatabaseFolderName);

        /// <summary>
        /// Three readonly paths under the local data folder: the navigation settings file in
        /// Resource, then temp/Exclusion and temp/Browser.
        /// </summary>
        public static readonly string NavigationSettingFilePath = Path.Combine(LocalDataFolderPath, ResourceFolderName, NavigationSettingFileName);
        public static readonly string NavigationExclusioniFolderPath = Path.Combine(LocalDataFolderPath, TempFolderName, ExclusionFolderName);
        public static readonly string TempBrowserFolderPath = Path.Combine(LocalDataFolderPath, TempFolderName, BrowserFolderName);

        /// <summary>
        /// Uses the literal "ControlStatus.xml" instead of ControlStatusFileName, so the result
        /// stays the same even if that field's value changes.
        /// </summary>
        public static readonly string ControlStatusFilePath = Path.Combine(LocalDataFolderPath, ResourceFolderName, "ControlStatus.xml");        
        #endregion 共通
        /// <summary>
        /// ユーザー設定ファイルのファイル名
        /// </summary>
        public static readonly String SETTING_DIR = Path.Combine(LocalDataFolderPath, ResourceFolderName, UserSettingFileName);
        /// <summary>
        /// 印刷設定ファイルのファイル名
        /// </summary>
        public static readonly String PrintSettingFilePath = Path.Combine(LocalDataFolderPath, ResourceFolderName, PrintSettingFileName);
        /// <summary>
        /// Sits directly under the local data folder in "printemp", not under TempFolderName.
        /// </summary>
        public static readonly String TempPrintDir = Path.Combine(LocalDataFolderPath, PrinTempFolderName);

        public static readonly string EManualDataShareKeyName = "e-ManualDataShare";
        public static readonly string AcrobatKeyName = "Acrobat";
        public static readonly string AcrobatRegistryKey = "Acrobat.exe";
        public static readonly string AdobeReaderRegistryKey = "AcroRd32.exe";
        /// <summary>
        /// The 64 variant inserts WOW6432Node, the node where 64-bit Windows keeps registry keys
        /// written by 32-bit programs.
        /// </summary>
        public static readonly string SoftwareAppPaths32 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths";
        public static readonly string SoftwareAppPaths64 = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\App Paths";

        /// <summary>
        /// Machine-wide viewer keys, plain and under WOW6432Node, with no hive in the string, so
        /// the caller picks it when opening the key.
        /// </summary>
        public static readonly string LocalMachineViewerRegistry32 = @"SOFTWARE\MELVIRIX\e-Manual Viewer";
        public static readonly string LocalMachineViewerRegistry64 = @"SOFTWARE\WOW6432Node\MELVIRIX\e-Manual Viewer";
        /// <summary>
        /// Joined with a backslash, the registry key separator, on every system:
        /// LocalMachineViewerRegistry32 + "\" + "e-ManualDataShare".
        /// </summary>
        public static readonly string LocalMachineDataShareRegistry32 = LocalMachineViewerRegistry32 + @"\" + EManualDataShareKeyName;
        public static readonly string LocalMachineDataShareRegistry64 = LocalMachineViewerRegistry64 + @"\" + EManualDataShareKeyName;

        /// <summary>
        /// ユーザーレジストリ アプリケーションでの使用キー
        /// </summary>
        public static readonly string AppRegistry = @"Software\MELVIRIX\e-Manual Viewer";
        /// <summary>
        /// Per-user subkeys of AppRegistry, built the same way; WebServerRegistry ends in
        /// "\Server".
        /// </summary>
        public static readonly string EManualDataShareRegistry = AppRegistry + @"\" + EManualDataShareKeyName;
        public static readonly string EManualAcrobatKeyDirectory = AppRegistry + @"\" + AcrobatKeyName;
        public static readonly string WebServerRegistry = AppRegistry + @"\" + @"Server";

        /// <summary>
        /// Names of registry values and subkeys as plain strings; their spelling must match what is
        /// stored.
        /// </summary>
        public static readonly string AppMainKeyName = "AppMain";
        public static readonly string GdprAgreeCodeKey = "GdprAgree";
        public static readonly string GdprAgreeDateCodekey = "GdprAgreeDate";
        public static readonly string UserPathCodekey = "UserPathCode";
        public static readonly string NoUsedHttpSSLKeyVariableName = "NoUsedHttpSSL";
        public static readonly string InstallLangKeyName = "InstallLang";
        public static readonly string AutoSyncTimeCodeKeyName = "AutoSyncTime";
        public static readonly string SydalixTaskPathKeyName = "SydalixTaskPath";
        public static readonly string PrisaVelPathKeyName = "PrisaVelPath";
        public static readonly string WebServerPortCodekey = "Port";
        public static readonly string WebServerHostUriCodekey = "URI";
        public static readonly string HideMsgKeyVariableName = "HideMsg";

        // このバージョンのセットアップでサポートしているフォーマットバージョンリストを定義
        public static readonly List<String> SupportFormatVerList = new List<String>
        {              
            "3.0",            
            "3.0-1",
            "3.0-2"
        };

        /// <summary>
        /// HTTPからXMLのデータをローカルにキャッシングをするかどうか
        /// </summary>
        public static bool ContentsDataCashing = true;
        /// <summary>
        /// HTTPからXMLのデータをローカルにキャッシングするフォルダパス
        /// </summary>
        public static string OutputCashFilePath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ElviviaFolderName, EManualViewerFolderName, "cash");
        /// <summary>
        /// キャッシュファイルの最大容量
        /// </summary>
        public static long MaxCashSize = 104857600;        
        #endregion 定数

        /// <summary>
        /// Neither readonly nor immutable. Values are six hex digits with no leading "#" and no
        /// alpha pair. There is no key for MemoColor.Null, so an indexer lookup with it throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static Dictionary<MemoColor, String> MemoColorDictionary = new Dictionary<MemoColor, string>()
        {
            { MemoColor.Yellow, "EFEA3A" },
            { MemoColor.Red, "ED7B8F" },
            { MemoColor.Orange, "EBBE19" },
            { MemoColor.Green, "C5E0AF" },
            { MemoColor.Blue, "A1D7E3" },
            { MemoColor.Purple, "BB88BB" },
        };



        /// <summary>
        /// フォント設定を変更した場合に使用されるフォント（システム 言語設定をデフォルトから変更した場合に併せて変更される）
        /// </summary>
        public static string CommonFontName = "Tahoma";
        /// <summary>
        /// Button identifiers for the quick access bar; each value equals its field name without
        /// the QAB_ prefix.
        /// </summary>
        public static readonly string QAB_None = "None";                                                // 無し
        public static readonly string QAB_HomeButton = "HomeButton";                                    // ホーム
        public static readonly string QAB_SearchDocumentButton = "SearchDocumentButton";                // 文書を検索
        public static readonly string QAB_DownloadButton = "DownloadButton";                            // ダウンロード
        public static readonly string QAB_DocumentAddButton = "DocumentAddButton";                      // 文書の登録
        public static readonly string QAB_ImportButton = "ImportButton";                                // インポート
        public static readonly string QAB_ExportButton = "ExportButton";                                // エクスポート
        public static readonly string QAB_DataShareButton = "DataShareButton";                          // 共有データ操作
        public static readonly string QAB_OptionButton = "OptionButton";                                // 設定
        public static readonly string QAB_DocumentDeleteButton = "DocumentDeleteButton";                // 文書の削除
        public static readonly string QAB_SoftwareWindowSortButton = "SoftwareWindowSortButton";        // ソフトウェア ウィンドウの整列
        public static readonly string QAB_NavigationButton = "NavigationButton";                        // ナビゲーション
        public static readonly string QAB_DocumentListCsvExportButton = "DocumentListCsvExportButton";  // 文書リストのCSVファイルのエクスポート
        /// <summary>
        /// PageResizeButton_Large and _Small, like SectionSwitchingButton_Back and _Next, append a
        /// suffix to the parent button's text, so a StartsWith test on the parent name also matches
        /// them.
        /// </summary>
        public static readonly string QAB_PageResizeButton = "PageResizeButton";                        // ページ サイズ変更
        public static readonly string QAB_PageResizeButton_Large = "PageResizeButton_Large";            // 拡大
        public static readonly string QAB_PageResizeButton_Small = "PageResizeButton_Small";            // 縮小
        public static readonly string QAB_AddBookmarkButton = "AddBookmarkButton";                      // しおりの追加
        public static readonly string QAB_AddNoteButton = "AddNoteButton";                              // メモの追加
        public static readonly string QAB_EnableNoteButton = "EnableNoteButton";                        // メモ注記の表示/非表示
        public static readonly string QAB_PrintingButton = "PrintingButton";                            // 印刷
        public static readonly string QAB_BootPdfReaderButton = "BootPdfReaderButton";                  // Adobe Reader の起動
        public static readonly string QAB_BrowseWindowSortButton = "BrowseWindowSortButton";            // ブラウザ ウィンドウの整列
        public static readonly string QAB_SectionSwitchingButton = "SectionSwitchingButton";            // 項目の切り替え
        public static readonly string QAB_SectionSwitchingButton_Back = "SectionSwitchingButton_Back";  // 戻る
        public static readonly string QAB_SectionSwitchingButton_Next = "SectionSwitchingButton_Next";  // 進む

        /// <summary>
        /// 文書操作の更新バッチファイルを定義 （バッチファイル名, 第2引数に渡す文字）
        /// </summary>
        public static readonly Dictionary<UpdateType, String> UpdateFileDictionary = new Dictionary<UpdateType, string>()
        {
            {UpdateType.Document,"document.upd"},
            {UpdateType.Memo,"memo.upd"},
            {UpdateType.Bookmark,"bookmark.upd"},
            {UpdateType.Chklist,"chklist.upd"},
            {UpdateType.Fuzzy,"fuzzy.upd"}
        };

        /// <summary>
        /// 文書操作のリクエストファイルを定義 （リクエスト名）
        /// </summary>
        public static readonly Dictionary<RequestType, String> RequestFileDictionary = new Dictionary<RequestType, string>()
        {
            {RequestType.Document,"DOC{0}.req"},
            {RequestType.Import,"IMP{0}.req"},
            {RequestType.Export,"EXP{0}.req"},
            {RequestType.Fuzzy,"FZY{0}.req"},
            {RequestType.ExtendedDataBase,"EXT{0}.req"},
            {RequestType.Chklist,"CHK{0}.req"},
            {RequestType.Bookmark,"BMK{0}.req"},
            {RequestType.Memo,"MEM{0}.req"},
            {RequestType.CopyShare,"ADD{0}.req"},
            {RequestType.OverwriteShare,"OVW{0}.req"},
            {RequestType.SyncConfirmation_SyncExecution,"SYN{0}.req"}
        };

        /// <summary>
        /// ロック解除通知設定ファイルのパス
        /// </summary>
        public static String UnlockingNotificationSettingsFilePath = Path.Combine(LocalDataFolderPath, ResourceFolderName, "UnlockingNotificationSettings.xml");

        /// <summary>
        /// 文書操作の進入禁止用ロックファイルを定義 （ロック名）
        /// </summary>
        public static readonly Dictionary<LockType, String> LockFileDictionary = new Dictionary<LockType, string>()
        {
            {LockType.Document,"document.lck"},
            {LockType.Import,"import.lck"},
            {LockType.Export,"EXP{0}.lck"},
            {LockType.Fuzzy,"fuzzy.lck"},
            {LockType.ExtendedDataBase,"extended.lck"},
            {LockType.Chklist,"chklist.lck"},
            {LockType.Bookmark,"bookmark.lck"},
            {LockType.Memo,"memo.lck"},
            {LockType.CopyShare,"append.lck"},
            {LockType.OverwriteShare,"OVW{0}.lck"},
            {LockType.SyncConfirmation_SyncExecution,"SYN{0}.lck"}
        };

        /// <summary>
        /// 進入禁止用順番待ちいずれマネージファイルを定義 （いずれファイル名）
        /// </summary>
        public static readonly Dictionary<ExclusiveLockOrderType, String> OrderFileNameDictionary = new Dictionary<ExclusiveLockOrderType, string>()
        {
            {ExclusiveLockOrderType.Document,"Document_{0}_{1}.ord"},
            {ExclusiveLockOrderType.Fuzzy,"Fuzzy_{0}_{1}.ord"},
            {ExclusiveLockOrderType.SydalixTask,"SydalixTask_{0}_{1}.ord"}
        };

        /// <summary>
        /// Mutable folder names like those above.
        /// </summary>
        public static string TaskdataFolderName = "taskdata";
        public static string RelatedFolderName = "related";
        /// <summary>
        /// Base names only; joining one with a TaskFileTypeDictionary extension gives names such as
        /// "chklist.tsk".
        /// </summary>
        public static readonly Dictionary<TaskType, String> TaskFileNameDictionary = new Dictionary<TaskType, string>()
        {
            {TaskType.Chklist,"chklist"},
            {TaskType.Bookmark,"bookmark"},
            {TaskType.Memo,"memo" },
        };

        /// <summary>
        /// Has an entry for both TaskFileType members, so indexing with either never throws.
        /// </summary>
        public static readonly Dictionary<TaskFileType, String> TaskFileTypeDictionary = new Dictionary<TaskFileType, string>()
        {
            {TaskFileType.Task,".tsk"},
            {TaskFileType.Execution,".exectsk"},
        };


        /// <summary>
        /// ドキュメントタブの下部 ページ サイズ変更スライダー 対応倍率
        /// </summary>
        public static readonly int MaxPageResizeRatio = 200;
        /// <summary>
        /// ドキュメントタブの下部 ページ サイズ変更スライダー 対応倍率
        /// </summary>
        public static readonly int MinPageResizeRatio = 50;
        /// <summary>
        /// ドキュメントタブの下部 ページ サイズ変更スライダー 増分倍率
        /// </summary>
        public static readonly int ZoomInterbal = 10;

        /// <summary>
        /// A float and not readonly: 2.0f is exact, but a value such as 2.1f has no exact float
        /// form, so equality tests need the same float literal or a tolerance.
        /// </summary>
        public static float ExportFileFormatVersion = 2.0f;

        #region lngid
        /// <summary>
        /// Maps the seven language codes to integers, and MultiLangidDict maps those integers to
        /// four-character strings. Chaining them turns "de" into 7 and then "0007", the stem of the
        /// German entry in FuzzySettingFileNameDict. A code outside the seven makes the indexer
        /// throw KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, int> LangidDict = new Dictionary<string, int>()
        {
            {CountryCode_German ,7},
            {CountryCode_Italian, 16},
            {CountryCode_English, 9},
            {CountryCode_Japanese , 17},
            {CountryCode_Korean, 18},
            {CountryCode_ChineseSimplified, 4},
            {CountryCode_ChineseTraditional , 1028}
        };

        /// <summary>
        /// Keyed by LangidDict's values; "ja" gives 17 there and "0011" here, the stem of the
        /// Japanese fuzzy file.
        /// </summary>
        public static readonly Dictionary<int, string> MultiLangidDict = new Dictionary<int, string>()
        {
            {7 ,"0007" },
            {16, "0010"},
            {9,"0009"},
            {17, "0011"},
            {18, "0012"},
            {4, "0004"},
            {1028, "0404"}
        };
        #endregion lngid

        #region edfファイルの命名規則

        /// <summary>
        /// Each extension is "." + language code + ".edf", so "ko" gives ".ko.edf" and the Chinese
        /// codes keep their region suffix, as in ".zh-CN.edf". A name ending this way has two dots,
        /// so Path.GetExtension on it returns only ".edf".
        /// </summary>
        public static readonly Dictionary<string, string> EdfExtensionDict = new Dictionary<string, string>()
        {
            {CountryCode_German, ".de.edf"},
            {CountryCode_Italian, ".it.edf"},
            {CountryCode_English, ".en.edf"},
            {CountryCode_Japanese, ".ja.edf"},
            {CountryCode_Korean, ".ko.edf"},
            {CountryCode_ChineseSimplified, ".zh-CN.edf"},
            {CountryCode_ChineseTraditional, ".zh-TW.edf"},
        };

        #endregion edfファイルの命名規則

        #region 環境設定

        /// <summary>
        /// Intervals are stored as text, not numbers, in hours with one decimal ("0.5h" is half an
        /// hour), plus "None" and "AnyTime"; matching must use the exact text.
        /// </summary>
        public static readonly string AutoSyncType_None = "None";
        public static readonly string AutoSyncType_HalfHour = "0.5h";
        public static readonly string AutoSyncType_1Hour = "1.0h";
        public static readonly string AutoSyncType_3Hour = "3.0h";
        public static readonly string AutoSyncType_6Hour = "6.0h";
        public static readonly string AutoSyncType_AnyTime = "AnyTime";

        /// <summary>
        /// A float list: List.Contains uses exact equality, which holds when the version read is
        /// parsed to the same float as 2.00f.
        /// </summary>
        public static List<float> OwnerFileVerList = new List<float>
        {
            // フォーマットVer 2.00
            2.00f
        };

        #endregion 環境設定

        public static readonly string DocumentHideEmblem = "*";
        /// <summary>
        /// 100 times DownloadTimeOutCheckInterval (100000 / 1000), so a check run once per interval
        /// reaches the limit after 100 checks.
        /// </summary>
        public static readonly double DownloadTimeOutTime = 100000.0;

        /// <summary>
        /// ダウンロードトロブルシュートダイアログのタイムアウト待ちの間隔
        /// </summary>
        public static readonly double DownloadTimeOutCheckInterval = 1000.0;

        #region トースト通知
        /// <summary>
        /// 文書検索トースト通知のアイコン種別とアイコンファイル名を紐づける辞書
        /// </summary>
        public static readonly Dictionary<ToastIconType, String> ToastIconResourceDict = new Dictionary<ToastIconType, String>()
        {
            { ToastIconType.Information, "Message_InformationIcon_Common.png"},
            { ToastIconType.Caution, "Message_CautionIcon_Common.png"},
            { ToastIconType.Prohibition, "Message_ProhibitionIcon_Common.png"}
        };
        #endregion トースト通知

        /// <summary>
        /// 文書タブ 下部：ブラウザーボタンを再表示する間隔（ミリ秒）
        /// </summary>
        public static readonly int ShowBrowserIconInterval = 800;

        /// <summary>
        /// 文書タブ 下部：ブラウザーボタンを非表示にする判定間隔（ミリ秒）
        /// </summary>
        public static readonly int HideBrowserIconInterval = 10000;

        /// <summary>
        /// 文書タブ 下部：ブラウザーボタンの フェード 開始時間（ミリ秒）
        /// </summary>
        public static readonly double BrowserIconFadeDuration = 150;

        /// <summary>
        /// 検索のタイムアウト時間（ミリ秒）
        /// </summary>
        public static readonly int SearchTimeoutMilliSec = 30000;
        /// <summary>
        /// 検索結果の最大件数
        /// </summary>
        public static readonly int SearchResultLimitCount = 1000;

        /// <summary>
        /// 文書ごとの検索結果の最大件数(PDF)
        /// </summary>
        public static readonly int MaxMatchesPerDocument = 10;

        /// <summary>
        /// 文書ごとの検索結果の最大件数(Full)
        /// </summary>
        public static readonly int FullMaxMatchesPerDocument = 1000;

        /// <summary>
        /// 最大登録済みアーカイブ数
        /// </summary>
        public static readonly int MaxRegistrationItemCount = 1000;

        /// <summary>
        /// 置換文字リスト
        /// </summary>
        public static int[] ReplaceUnicodeList =
        {
            0x0020, 0x0021, 0x0022, 0x0023, 0x0024, 0x0025, 0x0026, 0x0027, 0x0028, 0x0029, //  !"#$%&'()
                0x002a, 0x002b, 0x002c, 0x002d, 0x002e, 0x002f,             // *+,-./
            0x003a, 0x003b, 0x003c, 0x003d, 0x003e, 0x003f, 0x0040,         // :;<=>?@
            0x005c,                                                         // \
            0x005e, 0x005f,                                                 // ^_
            0x007c,                                                         // |
            0x007e,                                                         // ~
            0x0060,                                                         // `

            0x00a0,                                                         //
            0x00ae, 0x00a5, 0x00a9, 0x00b0, 0x00b1, 0x00b7, 0x00d7, 0x00f7, // ®¥©°±·×÷
            0x0394, 0x03a3, 0x03a6, 0x03a9, 0x03b1, 0x03b2, 0x03b3, 0x03b8, // ΔΣΦΩαβγθ
            0x03bb, 0x03bc, 0x03c0, 0x03c4, 0x03c6,                         // λμπτφ
            0x2015, 0x2019, 0x201c, 0x201d, 0x2022, 0x2033, 0x203b, 0x2122, // ―'""•″※™
            0x2190, 0x2191, 0x2192, 0x2193, 0x2194, 0x21d2, 0x21d4,         // ←↑→↓↔⇒⇔
            0x2212, 0x221a, 0x221e, 0x2227, 0x2228, 0x2260, 0x2264, 0x2265, // −√∞∧∨≠≤≥
            0x2266, 0x226a, 0x226b,                                         // ≦≪≫

            0x25a0, 0x25a1, 0x25b3, 0x25cb,                                 // ■□△○
            0x3000, 0x3001, 0x301c, 0x301d, 0x309b, 0x30fb,                 // 、。~”゛・
            0xff01, 0xff02, 0xff03, 0xff04, 0xff05, 0xff06, 0xff08, 0xff09, // ！”＃＄％＆（）
            0xff0a, 0xff0b, 0xff0c, 0xff0d, 0xff0e, 0xff0f,                 // ＊＋，‐．／
            0xff1a, 0xff1b, 0xff1c, 0xff1d, 0xff1e, 0xff1f, 0xff20,         // ：；＜＝＞？＠
            0xff3e, 0xff3f,                                                 // ＾＿
            0xff40,                                                         // ｀
            0xff5b, 0xff5c, 0xff5d, 0xff5e,                                 // ｛｜｝～
            0xff65,                                                         // ･
            0xffe3,
            0xffe5
        };
    }
}
