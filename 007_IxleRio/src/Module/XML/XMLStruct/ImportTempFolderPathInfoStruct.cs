/*
 * Keeps the per-user record of temporary folders made by imports, grouped by the id of the process
 * that made them. AddItem finds the group for the running process and adds the item to it. If
 * there is no such group, it first creates one stamped with the current process id, so each call
 * files the path under the process making it. The record serializes as item elements nested inside
 * process elements, and the editor class loads, prunes and saves it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.ProcessControl;
using IxleRio.Module.FilesAndDirectories;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// インポートで作成する一時作業フォルダのパスを記録するファイル(ユーザフォルダ配下に1ユーザにつき1つ作成)
    /// </summary>
    /// <remarks>データ例</remarks>
    /// <code language="XML">
    ///     <![CDATA[
    /// <?xml version="1.0" encoding="utf-8"?>
    /// <importTempFolderPathInfo xmlns="http://www.w3.org/2001/XMLSchema-instance">
    ///   <process processId="32148">
    ///     <item importTempFolderPath="C:\Users\user01\AppData\Local\tempExctrl\importtmp\VolumeTestData\VolumeTestData_{930f9620-b940-44bc-a516-660c1a833112}">
    ///     </item>
    ///     <item importTempFolderPath="C:\Users\user01\AppData\Local\tempExctrl\importtmp\VolumeTestData\VolumeTestData_{cb32b902-9e3f-451f-86b4-526796aa6185}">
    ///     </item>
    ///   </process>
    /// </importTempFolderPathInfo>
    /// ]]>
    /// </code>
    [XmlRoot("importTempFolderPathInfo")]
    public class ImportTempFolderPathInfoStruct : XmlBase
    {
        /// <summary>
        /// Changes only the in-memory record. The caller still has to save it through the editor
        /// for the new path to reach the file.
        /// </summary>
        public void AddItem(ImportTempFolderPathInfoItem addItem)
        {
            var currentProcessId = ProcessControl.ProcessControl.GetCurrentProcessID();
            var processItemIndex = GetProcessItemIndex(currentProcessId);
            if (processItemIndex == -1)
            {
                // プロセス要素が不足していたら、プロセス要素を新規作成する
                var newProcessItem = new ProcessItem().NewStruct();
                this.ProcessItem.Add(newProcessItem);
                this.ProcessItem[this.ProcessItem.Count - 1].Item.Add(addItem);
            }
            else
            {
                // プロセス要素が不足していなかったら、プロセス要素にアイテムを追加する。
                this.ProcessItem[processItemIndex].Item.Add(addItem);
            }
        }

        /// <summary>
        /// Linear scan that returns -1 when no group has the id. The loop does not stop at a match,
        /// so with duplicate ids the last matching index is returned.
        /// </summary>
        private int GetProcessItemIndex(int processId)
        {
            var index = -1;

            for (int i = 0; i < this.ProcessItem.Count; i++)
            {
                if (this.ProcessItem[i].ProcessId == processId)
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// プロセス要素のリスト
        /// </summary>
        [XmlElement("process")]
        public List<ProcessItem> ProcessItem { get; set; } = new List<ProcessItem>();
    }

    /// <summary>
    /// ImportTempFolderPathInfoStruct用  プロセス要素
    /// </summary>
    public class ProcessItem
    {
        /// <summary>
        /// プロセスID
        /// </summary>
        [XmlAttribute("processId")]
        public int ProcessId { get; set; }

        /// <summary>
        /// Factory called on a throwaway instance. The returned group gets the current process id
        /// and an empty item list, and the receiver itself is not changed.
        /// </summary>
        public ProcessItem NewStruct()
        {
            var newStruct = new ProcessItem();
            newStruct.ProcessId = ProcessControl.ProcessControl.GetCurrentProcessID();
            newStruct.Item = new List<ImportTempFolderPathInfoItem>();
            return newStruct;
        }

        /// <summary>
        /// Each entry becomes an item child of its process element.
        /// </summary>
        [XmlElement("item")]
        public List<ImportTempFolderPathInfoItem> Item { get; set; } = new List<ImportTempFolderPathInfoItem>();
    }

    /// <summary>
    /// ImportTempFolderPathInfoStruct用  アイテム要素
    /// </summary>
    public class ImportTempFolderPathInfoItem
    {
        /// <summary>
        /// インポートで作成された一時作業フォルダのパス
        /// </summary>
        [XmlAttribute("importTempFolderPath")]
        public string ImportTempFolderPath { get; set; }

        /// <summary>
        /// Factory that returns a fresh item holding the given path. The receiver is not modified.
        /// </summary>
        public ImportTempFolderPathInfoItem NewStruct(string importTempFolderPath)
        {
            var newStruct = new ImportTempFolderPathInfoItem();
            newStruct.ImportTempFolderPath = importTempFolderPath;
            return newStruct;
        }
    }
}
