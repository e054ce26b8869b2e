/*
 * Keeps a process-wide list of message log entries, each holding a message code, its file names
 * and an icon, and hands them out one at a time. AddMessageLogData merges entries that share a
 * code. GetNextMessageLog walks the list with a static cursor and clears the list after the last
 * entry, and IsExistsMessageLogList guards that walk. Because the list and the cursor are static,
 * every caller shares them, and a display pass starts by passing isFirstMessage as true.
 */
using static IxleRio.Module.Common.CommonConstants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxleRio.Module.EmanualFileInclude
{
    public class MessageLogList
    {
        #region メッセージログ格納用

        /// <summary>
        /// メッセージログのデータリスト
        /// </summary>
        public class MessageLogData
        {
            /// <summary>
            /// メッセージコード
            /// </summary>
            private string _messageCode = "";
            /// <summary>
            /// メッセージコードに設定されたログ出力ファイル名称リスト
            /// </summary>
            private List<string> _fileStringList = new List<string>();
            /// <summary>
            /// アイコンの画像ID
            /// </summary>
            private MessageLogIcon _logIcon;

            /// <summary>
            /// メッセージコード
            /// </summary>
            public string MessageCode
            {
                get { return _messageCode; }
                set { _messageCode = value; }
            }
            /// <summary>
            /// ログ出力ファイル名称リスト
            /// </summary>
            public List<string> FileStringList
            {
                get { return _fileStringList; }
                set { _fileStringList = value; }
            }
            /// <summary>
            /// アイコンの画像ID
            /// </summary>
            public MessageLogIcon LogIcon
            {
                get { return _logIcon; }
                set { _logIcon = value; }
            }
            public MessageLogData(string messageCode, string[] fileStrings, MessageLogIcon logIcon)
            {
                _messageCode = messageCode;
                // The passed names are appended as given, so duplicates inside one array are kept;
                // only later merges in AddMessageLogData skip names that are already present.
                _fileStringList.AddRange(fileStrings);
                _logIcon = logIcon;
            }
        }
        /// <summary>
        /// メッセージログ格納用
        /// </summary>
        private static List<MessageLogData> _messageLogList = new List<MessageLogData>();

        /// <summary>
        /// 表示用カウンタ
        /// </summary>
        private static int _showCount = 0;

        #endregion
        /// <summary>
        /// ログ情報をクリアする
        /// </summary>
        public static void ClearMessageLogData()
        {
            // Only the list is emptied; the cursor keeps its value until the next
            // GetNextMessageLog call with isFirstMessage true resets it to 0.
            _messageLogList.Clear();
        }
        /// <summary>
        /// メッセージログ配列にログデータを格納する
        /// </summary>
        /// <param name="messageCode">メッセージコード</param>
        public static void AddMessageLogData(string messageCode, string[] fileStrings, MessageLogIcon logIcon = MessageLogIcon.Infomation)
        {
            bool existSameCode = false;
            // 同じメッセージコードがあるか確認する。
            for (int cnt = 0; cnt < _messageLogList.Count; cnt++)
            {
                // 同じメッセージコードがあった場合
                if (_messageLogList[cnt].MessageCode == messageCode)
                {
                    // ファイル名称リストになき場合はファイル名称追加
                    existSameCode = true;
                    // When the code already exists, only new file names are appended and the
                    // logIcon argument is ignored, so the entry keeps the icon it was created
                    // with. For example, adding code A with {x} and then A with {x, y} leaves one
                    // entry A with {x, y}.
                    for (int i = 0; i < fileStrings.Length; i++)
                    {
                        if (!_messageLogList[cnt].FileStringList.Contains(fileStrings[i]))
                        {
                            _messageLogList[cnt].FileStringList.Add(fileStrings[i]);
                        }
                    }
                }
            }
            // ループ抜けても同じメッセージなかったら
            if (!existSameCode) {
                // ToArray gives the constructor a copy, so later changes to the caller's array do
                // not reach the stored list.
                _messageLogList.Add(new MessageLogData(messageCode, fileStrings.ToArray(), logIcon));
            }
        }
        /// <summary>
        /// ログメッセージを取得する。
        /// </summary>
        /// <param name="isFirstMessage">最初のメッセージかフラグ</param>
        public static MessageLogData GetNextMessageLog(bool isFirstMessage)
        {
            MessageLogData result = null;
            // On an empty list this returns null at once and leaves the cursor untouched.
            if (!IsExistsMessageLogList())
            {
                return result;
            }

            // True restarts the walk at index 0; false advances one step past the last index
            // handed out.
            if (isFirstMessage)
            {
                _showCount = 0;
            }
            else
            {
                _showCount++;
            }

            if (_showCount < _messageLogList.Count)
            {
                if (_messageLogList[_showCount] != null)
                {
                    result = _messageLogList[_showCount];
                }
            }
            else
            {
                // Stepping past the end empties the list, resets the cursor and returns null. With
                // two entries, the calls (true, false, false) return entry 0, then entry 1, then
                // null, after which IsExistsMessageLogList is false.
                _showCount = 0;
                _messageLogList.Clear();
            }

            return result;
        }

        /// <summary>
        /// ログリストが存在するかを返す
        /// </summary>
        /// <returns>存在ある場合はTrue</returns>
        public static bool IsExistsMessageLogList()
        {
            bool result = false;
            if (_messageLogList.Count > 0)
            {
                result = true;
            }

            return result;
        }

    }
}
