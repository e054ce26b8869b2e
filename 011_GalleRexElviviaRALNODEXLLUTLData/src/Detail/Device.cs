/*
 * Describes one device entry with a label name, device name and device type, which XmlSerializer
 * writes as attributes of its element. DeviceSetting holds a list of these. Each string starts
 * empty rather than null, and each setter stores the value only when it differs from the current
 * one.
 */
using System.Xml.Serialization;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// デバイス情報クラス
    /// </summary>
    public class Device
    {
        #region フィールド
        /// <summary>
        /// ラベル名
        /// </summary>
        private string _strLabelName = string.Empty;
        /// <summary>
        /// デバイス名
        /// </summary>
        private string _strDeviceName = string.Empty;
        /// <summary>
        /// デバイス種別
        /// </summary>
        private string _deviceType = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// ラベル名
        /// </summary>
        [XmlAttribute("LabelName")]
        public string LabelName
        {
            set
            {
                // The comparison is by string content and the result matches a plain assignment. A
                // null value is stored as null, and XmlSerializer leaves out a null attribute when
                // writing.
                if (value != this._strLabelName)
                {
                    this._strLabelName = value;
                }
            }
            get
            {
                return this._strLabelName;
            }
        }

        /// <summary>
        /// デバイス名
        /// </summary>
        [XmlAttribute("DeviceName")]
        public string DeviceName
        {
            set
            {
                if (value != this._strDeviceName)
                {
                    this._strDeviceName = value;
                }
            }
            get
            {
                return this._strDeviceName;
            }
        }

        /// <summary>
        /// デバイス種別
        /// </summary>
        [XmlAttribute("DeviceType")]
        public string DeviceType
        {
            set
            {
                if (value != this._deviceType)
                {
                    this._deviceType = value;
                }
            }
            get
            {
                return this._deviceType;
            }
        }
        #endregion
    }
}
