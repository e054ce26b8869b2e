using IxleRio.Module.Common;
using IxleRio.Module.Exclusion;
using static IxleRio.Module.Common.CommonConstants;

namespace PrisaVel.Module.Exclusion
{
    internal class CurrentExclusionStatusManager
    {
        public CurrentExclusionStatusManager()
        {
        }

        /// <summary>ウィンドウを一意に識別するハンドル値を取得する。</summary>
        private static string GetWindowHandleString()
        {
            return "PrisaVel";
        }

        public static void PushAppStatusChanged()
        {
        }

        #region ドキュメント共有

        private static ExclusionStatusForDoc currentExclusionStatusForDoc { get => InstanceCommonModule.ExclusionManager.GetLockStatusForDoc(); }

        private static ExclusionStatusForDoc GetCurrentExclusionStatusForDoc()
        {
            return currentExclusionStatusForDoc;
        }

        private static bool CanLockDocument()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.DOCUMENT, windowHandleString);

            return result;
        }

        private static bool CanUnlockDocument()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.DOCUMENT, windowHandleString);

            return result;
        }

        private static bool IsDocLocked(out ExclusionStatus exclusionStatusForDoc)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.DOCUMENT))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForDoc())
            {
                case ExclusionStatusForDoc.Enable:
                    exclusionStatusForDoc = ExclusionStatus.Enable;
                    break;

                case ExclusionStatusForDoc.UpdateDocument:
                    exclusionStatusForDoc = ExclusionStatus.UpdateDocument;
                    break;

                case ExclusionStatusForDoc.UpdateDocumentSecure:
                    exclusionStatusForDoc = ExclusionStatus.UpdateDocumentSecure;
                    break;

                case ExclusionStatusForDoc.UpdateDocumentProtect:
                    exclusionStatusForDoc = ExclusionStatus.UpdateDocumentPersonal;
                    break;

                case ExclusionStatusForDoc.UpdateDocumentProtectSecure:
                    exclusionStatusForDoc = ExclusionStatus.UpdateDocumentPersonalSecure;
                    break;

                case ExclusionStatusForDoc.UpdateDocumentProtectSecureEx:
                    exclusionStatusForDoc = ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings;
                    break;

                case ExclusionStatusForDoc.MappingSaveOperation:
                    exclusionStatusForDoc = ExclusionStatus.MappingSaveOperation;
                    break;

                case ExclusionStatusForDoc.MappingSaveOperationProtect:
                    exclusionStatusForDoc = ExclusionStatus.MappingSavePersonalOperation;
                    break;

                default:
                    exclusionStatusForDoc = ExclusionStatus.Enable;
                    break;
            }

            return isLocked;
        }

        #endregion ドキュメント共有

        #region チェックリスト

        private static ExclusionStatusForChkList currentExclusionStatusForChkList { get => InstanceCommonModule.ExclusionManager.GetLockStatusForChkList(); }

        private static ExclusionStatusForChkList GetCurrentExclusionStatusForChkList()
        {
            return currentExclusionStatusForChkList;
        }

        private static bool CanLockChkList()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.CHECKLIST, windowHandleString);

            return result;
        }

        private static bool CanUnlockChkList()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.CHECKLIST, windowHandleString);

            return result;
        }

        private static bool IsChkListLocked(out ExclusionStatus exclusionStatusForChkList)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.CHECKLIST))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForChkList())
            {
                case ExclusionStatusForChkList.ChkListExportOperation:
                    exclusionStatusForChkList = ExclusionStatus.ChkListExportOperation;
                    break;

                case ExclusionStatusForChkList.UpdateDocumentProtectSecure:
                    exclusionStatusForChkList = ExclusionStatus.UpdateDocumentPersonalSecure;
                    break;

                case ExclusionStatusForChkList.UpdateDocumentProtectSecureEx:
                    exclusionStatusForChkList = ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings;
                    break;

                case ExclusionStatusForChkList.MappingSaveOperation:
                    exclusionStatusForChkList = ExclusionStatus.MappingSaveOperation;
                    break;

                case ExclusionStatusForChkList.MappingSaveOperationProtect:
                    exclusionStatusForChkList = ExclusionStatus.MappingSavePersonalOperation;
                    break;

                case ExclusionStatusForChkList.SettingsUpdateOperation:
                    exclusionStatusForChkList = ExclusionStatus.SettingsUpdateOperation;
                    break;

                default:
                    exclusionStatusForChkList = ExclusionStatus.Enable;
                    break;
            }

            return isLocked;
        }

        #endregion チェックリスト

        #region 付箋紙

        private static ExclusionStatusForBookmark currentExclusionStatusForBookmark { get => InstanceCommonModule.ExclusionManager.GetLockStatusForBookmark(); }

        private static ExclusionStatusForBookmark GetCurrentExclusionStatusForBookmark()
        {
            return currentExclusionStatusForBookmark;
        }

        private static bool CanLockBookmark()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.BOOKMARK, windowHandleString);

            return result;
        }

        private static bool CanUnlockBookmark()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.BOOKMARK, windowHandleString);

            return result;
        }

        private static bool IsBookmarkLocked(out ExclusionStatus exclusionStatusForBookmark)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.BOOKMARK))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForBookmark())
            {
                case ExclusionStatusForBookmark.BookmarkExportOperation:
                    exclusionStatusForBookmark = ExclusionStatus.BookmarkExportOperation;
                    break;

                case ExclusionStatusForBookmark.UpdateDocumentProtectSecure:
                    exclusionStatusForBookmark = ExclusionStatus.UpdateDocumentPersonalSecure;
                    break;

                case ExclusionStatusForBookmark.UpdateDocumentProtectSecureEx:
                    exclusionStatusForBookmark = ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings;
                    break;

                case ExclusionStatusForBookmark.MappingSaveOperation:
                    exclusionStatusForBookmark = ExclusionStatus.MappingSaveOperation;
                    break;

                case ExclusionStatusForBookmark.MappingSaveOperationProtect:
                    exclusionStatusForBookmark = ExclusionStatus.MappingSavePersonalOperation;
                    break;

                case ExclusionStatusForBookmark.SettingsUpdateOperation:
                    exclusionStatusForBookmark = ExclusionStatus.SettingsUpdateOperation;
                    break;

                default:
                    exclusionStatusForBookmark = ExclusionStatus.Enable;
                    break;
            }

            return isLocked;
        }

        #endregion 付箋紙

        #region メモ

        private static ExclusionStatusForNotes currentExclusionStatusForNotes { get => InstanceCommonModule.ExclusionManager.GetLockStatusForNotes(); }

        private static ExclusionStatusForNotes GetCurrentExclusionStatusForNotes()
        {
            return currentExclusionStatusForNotes;
        }

        private static bool CanLockNotes()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.NOTE, windowHandleString);

            return result;
        }

        private static bool CanUnlockNotes()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.NOTE, windowHandleString);

            return result;
        }

        private static bool IsNoteLocked(out ExclusionStatus exclusionStatusForNotes)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.NOTE))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForNotes())
            {
                case ExclusionStatusForNotes.NoteExportOperation:
                    exclusionStatusForNotes = ExclusionStatus.NoteExportOperation;
                    break;

                case ExclusionStatusForNotes.UpdateDocumentProtectSecure:
                    exclusionStatusForNotes = ExclusionStatus.UpdateDocumentPersonalSecure;
                    break;

                case ExclusionStatusForNotes.UpdateDocumentProtectSecureEx:
                    exclusionStatusForNotes = ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings;
                    break;

                case ExclusionStatusForNotes.MappingSaveOperation:
                    exclusionStatusForNotes = ExclusionStatus.MappingSaveOperation;
                    break;

                case ExclusionStatusForNotes.MappingSaveOperationProtect:
                    exclusionStatusForNotes = ExclusionStatus.MappingSavePersonalOperation;
                    break;

                case ExclusionStatusForNotes.SettingsUpdateOperation:
                    exclusionStatusForNotes = ExclusionStatus.SettingsUpdateOperation;
                    break;

                default:
                    exclusionStatusForNotes = ExclusionStatus.Enable;
                    break;
            }

            return isLocked;
        }

        #endregion メモ

        #region 共有設定

        private static ExclusionStatusForSettings currentExclusionStatusForSettings { get => InstanceCommonModule.ExclusionManager.GetLockStatusForSettings(); }

        private static ExclusionStatusForSettings GetCurrentExclusionStatusForSettings()
        {
            return currentExclusionStatusForSettings;
        }

        private static bool CanLockSettings()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.SETTINGS, windowHandleString);

            return result;
        }

        private static bool CanUnlockSettings()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.SETTINGS, windowHandleString);

            return result;
        }

        private static bool IsSettingLocked(out ExclusionStatus exclusionStatusForSettings)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.SETTINGS))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForSettings())
            {
                case ExclusionStatusForSettings.SettingsExportOperation:
                    exclusionStatusForSettings = ExclusionStatus.NoteExportOperation;
                    break;

                case ExclusionStatusForSettings.UpdateDocumentProtectSecure:
                    exclusionStatusForSettings = ExclusionStatus.UpdateDocumentPersonalSecure;
                    break;

                case ExclusionStatusForSettings.UpdateDocumentProtectSecureEx:
                    exclusionStatusForSettings = ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings;
                    break;

                case ExclusionStatusForSettings.FuzzyWordsExportOperation:
                    exclusionStatusForSettings = ExclusionStatus.FuzzyWordsExportOperation;
                    break;

                case ExclusionStatusForSettings.MappingSaveOperation:
                    exclusionStatusForSettings = ExclusionStatus.MappingSaveOperation;
                    break;

                case ExclusionStatusForSettings.MappingSaveOperationProtect:
                    exclusionStatusForSettings = ExclusionStatus.MappingSavePersonalOperation;
                    break;

                default:
                    exclusionStatusForSettings = ExclusionStatus.Enable;
                    break;
            }

            return isLocked;
        }

        #endregion 共有設定

        #region 定型文

        private static ExclusionStatusForFuzzyWords currentExclusionStatusForFuzzyWords { get => InstanceCommonModule.ExclusionManager.GetLockStatusForFuzzyWords(); }

        private static ExclusionStatusForFuzzyWords GetCurrentExclusionStatusForFuzzyWords()
        {
            return currentExclusionStatusForFuzzyWords;
        }

        private static bool CanLockFuzzyWords()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.FUZZYWORDS, windowHandleString);

            return result;
        }

        private static bool CanUnlockFuzzyWords()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.FUZZYWORDS, windowHandleString);

            return result;
        }

        private static bool IsFuzzyWordsLocked(out ExclusionStatus exclusionStatusForFuzzyWords)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.FUZZYWORDS))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForFuzzyWords())
            {
                case ExclusionStatusForFuzzyWords.FuzzyWordsExportOperation:
                    exclusionStatusForFuzzyWords = ExclusionStatus.FuzzyWordsExportOperation;
                    break;

                case ExclusionStatusForFuzzyWords.UpdateDocumentProtectSecure:
                    exclusionStatusForFuzzyWords = ExclusionStatus.UpdateDocumentPersonalSecure;
                    break;

                case ExclusionStatusForFuzzyWords.UpdateDocumentProtectSecureEx:
                    exclusionStatusForFuzzyWords = ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings;
                    break;

                case ExclusionStatusForFuzzyWords.MappingSaveOperation:
                    exclusionStatusForFuzzyWords = ExclusionStatus.MappingSaveOperation;
                    break;

                case ExclusionStatusForFuzzyWords.MappingSaveOperationProtect:
                    exclusionStatusForFuzzyWords = ExclusionStatus.MappingSavePersonalOperation;
                    break;

                case ExclusionStatusForFuzzyWords.SettingsUpdateOperation:
                    exclusionStatusForFuzzyWords = ExclusionStatus.SettingsUpdateOperation;
                    break;

                default:
                    exclusionStatusForFuzzyWords = ExclusionStatus.Enable;
                    break;
            }

            return isLocked;
        }

        #endregion 定型文

        #region 保存先ドライブ設定の切替え

        public static bool IsUpdatingSyncingSettings()
        {
            // 排他制御の状態「保存先ドライブ設定の切替え処理実行中」がロックかどうか？
            return 0 <= InstanceCommonModule.ExclusionManager.GetCurrentLockStatusList().IndexOf(ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings);
        }

        private static bool IsUpdatableSyncingSettings()
        {
            // 操作したもの以外がロック / アンロックできる状態かどうかを判定する。

            // ドキュメント
            bool isLockedDoc =
                IsDocLocked(out ExclusionStatus exclusionStatusForDoc);

            // チェックリスト
            bool isLockedChekList =
                IsChkListLocked(out ExclusionStatus exclusionStatusForChkList);

            // 付箋紙
            bool isLockedBookmark =
                IsBookmarkLocked(out ExclusionStatus exclusionStatusForBookmark);

            // メモ
            bool isLockedNote =
                IsNoteLocked(out ExclusionStatus exclusionStatusForNotes);

            // 共有設定
            bool isLockedSettings =
                IsSettingLocked(out ExclusionStatus exclusionStatusForSettings);

            // 定型文
            bool isLockedFuzzyWords =
                IsFuzzyWordsLocked(out ExclusionStatus exclusionStatusForFuzzyWords);

            ExclusionStatus lockStatus;

            if (isLockedDoc)
            {
                lockStatus = exclusionStatusForDoc;
            }
            else if (isLockedChekList)
            {
                lockStatus = exclusionStatusForChkList;
            }
            else if (isLockedBookmark)
            {
                lockStatus = exclusionStatusForBookmark;
            }
            else if (isLockedNote)
            {
                lockStatus = exclusionStatusForNotes;
            }
            else if (isLockedSettings)
            {
                lockStatus = exclusionStatusForSettings;
            }
            else if (isLockedFuzzyWords)
            {
                lockStatus = exclusionStatusForFuzzyWords;
            }
            else
            {
                lockStatus = ExclusionStatus.Enable;
            }

            bool result;

            if (lockStatus == ExclusionStatus.Enable)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        public static bool CanSetUpdatingSyncingSettings()
        {
            bool result;

            if (CanSetUpdatingSyncingSettingsState())
            {
                result = true;

                PushAppStatusChanged();
            }
            else
            {
                result = false;

                // ロック取得するための条件を判別するため、使用していない変数
                _ = IsUpdatableSyncingSettings();
            }

            return result;
        }

        public static bool CanResetUpdatingSyncingSettings(string exclusionStatusText, int settingTime)
        {
            bool result;

            int elapsedTime = 0;

            // 解除可能なら
            if (CanResetUpdatingSyncingSettingsState(ref elapsedTime))
            {
                result = true;
            }
            else
            {
                result = false;
            }

            PushAppStatusChanged();

            // 通知することが設定上必須だなら
            if (IsNeededNotification(settingTime, elapsedTime))
            {
                // 解除できたか？
                if (result)
                {
                    new ExclusiveControlNotificationManager().ShowNotification(ExclusionStatus.UpdateDocumentPersonalSecureExFirewallForSettings, exclusionStatusText);
                }
            }

            return result;
        }

        private static bool IsNeededNotification(int settingTime, int elapsedTime)
        {
            if (settingTime == -1)
            {
                return false;
            }

            if (settingTime == 0)
            {
                return true;
            }

            if (settingTime < elapsedTime)
            {
                return true;
            }

            return false;
        }

        private static bool CanSetUpdatingSyncingSettingsState()
        {
            IxleRioUtility.WriteApplicationLog("排他制御の状態を「ドキュメント共有設定の切替え処理の実行中」に切り替える。");

            bool result;

            string windowHandleString = GetWindowHandleString();

            try
            {
                // ドキュメント共有がロック中以外である
                if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.DOCUMENT))
                {
                    result = false;
                }
                // チェックリストがロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.CHECKLIST))
                {
                    result = false;
                }
                // 付箋紙がロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.BOOKMARK))
                {
                    result = false;
                }
                // メモがロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.NOTE))
                {
                    result = false;
                }
                // 共有設定がロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.SETTINGS))
                {
                    result = false;
                }
                // 定型文がロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.FUZZYWORDS))
                {
                    result = false;
                }
                else
                {
                    // ドキュメント共有がロック中ではない
                    CanLockDocument();

                    // チェックリストがロック中ではない
                    CanLockChkList();

                    // 付箋紙がロック中ではない
                    CanLockBookmark();

                    // メモがロック中ではない
                    CanLockNotes();

                    // 設定がロック中ではない
                    CanLockSettings();

                    // 定型文がロック中ではない
                    CanLockFuzzyWords();

                    // 保存先ドライブ設定の切替え処理の実行中がロック可能かを確認
                    result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.UPDATE_DOCUMENT_PERSONAL_SECURE_EX_FIREWALL_FOR_SETTINGS, windowHandleString);
                }
            }
            catch (Exception e)
            {
                IxleRioUtility.WriteApplicationErrorLog("排他制御の状態を「保存先ドライブ設定の切替え処理の実行中」に切り替えるメソッドを実行。 → " + e.GetType().Name + " : " + e.Message);
                result = false;
            }

            return result;
        }

        private static bool CanResetUpdatingSyncingSettingsState(ref int elapsedTime)
        {
            IxleRioUtility.WriteApplicationLog("排他制御の状態「ドキュメント共有設定の切替え処理実行中」を解除する。");

            bool result;

            string windowHandleString = GetWindowHandleString();

            try
            {
                // 保存先ドライブ設定の切替え処理の実行中がロック中である
                if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.UPDATE_DOCUMENT_PERSONAL_SECURE_EX_FIREWALL_FOR_SETTINGS))
                {
                    result = false;
                }
                // ドキュメント共有がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.DOCUMENT))
                {
                    result = false;
                }
                // チェックリストがロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.CHECKLIST))
                {
                    result = false;
                }
                // 付箋紙がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.BOOKMARK))
                {
                    result = false;
                }
                // メモがロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.NOTE))
                {
                    result = false;
                }
                // 共有設定がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.SETTINGS))
                {
                    result = false;
                }
                // 定型文がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.FUZZYWORDS))
                {
                    result = false;
                }
                else
                {
                    // 保存先ドライブ設定の切替え処理の実行中のロックを解除できるか？
                    _ = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsed, ExclusiveCategory.UPDATE_DOCUMENT_PERSONAL_SECURE_EX_FIREWALL_FOR_SETTINGS, windowHandleString);

                    // ドキュメント共有のロックを解除できるか？
                    CanUnlockDocument();

                    // チェックリストのロックを解除できるか？
                    CanUnlockChkList();

                    // 付箋紙のロックを解除できるか？
                    CanUnlockBookmark();

                    // メモのロックを解除できるか？
                    CanUnlockNotes();

                    // 設定のロックを解除できるか？
                    CanUnlockSettings();

                    // 定型文のロックを解除できるか？
                    CanUnlockFuzzyWords();

                    elapsedTime = elapsed;

                    result = true;
                }
            }
            catch (Exception e)
            {
                IxleRioUtility.WriteApplicationErrorLog("排他制御の状態「ドキュメント共有設定の切替え処理実行中」を解除するメソッドを実行。 → " + e.GetType().Name + " : " + e.Message);
                result = false;
            }

            return result;
        }

        #endregion 保存先ドライブ設定の切替え
    }
}
