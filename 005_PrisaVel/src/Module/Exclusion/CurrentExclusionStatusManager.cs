/*
 * Checks and changes the exclusion-lock state of six shared data categories (documents, check
 * list, bookmarks, notes, settings and fuzzy words) plus an UpdatingSyncingSettings category.
 * Every request goes through InstanceCommonModule.ExclusionManager under the one owner string from
 * GetWindowHandleString. For each category a set of private helpers asks whether the lock can be
 * set, whether it can be released, and whether it is held; the last also translates the category's
 * own status enum into the shared ExclusionStatus. The public pair CanSetUpdatingSyncingSettings
 * and CanResetUpdatingSyncingSettings build on these helpers. Setting needs all six categories
 * free and then requests all seven locks, while resetting returns false unless all seven report
 * locked and then releases them. The class keeps no state of its own, and every member is static
 * apart from the empty constructor.
 */
using System;
using IxleRio.Module.Common;
using IxleRio.Module.Exclusion;
using static IxleRio.Module.Common.CommonConstants;

namespace PrisaVel.Module.Exclusion
{
    /// <summary>
    /// Holds no fields; each status property reads live from the exclusion manager on every access,
    /// so two reads in one method can differ if the lock state changes in between.
    /// </summary>
    internal class CurrentExclusionStatusManager
    {
        /// <summary>
        /// Nothing to initialise; callers use the static members without an instance.
        /// </summary>
        public CurrentExclusionStatusManager()
        {
        }

        /// <summary>ウィンドウを一意に識別するハンドル値を取得する。</summary>
        private static string GetWindowHandleString()
        {
            // Returns a fixed literal rather than a real window handle, so every set and release
            // request from this class presents an identical owner string.
            return "PrisaVel";
        }

        /// <summary>
        /// The body is empty, so the calls to it from CanSetUpdatingSyncingSettings and
        /// CanResetUpdatingSyncingSettings have no effect.
        /// </summary>
        public static void PushAppStatusChanged()
        {
        }

        #region ドキュメント共有

        /// <summary>
        /// Re-queries the manager on each get; nothing is cached.
        /// </summary>
        private static ExclusionStatusForDoc currentExclusionStatusForDoc { get => InstanceCommonModule.ExclusionManager.GetLockStatusForDoc(); }

        /// <summary>
        /// Only forwards the property; IsDocLocked reads the document status through here.
        /// </summary>
        private static ExclusionStatusForDoc GetCurrentExclusionStatusForDoc()
        {
            return currentExclusionStatusForDoc;
        }

        /// <summary>
        /// The bool from CanSetLock is returned, but CanSetUpdatingSyncingSettingsState ignores it
        /// and decides success from the final UpdatingSyncingSettings request alone.
        /// </summary>
        private static bool CanLockDocument()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.Documents, windowHandleString);

            return result;
        }

        /// <summary>
        /// The elapsed time reported by CanReleaseLock is discarded here; only the
        /// UpdatingSyncingSettings release in CanResetUpdatingSyncingSettingsState passes its
        /// elapsed time on.
        /// </summary>
        private static bool CanUnlockDocument()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.Documents, windowHandleString);

            return result;
        }

        /// <summary>
        /// Returns whether the Documents category is locked and, separately, maps its current
        /// status to the shared ExclusionStatus; the two values come from two different manager
        /// calls, and the status is filled in even when the category is unlocked.
        /// </summary>
        private static bool IsDocLocked(out ExclusionStatus exclusionStatusForDoc)
        {
            // Equivalent to assigning the IsLocked result directly; the status mapping below does
            // not affect it.
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Documents))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            // Documents is the only category here with Downloading, Including and
            // DeletingDocuments states; any value not listed reads as None, which
            // IsUpdatableSyncingSettings treats as free.
            switch (GetCurrentExclusionStatusForDoc())
            {
                case ExclusionStatusForDoc.None:
                    exclusionStatusForDoc = ExclusionStatus.None;
                    break;

                case ExclusionStatusForDoc.Downloading:
                    exclusionStatusForDoc = ExclusionStatus.Downloading;
                    break;

                case ExclusionStatusForDoc.Including:
                    exclusionStatusForDoc = ExclusionStatus.Including;
                    break;

                case ExclusionStatusForDoc.DeletingDocuments:
                    exclusionStatusForDoc = ExclusionStatus.DeletingDocuments;
                    break;

                case ExclusionStatusForDoc.UpdatingSwitchingDriveSettings:
                    exclusionStatusForDoc = ExclusionStatus.UpdatingSwitchingDriveSettings;
                    break;

                case ExclusionStatusForDoc.UpdatingSyncingSettings:
                    exclusionStatusForDoc = ExclusionStatus.UpdatingSyncingSettings;
                    break;

                case ExclusionStatusForDoc.Exporting:
                    exclusionStatusForDoc = ExclusionStatus.Exporting;
                    break;

                case ExclusionStatusForDoc.Importing:
                    exclusionStatusForDoc = ExclusionStatus.Importing;
                    break;

                // The default keeps the out parameter definitely assigned on every path, as C#
                // requires before the method returns.
                default:
                    exclusionStatusForDoc = ExclusionStatus.None;
                    break;
            }

            return isLocked;
        }

        #endregion ドキュメント共有

        #region チェックリスト

        /// <summary>
        /// Live read of the check-list status on every access, like the document property.
        /// </summary>
        private static ExclusionStatusForChkList currentExclusionStatusForChkList { get => InstanceCommonModule.ExclusionManager.GetLockStatusForChkList(); }

        private static ExclusionStatusForChkList GetCurrentExclusionStatusForChkList()
        {
            return currentExclusionStatusForChkList;
        }

        /// <summary>
        /// Same request as CanLockDocument under the ChkList category; the caller likewise ignores
        /// the result.
        /// </summary>
        private static bool CanLockChkList()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.ChkList, windowHandleString);

            return result;
        }

        /// <summary>
        /// Releases under the shared owner string; the elapsed time is dropped as in
        /// CanUnlockDocument.
        /// </summary>
        private static bool CanUnlockChkList()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.ChkList, windowHandleString);

            return result;
        }

        /// <summary>
        /// Mirrors IsDocLocked for the check list; unlike documents it has a Syncing state, and it
        /// has no None case of its own, so None comes only from the default branch.
        /// </summary>
        private static bool IsChkListLocked(out ExclusionStatus exclusionStatusForChkList)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.ChkList))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForChkList())
            {
                case ExclusionStatusForChkList.UpdatingChkList:
                    exclusionStatusForChkList = ExclusionStatus.UpdatingChkList;
                    break;

                case ExclusionStatusForChkList.UpdatingSwitchingDriveSettings:
                    exclusionStatusForChkList = ExclusionStatus.UpdatingSwitchingDriveSettings;
                    break;

                case ExclusionStatusForChkList.UpdatingSyncingSettings:
                    exclusionStatusForChkList = ExclusionStatus.UpdatingSyncingSettings;
                    break;

                case ExclusionStatusForChkList.Exporting:
                    exclusionStatusForChkList = ExclusionStatus.Exporting;
                    break;

                case ExclusionStatusForChkList.Importing:
                    exclusionStatusForChkList = ExclusionStatus.Importing;
                    break;

                case ExclusionStatusForChkList.Syncing:
                    exclusionStatusForChkList = ExclusionStatus.Syncing;
                    break;

                default:
                    exclusionStatusForChkList = ExclusionStatus.None;
                    break;
            }

            return isLocked;
        }

        #endregion チェックリスト

        #region 付箋紙

        /// <summary>
        /// Live read of the bookmark status, uncached.
        /// </summary>
        private static ExclusionStatusForBookmark currentExclusionStatusForBookmark { get => InstanceCommonModule.ExclusionManager.GetLockStatusForBookmark(); }

        private static ExclusionStatusForBookmark GetCurrentExclusionStatusForBookmark()
        {
            return currentExclusionStatusForBookmark;
        }

        /// <summary>
        /// Requests the Bookmark category lock under the shared owner string.
        /// </summary>
        private static bool CanLockBookmark()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.Bookmark, windowHandleString);

            return result;
        }

        /// <summary>
        /// Bookmark counterpart of CanUnlockDocument.
        /// </summary>
        private static bool CanUnlockBookmark()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.Bookmark, windowHandleString);

            return result;
        }

        /// <summary>
        /// Mirrors IsChkListLocked for bookmarks, with Bookmarking as the category's own working
        /// state alongside the same shared states.
        /// </summary>
        private static bool IsBookmarkLocked(out ExclusionStatus exclusionStatusForBookmark)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Bookmark))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForBookmark())
            {
                case ExclusionStatusForBookmark.Bookmarking:
                    exclusionStatusForBookmark = ExclusionStatus.Bookmarking;
                    break;

                case ExclusionStatusForBookmark.UpdatingSwitchingDriveSettings:
                    exclusionStatusForBookmark = ExclusionStatus.UpdatingSwitchingDriveSettings;
                    break;

                case ExclusionStatusForBookmark.UpdatingSyncingSettings:
                    exclusionStatusForBookmark = ExclusionStatus.UpdatingSyncingSettings;
                    break;

                case ExclusionStatusForBookmark.Exporting:
                    exclusionStatusForBookmark = ExclusionStatus.Exporting;
                    break;

                case ExclusionStatusForBookmark.Importing:
                    exclusionStatusForBookmark = ExclusionStatus.Importing;
                    break;

                case ExclusionStatusForBookmark.Syncing:
                    exclusionStatusForBookmark = ExclusionStatus.Syncing;
                    break;

                default:
                    exclusionStatusForBookmark = ExclusionStatus.None;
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

        /// <summary>
        /// Notes counterpart of CanLockDocument, using the same owner string.
        /// </summary>
        private static bool CanLockNotes()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.Notes, windowHandleString);

            return result;
        }

        private static bool CanUnlockNotes()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.Notes, windowHandleString);

            return result;
        }

        /// <summary>
        /// Mirrors IsChkListLocked for notes; UpdatingNotes is the category-specific case.
        /// </summary>
        private static bool IsNoteLocked(out ExclusionStatus exclusionStatusForNotes)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Notes))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForNotes())
            {
                case ExclusionStatusForNotes.UpdatingNotes:
                    exclusionStatusForNotes = ExclusionStatus.UpdatingNotes;
                    break;

                case ExclusionStatusForNotes.UpdatingSwitchingDriveSettings:
                    exclusionStatusForNotes = ExclusionStatus.UpdatingSwitchingDriveSettings;
                    break;

                case ExclusionStatusForNotes.UpdatingSyncingSettings:
                    exclusionStatusForNotes = ExclusionStatus.UpdatingSyncingSettings;
                    break;

                case ExclusionStatusForNotes.Exporting:
                    exclusionStatusForNotes = ExclusionStatus.Exporting;
                    break;

                case ExclusionStatusForNotes.Importing:
                    exclusionStatusForNotes = ExclusionStatus.Importing;
                    break;

                case ExclusionStatusForNotes.Syncing:
                    exclusionStatusForNotes = ExclusionStatus.Syncing;
                    break;

                default:
                    exclusionStatusForNotes = ExclusionStatus.None;
                    break;
            }

            return isLocked;
        }

        #endregion メモ

        #region 共有設定

        /// <summary>
        /// Live read of the shared-settings status, uncached.
        /// </summary>
        private static ExclusionStatusForSettings currentExclusionStatusForSettings { get => InstanceCommonModule.ExclusionManager.GetLockStatusForSettings(); }

        private static ExclusionStatusForSettings GetCurrentExclusionStatusForSettings()
        {
            return currentExclusionStatusForSettings;
        }

        /// <summary>
        /// Settings counterpart of the lock request; CanSetUpdatingSyncingSettingsState ignores
        /// this result like the others.
        /// </summary>
        private static bool CanLockSettings()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック取得可能？
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.Settings, windowHandleString);

            return result;
        }

        /// <summary>
        /// Settings counterpart of the release; it is called both in the rollback path and in the
        /// normal reset path.
        /// </summary>
        private static bool CanUnlockSettings()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.Settings, windowHandleString);

            return result;
        }

        /// <summary>
        /// Mirrors the other status checks for shared settings; this category lists
        /// UpdatingFuzzyWords but no Syncing case, and anything unlisted reads as None.
        /// </summary>
        private static bool IsSettingLocked(out ExclusionStatus exclusionStatusForSettings)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Settings))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForSettings())
            {
                case ExclusionStatusForSettings.UpdatingSettings:
                    exclusionStatusForSettings = ExclusionStatus.UpdatingNotes;
                    break;

                case ExclusionStatusForSettings.UpdatingSwitchingDriveSettings:
                    exclusionStatusForSettings = ExclusionStatus.UpdatingSwitchingDriveSettings;
                    break;

                case ExclusionStatusForSettings.UpdatingSyncingSettings:
                    exclusionStatusForSettings = ExclusionStatus.UpdatingSyncingSettings;
                    break;

                case ExclusionStatusForSettings.UpdatingFuzzyWords:
                    exclusionStatusForSettings = ExclusionStatus.UpdatingFuzzyWords;
                    break;

                case ExclusionStatusForSettings.Exporting:
                    exclusionStatusForSettings = ExclusionStatus.Exporting;
                    break;

                case ExclusionStatusForSettings.Importing:
                    exclusionStatusForSettings = ExclusionStatus.Importing;
                    break;

                default:
                    exclusionStatusForSettings = ExclusionStatus.None;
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
            bool result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.FuzzyWords, windowHandleString);

            return result;
        }

        /// <summary>
        /// Fuzzy-words release, the last one called in both the rollback and the reset sequences.
        /// </summary>
        private static bool CanUnlockFuzzyWords()
        {
            string windowHandleString = GetWindowHandleString();

            // ロック解除可能？
            bool result = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsedTime, ExclusiveCategory.FuzzyWords, windowHandleString);

            return result;
        }

        /// <summary>
        /// Mirrors IsChkListLocked for fuzzy words, with UpdatingFuzzyWords as the
        /// category-specific case.
        /// </summary>
        private static bool IsFuzzyWordsLocked(out ExclusionStatus exclusionStatusForFuzzyWords)
        {
            bool isLocked;

            if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.FuzzyWords))
            {
                isLocked = true;
            }
            else
            {
                isLocked = false;
            }

            switch (GetCurrentExclusionStatusForFuzzyWords())
            {
                case ExclusionStatusForFuzzyWords.UpdatingFuzzyWords:
                    exclusionStatusForFuzzyWords = ExclusionStatus.UpdatingFuzzyWords;
                    break;

                case ExclusionStatusForFuzzyWords.UpdatingSwitchingDriveSettings:
                    exclusionStatusForFuzzyWords = ExclusionStatus.UpdatingSwitchingDriveSettings;
                    break;

                case ExclusionStatusForFuzzyWords.UpdatingSyncingSettings:
                    exclusionStatusForFuzzyWords = ExclusionStatus.UpdatingSyncingSettings;
                    break;

                case ExclusionStatusForFuzzyWords.Exporting:
                    exclusionStatusForFuzzyWords = ExclusionStatus.Exporting;
                    break;

                case ExclusionStatusForFuzzyWords.Importing:
                    exclusionStatusForFuzzyWords = ExclusionStatus.Importing;
                    break;

                case ExclusionStatusForFuzzyWords.Syncing:
                    exclusionStatusForFuzzyWords = ExclusionStatus.Syncing;
                    break;

                default:
                    exclusionStatusForFuzzyWords = ExclusionStatus.None;
                    break;
            }

            return isLocked;
        }

        #endregion 定型文

        #region 保存先ドライブ設定の切替え

        /// <summary>
        /// Looks for the status in the manager's combined list of current statuses rather than
        /// asking about the UpdatingSyncingSettings lock itself; an IndexOf of 0 or more means the
        /// status appears somewhere in the list.
        /// </summary>
        public static bool IsUpdatingSyncingSettings()
        {
            // 排他制御の状態「保存先ドライブ設定の切替え処理実行中」がロックかどうか？
            return 0 <= InstanceCommonModule.ExclusionManager.GetCurrentLockStatusList().IndexOf(ExclusionStatus.UpdatingSyncingSettings);
        }

        /// <summary>
        /// Reads all six categories and picks one status by fixed priority: documents, check list,
        /// bookmarks, notes, settings, fuzzy words; only the first locked category counts. It
        /// returns true when that status is None or nothing is locked. Example: documents locked
        /// with a status that maps to None, and bookmarks locked as Syncing, gives lockStatus None,
        /// so the result is true.
        /// </summary>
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
                lockStatus = ExclusionStatus.None;
            }

            bool result;

            if (lockStatus == ExclusionStatus.None)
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
        /// Public entry for starting the sync-settings switch; returns the outcome of
        /// CanSetUpdatingSyncingSettingsState and calls PushAppStatusChanged only on success.
        /// </summary>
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

        /// <summary>
        /// Public entry for ending the switch. exclusionStatusText is passed to the notification,
        /// and settingTime is compared with the elapsed time of the released lock to decide whether
        /// to notify (see IsNeededNotification for -1 and 0).
        /// </summary>
        public static bool CanResetUpdatingSyncingSettings(string exclusionStatusText, int settingTime)
        {
            bool result;

            // Stays 0 when the release path fails or throws, because only the success branch of
            // CanResetUpdatingSyncingSettingsState writes it.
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

            // Runs whether or not the release succeeded, unlike in CanSetUpdatingSyncingSettings.
            PushAppStatusChanged();

            // 通知することが設定上必須だなら
            if (IsNeededNotification(settingTime, elapsedTime))
            {
                // 解除できたか？
                if (result)
                {
                    // Both conditions are needed: the release succeeded and the timing rule
                    // passed. With settingTime 0 and a failed release, IsNeededNotification is
                    // true but nothing is shown.
                    new ExclusiveControlNotificationManager().ShowNotification(ExclusionStatus.UpdatingSyncingSettings, exclusionStatusText);
                }
            }

            return result;
        }

        /// <summary>
        /// A settingTime of -1 never notifies and 0 always does; any other value notifies only when
        /// elapsedTime is strictly greater. Example: settingTime 30 with elapsedTime 45 notifies,
        /// while exactly 30 does not. A negative settingTime other than -1 notifies whenever
        /// elapsedTime exceeds it, which includes an elapsedTime of 0.
        /// </summary>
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

        /// <summary>
        /// Requires each of the six categories to be unlocked, checked in the same priority order
        /// as IsUpdatableSyncingSettings and stopping at the first locked one. Only then does it
        /// request all six category locks followed by the UpdatingSyncingSettings lock, and the
        /// method's result is that last request alone.
        /// </summary>
        private static bool CanSetUpdatingSyncingSettingsState()
        {
            IxleRioUtility.WriteApplicationLog("排他制御の状態を「ドキュメント共有設定の切替え処理の実行中」に切り替える。");

            bool result;

            // Records whether the set requests have begun, so the rollback below knows whether
            // there is anything to release; it stays false when the method stops at the unlocked
            // checks.
            bool isCategoryLocked = false;

            string windowHandleString = GetWindowHandleString();

            try
            {
                // ドキュメント共有がロック中以外である
                if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Documents))
                {
                    result = false;
                }
                // チェックリストがロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.ChkList))
                {
                    result = false;
                }
                // 付箋紙がロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Bookmark))
                {
                    result = false;
                }
                // メモがロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Notes))
                {
                    result = false;
                }
                // 共有設定がロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Settings))
                {
                    result = false;
                }
                // 定型文がロック中以外である
                else if (InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.FuzzyWords))
                {
                    result = false;
                }
                else
                {
                    // Set before the first request, so an exception thrown partway through the six
                    // calls still triggers the rollback for all six categories.
                    isCategoryLocked = true;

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
                    result = InstanceCommonModule.ExclusionManager.CanSetLock(ExclusiveCategory.UpdatingSyncingSettings, windowHandleString);
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the IsLocked checks, makes the result false;
                // if it came before the requests began, isCategoryLocked is still false and
                // nothing is released.
                IxleRioUtility.WriteApplicationErrorLog("排他制御の状態を「保存先ドライブ設定の切替え処理の実行中」に切り替えるメソッドを実行。 → " + e.GetType().Name + " : " + e.Message);
                result = false;
            }

            // 切り替えられなかったなら、取得した各ロックを解除する
            if (!result && isCategoryLocked)
            {
                // Releases in the same order the locks were requested, and covers all six even if
                // an exception stopped the requests early; the UpdatingSyncingSettings category is
                // not released here.
                CanUnlockDocument();
                CanUnlockChkList();
                CanUnlockBookmark();
                CanUnlockNotes();
                CanUnlockSettings();
                CanUnlockFuzzyWords();
            }

            return result;
        }

        /// <summary>
        /// Succeeds only when the UpdatingSyncingSettings category and all six data categories
        /// report locked, the state left by a successful CanSetUpdatingSyncingSettingsState. It
        /// then releases the UpdatingSyncingSettings lock first and the six categories after it,
        /// the reverse of the set order.
        /// </summary>
        private static bool CanResetUpdatingSyncingSettingsState(ref int elapsedTime)
        {
            IxleRioUtility.WriteApplicationLog("排他制御の状態「ドキュメント共有設定の切替え処理実行中」を解除する。");

            bool result;

            string windowHandleString = GetWindowHandleString();

            try
            {
                // 保存先ドライブ設定の切替え処理の実行中がロック中である
                if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.UpdatingSyncingSettings))
                {
                    result = false;
                }
                // ドキュメント共有がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Documents))
                {
                    result = false;
                }
                // チェックリストがロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.ChkList))
                {
                    result = false;
                }
                // 付箋紙がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Bookmark))
                {
                    result = false;
                }
                // メモがロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Notes))
                {
                    result = false;
                }
                // 共有設定がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.Settings))
                {
                    result = false;
                }
                // 定型文がロック中以外である
                else if (!InstanceCommonModule.ExclusionManager.IsLocked(ExclusiveCategory.FuzzyWords))
                {
                    result = false;
                }
                else
                {
                    // 保存先ドライブ設定の切替え処理の実行中のロックを解除できるか？
                    _ = InstanceCommonModule.ExclusionManager.CanReleaseLock(out int elapsed, ExclusiveCategory.UpdatingSyncingSettings, windowHandleString);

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

                    // Only the elapsed time of the UpdatingSyncingSettings release reaches the
                    // caller; the result is true whatever the release calls returned, since none
                    // of their return values are checked.
                    elapsedTime = elapsed;

                    result = true;
                }
            }
            catch (Exception e)
            {
                // On an exception elapsedTime keeps the value the caller passed in, which is 0
                // from CanResetUpdatingSyncingSettings.
                IxleRioUtility.WriteApplicationErrorLog("排他制御の状態「ドキュメント共有設定の切替え処理実行中」を解除するメソッドを実行。 → " + e.GetType().Name + " : " + e.Message);
                result = false;
            }

            return result;
        }

        #endregion 保存先ドライブ設定の切替え
    }
}
