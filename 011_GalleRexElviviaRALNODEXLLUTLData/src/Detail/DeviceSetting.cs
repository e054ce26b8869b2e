/*
 * Holds the list of Device entries read from or written to XML. The XmlElement attribute makes
 * XmlSerializer write each Device as a repeated Device element directly inside the parent, with no
 * wrapper element for the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// デバイス情報保持クラス
    /// </summary>
    public class DeviceSetting
    {
        /// <summary>
        /// デバイスリスト
        /// </summary>
        private List<Device> _deviceList;

        /// <summary>
        /// デバイスリスト
        /// </summary>
        [XmlElement(ElementName = "Device", Type = typeof(Device))]
        public List<Device> DeviceList
        {
            set
            {
                if (value != _deviceList)
                {
                    this._deviceList = value;
                }
            }
            get
            {
                return this._deviceList;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSetting()
        {
            // The list starts empty rather than null, so callers can add entries right away.
            this._deviceList = new List<Device>();
        }
    }
}
