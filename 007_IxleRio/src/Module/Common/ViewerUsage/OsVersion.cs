/*
 * Maps a Windows product name to a four-digit hex code. Server names give the four-digit year
 * starting with 20 found in them. Client names give 11, 10, 9 for 8.1, 8 or 7. Anything unmatched,
 * including a server name with no year, gives 0.
 */
using System;
using System.Text.RegularExpressions;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class OsVersion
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
        /// OS(Win)の情報をHexに変換して返す処理
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        private string ConversionVersionToHexVersion(string productName)
        {
            if (string.IsNullOrWhiteSpace(productName))
                return "0000";

            int reuslt = 0;

            // Windowsの場合
            string winProdName = productName.ToLower().Replace(" ", "");

            // Server版
            if (winProdName.Contains("server"))
            {
                // 西暦部分を抜き出す
                Match match = Regex.Match(productName, @"\b(20\d{2})\b");
                // Example: "Windows Server 2019 Standard" contains "server" and the year 2019,
                // giving "07E3".
                if (match.Success)
                {
                    reuslt = int.Parse(match.Value);
                }
            }
            // クライアント版
            else
            {
                if (winProdName.Contains("windows11"))
                {
                    reuslt = 11;
                }
                else if (winProdName.Contains("windows10"))
                {
                    reuslt = 10;
                }
                else if (winProdName.Contains("windows8.1"))
                {
                    reuslt = 9;
                }
                else if (winProdName.Contains("windows8"))
                {
                    reuslt = 8;
                }
                else if (winProdName.Contains("windows7"))
                {
                    reuslt = 7;
                }
            }

            return reuslt.ToString("X4");
        }
    }
}
