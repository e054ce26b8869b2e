/*
 * Records which documents are open in locked tabs by storing their document numbers in a per-user
 * TabLockInfo.xml. The editor is a single shared instance created on first use. Each call reads
 * the whole list from the file, changes it in memory and writes it back, so every add or delete is
 * a full load, change and save cycle. Adding skips numbers already stored, and removing the last
 * entry deletes the file. ClearTabLockInfo instead leaves a file with an empty list. Read errors
 * give an empty list, and write errors only print a console message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Media.Media3D;
using System.Xml;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using static IxleRio.Module.Common.CommonConst;
using System.Windows;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// TabLockInfo.xmlに該当する構造体クラス
    /// </summary>
    [XmlRoot("tabLockInfo")]
    public class TabLockInfoStruct : XmlBase
    {
        /// <summary>
        /// LockInfoリスト Lockされた文書の文書番号なので、ここに入っている文書はロックされている。
        /// </summary>
        [XmlElement("lockInfo")]
        public List<TabLockInfoStruct_LockInfo> LockInfoList { get; set; } = new List<TabLockInfoStruct_LockInfo>();
    }
    /// <summary>
    /// TabLockInfo.xmlのLockInfoに該当する
    /// </summary>
    public class TabLockInfoStruct_LockInfo
    {
        /// <summary>
        /// ロックされた資料の文書番号
        /// </summary>
        [XmlAttribute("documentNumber")]
        public string DocumentNumber { get; set; } = "";
    }
    /// <summary>
    /// TabLockInfoStructの処理クラス
    /// </summary>
    public class TabLockInfoStructEditor
    {
        /// <summary>
        /// TabLockInfoStructEditorのインスタンス
        /// </summary>
        private static TabLockInfoStructEditor s_TabLockInfoStructEditor = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private TabLockInfoStructEditor()
        {
        }

        /// <summary>
        /// インスタンスを取得する。
        /// </summary>
        /// <returns>取得したインスタンス</returns>
        public static TabLockInfoStructEditor GetInstance()
        {
            // The editor is created on the first call, and every later call returns the same
            // object.
            if (s_TabLockInfoStructEditor == null)
            {
                s_TabLockInfoStructEditor = new TabLockInfoStructEditor();
            }

            return s_TabLockInfoStructEditor;
        }

        /// <summary>
        /// 現在ロックしてる文書番号のリストを取得する。
        /// </summary>
        /// <returns>現在ロックしてる文書番号のリスト</returns>
        public TabLockInfoStruct LoadTabLockInfoStruct()
        {
            // An empty list is returned when the file does not exist.
            TabLockInfoStruct result = new TabLockInfoStruct();

            try
            {
                string readFilePath = GetFilePath();
                if (File.Exists(readFilePath))
                {
                    result = result.DeserializeFromFile(readFilePath) as TabLockInfoStruct;
                }
            }
            catch
            {
                // Any read or parse error is swallowed and gives an empty list, so callers treat a
                // damaged file as no locks at all.
                result = new TabLockInfoStruct();
            }

            return result;
        }

        /// <summary>
        /// 文書ロック情報を文書番号のリストをユーザーフォルダに保存する。
        /// </summary>
        private void SaveTabLockInfoStruct(TabLockInfoStruct saveTabLockInfoStruct)
        {
            // Save errors are only printed to the console; the caller cannot tell that the file
            // was left unchanged.
            try
            {
                string saveFilePath = GetFilePath();

                // ファイルを保存する
                saveTabLockInfoStruct.SerializeToFile(saveFilePath);
            }
            catch(Exception e)
            {
                Console.WriteLine("ex: " + e.Message);
            }
            
        }

        /// <summary>
        /// 資料を開くとき、開く資料の文書番号をユーザーフォルダに保存する。
        /// </summary>
        /// <param name="documentNumbers">開く資料の文書番号</param>
        public void AddTabLockInfos(string[] documentNumbers)
        {
            TabLockInfoStruct currentTabLockInfoStruct = LoadTabLockInfoStruct();

            // Each number is checked against the list as it grows, so duplicates inside the same
            // array are dropped too; e.g. stored ["B"] with input ["A","B","A"] ends as ["B","A"].
            for (int i = 0; i < documentNumbers.Length; i++)
            {
                string addedLockInfo = documentNumbers[i];
                bool isExisted = false;
                foreach (TabLockInfoStruct_LockInfo lockedDocument in currentTabLockInfoStruct.LockInfoList)
                {
                    if (lockedDocument.DocumentNumber == addedLockInfo)
                    {
                        isExisted = true;

                        // 既に保存されている資料番号と等しかったら、foreachのループから抜け出す。
                        break;
                    }
                }

                if (!isExisted)
                {
                    TabLockInfoStruct_LockInfo newTabLockInfoStruct_LockInfo = new TabLockInfoStruct_LockInfo();
                    newTabLockInfoStruct_LockInfo.DocumentNumber = addedLockInfo;
                    currentTabLockInfoStruct.LockInfoList.Add(newTabLockInfoStruct_LockInfo);
                }
            }

            // Saves after the loop even when no new number was added.
            SaveTabLockInfoStruct(currentTabLockInfoStruct);
        }

        /// <summary>
        /// 資料を開くとき、開く資料の文書番号をユーザーフォルダに保存する。
        /// </summary>
        /// <param name="documentNumber">開く資料の文書番号</param>
        public void AddTabLockInfo(string documentNumber)
        {
            TabLockInfoStruct currentTabLockInfoStruct = LoadTabLockInfoStruct();

            bool isExisted = false;
            foreach (TabLockInfoStruct_LockInfo lockedDocument in currentTabLockInfoStruct.LockInfoList)
            {
                if (lockedDocument.DocumentNumber == documentNumber)
                {
                    isExisted = true;

                    // 既に保存されている資料番号と等しかったら、foreachのループから抜け出す。
                    break;
                }
            }

            // Unlike the array overload, this one rewrites the file only when the number was
            // actually new.
            if (!isExisted)
            {
                TabLockInfoStruct_LockInfo newTabLockInfoStruct_LockInfo = new TabLockInfoStruct_LockInfo();
                newTabLockInfoStruct_LockInfo.DocumentNumber = documentNumber;
                currentTabLockInfoStruct.LockInfoList.Add(newTabLockInfoStruct_LockInfo);

                SaveTabLockInfoStruct(currentTabLockInfoStruct);
            }
        }

        /// <summary>
        /// ロックした文書は閉じるとき、リストから閉じられた文書のロック情報を削除する(ファイルの保存情報)。
        /// </summary>
        /// <param name="documentNumber">閉じられた文書の文書番号</param>
        public void DeleteTabLockInfo(string documentNumber)
        {
            TabLockInfoStruct currentTabLockInfoStruct = LoadTabLockInfoStruct();
            int index = -1;
            // The loop runs to the end without breaking, so when a number is stored more than
            // once, only its last occurrence is removed.
            for (int i = 0; i < currentTabLockInfoStruct.LockInfoList.Count; i++)
            {
                if (currentTabLockInfoStruct.LockInfoList[i].DocumentNumber == documentNumber)
                {
                    index = i;
                }
            }

            if(index != -1)
            {
                currentTabLockInfoStruct.LockInfoList.RemoveAt(index);

                // An emptied list deletes the file rather than saving an empty list; a later load
                // then finds no file and still returns an empty list.
                if (currentTabLockInfoStruct.LockInfoList.Count == 0)
                {
                    DeleteTabLockInfoFile();
                }
                else
                {
                    SaveTabLockInfoStruct(currentTabLockInfoStruct);
                }
            }
        }

        /// <summary>
        /// 次回に立ち上がる時、保存したファイル内容をデフォルトにする。
        /// </summary>
        public void ClearTabLockInfo()
        {
            // Writes a file that holds an empty list, whereas DeleteTabLockInfoFile removes the
            // file altogether.
            SaveTabLockInfoStruct(new TabLockInfoStruct());
        }


        /// <summary>
        /// ロック情報を記述したファイルを削除する。
        /// </summary>
        public void DeleteTabLockInfoFile()
        {
            IxleRio.Module.FilesAndDirectories.OperateFolder.DeleteFile(GetFilePath(), true);
        }

        /// <summary>
        /// TabLockInfoの保存するのパスを取得する。
        /// </summary>
        /// <returns>TabLockInfoの保存するのパス</returns>
        private string GetFilePath()
        {
            // The file sits directly in the local user folder under the fixed name
            // TabLockInfo.xml; load, save and delete all use this path.
            string resultPath = Path.Combine(IxleRioUtility.GetLocalUserFolderPath(), "TabLockInfo.xml");
            return resultPath;
        }
    }
}
