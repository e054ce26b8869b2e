/*
 * Turns a development version made of a letter plus digits into a four-digit hex code: D, H and S
 * add 1000, 2000 or 3000 to a three-digit number, Z gives 0, and empty input gives "0000".
 * SetHexVersion stores a hex value directly and leaves Version unchanged.
 */
using System;
using System.Text.RegularExpressions;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class DevelopVersion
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
        /// 開発バージョンのHex変換処理
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string ConversionVersionToHexVersion(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return 0.ToString("X4");

            // Trimmed and upper-cased so that a lowercase letter still matches; the first
            // character is taken as the letter.
            input = input.Trim().ToUpper();
            char prefix = input[0];
            // Non-digits after the letter are dropped and the digits are padded on the right to
            // three, so "D5" becomes 500, then 1500, then "05DC", and "D12" becomes 120, then
            // 1120, then "0460"; a lone letter gives 0, and four or more digits exceed 999 and
            // throw.
            int number = int.Parse(Regex.Replace(input.Substring(1), "[^0-9]", "").PadRight(3, '0'));
            
            if (number > 999)
                throw new ArgumentOutOfRangeException($"version({number})の数値が範囲外（0～999まで）");

            int reuslt;
            switch (prefix)
            {
                case 'D':
                    reuslt = 1000 + number;
                    break;
                case 'H':
                    reuslt = 2000 + number;
                    break;
                case 'S':
                    reuslt = 3000 + number;
                    break;
                case 'Z':
                    reuslt = 0;
                    break;
                default:
                    // Any letter other than D, H, S or Z throws instead of returning a code.
                    throw new ArgumentException("識別子は D,H,S,Z のいずれか");
            }

            return reuslt.ToString("X4");
        }
    }
}
