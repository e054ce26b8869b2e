/*
 * Is the XML root element GPPW3DeviceSetting, holding a file version, a DeviceSetting and a
 * ConnectInfoFromExternal, each mapped by XmlSerializer to a child element of the same name. The
 * constructor fills all three, so a new or deserialized instance starts with version 401 and fresh
 * sub-objects, which XML elements then replace.
 */
using System;
using System.Xml.Serialization;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    [XmlRoot("GPPW3DeviceSetting")]
    public class ExGPPW3SettingData
    {
        private DeviceSetting _deviceSetting;
        private ConnectInfoFromExternal _connectInfoFromExternal;

        [XmlElement(ElementName="FileVersion", Type=typeof(long))]
        public long FileVersion
        {
            get
            {
                return _lFileVersion;
            }
            set
            {
                if (value != _lFileVersion)
                {
                    _lFileVersion = value;
                }
            }
        }

        [XmlElement(ElementName="DeviceSetting",  Type=typeof(DeviceSetting))]
        public DeviceSetting DeviceSetting
        {
            get
            {
                return _deviceSetting;
            }
            set
            {
                if (value != _deviceSetting)
                {
                    _deviceSetting = value;
                }
            }
        }

        [XmlElement(ElementName="ConnectInfoFromExternal",  Type=typeof(ConnectInfoFromExternal))]
        public ConnectInfoFromExternal ConnectInfoFromExternal
        {
            get
            {
                return _connectInfoFromExternal;
            }
            set
            {
                if (value != _connectInfoFromExternal)
                {
                    _connectInfoFromExternal = value;
                }
            }
        }
        /// <summary>
        /// The long.MinValue initializer runs first, but the constructor always overwrites it with
        /// 401, so a document read without a FileVersion element reports 401.
        /// </summary>
        private long _lFileVersion = long.MinValue;

        public ExGPPW3SettingData()
        {
            _lFileVersion = 401L;
            _deviceSetting = new DeviceSetting();
            this.ConnectInfoFromExternal = new ConnectInfoFromExternal();
        }
    }
}
