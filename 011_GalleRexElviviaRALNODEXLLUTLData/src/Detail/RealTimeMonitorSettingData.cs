/*
 * Holds the real time monitor settings as an XML document rooted at RealTimeMonitorSetting, with
 * the file version, device settings and external connection info each mapped to its own element.
 * The parameterless constructor fills in version 401 and new empty sub-objects. When reading,
 * XmlSerializer uses that constructor and then sets the properties from the file, so any element
 * missing from the file keeps those defaults.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// リアルタイムモニタ設定データクラス
    /// </summary>
    [System.Xml.Serialization.XmlRoot("RealTimeMonitorSetting")]
    public class RealTimeMonitorSettingData
    {
        #region フィールド

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        private long _lFileVersion = long.MinValue;

        /// <summary>
        /// デバイス指定情報
        /// </summary>
        private DeviceSetting _deviceSetting;

        /// <summary>
        /// GOTからの接続情報
        /// </summary>
        private ConnectInfoFromExternal _connectInfoFromExternal;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RealTimeMonitorSettingData()
        {
            // Replaces the field initializer's long.MinValue, so every constructed object,
            // including one being read from XML, starts at 401 before any stored version is
            // applied.
            this._lFileVersion = 401L;
            _deviceSetting = new DeviceSetting();
            // Set through the property rather than the field; because the field starts null, the
            // setter's inequality test passes and the new object is stored.
            ConnectInfoFromExternal = new ConnectInfoFromExternal();
        }

        #region プロパティ

        /// <summary>
        /// ファイルバージョン
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "FileVersion", Type = typeof(long))]
        public long FileVersion
        {
            get
            {
                return this._lFileVersion;
            }
            set
            {
                // Assigning only on a difference leaves the same stored value as a plain
                // assignment would.
                if (value != this._lFileVersion)
                {
                    this._lFileVersion = value;
                }
            }
        }

        /// <summary>
        /// デバイス指定情報
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "DeviceSetting", Type = typeof(DeviceSetting))]
        public DeviceSetting DeviceSetting
        {
            get
            {
                return _deviceSetting;
            }
            set
            {
                // The casts to object make this a reference comparison, so an equal but separate
                // object still replaces the current one, and null is accepted.
                if ((object)value != (object)this._deviceSetting)
                {
                    _deviceSetting = value;
                }
            }
        }

        /// <summary>
        /// GOTからの接続情報
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "ConnectInfoFromExternal", Type = typeof(ConnectInfoFromExternal))]
        public ConnectInfoFromExternal ConnectInfoFromExternal
        {
            get
            {
                return _connectInfoFromExternal;
            }
            set
            {
                if ((object)value != (object)this._connectInfoFromExternal)
                {
                    _connectInfoFromExternal = value;
                }
            }
        }

        #endregion
    }
}
