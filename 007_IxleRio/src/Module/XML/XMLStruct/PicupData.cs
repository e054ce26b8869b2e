/*
 * Reads a pickup record with a title, a message and a numeric type from an XML file given by path.
 * The editor reads the file once in its constructor, and GetPicupInformationStruct returns that
 * same held struct on every call. No method writes the record back.
 */
using IxleRio.Module.Common;
using System;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{

    [XmlRoot("PicupData")]

    public class PicupInformationStruct : XmlBase
    {
        /// <summary>
        /// Backs PicupType and stays 0 when the struct is created new, as it is after a failed
        /// load.
        /// </summary>
        private int _picupType;
        private string _title = string.Empty;
        private string _message = string.Empty;

        [XmlElement("Title")]
        public string Title
        {
            get => _title;
            set => _title = value;
        }

        [XmlElement("Message")]
        public string Message
        {
            get => _message;
            set => _message = value;
        }

        [XmlElement("PicupType")]
        public int PicupType
        {
            get => _picupType;
            set => _picupType = value;
        }
    }

    //PichUp情報クラス
    public class PicupInformationStructEditor
    {
        //Pichup情報構造体
        private PicupInformationStruct _info;

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="picupInformationXmlFilePath">Pichup情報XMLファイルのパス</param>
        public PicupInformationStructEditor(string picupInformationXmlFilePath)
        {
            _info = new PicupInformationStruct();
            try
            {
                // If deserializing fails, the error is logged and an empty struct is kept, with
                // empty Title and Message and PicupType 0.
                _info = (PicupInformationStruct)_info.DeserializeFromFile(picupInformationXmlFilePath);
            }
            catch (Exception ex)
            {
                string msg = "XmlBase.DeserializeFromFileでトライ失敗。" + "filePath: " + picupInformationXmlFilePath + " | e.Message: " + ex.Message;
                InstanceCommonModule.Logger.Application(CommonConstants.EnumLogType.ERROR, "", this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", msg, "", null);
                _info = new PicupInformationStruct();
            }
        }

        /// <summary>
        /// Pichup情報(Struct)を取得します。
        /// </summary>
        /// <returns>Pichup情報(Struct)</returns>
        public PicupInformationStruct GetPicupInformationStruct()
        {
            return _info;
        }
    }
}
