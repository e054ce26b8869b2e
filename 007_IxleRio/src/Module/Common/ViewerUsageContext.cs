/*
 * Holds user, viewer and OS values fixed at construction. BuildQueryString joins them with commas
 * in a fixed order of eleven fields: the six leading values, with the two booleans as "1" or "0",
 * then five values from OSInfo.
 */
using System.Collections.Generic;
using System.Linq;
using IxleRio.Module.Common.ViewerUsage;
using IxleRio.Module.WinOS;

namespace IxleRio.Module.Common
{
    public class ViewerUsageContext
    {
        public ViewerUsageContext(
            string userUuid,
            string viewerVersion,
            string developVersion,
            string viewerLanguageCode,
            bool isSecureDownload,
            bool isShareEnabled,
            OSInfo osInfo)
        {
            UserUuid = userUuid;
            ViewerVersion = viewerVersion;
            DevelopVersion = developVersion;
            ViewerLanguageCode = viewerLanguageCode;
            IsSecureDownload = isSecureDownload;
            IsShareEnabled = isShareEnabled;
            OSInfo = osInfo;
        }

        public string UserUuid { get; }
        public string ViewerVersion { get; }
        public string DevelopVersion { get; }
        public string ViewerLanguageCode { get; }
        public bool IsSecureDownload { get; }
        public bool IsShareEnabled { get; }
        public OSInfo OSInfo { get; }

        public string BuildQueryString()
        {
            // Position is the only thing that identifies a field, so changing this order changes
            // what each field means to a reader of the string.
            var parts = new System.Collections.Generic.List<string>
            {
                UserUuid,
                ViewerVersion,
                DevelopVersion,
                ViewerLanguageCode,
                IsSecureDownload ? "1" : "0",
                IsShareEnabled ? "1" : "0",
                OSInfo.ProductName,
                OSInfo.Edition,
                OSInfo.DisplayVersion,
                OSInfo.UiLcid,
                OSInfo.GeoId
            };

            // string.Join turns null entries into empty fields, so the string always has eleven
            // fields.
            return string.Join(",", parts);
        }
    }
}
