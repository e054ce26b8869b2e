/*
 * Represents one pickup entry loaded from its own data folder. The folder name becomes the Id, and
 * an information XML file inside it supplies the title, message and pickup type. All data is read
 * once in the constructor; after that the properties are plain settable fields, and
 * GetIndexHtmlFilePath points at the entry's index.html.
 */
using IxleRio.Module.XML.XMLStruct;
using System.IO;
using static IxleRio.Module.Common.CommonConst;

namespace IxleRio.Module.Picup
{
    /// <summary>
    /// ピックアップオブジェクト
    /// </summary>
    public class PicupItem
    {
        private string _id = string.Empty;
        private string _title = string.Empty;
        private string _message = string.Empty;
        private string _folderPath = string.Empty;
        private EnumPicupType _picupType = EnumPicupType.None;

        /// <summary>
        /// When the folder does not exist the constructor returns early, leaving every field at its
        /// initial value: empty strings, including FolderPath, and EnumPicupType.None.
        /// </summary>
        public PicupItem(string dataDirPath)
        {
            var dataDirInfo = new DirectoryInfo(dataDirPath);
            if (!dataDirInfo.Exists)
            {
                return;
            }

            _id = dataDirInfo.Name;

            foreach (var xmlFileInfo in dataDirInfo.GetFiles("*.xml"))
            {
                // The name match ignores case, so Infomation.XML is also accepted; if no such file
                // exists, the title, message and type keep their defaults.
                if (xmlFileInfo.Name.ToLower() == "infomation.xml")
                {
                    var editor = new PicupInformationStructEditor(xmlFileInfo.FullName);
                    var PicupInformationStruct = editor.GetPicupInformationStruct();
                    _title = PicupInformationStruct.Title;
                    _message = PicupInformationStruct.Message;
                    _picupType = (EnumPicupType)PicupInformationStruct.PicupType;
                }
            }

            _folderPath = dataDirInfo.FullName;
        }

        public string Id { get => _id; set => _id = value; }
        public string Title { get => _title; set => _title = value; }
        public string Message { get => _message; set => _message = value; }
        public string FolderPath { get => _folderPath; set => _folderPath = value; }
        public EnumPicupType PicupType { get => _picupType; set => _picupType = value; }

        /// <summary>
        /// With an empty FolderPath, Path.Combine yields just index.html, a path relative to the
        /// current directory.
        /// </summary>
        public string GetIndexHtmlFilePath()
        {
            return Path.Combine(_folderPath, "index.html");
        }
    }
}
