/*
 * One writer entry of an update-management file, serialized as attributes for MAC address, host,
 * user and update time.
 */
using System;
using System.Xml.Serialization;
using IxleRio.Module.Common;

namespace IxleRio.Module.XML.XMLStruct
{
    public class WriterItem
    {
        /// <summary>
        ///     Mac アドレス 属性
        /// </summary>
        [XmlAttribute("macAddress")]
        public string MacAddress { get; set; } = "";
        /// <summary>
        ///     Host 属性
        /// </summary>
        [XmlAttribute("host")]
        public string Host { get; set; } = "";
        /// <summary>
        ///     User 属性
        /// </summary>
        [XmlAttribute("user")]
        public string User { get; set; } = "";
        /// <summary>
        ///     Update 属性
        /// </summary>
        [XmlAttribute("update")]
        public long Update { get; set; }
        /// <summary>
        ///     現在の端末・ユーザー・時刻でライター情報を生成する
        /// </summary>
        /// <returns></returns>
        public WriterItem NewStruct()
        {
            // NewStruct ignores this instance's values and builds a new entry from the current MAC
            // address, Environment.MachineName, Environment.UserName and the current Unix time in
            // seconds. These three identity values are the ones IsOwnData compares.
            var updateManagementStruct = new WriterItem
            {
                MacAddress = IxleRioUtility.GetMacAddress(),
                Host = System.Environment.MachineName,
                User = System.Environment.UserName,
                Update = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds)
            };

            return updateManagementStruct;
        }
    }
}
