/*
 * Offers two forms of the usage report. Create gathers values into a ViewerUsageContext for
 * comma-joined text, and CreateHex joins fixed-width hex pieces from the ViewerUsage converters.
 * Both read the viewer settings and use the viewer version "2.06G" and an empty development
 * version, and Create also assigns and saves a UUID on first use.
 */
using System;
using System.Text.RegularExpressions;
using IxleRio.Module.Common.ViewerUsage;
using IxleRio.Module.WinOS;

namespace IxleRio.Module.Common
{
    public static class ViewerUsageContextFactory
    {
        public static ViewerUsageContext Create()
        {
            var viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);

            // ユーザーUUID
            var userUuid = viewerSetting.SystemSetting.Uuid;
            // A UUID is generated and saved only when the stored one is empty, so later calls
            // reuse the same value.
            if (string.IsNullOrEmpty(userUuid))
            {
                // The "D" format gives 36 characters with hyphens.
                userUuid = Guid.NewGuid().ToString("D");
                viewerSetting.SystemSetting.Uuid = userUuid;
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(viewerSetting);
            }

            // ビューワバージョン
            var viewerVersion = NormalizeViewerVersion("2.06G");

            // 開発バージョン
            var developVersion = NormalizeDevelopVersion("");

            // 言語コード
            var viewerLanguageCode =
                IxleRioUtility.ConvertLanguageCode(
                        IxleRioUtility.ConvertLanguageId(viewerSetting.SystemLanguage.Language))
                    .TrimStart('0');

            // DL方法(https)
            var isSecureDownload = viewerSetting.DownloadSetting.ProtocolSecure.IsSecure;

            // 共有機能有効化
            var isShareEnabled = viewerSetting.ShareSetting.IsShare;

            // OS情報
            var infoManager = new OSInfoManager();
            // Operating system values come from OSInfoManager.Get and are passed through
            // unchanged.
            var osInfo = infoManager.Get();

            return new ViewerUsageContext(
                userUuid,
                viewerVersion,
                developVersion,
                viewerLanguageCode,
                isSecureDownload,
                isShareEnabled,
                osInfo
            );
        }

        public static string CreateHex()
        {
            var viewerVersion = new ViewerVersion();
            // "2.06G" keeps its digits 206, giving "00CE".
            viewerVersion.SetVersion("2.06G");

            var developVersion = new DevelopVersion();
            // The empty string gives "0000".
            developVersion.SetVersion("");

            var viewerSettingInfo = new ViewerSettingInfo(InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false));
            var viewerSettingInfoHex = viewerSettingInfo.GetQueryStringHex();

            var osInfomationManager = new OSInfoManager();
            var osVersion = new OsVersion();
            osVersion.SetVersion(osInfomationManager.GetWindowsOsType());

            var osEdition = new OsEdition();
            osEdition.SetEdition(osInfomationManager.EditionName);

            var osUpdateVersion = new OsUpdateVersion();
            osUpdateVersion.SetVersion(osInfomationManager.DisplayVersion);

            var downloadInfoHex = DownloadInfo.GetInstance().GetUrlParamaterHex();

            // Each piece is four hex digits except the download part, which is ten, so with every
            // piece at minimum width the result is 34 digits, and a reader can split it by those
            // widths.
            return viewerVersion.HexVersion + developVersion.HexVersion + viewerSettingInfoHex + osVersion.HexVersion + osEdition.HexEdition + osUpdateVersion.HexVersion + downloadInfoHex;
        }

        private static string NormalizeViewerVersion(string viewerVersion)
        {
            if (string.IsNullOrWhiteSpace(viewerVersion))
                return "0";

            // Dots and then ASCII letters are removed, so "2.06G" becomes "206"; input left with
            // nothing gives "0".
            var normalized = viewerVersion.Replace(".", string.Empty);

            normalized = Regex.Replace(normalized, "[A-Za-z]", string.Empty);

            return string.IsNullOrEmpty(normalized) ? "0" : normalized;
        }

        private static string NormalizeDevelopVersion(string developVersion)
        {
            if (string.IsNullOrEmpty(developVersion))
                return "900";

            // Expects a hyphen-separated value and looks only at the part after the first hyphen;
            // no hyphen gives "900".
            var devParts = developVersion.Split('-');
            if (devParts.Length < 2)
                return "900";

            // Upper-cased first, so "x-h" gives "2"; any letter other than D, H or S gives "900".
            switch (devParts[1].ToUpperInvariant())
            {
                case "D":
                    return "1";
                case "H":
                    return "2";
                case "S":
                    return "3";
                default:
                    return "900";
            }
        }
    }
}
