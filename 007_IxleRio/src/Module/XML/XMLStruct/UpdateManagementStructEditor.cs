/*
 * Records which machines and users have changed each kind of shared data, and when, as writer
 * entries in an update-management XML file under the folder from
 * IxleRioUtility.GetExctrlFolderPath. CraeteUpdateManagementFile first checks the saved share
 * settings. It then loads the file for the given UpdateType, replaces or appends the caller's own
 * entry with a fresh timestamp, and serializes the file back. Loading returns null for a missing
 * or unreadable file. IsOwnData defines ownership as a matching MAC address, machine name and user
 * name. The editor is a lazily created singleton.
 */
using System;
using System.IO;
using System.Windows;
using IxleRio.Module.Common;

namespace IxleRio.Module.XML.XMLStruct
{
    public class UpdateManagementStructEditor
    {
        #region 宣言
        private static UpdateManagementStructEditor s_UpdateManagementStructEditor;

        private UpdateManagementStructEditor()
        {
            // シングルトンパターンのためインスタンスを取得できるのはGetInstance() のみ。このコンストラクタはシングルトンパターンを守るために必要。
        }
        #endregion 宣言

        #region メソッド
        /**
         * UpdateManagementStructEditorのインスタンスを取得する
         * 
         * インスタンスを生成してない場合にはインスタンスを生成する(1回のみ)して instance を return します。
         * インスタンスを生成している場合にはインスタンスを返します。
         * 
         * 引数 : なし
         * 返却値 : s_UpdateManagementStructEditor(instance) UpdateManagementStructEditorのインスタンス
         */
        public static UpdateManagementStructEditor GetInstance()
        {
            if (s_UpdateManagementStructEditor == null)
            {
                s_UpdateManagementStructEditor = new UpdateManagementStructEditor();
            }

            return s_UpdateManagementStructEditor;
        }

        /// <summary>
        ///     更新管理ファイルにWriter情報を追加する
        /// </summary>
        /// <param name="updateType"></param>
        public void CraeteUpdateManagementFile(CommonConstants.UpdateType updateType)
        {
            // Settings are reloaded through ViewerSettingEditor on every call, so a change to the
            // sharing options is reflected on the next update.
            ShareSetting shareSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting;

            //共有しない場合、処理を抜ける
            if (!shareSetting.IsShare)
            {
                return;
            }

            // updateTypeによって、フォルダ単位で共有可能かを判定する
            switch (updateType)
            {
                // Each data kind is gated by its own share flag: Memo maps to the note flag and
                // Chklist to the search-target list flag. Any other UpdateType goes through the
                // default branch and is recorded whenever sharing is on.
                case CommonConstants.UpdateType.Document:
                    //ドキュメントを共有しない場合、処理を抜ける
                    if (!shareSetting.ShareData.IsShareDocument)
                    {
                        return;
                    }
                    break;
                case CommonConstants.UpdateType.Memo:
                    //ノートを共有しない場合、処理を抜ける
                    if (!shareSetting.ShareData.IsShareNote)
                    {
                        return;
                    }
                    break;
                case CommonConstants.UpdateType.Bookmark:
                    //ブックマークを共有しない場合、処理を抜ける    
                    if (!shareSetting.ShareData.IsShareBookmark)
                    {
                        return;
                    }
                    break;
                case CommonConstants.UpdateType.Chklist:
                    //チェックリストを共有しない場合、処理を抜ける
                    if (!shareSetting.ShareData.IsShareSearchTargetSaveList)
                    {
                        return;
                    }
                    break;
                case CommonConstants.UpdateType.Fuzzy:
                    //あいまい検索用語を共有しない場合、処理を抜ける
                    if (!shareSetting.ShareData.IsShareFuzzyTerm)
                    {
                        return;
                    }
                    break;
                default:
                    break;
            }

            // A missing or unparsable file yields null, and the next lines start an empty
            // structure instead, so a corrupt file is overwritten with only this writer's entry.
            UpdateManagementStruct updateManagementStruct = this.LoadUpdateManagementFile(updateType);

            // 更新管理ファイルが存在しない場合はノードを作成
            if (updateManagementStruct == null)
            {
                updateManagementStruct = new UpdateManagementStruct();
            }

            // NewStruct stamps the current MAC address, machine name, user name and Unix time in
            // seconds.
            var updateManagementStruct_Writer = new WriterItem().NewStruct();

            int index = updateManagementStruct.FindOwnIndex();

            // An existing own entry is replaced in place, keeping the list order; otherwise the
            // new entry is appended, so repeated calls do not add more own entries.
            if (index == -1)
            {
                updateManagementStruct.WriterItemList.Add(updateManagementStruct_Writer);
            }
            else
            {
                updateManagementStruct.WriterItemList[index] = updateManagementStruct_Writer;
            }

            // ファイルパスを取得する
            string filePath = this.GetUpdateManagementFilePath(updateType);

            // The whole list, including other writers' entries read above, is written back to the
            // same path.
            updateManagementStruct.SerializeToFile(filePath);
        }

        /// <summary>
        ///     更新管理ファイルの読み込み
        /// </summary>
        /// <param name="updateType"></param>
        /// <returns></returns>
        public UpdateManagementStruct LoadUpdateManagementFile(CommonConstants.UpdateType updateType)
        {
            var updateManagementStruct = new UpdateManagementStruct();

            string filePath = this.GetUpdateManagementFilePath(updateType);

            try
            {
                // Both a missing file and any exception while reading end as null, and callers
                // must handle that.
                if (System.IO.File.Exists(filePath))
                {
                    updateManagementStruct = (UpdateManagementStruct)updateManagementStruct.DeserializeFromFile(filePath);
                }
                else
                {
                    updateManagementStruct = null;
                }
            }
            catch
            {
                updateManagementStruct = null;
            }

            return updateManagementStruct;
        }

        /// <summary>
        ///     更新管理ファイルの削除
        /// </summary>
        public void DeleteUpdateManagementFile(CommonConstants.UpdateType updateType)
        {
            string filePath = GetUpdateManagementFilePath(updateType);

            // A file that is not there is skipped; other I/O errors from File.Delete reach the
            // caller.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// 更新管理ファイルのパスを取得する
        /// </summary>
        /// <param name="updateType"></param>
        /// <returns>更新管理ファイルのパス</returns>
        public string GetUpdateManagementFilePath(CommonConstants.UpdateType updateType)
        {
            // Each UpdateType maps to its own file name through
            // CommonConstants.UpdateFileDictionary, placed in the folder from GetExctrlFolderPath.
            string filePathWithoutPath = Path.Combine(IxleRioUtility.GetExctrlFolderPath(), CommonConstants.UpdateFileDictionary[updateType]);

            return filePathWithoutPath;
        }

        /// <summary>
        ///     自身が登録したのかを判定する。
        /// </summary>
        /// <param name="updateManagementStruct_Writer"></param>
        /// <returns></returns>
        public bool IsOwnData(WriterItem updateManagementStruct_Writer)
        {
            bool isOwnWriter;

            // Identity is recomputed on each call from the MAC address and the Environment machine
            // and user names. It must match what WriterItem.NewStruct writes, or FindOwnIndex will
            // not find an existing entry.
            var macAddress = IxleRioUtility.GetMacAddress();
            var hostName = Environment.MachineName;
            var userName = Environment.UserName;

            if (updateManagementStruct_Writer.MacAddress == macAddress
                && updateManagementStruct_Writer.Host == hostName
                && updateManagementStruct_Writer.User == userName)
            {
                isOwnWriter = true;
            }
            else
            {
                isOwnWriter = false;
            }

            return isOwnWriter;
        }
        #endregion XML操作

    }
}
