/*
 * Defines the XML shape of the user's download selection and an editor that reads and writes it as
 * one file in the current user's data folder. The selection holds a file id, checked languages, a
 * checked installer and checked document numbers. The user folder comes from the registry user
 * path code, and load and save build the same path, so both always refer to the same file. Loading
 * falls back to an empty selection when the file is missing or cannot be read. Saving reports
 * success as a boolean instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using IxleRio.Module.Common;
using IxleRio.Module.Registry;
using static IxleRio.Module.Common.CommonConst;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// SelectedDownloadのデータ構造体
    /// </summary>
    [XmlRoot("selectedDownloadItemStruct")]
    public class SelectedDownloadItemStruct : XmlBase
    {
        /// <summary>
        /// Fid
        /// </summary>
        [XmlAttribute("fid")]
        public string Fid { get; set; }

        /// <summary>
        /// チェックしたLangItem
        /// </summary>
        [XmlElement("checkedLangItem")]
        public List<CheckedLangItem> CheckedLangItemList { get; set; }

        /// <summary>
        /// アップデート用の実行ファイル
        /// </summary>
        [XmlAttribute("checkedInstaller")]
        public string CheckedInstaller { get; set; }

        /// <summary>
        /// チェックした文書ItemList
        /// </summary>
        [XmlElement("checkedDocumentTreeItem")]
        public List<CheckedDocumentTreeItem> CheckedDocumentTreeItemList { get; set; }

    }

    /// <summary>
    /// CheckedLangItem
    /// </summary>
    public class CheckedLangItem
    {
        /// <summary>
        /// 言語ID
        /// </summary>
        [XmlAttribute("langId")]
        public string LangID { get; set; }
    }

    /// <summary>
    /// CheckedDocumentTreeItem
    /// </summary>
    public class CheckedDocumentTreeItem
    {
        /// <summary>
        /// 資料番号
        /// </summary>
        [XmlAttribute("documentNo")]
        public string DocumentNo { get; set; }
    }

    /// <summary>
    /// SelectedDownloadItemStructの編集クラス
    /// </summary>
    public class SelectedDownloadItemStructEditor
    {
        /// <summary>
        /// selectedDownload.xmlを読み込む
        /// </summary>
        /// <returns>selectedDownload.xmlの読み込んだ情報</returns>
        public SelectedDownloadItemStruct LoadStruct()
        {
            // Starts as an empty selection, so the caller gets a usable object when the file is
            // missing or an error occurs.
            var result = new SelectedDownloadItemStruct();
            try {
                // The path is the local data folder, the users folder, the registry user path
                // code, then the selection file name; Save builds exactly the same path.
                var filePath = Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.UsersFolderName,
                    RegistryManager.GetUserPathCode(), CommonConstants.SelectedDownloadFileName);

                if(File.Exists(filePath)) {
                    result = result.DeserializeFromFile(filePath) as SelectedDownloadItemStruct;
                } else {
                    result = new SelectedDownloadItemStruct();
                }
            } catch(Exception e) {
                Console.WriteLine(e.Message);
                // Any failure, whether in the registry lookup, the path or the file read, gives an
                // empty selection instead of an exception.
                result = new SelectedDownloadItemStruct();
            }
            return result;
        }


        /// <summary>
        /// selectedDownload.xmlを書き込む
        /// </summary>
        /// <param name="saveData">selectedDownload.xmlに書き込む情報</param>
        /// <returns>書き込み成功時、true</returns>
        public bool Save(SelectedDownloadItemStruct saveData)
        {
            var result = false;
            try {
                // A null argument writes nothing and the method returns false.
                if(saveData != null) {
                    var filePath = Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.UsersFolderName,
                        RegistryManager.GetUserPathCode(), CommonConstants.SelectedDownloadFileName);

                    saveData.SerializeToFile(filePath);
                    // Set only after SerializeToFile returns, so an exception during the write
                    // leaves the result false.
                    result = true;
                }
            } catch(Exception e) {
                Console.WriteLine(e.Message);

                result = false;
            }

            return result;
        }
    }
}
