/*
 * Turns a viewer version string into a hex code by keeping only its digits; SetHexVersion stores a
 * hex value directly.
 */
using IxleRio.Module.Common;
using System;
using System.Text.RegularExpressions;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class ViewerVersion
    {
        public ViewerVersion() { }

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
        /// ビューワバージョンの情報をHexに変換して返す
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        private string ConversionVersionToHexVersion(string version)
        {
            // Unlike the other converters, empty input throws instead of giving "0000".
            if (string.IsNullOrWhiteSpace(version))
                throw new ArgumentException("version is empty.");

            // 数値のみを抜き出し
            string numberOnly = Regex.Replace(version, @"[^0-9]", "");
            if(string.IsNullOrEmpty(numberOnly))
                throw new FormatException("数値部分が取得できません");

            // Example: "2.06G" keeps "206", giving 206 and then "00CE"; X4 is a minimum width, so
            // values above 0xFFFF print more digits.
            return int.Parse(numberOnly).ToString("X4");
        }
    }
}
