/*
 * Implements file-based exclusive control: each CommonConstants.ExclusiveCategory maps through
 * ExclusionFilesAndDirectoriesManager.LockFileDictionary to a lock file path, and a category
 * counts as locked while that file exists. IsLocked is the basic probe. GetLockStatusList runs it
 * over the operation categories in a fixed order. Each GetLockStatusFor* method first probes its
 * own area category and then returns the first listed operation that has a counterpart in that
 * area. CanSetLock writes a lock file with caller-supplied text, CanReleaseLock deletes it only
 * when DidMatchAppHandle accepts the caller's handle, and UnlockAllLock clears every lock file.
 * Probing can create a missing lock directory as a side effect, and a directory that cannot be
 * created makes its category read as locked.
 */
using System;
using System.Collections.Generic;

using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.ProcessControl;
using IxleRio.Properties;

namespace IxleRio.Module.Exclusion
{
    /// <summary>
    /// Singleton that keeps no lock state in memory; every answer is read from the lock files
    /// through ExclusionFilesAndDirectoriesManager at call time, so a result describes the files
    /// only at the moment of the call.
    /// </summary>
    public class ExclusionManager
    {
        /// <summary>
        /// Holds the single instance; null until the first GetInstance call, then kept for the rest
        /// of the process.
        /// </summary>
        private static ExclusionManager s_exclusionManager = null;

        /// <summary>
        /// Private so that GetInstance is the only way to obtain an instance.
        /// </summary>
        private ExclusionManager()
        {
            // none
        }
        public static ExclusionManager GetInstance()
        {
            // The first call creates the instance and every later call returns that same object.
            if (s_exclusionManager == null)
            {
                s_exclusionManager = new ExclusionManager();
            }

            return s_exclusionManager;
        }

        /// <summary>
        /// ロック確認処理
        /// </summary>
        /// <param name="exclusiveCategory">ロック種別</param>
        /// <returns>ロック済みの場合 Trueを返却</returns>
        public bool IsLocked(CommonConstants.ExclusiveCategory exclusiveCategory)
        {
            // Set on every branch below; true means either that the lock file exists or that its
            // directory is missing and could not be created.
            bool boolGuildLockResult;

            // Resolves the category to its lock file path; the category must have an entry in
            // LockFileDictionary for the indexer to return a path.
            string strLockFilePath = ExclusionFilesAndDirectoriesManager.LockFileDictionary[exclusiveCategory];

            // Makes sure the lock file's directory exists, creating it if it is absent, before the
            // file is looked for. A call that only asks about a lock can therefore leave a new
            // directory behind.
            if (CanFindLockFileDir(strLockFilePath) == true)
            {
                if (ExclusionFilesAndDirectoriesManager.CanFindFile(strLockFilePath) == true)
                {
                    // ファイルが存在する場合はロック済み
                    boolGuildLockResult = true;
                }
                else // ファイルが存在しない場合はロックされていない
                {
                    boolGuildLockResult = false;
                }
            }
            else // ファイル格納ディレクトリが存在せず作成もできない場合はロック済みとして扱う
            {
                // If the directory can be neither found nor created, the category is reported as
                // locked rather than free, so nothing treats an unusable lock location as
                // permission to proceed.
                boolGuildLockResult = true;
            }
            return boolGuildLockResult;
        }

        /// <summary>
        /// 現在の工程のロック状態をリストで取得する関数
        /// </summary>
        /// <returns>排他制御の実施状況のリスト</returns>
        public List<CommonConstants.ExclusionStatus> GetCurrentLockStatusList()
        {
            // Unlike IsLocked, which checks the directory of one lock file, this checks the shared
            // ExclusionAccessStatusPath directory before any category is probed.
            List<CommonConstants.ExclusionStatus> exclusionStatusList;

            // 排他制御に使用しているディレクトリが見つかる場合
            if (CanFindLockFileDir() == true)
            {
                // ロック状態のリストを返却する
                exclusionStatusList = GetLockStatusList();
            }
            else // 格納ディレクトリが見つからない場合
            {
                // The directory is missing and could not be created, so a plain Exception with no
                // message is thrown. The GetLockStatusFor* methods call this without a try block,
                // so the exception passes on to their callers.
                throw new Exception();
            }
            return exclusionStatusList;
        }

        /// <summary>
        /// Reports which running operation is blocking the documents area. The Documents category
        /// gates the lookup: when its lock file is absent, the result is None and no other lock is
        /// examined. When it is present, the operation list is scanned in its fixed order and the
        /// first status with a documents counterpart wins. The counterparts here are Downloading,
        /// Including, DeletingDocuments, the two settings updates, Exporting, Importing and
        /// DocumentValidateing.
        /// </summary>
        public CommonConstants.ExclusionStatusForDoc GetLockStatusForDoc()
        {
            CommonConstants.ExclusionStatusForDoc exclusionStatusForDoc;

            if (IsLocked(CommonConstants.ExclusiveCategory.Documents) == true)
            {
                // This default survives when the Documents lock exists but no listed operation has
                // a documents counterpart, including when the list is empty.
                exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.None;

                // Worked example: with Exporting and UpdatingSwitchingDriveSettings both locked,
                // GetLockStatusList yields [UpdatingSwitchingDriveSettings, Exporting] because
                // drive settings are probed earlier. The loop stops at the first entry and returns
                // UpdatingSwitchingDriveSettings. Reordering the probes in GetLockStatusList
                // changes which operation is reported.
                foreach (CommonConstants.ExclusionStatus currentLockStatus in GetCurrentLockStatusList())
                {
                    if (currentLockStatus == CommonConstants.ExclusionStatus.None)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.None;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Downloading)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.Downloading;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Including)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.Including;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.DeletingDocuments)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.DeletingDocuments;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.UpdatingSwitchingDriveSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSyncingSettings)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.UpdatingSyncingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Exporting)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.Exporting;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Importing)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.Importing;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.DocumentValidateing)
                    {
                        exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.DocumentValidateing;
                        break;
                    }
                    else
                    {
                        // A status without a documents counterpart, such as UpdatingChkList or
                        // Syncing, is passed over so that a later entry in the list can still
                        // match.
                        continue;
                    }
                }
            }
            else
            {
                // With no Documents lock file the area is treated as free, whatever other
                // operation locks exist.
                exclusionStatusForDoc = CommonConstants.ExclusionStatusForDoc.None;
            }

            return exclusionStatusForDoc;
        }

        /// <summary>
        /// Same pattern as GetLockStatusForDoc, gated by the ChkList category. The statuses mapped
        /// here are UpdatingChkList, the two settings updates, Exporting, Importing and Syncing.
        /// Document-only operations such as Downloading or DocumentValidateing fall through, and if
        /// nothing else matches the result stays None.
        /// </summary>
        public CommonConstants.ExclusionStatusForChkList GetLockStatusForChkList()
        {
            CommonConstants.ExclusionStatusForChkList exclusionStatusForChkList;

            if (IsLocked(CommonConstants.ExclusiveCategory.ChkList) == true)
            {
                exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.None;

                // The first match in GetLockStatusList order wins. For example, with
                // UpdatingChkList and Syncing both locked the list is [UpdatingChkList, Syncing],
                // so UpdatingChkList is returned.
                foreach (CommonConstants.ExclusionStatus currentLockStatus in GetCurrentLockStatusList())
                {
                    if (currentLockStatus == CommonConstants.ExclusionStatus.None)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.None;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingChkList)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.UpdatingChkList;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.UpdatingSwitchingDriveSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSyncingSettings)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.UpdatingSyncingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Exporting)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.Exporting;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Importing)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.Importing;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Syncing)
                    {
                        exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.Syncing;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                // No ChkList lock file means None without reading the operation list, so the
                // list's directory check and its possible exception are skipped.
                exclusionStatusForChkList = CommonConstants.ExclusionStatusForChkList.None;
            }

            return exclusionStatusForChkList;
        }

        /// <summary>
        /// Gated by the Bookmark category. It maps Bookmarking, the two settings updates,
        /// Exporting, Importing and Syncing, and leaves None for every other operation status.
        /// </summary>
        public CommonConstants.ExclusionStatusForBookmark GetLockStatusForBookmark()
        {
            CommonConstants.ExclusionStatusForBookmark exclusionStatusForBookmark;

            if (IsLocked(CommonConstants.ExclusiveCategory.Bookmark) == true)
            {
                exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.None;

                // Example: if Bookmarking, Importing and Syncing are all locked, Bookmarking is
                // probed earliest in GetLockStatusList, so it heads the list and is the value
                // returned.
                foreach (CommonConstants.ExclusionStatus currentLockStatus in GetCurrentLockStatusList())
                {
                    if (currentLockStatus == CommonConstants.ExclusionStatus.None)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.None;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Bookmarking)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.Bookmarking;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.UpdatingSwitchingDriveSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSyncingSettings)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.UpdatingSyncingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Exporting)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.Exporting;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Importing)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.Importing;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Syncing)
                    {
                        exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.Syncing;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                exclusionStatusForBookmark = CommonConstants.ExclusionStatusForBookmark.None;
            }

            return exclusionStatusForBookmark;
        }

        /// <summary>
        /// Gated by the Notes category. It maps UpdatingNotes, the two settings updates, Exporting,
        /// Importing and Syncing; any other operation status is skipped.
        /// </summary>
        public CommonConstants.ExclusionStatusForNotes GetLockStatusForNotes()
        {
            CommonConstants.ExclusionStatusForNotes exclusionStatusForNotes;

            if (IsLocked(CommonConstants.ExclusiveCategory.Notes) == true)
            {
                exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.None;

                // Example: if only Syncing and DocumentValidateing are locked, the list is
                // [Syncing, DocumentValidateing], and Syncing maps, so Syncing is returned. If
                // only DocumentValidateing were locked, the loop would end without a match and
                // return None.
                foreach (CommonConstants.ExclusionStatus currentLockStatus in GetCurrentLockStatusList())
                {
                    if (currentLockStatus == CommonConstants.ExclusionStatus.None)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.None;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingNotes)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.UpdatingNotes;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.UpdatingSwitchingDriveSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSyncingSettings)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.UpdatingSyncingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Exporting)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.Exporting;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Importing)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.Importing;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Syncing)
                    {
                        exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.Syncing;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                exclusionStatusForNotes = CommonConstants.ExclusionStatusForNotes.None;
            }

            return exclusionStatusForNotes;
        }

        /// <summary>
        /// Gated by the Settings category. It maps UpdatingSettings, the two settings updates,
        /// UpdatingFuzzyWords, Exporting and Importing. Syncing has no counterpart in this method.
        /// </summary>
        public CommonConstants.ExclusionStatusForSettings GetLockStatusForSettings()
        {
            CommonConstants.ExclusionStatusForSettings exclusionStatusForSettings;

            if (IsLocked(CommonConstants.ExclusiveCategory.Settings) == true)
            {
                exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.None;

                // Example: with UpdatingSettings and UpdatingFuzzyWords both locked,
                // UpdatingSettings is probed earlier and is returned. With only Syncing locked,
                // the loop finds no match and the result stays None.
                foreach (CommonConstants.ExclusionStatus currentLockStatus in GetCurrentLockStatusList())
                {
                    if (currentLockStatus == CommonConstants.ExclusionStatus.None)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.None;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSettings)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.UpdatingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.UpdatingSwitchingDriveSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSyncingSettings)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.UpdatingSyncingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingFuzzyWords)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.UpdatingFuzzyWords;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Exporting)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.Exporting;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Importing)
                    {
                        exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.Importing;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                exclusionStatusForSettings = CommonConstants.ExclusionStatusForSettings.None;
            }

            return exclusionStatusForSettings;
        }

        /// <summary>
        /// Gated by the FuzzyWords category. It maps UpdatingFuzzyWords, the two settings updates,
        /// Exporting, Importing and Syncing.
        /// </summary>
        public CommonConstants.ExclusionStatusForFuzzyWords GetLockStatusForFuzzyWords()
        {
            CommonConstants.ExclusionStatusForFuzzyWords exclusionStatusForFuzzyWords;

            if (IsLocked(CommonConstants.ExclusiveCategory.FuzzyWords) == true)
            {
                exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.None;

                // Two different lock files are involved. The FuzzyWords category lock opens the
                // lookup, and the UpdatingFuzzyWords category probed in GetLockStatusList names
                // the operation. A FuzzyWords lock with no matching operation still gives None.
                foreach (CommonConstants.ExclusionStatus currentLockStatus in GetCurrentLockStatusList())
                {
                    if (currentLockStatus == CommonConstants.ExclusionStatus.None)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.None;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingFuzzyWords)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.UpdatingFuzzyWords;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.UpdatingSwitchingDriveSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.UpdatingSyncingSettings)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.UpdatingSyncingSettings;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Exporting)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.Exporting;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Importing)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.Importing;
                        break;
                    }
                    else if (currentLockStatus == CommonConstants.ExclusionStatus.Syncing)
                    {
                        exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.Syncing;
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }
            }
            else
            {
                exclusionStatusForFuzzyWords = CommonConstants.ExclusionStatusForFuzzyWords.None;
            }

            return exclusionStatusForFuzzyWords;
        }

        /// <summary>
        /// ロック状態確認処理
        /// <para>機能：起動時・操作ロック状態確認時に使用。ロック状態を確認し、その状態のリストを返却する</para>
        /// </summary>
        /// <returns>現在のロックstate情報のリスト</returns>
        private List<CommonConstants.ExclusionStatus> GetLockStatusList()
        {
            // Each operation category is probed on its own, so several statuses can be present at
            // once. The order of the probes below is the priority the GetLockStatusFor* methods
            // rely on. None is never added, so an empty list means every probe reported unlocked.
            // The probes go through InstanceCommonModule.ExclusionManager, and each may create its
            // lock directory as described for IsLocked.
            var lockStateList = new List<CommonConstants.ExclusionStatus>();

            // ダウンロード
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Downloading) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.Downloading);
            }
            // 取込
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Including) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.Including);
            }
            // データクリア
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.DeletingDocuments) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.DeletingDocuments);
            }
            // チェックリスト更新
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingChkList) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.UpdatingChkList);
            }
            // ブックマーク追加/更新/削除
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Bookmarking) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.Bookmarking);
            }
            // メモ更新
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingNotes) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.UpdatingNotes);
            }
            // 設定更新
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingSettings) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.UpdatingSettings);
            }
            // 読込元設定更新
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingSwitchingDriveSettings) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.UpdatingSwitchingDriveSettings);
            }
            // 同期先設定更新
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingSyncingSettings) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.UpdatingSyncingSettings);
            }
            // 表記類似語設定更新
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.UpdatingFuzzyWords) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.UpdatingFuzzyWords);
            }
            // エクスポート
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Exporting) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.Exporting);
            }
            // インポート
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Importing) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.Importing);
            }
            // 同期
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.Syncing) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.Syncing);
            }
            // 文書修正
            if (InstanceCommonModule.ExclusionManager.IsLocked(CommonConstants.ExclusiveCategory.DocumentValidateing) == true)
            {
                lockStateList.Add(CommonConstants.ExclusionStatus.DocumentValidateing);
            }

            // A new list is built on each call, so a caller can keep or change it without
            // affecting later calls.
            return lockStateList;
        }

        /// <summary>
        /// ロック取得可能判定
        /// <para>ロック状態を確認し、ロックファイルに実行中の処理の情報を書き込む。</para>
        /// </summary>
        /// <param name="exclusiveCategory">ロック種別</param>
        /// <param name="writtenTxt">実行中の処理の名前</param>
        /// <returns>ロック情報取得処理実行結果</returns>
        public bool CanSetLock(CommonConstants.ExclusiveCategory exclusiveCategory, string writtenTxt)
        {
            // Logged before any check, so every attempt appears in the application log whatever
            // the outcome.
            IxleRioUtility.WriteApplicationLog("排他制御のロックを有効にする。");

            // Stays false unless CanCreateLockFile reports success.
            bool boolLockResult = false;

            // ロック状態の確認
            bool boolIsLocked = IsLocked(exclusiveCategory);

            // Looked up after IsLocked has run, which has already created the lock directory if it
            // was missing and could be created.
            string strLockFilePath = ExclusionFilesAndDirectoriesManager.LockFileDictionary[exclusiveCategory];

            // ロックされているかどうか
            if (boolIsLocked == false) // ロック情報取得可能状態の時
            {
                // CanCreateLockFile decides the outcome whether or not the category is already
                // locked. Its return value, not the IsLocked result, tells the caller whether the
                // lock was taken.
                try
                {
                    boolLockResult = ExclusionFilesAndDirectoriesManager.CanCreateLockFile(strLockFilePath, writtenTxt);
                }
                catch (Exception e)
                {
                    // ファイルの書き込みに失敗した場合
                    IxleRioUtility.WriteApplicationErrorLog("排他制御のロックを解除するメソッドを実行。" + " → " +
                        e.GetType().Name + " : " + e.Message);

                    // Any exception from creating or writing the lock file is logged with its type
                    // name and message and reported as false instead of being passed to the
                    // caller.
                    boolLockResult = false;
                }
            }
            else // ロック済みの状態の時
            {
                try
                {
                    boolLockResult = ExclusionFilesAndDirectoriesManager.CanCreateLockFile(strLockFilePath, writtenTxt);
                }
                catch (System.Exception e)
                {
                    // ファイルの書き込みに失敗した場合
                    IxleRioUtility.WriteApplicationErrorLog("排他制御のロックを解除するメソッドを実行。" + " → " +
                        e.GetType().Name + " : " + e.Message);

                    boolLockResult = false;
                }
            }

            // True only when CanCreateLockFile returned true without throwing.
            return boolLockResult;
        }

        /// <summary>
        /// ロック解除可能判定
        /// <para>処理中止時・正常終了時にロックファイルを削除する</para>
        /// </summary>
        /// <param name="elapsedTime">経過時間</param>
        /// <param name="exclusiveCategory">ロック種別</param>
        /// <param name="windowHandle">ロックしたアプリケーションのハンドル</param>
        /// <returns>ロック情報取得処理実行結果</returns>
        public bool CanReleaseLock(out int elapsedTime, CommonConstants.ExclusiveCategory exclusiveCategory, string windowHandle)
        {
            // An out parameter must be assigned on every path. It stays 0 unless the deletion
            // branch passes it by ref to CanDeleteLockFile.
            elapsedTime = 0;
            bool boolLockResult = false;

            IxleRioUtility.WriteApplicationLog("排他制御のロックを解除する。");

            // 排他制御判定用ファイルパスを取得
            string strLockFilePath = ExclusionFilesAndDirectoriesManager.LockFileDictionary[exclusiveCategory];

            // As in IsLocked, a missing directory is created on demand. A lock file that does not
            // exist counts as already released and returns true, so releasing twice is not an
            // error.
            if (CanFindLockFileDir(strLockFilePath) == true)
            {
                // 排他制御判定用ファイルの存在確認
                if (ExclusionFilesAndDirectoriesManager.CanFindFile(strLockFilePath) == true)
                {

                    // DidMatchAppHandle checks the lock file against windowHandle, and only on a
                    // match is the file deleted. A caller therefore gets false, and the file
                    // stays, when the lock was not taken under its own handle.
                    try
                    {
                        // ロックしたアプリケーションのハンドルが一致するならば
                        if (ExclusionFilesAndDirectoriesManager.DidMatchAppHandle(strLockFilePath, windowHandle) == true)
                        {
                            // elapsedTime is filled in by CanDeleteLockFile through ref, so it is
                            // only meaningful when this branch ran.
                            boolLockResult = ExclusionFilesAndDirectoriesManager.CanDeleteLockFile(ref elapsedTime, strLockFilePath);
                        }
                        else // ロックした自身のものでないならば
                        {
                            boolLockResult = false;
                        }
                    }
                    catch (Exception e)
                    {
                        // Exceptions from the handle check or the deletion are logged and turned
                        // into false; the lock file may still exist afterwards.
                        IxleRioUtility.WriteApplicationErrorLog("排他制御のロックを解除するメソッドを実行。" + " → " +
                            e.GetType().Name + " : " + e.Message);

                        // ファイルの削除に失敗した場合
                        boolLockResult = false;
                    }
                }
                else
                {
                    // ファイルができていない場合
                    boolLockResult = true;
                }
            }
            else
            {
                // The directory was missing and could not be created, so there is nothing to
                // release and false is returned.
                boolLockResult = false;
            }

            return boolLockResult;
        }

        /// <summary>
        /// ロックファイルすべてを削除する
        /// <para>SyriRia起動時に使用する</para>
        /// </summary>
        public void UnlockAllLock()
        {
            // Runs only when the shared lock folder already exists; unlike IsLocked, it never
            // creates that folder.
            if (OperateFolder.ExistsFolder(ExclusionFilesAndDirectoriesManager.ExclusionAccessStatusPath))
            {
                // No handle is passed, so lock files are removed regardless of which handle
                // created them, unlike CanReleaseLock.
                ExclusionFilesAndDirectoriesManager.DeleteAllLockFiles(out List<string> failedFileNames);
            }
        }

        /// <summary>
        /// ロックを管理するディレクトリを確認する
        /// </summary>
        /// <param name="lockFilePath">ディレクトリ確認と作成を行うファイルパス</param>
        /// <returns>ディレクトリが見つかったか、生成できたか</returns>
        private bool CanFindLockFileDir(string lockFilePath)
        {
            // True means the lock file's directory existed or has just been created. False only
            // when it was missing and CanCreateDirectory failed.
            bool boolCanFind;

            // ロックファイルの格納ディレクトリがあるか
            string strDirName = ExclusionFilesAndDirectoriesManager.GetDirNameFromFilePath(lockFilePath);
            // The directory is derived from the lock file path by GetDirNameFromFilePath, so the
            // check applies to the directory of this particular lock file.
            if (ExclusionFilesAndDirectoriesManager.CanFindDirectory(strDirName) == true)
            {
                boolCanFind = true;
            }
            else
            {
                // ディレクトリが無い場合は作成を試みる
                boolCanFind = ExclusionFilesAndDirectoriesManager.CanCreateDirectory(strDirName);
            }
            return boolCanFind;
        }

        /// <summary>
        /// Parameterless overload used by GetCurrentLockStatusList; it checks
        /// ExclusionAccessStatusPath directly instead of deriving a directory from a lock file
        /// path, and likewise creates it if it is missing.
        /// </summary>
        private bool CanFindLockFileDir()
        {
            bool boolCanFind;

            // ロックファイルの格納ディレクトリがあるか
            string dirName = ExclusionFilesAndDirectoriesManager.ExclusionAccessStatusPath;

            if (ExclusionFilesAndDirectoriesManager.CanFindDirectory(dirName) == true)
            {
                boolCanFind = true;
            }
            else
            {
                // ディレクトリが無い場合は作成を試みる
                boolCanFind = ExclusionFilesAndDirectoriesManager.CanCreateDirectory(dirName);
            }

            return boolCanFind;
        }

    }
}
