/*
 * Reads Windows version details from the NT CurrentVersion registry key, plus the installed UI
 * culture and the current region. OSInfoManager fills its properties once in the constructor, and
 * GetWindowsOsType classifies the OS from those properties. Get instead rereads the registry on
 * every call through GetOSInfo. It returns an immutable OSInfo in which the product name is
 * reduced to its number and the edition is translated to a two-character code. Registry reads go
 * through SafeGet, so missing values and read errors become empty strings instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace IxleRio.Module.WinOS
{
    public class OSInfo
    {
        /// <summary>
        /// Null arguments become empty strings so readers never need null checks; RetrievedAt
        /// records the local time the snapshot was built.
        /// </summary>
        public OSInfo(string productName, string edition, string displayVersion, string uiLcid, string geoId)
        {
			ProductName = productName ?? string.Empty;
			Edition = edition ?? string.Empty;
			DisplayVersion = displayVersion ?? string.Empty;
			UiLcid = uiLcid ?? string.Empty;
			GeoId = geoId ?? string.Empty;
			RetrievedAt = DateTime.Now;
		}
		public string ProductName { get; }
		public string Edition { get; }
		public string DisplayVersion { get; }
		public string UiLcid { get; }
		public string GeoId { get; }
		public DateTime RetrievedAt { get; }
	}

	public class OSInfoManager
    {

        /// <summary>
        /// Overwritten by every Get call.
        /// </summary>
        private OSInfo? _cache;

        /// <summary>
        /// EditionCode is derived from the EditionName read just before it. DisplayVersion falls
        /// back to ReleaseId when the DisplayVersion value is absent.
        /// </summary>
        public OSInfoManager()
        {

			// OS情報を取得
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
			{
				// When the key cannot be opened the constructor returns here, and all properties
				// stay null.
				if (key == null)
					return;

				// 製品名
				ProductName = SafeGet(() => key.GetValue("ProductName")?.ToString());
				// ビルドID
				BuildId = SafeGet(() => key.GetValue("CurrentBuildNumber")?.ToString());
				// エディション名
				EditionName = SafeGet(() => key.GetValue("EditionID")?.ToString());
				// エディション番号
				EditionCode = SafeGet(() => GetEditionCode(EditionName));
				// 表示バージョン
				DisplayVersion = SafeGet(() => key.GetValue("DisplayVersion")?.ToString() ?? key.GetValue("ReleaseId")?.ToString());
				//UI LCID
				LCID = CultureInfo.InstalledUICulture.LCID.ToString();
				//GEO ID
				GeoId = RegionInfo.CurrentRegion.GeoId.ToString();
			}
		}

		/// <summary>
		/// 製品名
		/// </summary>
		public string ProductName { get; private set; }
		
		/// <summary>
		/// ビルドID
		/// </summary>
		public string BuildId { get; private set; }

		/// <summary>
		/// エディション名
		/// </summary>
		public string EditionName { get; private set; }

		/// <summary>
		/// エディション番号
		/// </summary>
		public string EditionCode { get; private set; }
		
		/// <summary>
		/// 表示バージョン
		/// </summary>
		public string DisplayVersion { get; private set; }
		
		/// <summary>
		/// UI LCID
		/// </summary>
		public string LCID { get; private set; }

		/// <summary>
		/// GEO ID
		/// </summary>
		public string GeoId { get; private set; }

		// === 取得 ===
		public OSInfo Get()
		{
			// Each call rebuilds the snapshot from the registry instead of returning the previous
			// one.
			_cache = LoadOSInfo();
			return _cache;
		}

		// Windowsのメジャーバージョンを判断
		public string GetWindowsOsType()
		{
			// A missing or non-numeric BuildId leaves buildVersion at 0, so only the product-name
			// checks below can match.
			int buildVersion;
			int.TryParse(BuildId, out buildVersion);

			//Windows Server の製品バージョンを判断
			if (ProductName.Contains("Server"))
			{
				// Server is tested first, so a server product name wins over any build number.
				return "Windows Server";
			}

			//Windows 11 の製品バージョンを判断
			if (buildVersion >= 22000) 
			{ 
				// For example, BuildId "22631" gives Windows11 and "19045" gives Windows10;
				// anything below 10240 falls through to the name checks.
				return "Windows11";
			}

			//Windows 10 の製品バージョンを判断
			if (buildVersion >= 10240)
			{
				return "Windows10";
			}

			//Windows 8.1 の製品バージョンを判断
			if (ProductName.Contains("Windows 8.1") == true)
			{
				// "Windows 8.1" must be tested before "Windows 8", because "Windows 8" is also a
				// substring of "Windows 8.1 Pro".
				return "Windows8.1";
			}

			//Windows 8の製品バージョンを判断
			if (ProductName.Contains("Windows 8") == true)
			{
				return "Windows8";
			}

			//Windows 7の製品バージョンを判断
			if (ProductName.Contains("Windows 7") == true)
			{
				return "Windows7";
			}

			// Returned when nothing matches, for example a build below 10240 whose name contains
			// none of 7, 8 or 8.1.
			return "上記以外のOS";
		}

		private OSInfo LoadOSInfo()
		{
			return GetOSInfo();
		}
	   
		// === OS情報の取得 ===
		private static OSInfo GetOSInfo()
		{
			// Unlike the constructor, a missing key here still yields an OSInfo, with empty
			// registry fields but real culture and region values.
			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
			{
				if (key == null)
					return CreateEmptyOSInfo();

				// 製品名
				var productName = SafeGet(() => NormalizeProductName(key.GetValue("ProductName")?.ToString()));

				// エディション番号
				var edition = SafeGet(() => GetEditionCode(key.GetValue("EditionID")?.ToString()));

				// 表示バージョン
				var displayVersion = SafeGet(() => key.GetValue("DisplayVersion")?.ToString() ?? key.GetValue("ReleaseId")?.ToString());

				// UI LCID
				var uiLcid = System.Globalization.CultureInfo.InstalledUICulture.LCID.ToString();
				// GEO ID
				var geoId = System.Globalization.RegionInfo.CurrentRegion.GeoId.ToString();

				return new OSInfo(productName, edition, displayVersion, uiLcid, geoId);
			}
		}

		// === 補助ロジック ===
		private static string NormalizeProductName(string? raw)
		{
			if (string.IsNullOrWhiteSpace(raw))
				return string.Empty;

			// Strips ASCII letters and whitespace and keeps digits and punctuation: "Windows 10
			// Pro" becomes "10" and then "10.0", while "Windows 8.1 Pro" becomes "8.1" and stays
			// that way.
			var digitsOnly = Regex.Replace(raw, @"[A-Za-z\s]", "");
			if (!digitsOnly.Contains("."))
				digitsOnly += ".0";
			return digitsOnly;
		}

		/// <summary>
		/// エディション名からエディション番号を取得
		/// </summary>
		private static string GetEditionCode(string? editionName)
		{
			// Blank names and names not in the map both yield an empty string. The map's
			// OrdinalIgnoreCase comparer makes "professional" match "Professional" and give "48".
			if (string.IsNullOrWhiteSpace(editionName))
				return string.Empty;

			// 大文字小文字を区別しない検索
			if (WindowsEditionCodeMap.TryGetValue(editionName, out var code))
				return code;

			return string.Empty;
		}

		private static OSInfo CreateEmptyOSInfo()
		{
			return new OSInfo(string.Empty, string.Empty, string.Empty, System.Globalization.CultureInfo.InstalledUICulture.LCID.ToString(), System.Globalization.RegionInfo.CurrentRegion.GeoId.ToString());
		}

		private static string SafeGet(Func<string?> getter)
		{
			// A null result and any exception from the getter both become an empty string, so one
			// failing registry value does not stop the others from being read.
			try { return getter() ?? string.Empty; }
			catch { return string.Empty; }
		}

		// エディション名とエディション番号の対応表
		private static readonly Dictionary<string, string> WindowsEditionCodeMap =
			new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
            // --- 主要 SKU ---
            ["Business"] = "06",          // Windows 10/11 Pro
            ["Enterprise"] = "10",          // Windows 10/11 Enterprise
            ["Home"] = "12",          // Windows 10/11 Home
            ["Home Premium"] = "30",          // Windows 7 Home Premium
            ["Datacenter Server"] = "04",          // Windows Server Datacenter
            ["Standard Server"] = "08",          // Windows Server Standard
            ["Storage Server"] = "0B",          // Windows Storage Server
            ["Pro"] = "48",          // Windows 10/11 Pro / Pro for Workstations
            ["Education"] = "8D",          // Windows 10/11 Education
            ["Enterprise N"] = "A0",          // “N” = メディア機能なしの Enterprise
            // --- レジストリ EditionID の表記 ---
            ["Core"] = "12",          // Windows 10/11 Home
            ["Professional"] = "48",          // Windows 10/11 Pro
            ["ServerDatacenter"] = "04",          // Windows Server Datacenter
            ["ServerStandard"] = "08",          // Windows Server Standard
            ["ServerStorage"] = "0B",          // Windows Storage Server
            ["HomePremium"] = "30",          // Windows 7 Home Premium
            ["EnterpriseN"] = "A0",          // “N” = メディア機能なしの Enterprise
        };

		/// <summary>
		/// Out-parameter variant: it sets "0.0" as the default for product and edition and empty
		/// strings for the rest, then overwrites them from the registry when the key opens. Its
		/// lookup table is a separate, case-sensitive dictionary. Each registry step runs in its
		/// own try, so a failure keeps whatever was assigned before it.
		/// </summary>
		private static void GetOSInfo(out string productName, out string edition, out string displayVersion, out string uiLcid, out string geoId)
		{
			// 製品バージョン
			productName = "0.0";

			// エディション
			edition = "0.0";

			// 表示バージョン
			displayVersion = "";

			// UI LCID 
			uiLcid = "";

			// GEO ID
			geoId = "";

			var services = new Dictionary<string, string>()
			{
				{"Business",           "06"},
				{"Enterprise",           "10"},
				{"Home",           "12"},
				{"Home Premium",         "30"},
				{"Datacenter Serve",           "04"},
				{"Standard Server",           "08"},
				{"Storage Server",           "0B"},
				{"Pro",              "48"},
				{"Education",              "8D"},
				{"Enterprise N",              "A0"}
			};

			using (var key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
			{
				// With no key, culture and region stay empty, because the method returns before
				// reading them.
				if (key == null)
					return;

				try
				{
					productName = key.GetValue("ProductName")?.ToString();
					String temp_ProductName = Regex.Replace(productName, "[A-Za-z\\s]", "");
					if (!temp_ProductName.Contains("."))
					{
						temp_ProductName += ".0";
					}
					productName = temp_ProductName;
				}
				catch (Exception ex)
				{
				}

				try
				{
					var EditionCode = key.GetValue("EditionID")?.ToString();
					// On a miss, TryGetValue sets edition to null, replacing the "0.0" default.
					services.TryGetValue(EditionCode, out edition);
				}
				catch (Exception ex)
				{
				}

				// DisplayVersion（なければReleaseId を参照）
				var dv = key.GetValue("DisplayVersion")?.ToString();
				// If both DisplayVersion and ReleaseId are absent, displayVersion ends up null.
				if (dv == null) dv = key.GetValue("ReleaseId")?.ToString();
				displayVersion = dv;

			}

			// UI LCID 
			uiLcid = System.Globalization.CultureInfo.InstalledUICulture.LCID.ToString();

			// GEO ID
			geoId = System.Globalization.RegionInfo.CurrentRegion.GeoId.ToString();

		}
	}
}
