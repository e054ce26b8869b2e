/*
 * Keeps a per-user record, in SyncHistory.xml, of who last uploaded each kind of synchronized
 * data: documents, memos, bookmarks, check lists and fuzzy terms. CreateSyncHistory reads the
 * share settings and, for each shared type, copies the writer entries from that type's update
 * management data into HistoryItem records. It then overwrites the file with the result.
 * SyncHistoryStruct maps each UpdateType to one of its five lists. FindOwnIndex asks the shared
 * editor's IsOwnData which entry was written by this machine and user.
 */
using System.IO;
using static IxleRio.Module.Common.CommonConstants;
using System.Xml.Serialization;
using System.Collections.Generic;
using IxleRio.Module.Common;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// AutoSyncHistory.xmlの構造体クラス
    /// </summary>
    [XmlRoot("autoSyncHistory")]
    public class SyncHistoryStruct : XmlBase
    {
        /// <summary>
        /// ドキュメント同期ために、保持する自動同期履歴リスト
        /// </summary>
        [XmlElement("DocumentHistoryItem")]
        public List<HistoryItem> DocumentHistoryItemList { get; set; } = new List<HistoryItem>();

        /// <summary>
        /// メモ同期ために、保持する自動同期履歴リスト
        /// </summary>
        [XmlElement("MemoHistoryItem")]
        public List<HistoryItem> MemoHistoryItemList { get; set; } = new List<HistoryItem>();

        /// <summary>
        /// ブックマーク同期ために、保持する自動同期履歴リスト
        /// </summary>
        [XmlElement("BookmarkHistoryItem")]
        public List<HistoryItem> BookmarkHistoryItemList { get; set; } = new List<HistoryItem>();

        /// <summary>
        /// チェックリスト同期ために、保持する自動同期履歴リスト
        /// </summary>
        [XmlElement("ChklistHistoryItem")]
        public List<HistoryItem> ChklistHistoryItemList { get; set; } = new List<HistoryItem>();

        /// <summary>
        /// あいまい同期用語集ために、保持する自動同期履歴リスト
        /// </summary>
        [XmlElement("FuzzyHistoryItem")]
        public List<HistoryItem> FuzzyHistoryItemList { get; set; } = new List<HistoryItem>();

        /// <summary>
        /// 指定したタイプの自動同期履歴情報を取得
        /// </summary>
        /// <param name="targetUpdateType">同期タイプ</param>
        /// <returns>該当する自動同期履歴情報(見つからなかった時はnull)</returns>
        public List<HistoryItem> GetHistoryItem(UpdateType targetUpdateType)
        {
            // Stays null for a type that matches no case; each of the five listed types returns
            // its live list object, so changes to that list change this struct.
            List<HistoryItem> result = null;

            switch (targetUpdateType)
            {
                case UpdateType.Document:
                    result = DocumentHistoryItemList;
                    break;
                case UpdateType.Memo:
                    result = MemoHistoryItemList;
                    break;
                case UpdateType.Bookmark:
                    result = BookmarkHistoryItemList;
                    break;
                case UpdateType.Chklist:
                    result = ChklistHistoryItemList;
                    break;
                case UpdateType.Fuzzy:
                    result = FuzzyHistoryItemList;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 指定したタイプの自動同期履歴情報を変更
        /// </summary>
        /// <param name="targetUpdateType">同期タイプ</param>
        /// <param name="setHistoryItemList">変更する自動同期履歴情報</param>
        public void SetHistoryItemList(UpdateType targetUpdateType, List<HistoryItem> setHistoryItemList)
        {
            // The passed list replaces the stored one by reference rather than by copy; a type
            // that matches no case changes nothing.
            switch (targetUpdateType)
            {
                case UpdateType.Document:
                    DocumentHistoryItemList = setHistoryItemList;
                    break;
                case UpdateType.Memo:
                    MemoHistoryItemList = setHistoryItemList;
                    break;
                case UpdateType.Bookmark:
                    BookmarkHistoryItemList = setHistoryItemList;
                    break;
                case UpdateType.Chklist:
                    ChklistHistoryItemList = setHistoryItemList;
                    break;
                case UpdateType.Fuzzy:
                    FuzzyHistoryItemList = setHistoryItemList;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 指定したタイプのリストから、自分が作った履歴の番号を探す
        /// </summary>
        /// <param name="targetUpdateType">同期タイプ</param>
        /// <returns>リストの番号。(int)自分が記載されていない時は-1</returns>
        public int FindOwnIndex(UpdateType targetUpdateType)
        {
            int result = -1;

            List<HistoryItem> findListHistory = GetHistoryItem(targetUpdateType);

            // Returns only the first match; e.g. if entries 1 and 3 both belong to this machine
            // and user, the result is 1, and -1 when none match.
            for (int i = 0; i < findListHistory.Count; i++)
            {
                // Ownership is decided by the shared editor instance, which compares MAC address,
                // machine name and user name.
                if (InstanceCommonModule.SyncHistoryStructEditor.IsOwnData(findListHistory[i]))
                {
                    result = i;
                    break;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// 自動同期履歴情報のクラス
    /// </summary>
    public class HistoryItem
    {
        /// <summary>
        /// MacAddress
        /// </summary>
        [XmlAttribute("macAddress")]
        public string MacAddress { get; set; } = "";

        /// <summary>
        /// Host
        /// </summary>
        [XmlAttribute("host")]
        public string Host { get; set; } = "";

        /// <summary>
        /// User
        /// </summary>
        [XmlAttribute("user")]
        public string User { get; set; } = "";

        /// <summary>
        /// Update
        /// </summary>
        [XmlAttribute("update")]
        public long Update { get; set; }
    }

    /// <summary>
    /// 自動同期履歴情報のEditor
    /// </summary>
    public class SyncHistoryStructEditor
    {
        /// <summary>
        /// SyncHistoryStructEditorのインスタンス
        /// </summary>
        private static SyncHistoryStructEditor s_AutoSyncHistoryStructEditor = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SyncHistoryStructEditor()
        {
        }

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        /// <returns>取得したインスタンス</returns>
        public static SyncHistoryStructEditor GetInstance()
        {
            // The editor is created on the first call, and every later call returns the same
            // object.
            if (s_AutoSyncHistoryStructEditor == null)
            {
                s_AutoSyncHistoryStructEditor = new SyncHistoryStructEditor();
            }

            return s_AutoSyncHistoryStructEditor;
        }

        /// <summary>
        /// ユーザーフォルダにある自動同期履歴情報を取得
        /// </summary>
        /// <returns>取得した情報</returns>
        public SyncHistoryStruct LoadAutoSyncHistoryStruct()
        {
            // An empty history is the result when the file does not exist.
            SyncHistoryStruct result = new SyncHistoryStruct();

            try
            {
                string readFilePath = GetFilePath();
                if (File.Exists(readFilePath))
                {
                    result = result.DeserializeFromFile(readFilePath) as SyncHistoryStruct;
                }
            }
            catch
            {
                // Any load error is swallowed and replaced with an empty history, so reading never
                // throws to the caller.
                result = new SyncHistoryStruct();
            }

            return result;
        }

        /// <summary>
        /// 自動同期履歴情報をユーザーフォルダに保存する
        /// </summary>
        /// <param name="saveAutoSyncHistoryStruct">保存する自動同期履歴情報</param>
        private void SaveSyncHistoryStruct(SyncHistoryStruct saveAutoSyncHistoryStruct)
        {
            // Always the same per-user SyncHistory.xml path, so each save replaces the previous
            // history completely.
            string saveFilePath = GetFilePath();

            // ファイルを保存する
            saveAutoSyncHistoryStruct.SerializeToFile(saveFilePath);
        }

        /// <summary>
        /// ユーザー共通設定のアップロード・ダウンロード設定を参考に、自動同期履歴を作成する
        /// </summary>
        public void CreateSyncHistory()
        {
            // 保存データ作成
            SyncHistoryStruct syncHistoryStruct = new SyncHistoryStruct();

            // 同期対象の設定を取得
            IxleRio.Module.XML.XMLStruct.ShareData shareData = InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.ShareData;

            // 設定からOnOff表にして、チェック処理を簡略化
            Dictionary<IxleRio.Module.Common.CommonConstants.UpdateType, bool> checkIsShareTarget = new Dictionary<UpdateType, bool>();
            // One entry per synchronized type maps it to its share flag, so the loop can look each
            // type up directly. Memo follows the note flag and Chklist the search target save list
            // flag. Types whose sharing is off keep the empty list the new struct starts with, and
            // are saved as empty.
            checkIsShareTarget.Add(UpdateType.Document, shareData.IsShareDocument);
            checkIsShareTarget.Add(UpdateType.Bookmark, shareData.IsShareBookmark);
            checkIsShareTarget.Add(UpdateType.Memo, shareData.IsShareNote);
            checkIsShareTarget.Add(UpdateType.Chklist, shareData.IsShareSearchTargetSaveList);
            checkIsShareTarget.Add(UpdateType.Fuzzy, shareData.IsShareFuzzyTerm);

            // 作成処理
            foreach (UpdateType checkType in System.Enum.GetValues(typeof(UpdateType)))
            {
                // 同期設定が有効になっている場合
                if (checkIsShareTarget[checkType])
                {
                    // サーバーから更新情報を取得
                    List<HistoryItem> historyItemList = new List<HistoryItem>();
                    // The update management data for this type is the source; a null result is
                    // replaced by a new struct, so the copy loop reads from that instead of a null
                    // reference.
                    UpdateManagementStruct updateManagementStruct = InstanceCommonModule.UpdateManagementStructEditor.LoadUpdateManagementFile(checkType);
                    if (updateManagementStruct == null)
                    {
                        updateManagementStruct = new UpdateManagementStruct();
                    }

                    // サーバー上にあるアップロード履歴を整形して、リストに保存
                    foreach (WriterItem workingWriterItem in updateManagementStruct.WriterItemList)
                    {
                        // Each writer entry becomes one history item with the same MAC address,
                        // host, user and update time, kept in the source order.
                        HistoryItem workingHistoryItem = new HistoryItem();
                        workingHistoryItem.MacAddress = workingWriterItem.MacAddress;
                        workingHistoryItem.Host = workingWriterItem.Host;
                        workingHistoryItem.User = workingWriterItem.User;
                        workingHistoryItem.Update = workingWriterItem.Update;
                        historyItemList.Add(workingHistoryItem);
                    }

                    // 保存データに設定
                    syncHistoryStruct.SetHistoryItemList(checkType, historyItemList);
                }
            }

            // ユーザーフォルダに保存
            SaveSyncHistoryStruct(syncHistoryStruct);
        }

        /// <summary>
        /// 自動同期履歴を削除する
        /// </summary>
        public void DeleteSyncHistory()
        {
            // Removes the per-user history file; the next load then returns an empty history.
            IxleRio.Module.FilesAndDirectories.OperateFolder.DeleteFile(GetFilePath(), true);
        }

        /// <summary>
        /// 入力した自動同期履歴情報が自分が作った同期履歴データであるかを判定
        /// </summary>
        /// <param name="historyItem">処理対象HistoryItem</param>
        /// <returns>自分が作ったデータの場合、true</returns>
        public bool IsOwnData(HistoryItem historyItem)
        {
            bool result;

            // The MAC address, machine name and user name of the current machine are read again on
            // every call, not cached.
            string macAdress = IxleRioUtility.GetMacAddress();
            string host = System.Environment.MachineName;
            string user = System.Environment.UserName;

            // All three fields must match exactly with case-sensitive string equality; e.g. the
            // same user name and host with a different MAC address is not counted as own data.
            if (
                // MacAdressが一致し
                historyItem.MacAddress == macAdress
                // ホストが一致し
                && historyItem.Host == host
                // ユーザーが一致していることを確認
                && historyItem.User == user
                )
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
        /// 保存先のパスを導く
        /// </summary>
        /// <returns>保存先パス</returns>
        private string GetFilePath()
        {
            // The file sits directly in the local user folder under the fixed name
            // SyncHistory.xml.
            string resultPath = Path.Combine(IxleRioUtility.GetLocalUserFolderPath(), "SyncHistory.xml");
            return resultPath;
        }
    }
}
