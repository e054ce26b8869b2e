/*
 * Turns a Windows display version into a four-digit hex code; blank or unparsable input gives
 * "0000", and SetHexVersion stores a hex value directly.
 */
using System;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class OsUpdateVersion
    {
        public string Version { get; private set; }
        public string HexVersion { get; private set; }

        public void SetVersion(string version)
        {
            this.Version = version;
            HexVersion = this.ConversionVersionToHexVersion(this.Version);
        }

        public void SetHexVersion(string hexVersion)
        {
            this.HexVersion = hexVersion;
        }

        /// <summary>
        /// OS(Win)の更新バージョンをHexに変換して返す
        /// </summary>
        /// <param name="displayVersion"></param>
        /// <returns></returns>
        private string ConversionVersionToHexVersion(string displayVersion)
        {
            if (string.IsNullOrWhiteSpace(displayVersion))
                return "0000";

            // Each H becomes 0 before parsing, so "22H2" or "22h2" becomes 2202 and then "089A";
            // any other non-digit makes the parse fail.
            if (!int.TryParse(
                    displayVersion.Trim().ToUpper().Replace("H", "0"),
                    out var numeric))
                return "0000";

            return numeric.ToString("X4");
        }
    }
}
