/*
 * Loads, validates and rewrites the XML file at
 * CommonConstants.UnlockingNotificationSettingsFilePath, which holds integer strings grouped into
 * ten items. LoadUnlockingNotificationSettingsStruct deserializes the file, then runs the
 * IsAppropriateItem overloads over the groups. The first group holding a value that is not an
 * integer of at least -1 causes the whole struct to be replaced by defaults, which are also
 * written back to disk. A missing file, or an exception while loading, takes the same
 * default-and-save path instead of surfacing the error. The editor is a lazily created singleton
 * with no instance state.
 */
using System;
using System.IO;
using System.Reflection;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.XML.XMLStruct
{

    // UnlockingNotificationSettingsStructのメンバの閲覧、修正を行うクラス
    //  シングルトンパターンで実装しています。
    public class UnlockingNotificationSettingsStructEditor
    {
        #region 宣言
        // シングルトンパターン
        private static UnlockingNotificationSettingsStructEditor s_unlockingNotificationSettingsStructEditor;

        /*
         * コンストラクタ
         *   シングルトンパターンなのでインスタンスを取得する以外にインスタンスを取得する方法がありません。
         */
        private UnlockingNotificationSettingsStructEditor()
        {

        }
        #endregion

        #region メソッド
        /**
         * UnlockingNotificationSettingsStructEditorのインスタンスを取得する
         * 
         * インスタンスを生成してない場合にはインスタンスを生成する(1回のみ)してインスタンスを return します。
         * インスタンスを生成している場合にはインスタンスを返します。
         * 
         * 引数 : なし
         * 返却値 : s_unlockingNotificationSettingsStructEditor(instance) unlockingNotificationSettingsStructEditorのインスタンス
         */
        public static UnlockingNotificationSettingsStructEditor GetInstance()
        {
            if (s_unlockingNotificationSettingsStructEditor == null)
            {
                s_unlockingNotificationSettingsStructEditor = new UnlockingNotificationSettingsStructEditor();
            }

            return s_unlockingNotificationSettingsStructEditor;
        }

        /*
         * UnlockingNotificationSettingsStructXML 内容の保存
         * ======================================================================================
         *
         * 保存先フォルダが存在する場合に下記の処理を行います
         * 
         * 1. UnlockingNotificationSettingsのファイルが存在していれば削除する
         * 2. UnlockingNotificationSettingsStructの内容のXmlを保存する
         * 
         */
        private void SaveUnlockingNotificationSettingsStruct(UnlockingNotificationSettingsStruct unlockingNotificationSettingsStruct)
        {
            // Nothing is written when the target's parent folder is missing. In that case the
            // defaults exist only in memory, and the next load takes the default path again.
            if (OperateFolder.ExistsFolder(System.IO.Path.GetDirectoryName(CommonConstants.UnlockingNotificationSettingsFilePath)))
            {
                OperateFolder.DeleteFile(CommonConstants.UnlockingNotificationSettingsFilePath, true);
                unlockingNotificationSettingsStruct.SerializeToFile(CommonConstants.UnlockingNotificationSettingsFilePath);
            }
        }

        /*
         * UnlockingNotificationSettingsStructXML の読込
         * 
         * ======================================================================================
         *
         * 下記の処理を行います
         * 
         * 1. UnlockingNotificationSettingsStruct.xml のChildNodeをすべて取得する
         * 2. それを用いて新しいインスタンスを生成する。
         * ※ unlockingNotificationSettingsStruct.xmlがない場合や正しくない書式の場合にはインスタンスはデフォルト値に設定されます
         * 
         */
        public UnlockingNotificationSettingsStruct LoadUnlockingNotificationSettingsStruct()
        {
            // Starts from a fresh struct only so that DeserializeFromFile has an instance to be
            // called on; the deserialized result replaces it.
            UnlockingNotificationSettingsStruct unlockingNotificationSettingsStruct = new UnlockingNotificationSettingsStruct();

            try
            {
                if(File.Exists(CommonConstants.UnlockingNotificationSettingsFilePath))
                {
                    // The cast expects the file's root to map to
                    // UnlockingNotificationSettingsStruct. Malformed XML or a different type
                    // throws, and the catch below handles it.
                    unlockingNotificationSettingsStruct = (UnlockingNotificationSettingsStruct)unlockingNotificationSettingsStruct.DeserializeFromFile(CommonConstants.UnlockingNotificationSettingsFilePath);

                    // On failure the validator has already written defaults to disk and hands them
                    // back through regeneratedStruct; on success regeneratedStruct stays null and
                    // is ignored.
                    if (!IsAppropriateUnlockingNotificationSettingsStruct(out UnlockingNotificationSettingsStruct regeneratedStruct, unlockingNotificationSettingsStruct))
                    {
                        unlockingNotificationSettingsStruct = regeneratedStruct;
                    }
                }
                else
                {
                    unlockingNotificationSettingsStruct =  GetDefaultAndOutputDefault();
                }
            }
            catch(Exception e)
            {
                // The exception type and message go to the application error log before recovery,
                // so a corrupt file leaves a trace even though the caller receives defaults.
                IxleRioUtility.WriteApplicationErrorLog("{0} : {1}",e.GetType().Name, e.Message);
                unlockingNotificationSettingsStruct = GetDefaultAndOutputDefault();
            }

            return unlockingNotificationSettingsStruct;
         }

        /*
         * GetDefaultUnlockingNotificationSettingsStructとSaveUnlockingNotificationSettingsStruct
         * 
         * ======================================================================================
         *
         * 下記の処理を行います。
         * 
         * 1. デフォルト値のUnlockingNotificationSettingsを返す
         * 2. ファイルにデフォルト値のUnlockingNotificationSettingsを出力する
         * 
         */
        private UnlockingNotificationSettingsStruct GetDefaultAndOutputDefault()
        {
            UnlockingNotificationSettingsStruct unlockingNotificationSettingsStruct = GetDefaultUnlockingNotificationSettingsStruct();
            // The struct that is returned is the same object that was saved, so the in-memory and
            // on-disk defaults match.
            SaveUnlockingNotificationSettingsStruct(unlockingNotificationSettingsStruct);

            return unlockingNotificationSettingsStruct;
        }

        /*
         * UnlockingNotificationSettingsStructの確認
         * ======================================================================================
         *
         * 引数:
         *   checkingStruct 確認するUnlockingNotificationSettingsStruct
         *   
         * 返却値:
         *   全ての項目が正しい場合 True が戻る
         *   正しくない項目がある場合 False が戻り、regeneratedStruct にデフォルト値が入る
         *   (デフォルト値はファイルにも出力される)
         */
        private bool IsAppropriateUnlockingNotificationSettingsStruct(out UnlockingNotificationSettingsStruct regeneratedStruct, UnlockingNotificationSettingsStruct checkingStruct)
        {
            // Groups are checked in a fixed order, and the first failing group stops the scan.
            // Later groups are not inspected because the whole struct is replaced, not just the
            // bad group.
            regeneratedStruct = null;

            if (!IsAppropriateItem(checkingStruct.Downloading))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.Including))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.Deleting))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.CheckListManaging))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.BookmarkManagingItem))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.NoteManagingItem))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.SettingsManagingItem))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.ExportingItem))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.ImportingItem))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            if (!IsAppropriateItem(checkingStruct.SyncingItem))
            {
                regeneratedStruct = GetDefaultAndOutputDefault();
                return false;
            }

            // Reached only when all ten groups pass, which leaves regeneratedStruct null.
            return true;
        }

        // UnlockingNotificationStructで検査する文字列がEditorの定義に違反していないか
        private bool IsAppropriateValue(string checkingString)
        {
            bool isAppropriate;

            try
            {
                 // Accepts any integer string from -1 upward, such as "-1", "0" or "1000". Strings
                 // like "-2", "abc" or "" fail, as does a value beyond the int range. int.Parse
                 // throws for null, non-numeric or overflowing input, and the catch turns that
                 // into false.
                 var counter = int.Parse(checkingString);
                 // The bound admits -1, which the defaults below use for most management actions
                 // alongside "1000" for the others.
                 if(counter >= -1)
                 {
                     isAppropriate = true;
                 }
                 else
                 {
                     isAppropriate = false;
                 }
            }
            catch(Exception)
            {
                isAppropriate = false;
            }

            return isAppropriate;
        }

        //UnlockingNotificationSettingsStructのデフォルト値を取得する
        private UnlockingNotificationSettingsStruct GetDefaultUnlockingNotificationSettingsStruct()
        {
            // Each group is built by its own GetDefault method, so changing a default there
            // changes both the file written on recovery and the values handed to callers.
            // SyncingItem takes the GetDefaultSharing result.
            return new UnlockingNotificationSettingsStruct
            {
                Downloading = GetDefaultDownloading(),
                Including = GetDefaultIncluding(),
                Deleting = GetDefaultDeleting(),
                CheckListManaging = GetDefaultChkList(),
                BookmarkManagingItem = GetDefaultBookmark(),
                NoteManagingItem = GetDefaultNote(),
                SettingsManagingItem = GetDefaultSyriRiaSettings(),
                ExportingItem = GetDefaultExporting(),
                ImportingItem = GetDefaultImporting(),
                SyncingItem = GetDefaultSharing()
            };
        }

        //Downloadingに入れるデフォルト値
        private UnlockingNotificationSettings_DownloadingStructItem GetDefaultDownloading()
        {
            // Values are stored as strings because IsAppropriateValue parses them back; "1000"
            // passes its check of at least -1.
            return new UnlockingNotificationSettings_DownloadingStructItem()
            {
                Downloading = (1000).ToString(),
                GeneralDownloading = (1000).ToString()
            };
        }

        //Downloadingの値が全て正しい時にtrue
        private bool IsAppropriateItem(
            UnlockingNotificationSettings_DownloadingStructItem item)
        {
            // Both values must pass, and the first failing one returns false without the other
            // being checked.
            if (!IsAppropriateValue(item.Downloading))
            {
                return false;
            }

            if (!IsAppropriateValue(item.GeneralDownloading))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// All three including entries default to "1000".
        /// </summary>
        private UnlockingNotificationSettings_IncludingItem GetDefaultIncluding()
        {
            return new UnlockingNotificationSettings_IncludingItem()
            {
                IncludingFromDirectories = (1000).ToString(),
                IncludingFromFiles = (1000).ToString(),
                IncludingFromDraggingAndDropping = (1000).ToString()
            };
        }

        /// <summary>
        /// Checks the three attributes in the same order GetDefaultIncluding sets them.
        /// </summary>
        private bool IsAppropriateItem(
            UnlockingNotificationSettings_IncludingItem item)
        {
            if (!IsAppropriateValue(item.IncludingFromDirectories))
            {
                return false;
            }

            if (!IsAppropriateValue(item.IncludingFromFiles))
            {
                return false;
            }

            if (!IsAppropriateValue(item.IncludingFromDraggingAndDropping))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A single-attribute group, so the matching check below is one IsAppropriateValue call.
        /// </summary>
        private UnlockingNotificationSettings_DeletingItem GetDefaultDeleting()
        {
            return new UnlockingNotificationSettings_DeletingItem()
            {
                Deleting = (1000).ToString()
            };
        }

        private bool IsAppropriateItem(
            UnlockingNotificationSettings_DeletingItem item)
        {
            // A null Deleting string also fails here, because int.Parse throws and
            // IsAppropriateValue returns false.
            if (!IsAppropriateValue(item.Deleting))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The check-list group defaults every action to "-1", the lowest value IsAppropriateValue
        /// still accepts.
        /// </summary>
        private UnlockingNotificationSettings_CheckListManagingItem GetDefaultChkList()
        {
            return new UnlockingNotificationSettings_CheckListManagingItem()
            {
                Saving = (-1).ToString(),
                Moving = (-1).ToString(),
                Renaming = (-1).ToString(),
                Deleting = (-1).ToString(),
                DeletingAll = (-1).ToString()
            };
        }

        /// <summary>
        /// Five attributes with the same names as the bookmark group; the two overloads stay
        /// separate because the item types differ.
        /// </summary>
        private bool IsAppropriateItem(
            UnlockingNotificationSettings_CheckListManagingItem item)
        {
            if (!IsAppropriateValue(item.Saving))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Moving))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Renaming))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Deleting))
            {
                return false;
            }

            if (!IsAppropriateValue(item.DeletingAll))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Bookmark defaults mirror the check-list defaults, with all five entries set to "-1".
        /// </summary>
        private UnlockingNotificationSettings_BookmarkManagingItem GetDefaultBookmark()
        {
            return new UnlockingNotificationSettings_BookmarkManagingItem()
            {
                Saving = (-1).ToString(),
                Moving = (-1).ToString(),
                Renaming = (-1).ToString(),
                Deleting = (-1).ToString(),
                DeletingAll = (-1).ToString()
            };
        }

        private bool IsAppropriateItem(
            UnlockingNotificationSettings_BookmarkManagingItem item)
        {
            if (!IsAppropriateValue(item.Saving))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Moving))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Renaming))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Deleting))
            {
                return false;
            }

            if (!IsAppropriateValue(item.DeletingAll))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Note management adds Editing and SelectingAndDeleting to the bookmark set, seven entries
        /// in all, each "-1".
        /// </summary>
        private UnlockingNotificationSettings_NoteManagingItem GetDefaultNote()
        {
            return new UnlockingNotificationSettings_NoteManagingItem()
            {
                Saving = (-1).ToString(),
                Editing = (-1).ToString(),
                Moving = (-1).ToString(),
                Renaming = (-1).ToString(),
                Deleting = (-1).ToString(),
                SelectingAndDeleting = (-1).ToString(),
                DeletingAll = (-1).ToString()
            };
        }

        /// <summary>
        /// Checks all seven note attributes in the order GetDefaultNote sets them.
        /// </summary>
        private bool IsAppropriateItem(
            UnlockingNotificationSettings_NoteManagingItem item)
        {
            if (!IsAppropriateValue(item.Saving))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Editing))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Moving))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Renaming))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Deleting))
            {
                return false;
            }

            if (!IsAppropriateValue(item.SelectingAndDeleting))
            {
                return false;
            }

            if (!IsAppropriateValue(item.DeletingAll))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every settings entry is "-1" except SwitchingDrives, which is "1000"; Downloaing keeps
        /// the spelling used by the item type.
        /// </summary>
        private UnlockingNotificationSettings_SettingsManagingItem GetDefaultSyriRiaSettings()
        {
            return new UnlockingNotificationSettings_SettingsManagingItem()
            {
                ColorTheme = (-1).ToString(),
                Fonts = (-1).ToString(),
                HomeButtons = (-1).ToString(),
                QuickAccess = (-1).ToString(),
                InitialScreen = (-1).ToString(),
                Messages = (-1).ToString(),
                Downloaing = (-1).ToString(),
                SwitchingDrives = (1000).ToString(),
                Sharing = (-1).ToString(),
                Languages = (-1).ToString(),
                Searching = (-1).ToString()
            };
        }

        // SettingsManagingItemで検査する文字列が定義に違反していないか
        private bool IsAppropriateItem(
            UnlockingNotificationSettings_SettingsManagingItem item)
        {
            // Eleven checks, one per attribute set in GetDefaultSyriRiaSettings. An attribute
            // added to the item type has to be added both here and there, or it is never
            // validated.
            if (!IsAppropriateValue(item.ColorTheme))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Fonts))
            {
                return false;
            }

            if (!IsAppropriateValue(item.HomeButtons))
            {
                return false;
            }

            if (!IsAppropriateValue(item.QuickAccess))
            {
                return false;
            }

            if (!IsAppropriateValue(item.InitialScreen))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Messages))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Downloaing))
            {
                return false;
            }

            if (!IsAppropriateValue(item.SwitchingDrives))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Sharing))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Languages))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Searching))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Simple and full export both default to "1000".
        /// </summary>
        private UnlockingNotificationSettings_ExportingItem GetDefaultExporting()
        {
            return new UnlockingNotificationSettings_ExportingItem()
            {
                SimpleExporting = (1000).ToString(),
                Exporting = (1000).ToString()
            };
        }

        private bool IsAppropriateItem(
            UnlockingNotificationSettings_ExportingItem item)
        {
            if (!IsAppropriateValue(item.SimpleExporting))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Exporting))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Import defaults mirror the export defaults, both set to "1000".
        /// </summary>
        private UnlockingNotificationSettings_ImportingItem GetDefaultImporting()
        {
            return new UnlockingNotificationSettings_ImportingItem()
            {
                SimpleImporting = (1000).ToString(),
                Importing = (1000).ToString()
            };
        }

        private bool IsAppropriateItem(
            UnlockingNotificationSettings_ImportingItem item)
        {
            if (!IsAppropriateValue(item.SimpleImporting))
            {
                return false;
            }

            if (!IsAppropriateValue(item.Importing))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the item stored in SyncingItem; manual and automatic syncing both default to
        /// "1000".
        /// </summary>
        private UnlockingNotificationSettings_SharingItem GetDefaultSharing()
        {
            return new UnlockingNotificationSettings_SharingItem()
            {
                ManualSyncing = (1000).ToString(),
                AutomaticSyncing =(1000).ToString()
            };
        }

        /// <summary>
        /// Validates the SyncingItem group, the last one
        /// IsAppropriateUnlockingNotificationSettingsStruct checks.
        /// </summary>
        private bool IsAppropriateItem(
            UnlockingNotificationSettings_SharingItem item)
        {
            if (!IsAppropriateValue(item.ManualSyncing))
            {
                return false;
            }

            if (!IsAppropriateValue(item.AutomaticSyncing))
            {
                return false;
            }

            return true;
        }
        #endregion XML操作

    }
}
