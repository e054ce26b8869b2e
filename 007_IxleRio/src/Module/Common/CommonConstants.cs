/*
 * Declares, as nested enums of the static CommonConstants class, the closed sets of values the
 * program passes between methods and processes: results of drive, folder and file checks, lock and
 * exclusion categories, request and lock kinds, sync and diff outcomes, screens and panels,
 * languages, window messages and display options. Most members have no written value, so a
 * member's integer is its position counting from zero or from the last written value. Inserting or
 * reordering members renumbers everything after them. Several enums mirror each other, and the
 * class's dictionaries are keyed by these members, so they must change together.
 */
namespace IxleRio.Module.Common
{
    public static partial class CommonConstants
    {
        #region 全操作共通
        // --------------------------------------------------------
        // 全操作共通
        public enum UseDriveAccessCheckResult
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// AccessSuccess
            /// </summary>
            AccessSuccess = 1,
            /// <summary>
            /// DriveReSetting
            /// </summary>
            DriveReSetting = 2,
            /// <summary>
            /// DriveReSettingCancel
            /// </summary>
            DriveReSettingCancel = 3
        }

        /// <summary>
        /// AccessSuccess is 2 here but 1 in UseDriveAccessCheckResult, so the two results convert
        /// only by name; casting UseDriveAccessCheckResult.AccessSuccess (1) to this type gives
        /// DriveNotFound.
        /// </summary>
        public enum DriveAccessCheckResult
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// DriveNotFound
            /// </summary>
            DriveNotFound = 1,
            /// <summary>
            /// AccessSuccess
            /// </summary>
            AccessSuccess = 2,
            /// <summary>
            /// AccessFailed
            /// </summary>
            AccessFailed = 3
        }

        /// <summary>
        /// Success is 0, the default of the enum type, so an unassigned field or
        /// default(FolderAccessCheckResult) reads as Success; several other result enums here keep
        /// 0 for None instead.
        /// </summary>
        public enum FolderAccessCheckResult
        {
            /// <summary>
            /// Success
            /// </summary>
            Success = 0,
            /// <summary>
            /// Access Failed
            /// </summary>
            AccessFailed = 1,
            /// <summary>
            /// Access Test File creation Failed
            /// </summary>
            AccessTestFileCreateFailed = 2,
            /// <summary>
            /// Access Test File deletion Failed
            /// </summary>
            AccessTestFileDeleteFailed = 3
        }

        /// <summary>
        /// Values 0–3, 6–13 and 17–21 carry the same numbers as the like-named ExclusiveCategory
        /// members. At 4–5 and 14–16 the order differs: here 4 is FuzzyWords and 14 is
        /// SystemFontSettings, there 4 is Settings and 14 is UpdatingSyncingSettings. Any mapping
        /// between the two must therefore go by name, not by cast. Only the last member lacks the
        /// SyriRia prefix, which changes what ToString() returns for it.
        /// </summary>
        public enum LockFileCategory
        {
            /// <summary>
            /// Document
            /// </summary>
            SyriRiaDocument = 0,
            /// <summary>
            /// ChkList
            /// </summary>
            SyriRiaChkList = 1,
            /// <summary>
            /// Bookmark
            /// </summary>
            SyriRiaBookmark = 2,
            /// <summary>
            /// Note
            /// </summary>
            SyriRiaNote = 3,
            /// <summary>
            /// FuzzyWords
            /// </summary>
            SyriRiaFuzzyWords = 4,
            /// <summary>
            /// Settings
            /// </summary>
            SyriRiaSettings = 5,
            /// <summary>
            /// Downloading
            /// </summary>
            SyriRiaDownloading = 6,
            /// <summary>
            /// Including
            /// </summary>
            SyriRiaIncluding = 7,
            /// <summary>
            /// DeletingDocuments
            /// </summary>
            SyriRiaDeletingDocuments = 8,
            /// <summary>
            /// UpdatingChkList
            /// </summary>
            SyriRiaUpdatingChkList = 9,
            /// <summary>
            /// Bookmarking
            /// </summary>
            SyriRiaBookmarking = 10,
            /// <summary>
            /// UpdatingNotes
            /// </summary>
            SyriRiaUpdatingNotes = 11,
            /// <summary>
            /// UpdatingSettings
            /// </summary>
            SyriRiaUpdatingSettings = 12,
            /// <summary>
            /// SwitchingDrive
            /// </summary>
            SyriRiaSwitchingDrive = 13,
            /// <summary>
            /// SystemFontSettings
            /// </summary>
            SyriRiaSystemFontSettings = 14,
            /// <summary>
            /// SystemLanguage
            /// </summary>
            SyriRiaSystemLanguage = 15,
            /// <summary>
            /// UpdatingSyncing
            /// </summary>
            SyriRiaUpdatingSyncing = 16,
            /// <summary>
            /// Updating FuzzyWords
            /// </summary>
            SyriRiaUpdatingFuzzyWords = 17,
            /// <summary>
            /// Exporting
            /// </summary>
            SyriRiaExporting = 18,
            /// <summary>
            /// Importing
            /// </summary>
            SyriRiaImporting = 19,
            /// <summary>
            /// Syncing
            /// </summary>
            SyriRiaSyncing = 20,
            /// <summary>
            /// DocumentValidateing
            /// </summary>
            DocumentValidateing = 21
        }

        /// <summary>
        /// Cancel is written as 0 and the rest count up, so Complete=1, PartiallyComplete=2 and
        /// ExceptionError=3; a zero-initialised value reads as Cancel, not as a finished sync.
        /// </summary>
        public enum SyncResultStatus
        {
            /// <summary>
            /// 同期キャンセル
            /// </summary>
            Cancel = 0,
            /// <summary>
            /// 同期完了
            /// </summary>
            Complete,
            /// <summary>
            /// 同期部分完了
            /// </summary>
            PartiallyComplete,
            /// <summary>
            /// 同期処理結果異常
            /// </summary>
            ExceptionError
        }

        /// <summary>
        /// None=0 means not yet determined; NotDiff, Diff_DataDiff and Diff_ShareDataNone follow at
        /// 1–3. CheckUserDataDiffStatus splits the diff cases further, so the two enums do not
        /// share numbers.
        /// </summary>
        public enum UserDataDiffResult
        {
            /// <summary>
            /// 初期状態
            /// </summary>
            None = 0,
            /// <summary>
            /// ユーザ編集ファイルが未共有
            /// </summary>
            NotDiff,
            /// <summary>
            /// ユーザ編集ファイルの内容に差分が存在
            /// </summary>
            Diff_DataDiff,
            /// <summary>
            /// 共有フォルダにデータ自体が存在しないファイルが存在
            /// </summary>
            Diff_ShareDataNone
        }

        /// <summary>
        /// OK is 0 here, while in DialogResult below OK is the last member at 4, so a button set
        /// cannot be cast into the answer it produces.
        /// </summary>
        public enum DialogButtonType
        {
            /// <summary>
            /// OK
            /// </summary>
            OK = 0,
            /// <summary>
            /// YesNo
            /// </summary>
            YesNo,
            /// <summary>
            /// YesNoCancel
            /// </summary>
            YesNoCancel,
            /// <summary>
            /// OKCancel
            /// </summary>
            OKCancel
        }

        /// <summary>
        /// The Windows Forms library the program uses has its own DialogResult with different
        /// numbers (there OK is 1 and Yes is 6). In code that imports System.Windows.Forms, this
        /// one must be written as CommonConstants.DialogResult, and values of the two never convert
        /// by cast.
        /// </summary>
        public enum DialogResult
        {
            None = 0,
            /// <summary>
            /// Yes=1, No=2 and Cancel=3 follow implicitly from None=0, and OK sits last at 4;
            /// adding a member anywhere but the end renumbers these.
            /// </summary>
            Yes,
            No,
            Cancel,
            // システムエラーメッセージ表示用に追加
            OK
        }

        /// <summary>
        /// 操作分類の列挙体
        /// </summary>
        public enum ExclusiveCategory
        {
            /// <summary>
            /// 文書操作
            /// </summary>
            Documents = 0,

            /// <summary>
            /// チェックリスト操作
            /// </summary>
            ChkList = 1,

            /// <summary>
            /// しおり操作
            /// </summary>
            Bookmark = 2,

            /// <summary>
            /// メモ操作
            /// </summary>
            Notes = 3,

            /// <summary>
            /// 設定
            /// </summary>
            Settings = 4,

            /// <summary>
            /// 用語集
            /// </summary>
            FuzzyWords = 5,

            /// <summary>
            /// ダウンロード
            /// </summary>
            Downloading = 6,

            /// <summary>
            /// 登録
            /// </summary>
            Including = 7,

            /// <summary>
            /// 文書の削除
            /// </summary>
            DeletingDocuments = 8,

            /// <summary>
            /// チェックリストの編集
            /// </summary>
            UpdatingChkList = 9,

            /// <summary>
            /// しおりの編集
            /// </summary>
            Bookmarking = 10,

            /// <summary>
            /// メモの編集
            /// </summary>
            UpdatingNotes = 11,

            /// <summary>
            /// 設定
            /// </summary>
            UpdatingSettings = 12,

            /// <summary>
            /// 共有フォルダ切換の設定
            /// </summary>
            UpdatingSwitchingDriveSettings = 13,

            /// <summary>
            /// 同期機能の設定
            /// </summary>
            UpdatingSyncingSettings = 14,

            /// <summary>
            /// システムフォント変更の設定
            /// </summary>
            SystemFontSettings = 15,

            /// <summary>
            /// システム言語変更の設定
            /// </summary>
            SystemLanguage = 16,

            /// <summary>
            /// 用語集の編集
            /// </summary>
            UpdatingFuzzyWords = 17,

            /// <summary>
            /// エクスポートエディションの出力
            /// </summary>
            Exporting = 18,

            /// <summary>
            /// インポート
            /// </summary>
            Importing = 19,

            /// <summary>
            /// 共有データ同期
            /// </summary>
            Syncing = 20,

            /// <summary>
            /// 形式チェック
            /// </summary>
            DocumentValidateing = 21
        }

        /// <summary>
        /// 操作の進入禁止リスト
        /// </summary>
        public enum ExclusionStatus
        {
            /// <summary>
            /// Implicit values run 0–16. The ExclusionStatusFor* enums below reuse subsets of these
            /// names with their own numbering: Exporting is 13 here but 6 in ExclusionStatusForDoc.
            /// Converting between them must go by name, for example Enum.Parse on ToString(), never
            /// by cast; a name missing from the target enum then fails to parse.
            /// </summary>
            None,                                  // 初期値
            Downloading,                           // ダウンロード中
            Including,                             // 登録が中
            DeletingDocuments,                     // 文書削除中
            UpdatingChkList,                       // チェックリストの編集が中
            Bookmarking,                           // しおりの編集が中
            UpdatingNotes,                         // メモの編集中
            UpdatingSettings,                      // 設定が中
            /// <summary>
            /// These two are named UpdatingSystemFontSettings and UpdatingSystemLanguageSettings
            /// here but SystemFontSettings and SystemLanguage in ExclusiveCategory, so a name-based
            /// mapping between those enums needs explicit cases for them.
            /// </summary>
            UpdatingSystemFontSettings,            // システムフォント変更の設定が中
            UpdatingSystemLanguageSettings,        // システム言語変更の設定が中
            UpdatingSwitchingDriveSettings,        // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,               // 同期機能の設定が中
            UpdatingFuzzyWords,                    // 用語集の編集が中
            Exporting,                             // エクスポートエディションの出力中
            Importing,                             // インポート中
            Syncing,                               // 同期中
            DocumentValidateing                    // 形式チェック中
        }

        /// <summary>
        /// 文書操作の進入禁止リストを定義
        /// </summary>
        public enum ExclusionStatusForDoc
        {
            /// <summary>
            /// Keeps the first four states at the same numbers as ExclusionStatus, then renumbers:
            /// UpdatingSwitchingDriveSettings 4, UpdatingSyncingSettings 5, Exporting 6, Importing
            /// 7, DocumentValidateing 8. The editing states for checklists, bookmarks, notes,
            /// settings and glossary, and Syncing, have no value here.
            /// </summary>
            None,                                  // 初期値
            Downloading,                           // ダウンロード中
            Including,                             // 登録が中
            DeletingDocuments,                     // 文書削除中
            UpdatingSwitchingDriveSettings,        // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,               // 同期機能の設定が中
            Exporting,                             // エクスポートエディションの出力中
            Importing,                             // インポート中
            DocumentValidateing                    // 形式チェック中
        }

        /// <summary>
        /// チェックリスト操作の進入禁止リスト
        /// </summary>
        public enum ExclusionStatusForChkList
        {
            /// <summary>
            /// None at 0 and this operation's own editing state at 1, then drive switching, sync
            /// settings, export, import and Syncing at 2–6; ExclusionStatusForBookmark,
            /// ExclusionStatusForNotes and ExclusionStatusForFuzzyWords have the same shape and
            /// numbers.
            /// </summary>
            None,                                 // 初期値
            UpdatingChkList,                       // チェックリストの編集が中
            UpdatingSwitchingDriveSettings,        // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,               // 同期機能の設定が中
            Exporting,                             // エクスポートエディションの出力中
            Importing,                             // インポート中
            Syncing                                // 同期中
        }

        /// <summary>
        /// しおり操作の進入禁止リスト
        /// </summary>
        public enum ExclusionStatusForBookmark
        {
            /// <summary>
            /// Same numbers as ExclusionStatusForChkList member for member, with Bookmarking at 1
            /// in place of UpdatingChkList.
            /// </summary>
            None,                                 // 初期値
            Bookmarking,                          // しおりの編集が中
            UpdatingSwitchingDriveSettings,       // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,              // 同期機能の設定が中
            Exporting,                            // エクスポートエディションの出力中
            Importing,                            // インポート中
            Syncing                               // 同期中
        }

        /// <summary>
        /// メモ操作の進入禁止リスト
        /// </summary>
        public enum ExclusionStatusForNotes
        {
            /// <summary>
            /// Same shape as the checklist and bookmark lists, with UpdatingNotes at 1.
            /// </summary>
            None,                                 // 初期値
            UpdatingNotes,                        // メモの編集中
            UpdatingSwitchingDriveSettings,       // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,              // 同期機能の設定が中
            Exporting,                            // エクスポートエディションの出力中
            Importing,                            // インポート中
            Syncing                               // 同期中
        }

        /// <summary>
        /// 設定の進入禁止リスト
        /// </summary>
        public enum ExclusionStatusForSettings
        {
            /// <summary>
            /// Unlike the other per-operation lists, this one includes UpdatingFuzzyWords at 4 and
            /// has no Syncing, so Exporting and Importing sit at 5 and 6 rather than 4 and 5.
            /// </summary>
            None,                                 // 初期値
            UpdatingSettings,                     // 設定が中
            UpdatingSwitchingDriveSettings,       // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,              // 同期機能の設定が中
            UpdatingFuzzyWords,                   // 用語集の編集が中
            Exporting,                            // エクスポートエディションの出力中
            Importing                             // インポート中
        }

        /// <summary>
        /// 用語集操作の進入禁止リスト
        /// </summary>
        public enum ExclusionStatusForFuzzyWords
        {
            /// <summary>
            /// Same shape as the checklist list, with UpdatingFuzzyWords at 1 and Syncing at 6.
            /// </summary>
            None,                                  // 初期値
            UpdatingFuzzyWords,                    // 用語集の編集が中
            UpdatingSwitchingDriveSettings,        // 共有フォルダ切換の設定が中
            UpdatingSyncingSettings,               // 同期機能の設定が中
            Exporting,                             // エクスポートエディションの出力中
            Importing,                             // インポート中
            Syncing                                // 同期中
        }
        // --------------------------------------------------------
        #endregion 全操作共通

        #region 操作の標準枠
        public enum RequestType
        {
            /// <summary>
            /// Same members in the same order as LockType, so each name has the same integer in
            /// both. RequestFileDictionary maps every member to a pattern with one {0} placeholder,
            /// for example Memo to "MEM{0}.req".
            /// </summary>
            Document,
            Import,
            Export,
            Fuzzy,
            ExtendedDataBase,
            Chklist,
            Bookmark,
            Memo,
            CopyShare,
            OverwriteShare,
            SyncConfirmation_SyncExecution
        }

        /// <summary>
        /// LockFileDictionary has an entry for every member. Only Export, OverwriteShare and
        /// SyncConfirmation_SyncExecution map to patterns with {0}; the rest are fixed names such
        /// as "memo.lck". string.Format returns a fixed name unchanged, so every entry can be
        /// formatted alike.
        /// </summary>
        public enum LockType
        {
            Document,
            Import,
            Export,
            Fuzzy,
            ExtendedDataBase,
            Chklist,
            Bookmark,
            Memo,
            CopyShare,
            OverwriteShare,
            SyncConfirmation_SyncExecution
        }

        /// <summary>
        /// Null is 0 and has no entry in OrderFileNameDictionary, so indexing that dictionary with
        /// the default value throws KeyNotFoundException. The other three map to two-placeholder
        /// patterns such as "Fuzzy_{0}_{1}.ord".
        /// </summary>
        public enum ExclusiveLockOrderType
        {
            Null = 0,
            Document,
            Fuzzy,
            SydalixTask,
        }

        /// <summary>
        /// The member names are lower case, so ToString() yields "xml" or "icf", the same text as
        /// XmlFileExtension and IncrementFileExtension without the leading dot.
        /// </summary>
        public enum IncrementFilePathType
        {
            xml = 0,
            icf = 1,
        }

        /// <summary>
        /// None=0 is distinct from NotLock=3, so a zero value means no result rather than an
        /// unlocked file; FileNotFound is reported apart from both lock states.
        /// </summary>
        public enum IsFileLockedResult
        {
            None = 0,
            FileNotFound,
            Lock,
            NotLock
        }

        /// <summary>
        /// Cancel (2) is kept apart from Failure (1), so a caller can treat a cancelled lock
        /// attempt differently from a failed one; Success is 0 and is also the default value.
        /// </summary>
        public enum ExecExclusiveLockResult
        {
            Success = 0,
            Failure = 1,
            Cancel = 2
        }

        public enum ExecShareExclusiveLockMode
        {
            OpenTask = 0,
            BackgroundTask = 1,
        }

        /// <summary>
        /// There is no None member, so default(ExclusiveLockStandByDialogType) selects Reference.
        /// </summary>
        public enum ExclusiveLockStandByDialogType
        {
            Reference = 0,
            Renew = 1
        }

        /// <summary>
        /// None=0 keeps an unset result apart from ExclusiveLockNotFound (1); the other two answers
        /// say whether the lock holder is alive (2) or dead (3).
        /// </summary>
        public enum ExclusiveLockUserIncrementIsWorkingResult
        {
            None = 0,
            ExclusiveLockNotFound,
            ExclusiveLockUserAlive,
            ExclusiveLockUserDead
        }

        /// <summary>
        /// UpdateFileDictionary maps each member to a fixed name without placeholders, for example
        /// Fuzzy to "fuzzy.upd".
        /// </summary>
        public enum UpdateType
        {
            Document,
            Memo,
            Bookmark,
            Chklist,
            Fuzzy
        }

        /// <summary>
        /// Memo=0, Bookmark=1 and CheckList=2, the same as CheckXMLDiffExistType. TaskType orders
        /// the same kinds differently (Chklist=0, Memo=2), so values cross between these only by
        /// name.
        /// </summary>
        public enum CheckUserDataDiffType
        {
            Memo,
            Bookmark,
            CheckList
        }

        /// <summary>
        /// Refines UserDataDiffResult: NotShare=1 and NotDiff=2, then each diff case appears twice,
        /// with and without a sync, at 3–6. NotDiff is 1 in UserDataDiffResult and 2 here, so the
        /// two enums do not cast into each other.
        /// </summary>
        public enum CheckUserDataDiffStatus
        {
            None = 0,
            NotShare,
            NotDiff,
            Diff_ExecSync,
            Diff_NotExecSync,
            Diff_ShareDataNone_ExecSync,
            Diff_ShareDataNone_NotExecSync
        }

        /// <summary>
        /// Same members and numbers as CheckUserDataDiffType.
        /// </summary>
        public enum CheckXMLDiffExistType
        {
            Memo,
            Bookmark,
            CheckList
        }
        #endregion 操作の標準枠

        #region タスク
        /// <summary>
        /// TaskFileNameDictionary maps each member to a lower-case base name, for example Bookmark
        /// to "bookmark". Chklist comes first here, while UserDataType puts Memo first.
        /// </summary>
        public enum TaskType
        {
            Chklist = 0,
            Bookmark,
            Memo
        }

        /// <summary>
        /// TaskFileTypeDictionary maps Task to ".tsk" and Execution to ".exectsk", the same text as
        /// TaskFileExtension and ExecTaskFileExtension.
        /// </summary>
        public enum TaskFileType
        {
            Task = 0,
            Execution
        }

        /// <summary>
        /// AddTask=0 and ExecutionTask=1 line up by position with TaskFileType's Task=0 and
        /// Execution=1.
        /// </summary>
        public enum TaskFileLoadMode
        {
            AddTask = 0,
            ExecutionTask
        }
        #endregion タスク

        #region 行操作共通
        /// <summary>
        /// Shares values 0–3 with ShowAcrobatOrReaderResult. ExceptionError is 4 here but 5 there,
        /// because that enum has AcrobatNotInstall at 4, so compare the two by name.
        /// </summary>
        public enum ShowEmpfAppResult
        {
            None = 0,
            Success = 1,
            DocumentEntityNotFound = 2,
            DocumentTypeMismatch = 3,
            ExceptionError = 4
        }

        /// <summary>
        /// AcrobatNotInstall at 4 pushes ExceptionError to 5, one above its value in
        /// ShowEmpfAppResult.
        /// </summary>
        public enum ShowAcrobatOrReaderResult
        {
            None = 0,
            Success = 1,
            DocumentEntityNotFound = 2,
            DocumentTypeMismatch = 3,
            AcrobatNotInstall = 4,
            ExceptionError = 5
        }

        /// <summary>
        /// There is no None member, so the default value is DownloadScreen.
        /// </summary>
        public enum DownloadMethod
        {
            DownloadScreen = 0,
            GeneralDownloader
        }
        #endregion 行操作共通

        #region エクスクルージョン
        /// <summary>
        /// ManualSync=0, RegularlySync=1, BackgroundSync=2; the default is a manual sync.
        /// </summary>
        public enum ExecSyncType
        {
            ManualSync = 0,
            RegularlySync,
            BackgroundSync
        }

        /// <summary>
        /// Skip is 0, so a default value reads as a skipped copy rather than as Complete or Error.
        /// </summary>
        public enum SyncDataCopyResult
        {
            Skip = 0,
            Complete,
            Error
        }

        /// <summary>
        /// Subfolders follow RootFolder as Bookmark 1, Chklist 2, Fuzzy 3 and Memo 4. This differs
        /// from UserDataType's order (Memo 0, Bookmark 1, Chklist 2, Fuzzy 3), so the two never
        /// cast into each other.
        /// </summary>
        public enum SyncLocalDataFolderType
        {
            RootFolder = 0,
            BookmarkFolder,
            ChklistFolder,
            FuzzyFolder,
            MemoFolder
        }

        /// <summary>
        /// Memo=0, Bookmark=1, Chklist=2, Fuzzy=3; ForceBackgroundSyncDataType and UpdateType put
        /// Document at 0 and shift these kinds up by one.
        /// </summary>
        public enum UserDataType
        {
            Memo = 0,
            Bookmark,
            Chklist,
            Fuzzy
        }

        /// <summary>
        /// There is no None member, so default(EditAuthority) is readOnly, not noAuthority (2).
        /// </summary>
        public enum EditAuthority
        {
            readOnly = 0,
            fullAuthority,
            noAuthority
        }
        #endregion エクスクルージョン

        #region 共有フォルダ
        /// <summary>
        /// NoneFolder (3) reports a missing folder apart from Empty (1), and None=0 stays for "not
        /// checked".
        /// </summary>
        public enum CheckIfFolderIsEmptyResult
        {
            None = 0,
            Empty,
            NotEmpty,
            NoneFolder
        }
        #endregion 共有フォルダ

        #region 文書操作
        // --------------------------------------------------------
        // 文書操作
        public enum EnumLogType
        {
            /// <summary>
            /// Values are written out as 0–3; Enum.ToString on these gives the member names exactly
            /// as spelled, in capitals.
            /// </summary>
            INFO = 0,
            WAARNING = 1,
            ERROR = 2,
            LOG = 3
        }

        /// <summary>
        /// Explicit values 0–3 for the four log areas.
        /// </summary>
        public enum EnumLogCategory
        {
            Operation = 0,
            Application = 1,
            Sql = 2,
            Http = 3
        }

        /// <summary>
        /// Client=0 and Server=1 name the two ends of an HTTP exchange; EnumHttpSendType below
        /// separates request from response the same way.
        /// </summary>
        public enum EnumHttpHost
        {
            Client = 0,
            Server = 1
        }

        /// <summary>
        /// No values are written, so Devices=0 through Print=5 follow in the order shown.
        /// </summary>
        public enum eManualDataType
        {
            Devices,
            eManual,
            Finds,
            Pdf,
            Attach,
            Print
        }

        /// <summary>
        /// Download=0 is the default mode; DocumentRepair=1 reuses the same dialog.
        /// </summary>
        public enum DownloadDialogMode
        {
            Download = 0,
            DocumentRepair
        }

        /// <summary>
        /// Document=0, Memo=1, Bookmark=2, Chklist=3, the same numbers as the first four members of
        /// UpdateType.
        /// </summary>
        public enum ForceBackgroundSyncDataType
        {
            Document = 0,
            Memo,
            Bookmark,
            Chklist
        }

        /// <summary>
        /// New=0, Delete=1 and Update=2 here, but DocumentDBDiffResultType has Delete=0, New=1 and
        /// Update=2, so these two never cast into each other; OldDocumentInfo at 3 has no
        /// counterpart there.
        /// </summary>
        public enum ShowDocumentInfoType
        {
            NewDocumentInfo = 0,
            DeleteDocumentInfo,
            UpdateDocumentInfo,
            OldDocumentInfo
        }

        /// <summary>
        /// Request=0 and Response=1.
        /// </summary>
        public enum EnumHttpSendType
        {
            Request = 0,
            Response
        }

        /// <summary>
        /// No values are written, so None=0 and the nine cases follow at 1–9. The names split first
        /// by shared versus non-shared folder and then by whether the document exists. Shared cases
        /// are split again by version difference with or without sync, and by deletion with the
        /// download outcome.
        /// </summary>
        public enum DocumentRegistStatus
        {
            None,                                       // 初期状態
            NotShare_DocumentNotExist,                  // 非共有フォルダ_文書が存在しない
            NotShare_DocumentExist,                     // 非共有フォルダ_文書が存在する
            Share_DocumentNotExist,                     // 共有フォルダ_文書が存在しない
            Share_DocumentExist,                        // 共有フォルダ_文書が存在する
            Share_DocumentVersionDiff_ExecSync,         // 共有フォルダ_文書の版数が異なる_同期を行う
            Share_DocumentVersionDiff_NotExecSync,      // 共有フォルダ_文書の版数が異なる_同期を行わない
            Share_ShareDocumentDelete_Download_Success, // 共有フォルダ_削除がある　ダウンロード成功
            Share_ShareDocumentDelete_Download_Failure, // 共有フォルダ_削除がある　ダウンロード失敗
            Share_ShareDocumentDelete_NotDownload,      // 共有フォルダ_削除がある　ダウンロード未実施
        }

        /// <summary>
        /// ALL, FileOnly and FolderOnly take 0–2, the same three-way shape and numbers as
        /// ItemCountType.
        /// </summary>
        public enum RegistrationNumberType
        {
            ALL = 0,
            FileOnly,
            FolderOnly
        }

        /// <summary>
        /// ALL=0, DataItemOnly=1, FolderItemOnly=2.
        /// </summary>
        public enum ItemCountType
        {
            ALL = 0,
            DataItemOnly,
            FolderItemOnly
        }
        // --------------------------------------------------------
        #endregion 文書操作

        #region 文書操作

        #region 共通
        public enum DialogWindowType
        {
            /// <summary>
            /// Values 0–9 in the order shown; DocumentWindow is the default.
            /// </summary>
            DocumentWindow = 0,
            Navigation,
            MoviePlayer,
            News,
            SwitchLanguage,
            Print,
            WindowAligning,
            Download,
            Troubleshoot,
            Pdf
        }
        #endregion 共通

        #region ドキュメント登録
        public enum DocumentGeneratorType
        {
            /// <summary>
            /// なし
            /// </summary>
            None = 0,
            /// <summary>
            /// EManualFMMaker（格納フォルダの文書を登録する）
            /// </summary>
            EManualFMMaker,
            /// <summary>
            /// EManualCreate（ドキュメントリストに記載されている文書を登録する）
            /// </summary>
            EManualCreate
        }
        #endregion ドキュメント登録

        #region ダウンロード
        // --------------------------------------------------------
        // ダウンロード
        public enum DataAccessMode
        {
            /// <summary>
            /// 自動判別
            /// </summary>
            AutoPath,
            /// <summary>
            /// 非共有フォルダ
            /// </summary>
            LocalPath,
            /// <summary>
            /// 共有フォルダ
            /// </summary>
            SharePath,
            /// <summary>
            /// 非共有フォルダ_複数版数
            /// </summary>
            ShareLocalPath,
            /// <summary>
            /// tempフォルダ配下の任意のフォルダ
            /// </summary>
            SelectRootPath,
            /// <summary>
            /// None
            /// </summary>
            None
        }

        /// <summary>
        /// Null is -1, so the two real kinds keep Data=0 and Folder=1; default(Fdr) is therefore
        /// Data, not Null.
        /// </summary>
        public enum Fdr
        {
            /// <summary>
            /// Null
            /// </summary>
            Null = -1,
            /// <summary>
            /// データ
            /// </summary>
            Data = 0,
            /// <summary>
            /// フォルダ
            /// </summary>
            Folder = 1
        }
        // --------------------------------------------------------
        #endregion ダウンロード

        #region 検索・閲覧
        // --------------------------------------------------------
        // 検索・閲覧
        /// <summary>
        /// 検索モード
        /// </summary>
        public enum SearchFilter
        {
            /// <summary>
            /// NULL=0, then ALL=1 through PAGE=11 by position; the abbreviations are used as
            /// written. Adding a filter anywhere but the end renumbers the ones after it.
            /// </summary>
            NULL = 0,
            ALL,    // 全件検索
            ERR,    // 文書エラー検索
            SM,     // 文書を検索（今の版数）
            SD,     // 文書を検索（削除文書）
            SB,     // 文書を検索（標準版文書）
            SW,     // 文書を検索（最新版文書）
            SASM,   // 単語全文を検索（今の版数）
            SASD,   // 単語全文を検索（削除文書）
            CMD,    // 命令語を検索
            NOTE,   // 注記語を検索
            PAGE,    // 文書のページ数検索
        }

        /// <summary>
        /// 検索種類
        /// </summary>
        public enum SearchType
        {
            /// <summary>
            /// NULL=0 means no combining mode; AND=1 and OR=2.
            /// </summary>
            NULL = 0,
            AND,    // AND検索
            OR      // OR検索
        }

        /// <summary>
        /// Top=0 is the default; Jump=3 is the only command that is not relative to the current
        /// page.
        /// </summary>
        public enum CurrentPageUpdateCommand
        {
            Top = 0,
            Next,
            Previous,
            Jump
        }

        /// <summary>
        /// Document=0, UserDocument=1, Bookmark=2, Memo=3.
        /// </summary>
        public enum TabType
        {
            Document = 0,
            UserDocument,
            Bookmark,
            Memo
        }
        // --------------------------------------------------------
        #endregion 検索・閲覧

        #region 文書削除
        // --------------------------------------------------------
        // 文書削除
        public enum ExecSydalixIndexFileCareResult
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// Success
            /// </summary>
            Success = 1,
            /// <summary>
            /// Failure_CreateDirectoryError
            /// </summary>
            Failure_CreateDirectoryError = 2,
            /// <summary>
            /// Failure_DefaultFileNone
            /// </summary>
            Failure_DefaultFileNone = 3,
            /// <summary>
            /// Failure_DefaultFileCorrupt
            /// </summary>
            Failure_DefaultFileCorrupt = 4,
            /// <summary>
            /// Failure_DefaultFileCopyError
            /// </summary>
            Failure_DefaultFileCopyError = 5
        }

        /// <summary>
        /// After None the values count up: FolderNotExist=1, FileNotExist=2, FileLocked=3,
        /// NotCorruptedFile=4. The six CorruptedFile_ cases take 5–10. Any check written as a range
        /// test on these numbers depends on that order, so new members belong at the end.
        /// </summary>
        public enum MsqlFileCorruptedCheckResult
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// フォルダなし
            /// </summary>
            FolderNotExist,
            /// <summary>
            /// ファイルなし
            /// </summary>
            FileNotExist,
            /// <summary>
            /// ロック
            /// </summary>
            FileLocked,
            /// <summary>
            /// 破損ファイルでない
            /// </summary>
            NotCorruptedFile,
            /// <summary>
            /// 破損ファイル　読込エラー
            /// </summary>
            CorruptedFile_ReadError,
            /// <summary>
            /// 破損ファイル　構造エラー
            /// </summary>
            CorruptedFile_StructError,
            /// <summary>
            /// 破損ファイル　解釈エラー
            /// </summary>
            CorruptedFile_InterpretationError,
            /// <summary>
            /// 破損ファイル　レコード破損エラー
            /// </summary>
            CorruptedFile_RecordCorruptionError,
            /// <summary>
            /// 破損ファイル　インデックス破損エラー
            /// </summary>
            CorruptedFile_IndexCorruptionError,
            /// <summary>
            /// 破損ファイル　全バイトゼロデータ
            /// </summary>
            CorruptedFile_ALLZeroData
        }

        /// <summary>
        /// Same pattern as MsqlFileCorruptedCheckResult without FolderNotExist. Names shared by the
        /// two enums can sit at different numbers: NotCorruptedFile is 3 here and 4 there. Convert
        /// between them only by name.
        /// </summary>
        public enum XmlFileCorruptedResult
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// ファイルなし
            /// </summary>
            FileNotExist,
            /// <summary>
            /// ロック
            /// </summary>
            FileLocked,
            /// <summary>
            /// 破損ファイルでない
            /// </summary>
            NotCorruptedFile,
            /// <summary>
            /// 破損ファイル　読込エラー
            /// </summary>
            CorruptedFile_LoadingError,
            /// <summary>
            /// 破損ファイル　NULLバイトエラー
            /// </summary>
            CorruptedFile_NullByteError,
            /// <summary>
            /// 破損ファイル　構造エラー
            /// </summary>
            CorruptedFile_StructError
        }

        /// <summary>
        /// Cancel is 0 by position, so a default value reads as a cancelled check, not as Success
        /// (1) or Failure (2).
        /// </summary>
        public enum DocumentValidateDialogResult
        {
            /// <summary>
            /// 形式チェック中止
            /// </summary>
            Cancel,
            /// <summary>
            /// 成功
            /// </summary>
            Success,
            /// <summary>
            /// 失敗
            /// </summary>
            Failure
        }
        // --------------------------------------------------------
        #endregion 文書削除

        #region エクスポート・インポート
        public enum ItemInsertType
        {
            /// <summary>
            /// Insertion positions relative to a target item; After is 0 and therefore the default.
            /// </summary>
            After = 0,
            Before,
            Children
        }

        /// <summary>
        /// No values are written, so RightSlide=0 and LeftSlide=1.
        /// </summary>
        public enum SlideType
        {
            /// <summary>
            /// 右スライド表示
            /// </summary>
            RightSlide,
            /// <summary>
            /// 左スライド表示
            /// </summary>
            LeftSlide
        }

        /// <summary>
        /// None (0) and Running (2) are not final; Skip, Success, Failure and Cancel are outcomes.
        /// Running sits between Skip and Success, so the outcome values are not contiguous and
        /// cannot be tested as a range.
        /// </summary>
        public enum DataSwitchingResult
        {
            /// <summary>
            /// 未実施
            /// </summary>
            None = 0,
            /// <summary>
            /// スキップ
            /// </summary>
            Skip,
            /// <summary>
            /// 処理実行中
            /// </summary>
            Running,
            /// <summary>
            /// 正常終了
            /// </summary>
            Success,
            /// <summary>
            /// 異常終了
            /// </summary>
            Failure,
            /// <summary>
            /// キャンセル
            /// </summary>
            Cancel
        }

        /// <summary>
        /// None=0 stands for a check still in progress. SupportedData (1) needs no action,
        /// NeedUpdateData (3) is usable after an update, and NotSupportedData (2) is not usable.
        /// </summary>
        public enum CheckSupportShareDataResult
        {
            /// <summary>
            /// なし（状態検査中）
            /// </summary>
            None = 0,
            /// <summary>
            /// サポートしてるデータなので問題なし
            /// </summary>
            SupportedData,
            /// <summary>
            /// サポートしてないデータ
            /// </summary>
            NotSupportedData,
            /// <summary>
            /// 共有フォルダ操作可能なデータだが更新が必要なデータ
            /// </summary>
            NeedUpdateData
        }

        /// <summary>
        /// LocalFolder=0 is the default.
        /// </summary>
        public enum AccessFolderType
        {
            LocalFolder,
            ShareFolder
        }

        /// <summary>
        /// Unknown is last at 2, not 0, so default(UserPermission) is Owner; code that
        /// zero-initialises must set Unknown itself.
        /// </summary>
        public enum UserPermission
        {
            /// <summary>
            /// 所有者
            /// </summary>
            Owner,
            /// <summary>
            /// 使用者
            /// </summary>
            User,
            /// <summary>
            /// 不明
            /// </summary>
            Unknown
        }

        /// <summary>
        /// Values 0–4. The names, read as source "To" target, tell the five modes apart: local or
        /// shared data into a new share, another share or local data.
        /// </summary>
        public enum DataChangeMode
        {
            /// <summary>
            /// 非共有フォルダ（最新版数のみ）
            /// </summary>
            LocalDataToNewShareData = 0,
            /// <summary>
            /// 非共有フォルダ（最新版数のみ）
            /// </summary>
            LocalDataToShareData,
            /// <summary>
            /// 共有フォルダ（最新版数のみ）
            /// </summary>
            ShareDataToNewShareData,
            /// <summary>
            /// 共有フォルダ（所定版数）
            /// </summary>
            ShareDataToAnotherShareData,
            /// <summary>
            /// 共有フォルダ（所定版数）
            /// </summary>
            ShareDataToLocalData
        }

        /// <summary>
        /// Matches DataAccessMode member for member up to SelectRootPath, with Auto in place of
        /// AutoPath, so values 0–4 coincide; DataAccessMode's None at 5 has no counterpart here.
        /// </summary>
        public enum DocumentDBAccessMode
        {
            /// <summary>
            /// 自動判別
            /// </summary>
            Auto,
            /// <summary>
            /// 非共有フォルダ
            /// </summary>
            LocalPath,
            /// <summary>
            /// 共有フォルダ
            /// </summary>
            SharePath,
            /// <summary>
            /// 非共有フォルダ_複数版数
            /// </summary>
            ShareLocalPath,
            /// <summary>
            /// tempフォルダ配下の任意のフォルダ
            /// </summary>
            SelectRootPath
        }

        /// <summary>
        /// NoChange takes 0, so each diff kind is one higher than in DocumentDBDiffResultType; for
        /// example NewDocument is 2 here and 1 there.
        /// </summary>
        public enum SelectDocumentDBDiffStatus
        {
            /// <summary>
            /// 変更なし
            /// </summary>
            NoChange = 0,
            /// <summary>
            /// 削除文書あり
            /// </summary>
            DeleteDocument,
            /// <summary>
            /// 新規文書あり
            /// </summary>
            NewDocument,
            /// <summary>
            /// 更新文書あり
            /// </summary>
            UpdateDocuments
        }

        /// <summary>
        /// Four comparison pairs at 0–3; the first names the database being compared from and the
        /// second the one compared to.
        /// </summary>
        public enum DocumentDBDiffMode
        {
            /// <summary>
            /// 非共有フォルダ（複数版数）とTEMP直下の任意のフォルダを比較
            /// </summary>
            Comparison_Of_ShareLocalDB_And_ShareDB,
            /// <summary>
            /// TEMP直下の任意のフォルダと非共有フォルダ（複数版数）を比較
            /// </summary>
            Comparison_Of_ShareDB_And_LocalDB,
            /// <summary>
            /// 非共有フォルダ（複数版数）と非共有フォルダ（最新版数）を比較
            /// </summary>
            Comparison_Of_LocalDB_And_ShareDB,
            /// <summary>
            /// TEMP直下の任意のフォルダとTEMP直下の任意のフォルダ
            /// </summary>
            Comparison_Of_SelectDB
        }

        /// <summary>
        /// Delete=0, New=1, Update=2.
        /// </summary>
        public enum DocumentDBDiffResultType
        {
            /// <summary>
            /// 削除
            /// </summary>
            DeleteDocument = 0,
            /// <summary>
            /// 新規
            /// </summary>
            NewDocument,
            /// <summary>
            /// 更新
            /// </summary>
            UpdateDocument
        }

        /// <summary>
        /// None=0 means not yet decided. SelectRootPath is 3 here but 4 in DataAccessMode and
        /// DocumentDBAccessMode, so the modes cast across none of them.
        /// </summary>
        public enum DocumentRegeneratMode
        {
            /// <summary>
            /// 諸元未確定
            /// </summary>
            None = 0,
            /// <summary>
            /// 非共有フォルダ_複数版数
            /// </summary>
            LocalData,
            /// <summary>
            /// 共有フォルダ
            /// </summary>
            ShareData,
            /// <summary>
            /// tempフォルダ配下の任意のフォルダ
            /// </summary>
            SelectRootPath
        }

        /// <summary>
        /// View_Default=0 through View_4th=4 and Windowed=5 count up from the top. ErrorValue is
        /// set to -1 explicitly, so its place at the end does not shift the others.
        /// </summary>
        public enum ViewIdList
        {

            /// <summary>
            /// Default
            /// </summary>
            View_Default = 0,
            /// <summary>
            /// View1
            /// </summary>
            View_1st,
            /// <summary>
            /// View2
            /// </summary>
            View_2nd,
            /// <summary>
            /// View3
            /// </summary>
            View_3rd,
            /// <summary>
            /// View4
            /// </summary>
            View_4th,
            /// <summary>
            /// 窓IDなし
            /// </summary>
            Windowed,
            /// <summary>
            /// エラー値Viewid
            /// </summary>
            ErrorValue = -1
        }
        // --------------------------------------------------------
        #endregion エクスポート・インポート

        #region 設定
        // --------------------------------------------------------
        // 設定
        public enum UserControlName
        {
            /// <summary>
            /// Every value is written out, so reordering lines changes nothing, but a new member
            /// needs its own number. None is 22, not 0, so default(UserControlName) is
            /// SearchingAndBrowsingButtons. Home through Preference also appear in Screen, at 8
            /// less (Preference 21 here, 13 there).
            /// </summary>
            SearchingAndBrowsingButtons = 0,
            Tab = 1,
            TabArea = 2,
            QuickAccessBar = 3,
            HiddenQuickAccess = 4,
            MainMenu = 5,
            HelpMenu = 6,
            Breadcrumb = 7,
            StatusBar = 8,
            Home = 9,
            SearchAcross = 10,
            SearchResult = 11,
            DocumentBrowsing = 12,
            Download = 13,
            ServerCommunication = 14,
            DocumentListCsvExporting = 15,
            DocumentDeleting = 16,
            SimpleExport = 17,
            Export = 18,
            SimpleImport = 19,
            Import = 20,
            Preference = 21,
            None = 22
        }

        /// <summary>
        /// None=0, then Home=1 through Preference=13 by position; each shared name is its
        /// UserControlName value minus 8.
        /// </summary>
        public enum Screen
        {
            None = 0,
            Home,
            SearchAcross,
            SearchResult,
            DocumentBrowsing,
            Download,
            ServerCommunication,
            DocumentListCsvExporting,
            DocumentDeleting,
            SimpleExport,
            Export,
            SimpleImport,
            Import,
            Preference
        }

        /// <summary>
        /// None=0 and 25 items by position. The tree-panel items come in groups: Download has
        /// Catalog, Manual and Technical (11–13), while Delete, Import and Export each add User
        /// (14–17, 18–21, 22–25).
        /// </summary>
        public enum ScreenItem
        {
            None = 0,
            QuickAccessBar,
            StatusBar,
            BookmarkTreePanel,
            PinTreePanel,
            MemoTreePanel,
            TocPanel,
            CheckListTreePanel,
            DocumentTreePanel,
            DocBrowser,
            Breadcrumb,
            DownloadTreePanel_Catalog,
            DownloadTreePanel_Manual,
            DownloadTreePanel_Technical,
            DeleteTreePanel_Catalog,
            DeleteTreePanel_Manual,
            DeleteTreePanel_Technical,
            DeleteTreePanel_User,
            ImportTreePanel_Catalog,
            ImportTreePanel_Manual,
            ImportTreePanel_Technical,
            ImportTreePanel_User,
            ExportTreePanel_Catalog,
            ExportTreePanel_Manual,
            ExportTreePanel_Technical,
            ExportTreePanel_User
        }

        /// <summary>
        /// Home=0, so starting at home is the default.
        /// </summary>
        public enum Startup
        {
            Home = 0,
            Search
        }
        // --------------------------------------------------------
        #endregion 設定

        #endregion 文書操作

        #region しおり操作
        public enum BookmarkTaskType
        {
            /// <summary>
            /// The verb prefixes new, ren, mov and del take 0–3. ChklistTaskType uses the same four
            /// prefixes at the same numbers, and MemoTaskType adds edtMemo at 4.
            /// </summary>
            newBookmark,
            renBookmark,
            movBookmark,
            delBookmark
        }
        #endregion しおり操作

        #region 用語集操作

        #region 行操作

        /// <summary>
        /// UseSyriria=0 is the default.
        /// </summary>
        public enum ViewEmpfTool
        {
            /// <summary>
            /// syriria
            /// </summary>
            UseSyriria,
            /// <summary>
            /// osのデフォルト
            /// </summary>
            UseOsDefault
        }

        /// <summary>
        /// NotAnswer=0 keeps "not yet answered" apart from an explicit NotAgree (1).
        /// </summary>
        public enum AgreeStatus
        {
            /// <summary>
            /// 初期状態
            /// </summary>
            NotAnswer = 0,
            /// <summary>
            /// Notes未同意
            /// </summary>
            NotAgree,
            /// <summary>
            /// Notes同意
            /// </summary>
            Agree
        }
        #endregion 行操作

        #endregion 用語集操作

        #region チェックリスト操作

        #region チェックリスト

        /// <summary>
        /// Same four verbs and numbers as BookmarkTaskType.
        /// </summary>
        public enum ChklistTaskType
        {
            newChklist,
            renChklist,
            movChklist,
            delChklist
        }
        #endregion チェックリスト

        #endregion チェックリスト操作

        #region メモ操作
        /// <summary>
        /// Null is -1 and written last, so the six colours keep 0–5. MemoColorDictionary has keys
        /// for those six only.
        /// </summary>
        public enum MemoColor
        {
            Yellow = 0,
            Red,
            Orange,
            Green,
            Blue,
            Purple,
            Null = -1
        }

        /// <summary>
        /// The first four match the bookmark and checklist task verbs; edtMemo at 4 has no
        /// counterpart in them.
        /// </summary>
        public enum MemoTaskType
        {
            newMemo,
            renMemo,
            movMemo,
            delMemo,
            edtMemo
        }
        #endregion メモ操作

        #region システム

        #region 起動時の操作

        /// <summary>
        /// NoAdd=0 is the default, so nothing is registered unless a value is set.
        /// </summary>
        public enum AddlocalDataStatus
        {
            /// <summary>
            /// 文書データ登録しない
            /// </summary>
            NoAdd = 0,
            /// <summary>
            /// 文書データ登録する(Document・Usermanual・DocDB)
            /// </summary>
            ALLAdd,
            /// <summary>
            /// 文書データ登録する(Usermanual・DocDB)
            /// </summary>
            OtherThanOldDocumentData
        }

        /// <summary>
        /// Every member has an entry in MultipleStartupPermissionDict and ProcessNameDict. A new
        /// member needs entries in both, or an indexer lookup throws KeyNotFoundException.
        /// </summary>
        public enum ProcessType
        {
            /// <summary>
            /// SyriRia
            /// </summary>
            SyriRia = 0,
            /// <summary>
            /// mvserver
            /// </summary>
            SyriRiaServiceServer,
            /// <summary>
            /// PrisaVel
            /// </summary>
            PrisaVel,
            /// <summary>
            /// SydalixTask
            /// </summary>
            SydalixTask,
            /// <summary>
            /// mvdbconv
            /// </summary>
            Mvdbconv
        }
        /// <summary>
        /// NoneProcess is 3 while None=0 is kept for no result, so "no process running" and "not
        /// checked" are told apart.
        /// </summary>
        public enum GetProcessStartupStatusResult
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// SingleProcess
            /// </summary>
            SingleProcess = 1,
            /// <summary>
            /// MultipleProcess
            /// </summary>
            MultipleProcess = 2,
            /// <summary>
            /// NoneProcess
            /// </summary>
            NoneProcess = 3
        }

        /// <summary>
        /// Alphabetical by English name: German=0 through TraditionalChinese=6, and
        /// OtherLanguage=7. The language codes and LangidDict are keyed by strings, not by this
        /// enum, so nothing ties these numbers to them.
        /// </summary>
        public enum Language
        {
            German = 0,
            English,
            Italian,
            Japanese,
            Korean,
            SimplifiedChinese,
            TraditionalChinese,
            OtherLanguage
        }

        /// <summary>
        /// None=0, then WindowsNT=1 through Windows11=11 in the order written. This is not release
        /// order (Windows2000 at 2 precedes Windows95 at 3), so larger numbers do not mean newer
        /// systems.
        /// </summary>
        public enum WindowsOSType
        {
            None = 0,
            WindowsNT,
            Windows2000,
            Windows95,
            Windows98,
            WindowsMe,
            WindowsXP,
            WindowsVista,
            Windows7,
            Windows8,
            Windows10,
            Windows11
        }

        /// <summary>
        /// None=-1 sits outside the two real modes; default(GraphicRenderingMode) is therefore
        /// SoftwareRenderingMode (0), not None.
        /// </summary>
        public enum GraphicRenderingMode
        {
            None = -1,
            SoftwareRenderingMode = 0,
            HardwareRenderingMode = 1
        }

        #endregion 起動時の操作

        #region プロセス実行

        /// <summary>
        /// プロセスの強制終了
        /// </summary>
        public enum ProcessCloseMode
        {
            /// <summary>
            /// CloseMainWindow 実体
            /// </summary>
            ProcessClose,
            /// <summary>
            /// Kill
            /// </summary>
            ProcessKill
        }

        /// <summary>
        /// There are no written values, so the default is ALLProcessImportTempFolderDelete, the
        /// wider of the two modes.
        /// </summary>
        public enum DeleteImportTempFolderMode
        {
            ALLProcessImportTempFolderDelete,
            CurrentProcessImportTempFolderDelete
        }
        #endregion プロセス実行

        #region WindowsAPI
        /******************************************************************************
          WndProcメッセージ定義 
          Message UINT 定数
        *******************************************************************************/
        public enum WM_Type
        {
            /// <summary>
            /// Only WM_COPYDATA has a written value, 0x004A; every later member counts up from it,
            /// so WM_SYRIRIA_RESULT is 0x4B and WM_NAVIGATION_DIALOG_CLOSE is 0x59. Processes
            /// exchanging these messages must be built with the same member order, because
            /// inserting a member shifts all later numbers.
            /// </summary>
            WM_COPYDATA = 0x004A,
            // E.Member通知
            WM_SYRIRIA_RESULT,
            // E.Member通知
            WM_SYRIRIA_CMDOPT,
            // MvdbConvメッセージ
            WM_MVDBCONV_RESMESSAGE,
            // CommandOption
            WM_EMALANGCHK_CMDOPT,
            /// <summary>
            /// WM_PANELUPDATE is 0x4F; the five panel-update members after it take 0x50–0x54.
            /// </summary>
            WM_PANELUPDATE,         //!< パネル更新要求
            WM_PANELUPDATEMEMO,     //!< メモパネル更新要求
            WM_PANELUPDATECHECKLIST,//!< チェックリストパネル更新要求
            WM_PANELUPDATEBOOKMARK, //!< しおりパネル更新要求
            WM_PANELUPDATEPINNING,  //!< ピンパネル更新要求
            WM_PANELUPDATEMFA,      //!< MFAパネル更新要求
            WM_APPSTSTATUSCHANGED,  //!< アプリケーション状態変更通知
            /// <summary>
            /// Takes 0x56 by its position in this enum.
            /// </summary>
            WM_CLOSE,               //!< ウィンドウ閉じる要求
            WM_TABLOCK_CLOSE,       //!< ドキュメントタブロック状態通知
            WM_TABLOCK_OPEN,        //!< ドキュメントタブロック状態通知
            WM_NAVIGATION_DIALOG_CLOSE,
            CloseWithBatchExecute   //!< mvdbconv 終了要求
        }
        #endregion WindowsAPI
        #endregion システム

        #region カスタマイズ
        /// <summary>
        /// RightSide=0 is the default.
        /// </summary>
        public enum DropPositionType
        {
            RightSide = 0,
            LeftSide
        }

        /// <summary>
        /// ColorTheme_Default=0, so an unset theme reads as the default theme.
        /// </summary>
        public enum ColorTheme
        {
            ColorTheme_Default = 0,
            ColorTheme_Green,
            ColorTheme_Dark,
            ColorTheme_Light
        }

        /// <summary>
        /// Values 0–5 in the order shown.
        /// </summary>
        public enum ControlTag
        {
            BackGround = 0,
            Label,
            RadioButton,
            ColorButton,
            MenuButton,
            QuickAccessBar
        }

        /// <summary>
        /// Error=-1 is written last and leaves Default through DividedIntoFour at 0–4;
        /// default(PanelDividing) is Default.
        /// </summary>
        public enum PanelDividing
        {
            Default = 0,
            DividedVerticallyIntoTwo,
            DividedHorizontallyIntoTwo,
            DividedIntoThree,
            DividedIntoFour,
            Error = -1
        }
        #endregion カスタマイズ

        #region 環境設定
        /// <summary>
        /// アカウント管理者指定ファイルのファイル形式判定結果
        /// </summary>
        public enum EdfFileType
        {
            /// <summary>
            /// バイナリファイル
            /// </summary>
            BinaryFile = 0,
            /// <summary>
            /// 圧縮ファイル
            /// </summary>
            ZipFile,
            // 文字列分割エラー
            Error
        }
        #endregion 環境設定

        #region メッセージログ
        /// <summary>
        /// Values are written in descending order (Error 2, Warning 1, Infomation 0), so the
        /// numbers rise with severity regardless of line order, and default(MessageLogIcon) is
        /// Infomation.
        /// </summary>
        public enum MessageLogIcon
        {
            /// <summary>
            /// ×アイコンの表示
            /// </summary>
            Error = 2,
            /// <summary>
            /// ！アイコンの表示
            /// </summary>
            Warning = 1,
            /// <summary>
            /// ｉアイコンの表示
            /// </summary>
            Infomation = 0,
        }
        #endregion メッセージログ

        #region トースト通知
        /// <summary>
        /// Every member has an image file name in ToastIconResourceDict; a new member needs one
        /// there too.
        /// </summary>
        public enum ToastIconType
        {
            Information = 0,
            Caution,
            Prohibition
        }
        #endregion トースト通知

        #region トロブルシュート
        /// <summary>
        /// FilePath=0 is the default.
        /// </summary>
        public enum PathType
        {
            FilePath = 0,
            FolderPath,
        }

        /// <summary>
        /// StructDelete=0 is the default; StructAndFileDelete=1 is the other choice.
        /// </summary>
        public enum DeleteMode
        {
            StructDelete = 0,
            StructAndFileDelete
        }
        #endregion

        #region その他

        #region ログクラス
        /// <summary>
        /// Seconds=0 is the default scale.
        /// </summary>
        public enum TimeScale
        {
            Seconds,
            Milliseconds
        }

        #endregion ログクラス クラス
        #endregion その他
    }
}
