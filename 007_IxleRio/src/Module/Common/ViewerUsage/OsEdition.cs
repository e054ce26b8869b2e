/*
 * Maps an OS edition name to a four-digit hex code through a fixed table that ignores case;
 * unknown, empty or blank names give "0000". SetHexEdition stores a hex value directly.
 */
using System;
using System.Collections.Generic;

namespace IxleRio.Module.Common.ViewerUsage
{
    public class OsEdition
    {
        public string Edition { get; private set; }
        public string HexEdition { get; private set; }

        public void SetEdition(string edition)
        {
            this.Edition = edition;
            HexEdition = this.ConversionVersionToHexVersion(this.Edition);
        }

        public void SetHexEdition(string hexVersion)
        {
            this.HexEdition = hexVersion;
        }

        /// <summary>
        /// OSのエディション情報をそのままHexに変換して返す
        /// </summary>
        /// <param name="editionId"></param>
        /// <returns></returns>
        private string ConversionVersionToHexVersion(string editionId)
        {
            if (string.IsNullOrWhiteSpace(editionId))
                return "0000";

            int hex;
            // Example: "professional" matches "Professional", giving 72 and then "0048".
            if (EditionMap.TryGetValue(editionId, out hex))
            {
                return hex.ToString("X4");
            }

            return "0000";
        }

        /// <summary>
        /// Some names share a value, such as Core and Home (18) and Pro and Professional (72), so
        /// the code cannot be turned back into one exact name.
        /// </summary>
        private static readonly Dictionary<string, int> EditionMap =
            new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
            {
                {"Business", 6},
                {"Enterprise", 16},
                {"EnterpriseN", 160},
                {"Core", 18},
                {"Home", 18},
                {"HomePremium", 48},
                {"Professional", 72},
                {"Pro", 72},
                {"Education", 141},
                {"ServerDatacenter", 4},
                {"ServerStandard", 8},
                {"ServerStorage", 11},
            };
    }
}
