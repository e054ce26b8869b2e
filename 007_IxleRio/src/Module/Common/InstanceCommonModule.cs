namespace IxleRio.Module.Common
{
    using IxleRio.Module.Db;
    using IxleRio.Module.Db.TableData;
    using IxleRio.Module.Documents;
    using IxleRio.Module.Download;
    using IxleRio.Module.SydalixShareExclusiveLockOrder;
    using IxleRio.Module.Exclusion;
    using IxleRio.Module.Log;
    using IxleRio.Module.XML.XMLStruct;

    /// <summary>
    /// インスタンス管理モジュール
    /// </summary>
    public static class InstanceCommonModule
    {
        /// <summary>
        /// ログインスタンスの取得
        /// </summary>
        public static Logger Logger => Logger.GetInstance();

        /// <summary>
        /// DBインスタンスの取得
        /// </summary>
        public static DatabaseManager DatabaseManager => DatabaseManager.GetInstance();

        /// <summary>
        /// DocumentDB管理マネージャの取得
        /// </summary>
        public static DocumentManager DocumentManager => DocumentManager.GetInstance();

        /// <summary>
        /// ダウンロードリスト管理クラスのインスタンス取得
        /// </summary>
        public static DownloadListManager DownloadListManager => DownloadListManager.GetInstance();

        /// <summary>
        /// トランザクションセーフDBファイルのレコード取得
        /// </summary>
        public static DbInfoTblManual DbInfoTblManual => DbInfoTblManual.GetInstance(false, CommonConstants.DocumentDBAccessMode.Auto);

        /// <summary>
        /// 製品名リストデータのマネージャーを取得
        /// </summary>
        public static ProductCategoryStructEditor ProductCategoryStructEditor => ProductCategoryStructEditor.GetInstance();

        /// <summary>
        /// ビューワ設定データのマネージャーを取得
        /// </summary>
        public static ViewerSettingEditor ViewerSettingEditor => ViewerSettingEditor.GetInstance();

        /// <summary>
        /// しおり（ショートカット）設定データのマネージャーを取得
        /// </summary>
        public static BookmarkStructEditor BookmarkStructEditor => BookmarkStructEditor.GetInstance();

        /// <summary>
        /// ファジー検索設定保存ファイルのレコード取得
        /// </summary>
        public static FuzzyStructEditor FuzzyStructEditor => FuzzyStructEditor.GetInstance();

        /// <summary>
        /// 付箋データを管理するクラスのメモーを取得
        /// </summary>
        public static MemoStructEditor MemoStructEditor => MemoStructEditor.GetInstance();

        /// <summary>
        /// チェックリストファイル XMLファイルの構造体の値を管理するクラス
        /// </summary>
        public static CheckListStructEditor CheckListStructEditor => CheckListStructEditor.GetInstance();

        /// <summary>
        /// SydalixData内蔵フォルダの切替メッセージ結果を管理するクラスのインスタンス取得
        /// SydalixData内蔵フォルダの切替が成功した場合、旧EmaDataフォルダの削除結果も管理する
        /// </summary>
        public static PrisaVelMessageResultStructEditor PrisaVelMessageResultStructEditor => PrisaVelMessageResultStructEditor.GetInstance();

        /// <summary>
        /// 排他ロック指示ファイルの内容を管理するクラスのインスタンス
        /// </summary>
        public static ExclusiveLockStructEditor ExclusiveLockStructEditor => ExclusiveLockStructEditor.GetInstance();

        /// <summary>
        /// 差分追加設定リストマネージャー
        /// </summary>
        public static IncrementStructEditor IncrementStructEditor => IncrementStructEditor.GetInstance();

        /// <summary>
        /// 添付資料一覧データのマネージャーを取得
        /// </summary>
        public static AttachStructEditor AttachStructEditor => AttachStructEditor.GetInstance();

        /// <summary>
        /// SydalixDocOwnerStdlck XMLファイルの構造体の値を管理するクラスのインスタンス取得
        /// </summary>
        public static SydalixOwnerStructEditor SydalixOwnerStructEditor => SydalixOwnerStructEditor.GetInstance();

        /// <summary>
        /// タスクトレイ情報を管理するクラスのインスタンス取得
        /// </summary>
        public static TaskStructEditor TaskStructEditor => TaskStructEditor.GetInstance();

        /// <summary>
        /// edfdata.dbファイルのインスタンス取得
        /// </summary>
        public static EdfdataStructEditor EdfdataStructEditor => EdfdataStructEditor.GetInstance();

        /// <summary>
        /// TabLockInfoStructクラスのインスタンス取得
        /// </summary>
        public static TabLockInfoStructEditor TabLockInfoStructEditor => TabLockInfoStructEditor.GetInstance();

        /// <summary>
        /// HelpDocStructクラスのインスタンスを取得
        /// </summary>
        public static HelpDocumentStructEditor HelpDocumentStructEditor => HelpDocumentStructEditor.GetInstance();

        /// <summary>
        /// 一時ファイル退避先xmlファイルのインスタンス取得
        /// </summary>
        public static ImportTempFolderPathInfoStructEditor ImportTempFolderPathInfoStructEditor => ImportTempFolderPathInfoStructEditor.GetInstance();

        /// <summary>
        /// emanualDBファイルの排他制御順管理マネージャーのインスタンス取得
        /// </summary>
        public static SydalixShareExclusiveLockOrderEditor SydalixShareExclusiveLockOrderEditor => SydalixShareExclusiveLockOrderEditor.GetInstance();

        /// <summary>
        /// UpdateManagementStructクラスのインスタンスを取得
        /// </summary>
        public static UpdateManagementStructEditor UpdateManagementStructEditor => UpdateManagementStructEditor.GetInstance();

        /// <summary>
        /// synchistoryDBファイルのインスタンス取得
        /// </summary>
        public static SyncHistoryStructEditor SyncHistoryStructEditor => SyncHistoryStructEditor.GetInstance();

        /// <summary>
        /// 同期着信情報を管理するクラスのインスタンス取得
        /// </summary>
        public static ExclusionManager ExclusionManager => ExclusionManager.GetInstance();

        /// <summary>
        /// 除外ファイルリストの生成/保存/破棄 .cs
        /// </summary>
        public static ExclusionFilesAndDirectoriesManager ExclusionFilesAndDirectoriesManager => ExclusionFilesAndDirectoriesManager.GetInstance();

        /// <summary>
        /// 除外ファイル受信リスト
        /// </summary>
        public static ExclusionOrderManager ExclusionOrderManager => ExclusionOrderManager.GetInstance();

        /// <summary>
        /// UnlockingNotificationSettingsStructクラスのインスタンスを取得
        /// </summary>
        public static UnlockingNotificationSettingsStructEditor UnlockingNotificationSettingsStructEditor => UnlockingNotificationSettingsStructEditor.GetInstance();

        /// <summary>
        /// AutoSyncTimeChecker
        /// </summary>
        public static DataSync.AutoSyncTimeChecker AutoSyncTimeChecker => DataSync.AutoSyncTimeChecker.GetInstance();

        /// <summary>
        /// WindowMessage送信クラスインスタンス取得
        /// </summary>
        public static IxleRio.Module.IPC.WindowMessageSend WindowsMessageSend => IxleRio.Module.IPC.WindowMessageSend.GetInstance();

        /// <summary>
        /// AcrobatController初期化
        /// </summary>
        public static AcrobatController AcrobatController => IxleRio.Module.Documents.AcrobatController.GetInstance();

        /// <summary>
        /// EmpfController初期化
        /// </summary>
        public static EmpfController EmpfController => IxleRio.Module.Documents.EmpfController.GetInstance();
    }
}
