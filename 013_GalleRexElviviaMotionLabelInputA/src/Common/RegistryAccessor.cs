/*
 * Reads and writes application settings in the Windows registry through Microsoft.Win32. Two
 * lookups read a string under HKEY_LOCAL_MACHINE. Unit type, protocol type, host address, timeout,
 * retry count and encoding are read and written under HKEY_CURRENT_USER. Each public getter goes
 * through GetRegValue, which throws when the key or value is absent; the getter catches that and
 * any other exception and returns a fixed fallback. Setters do not catch, so a failure to create
 * or write a key reaches the caller.
 */
using System;
using Microsoft.Win32;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// レジストリアクセスクラス
    /// </summary>
    public class RegistryAccessor
    {
        #region 定数
        /// <summary>レジストリパス(LCPULUTIL)</summary>
        protected const string REG_LCPULUTIL_APP_PATH = @"SOFTWARE\MELVIRIX\SWnDN-LLUTL";
        /// <summary>レジストリ名：File Location</summary>
        protected const string REG_NAME_FILE_LOCATION = @"File Location";
        /// <summary>レジストリ名：InstallPath</summary>
        protected const string REG_NAME_INSTALLPATH = @"InstallPath";


        /// <summary>レジストリパス(MELPRJ3&lt;-SIMIDX3).</summary>
        protected const string REG_VIEWER_TOP_PATH = @"SOFTWARE\MELVIRIX\SWnDNN-VIEWER";
        /// <summary>レジストリパス(GXW3)</summary>
        protected const string REG_GXW3_TOP_PATH = @"SOFTWARE\WOW6432Node\MELVIRIX\SWnDN-GPPW3";
        /// <summary>レジストリパス(CurrentVersion)</summary>
        protected const string REG_PATH_CURRENTVERSION = @"SOFTWARE\WOW6432Node\MELVIRIX\SWnDN-GPPW3\CurrentVersion";

        /// <summary>レジストリパス(MELPRJ3&lt;-SIMIDX3).</summary>
        protected const string REG_PATH_APP = @"SOFTWARE\MELVIRIX\SWnDNN-VIEWER\App";
        /// <summary>レジストリパス(R_SERIES_SETTING).</summary>
        protected const string REG_PATH_R_SERIES_SETTING = @"SOFTWARE\MELVIRIX\SWnDN-LLUTL\PC\RSeries";
        /// <summary>レジストリパス(Settings).</summary>
        protected const string REG_PATH_SETTINGS = @"SOFTWARE\MELVIRIX\SWnDN-LLUTL\Settings";

        /// <summary>レジストリ名：LanguageID.</summary>
        protected const string REG_NAME_LANGUAGEID = "LanguageID";
        /// <summary>レジストリ名：Encoding.</summary>
        protected const string REG_NAME_ENCODING = "Encoding";
        /// <summary>レジストリ名：UnitType.</summary>
        protected const string REG_NAME_UNIT_TYPE = "UnitType";
        /// <summary>レジストリ名：ProtcolType.</summary>
        protected const string REG_NAME_PROTCOL_TYPE = "ProtcolType";
        /// <summary>レジストリ名：HostAddress.</summary>
        protected const string REG_NAME_HOST_ADDRESS = "HostAddress";
        /// <summary>レジストリ名：Timeout.</summary>
        protected const string REG_NAME_TIMEOUT = "Timeout";
        /// <summary>レジストリ名：RetryCount.</summary>
        protected const string REG_NAME_RETRY_COUNT = "RetryCount";
        #endregion

        #region LCPULUTIL

        /// <summary>
        /// Viewerレジストリ参照
        /// </summary>
        /// <returns>Viewerパス</returns>
        public static string GetViewerPath()
        {
            try
            {
                // Reads the File Location value under the App key of LocalMachine. Any failure,
                // including a missing key, ends in the empty string below.
                return GetLocalMachineRegValueString(RegistryAccessor.REG_PATH_APP, RegistryAccessor.REG_NAME_FILE_LOCATION);
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// GX Works3 のインストールパスを参照する
        /// </summary>
        /// <returns>GX Works3 のインストールパス</returns>
        public static string GetGXW3Path()
        {
            try
            {
                // Same pattern for the InstallPath value under the CurrentVersion key. That path
                // names the WOW6432Node branch directly.
                return GetLocalMachineRegValueString(RegistryAccessor.REG_PATH_CURRENTVERSION, RegistryAccessor.REG_NAME_INSTALLPATH);
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// LocalMachine上に登録されているパスレジストリから指定したキー名のレジストリの値(文字列)を取得する
        /// </summary>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <returns>指定したキー名のレジストリの値(文字列)</returns>
        protected static string GetLocalMachineRegValueString(string regPath, string keyName)
        {
            // GetRegValue never returns null, so Convert.ToString yields the value's text; a DWORD
            // value comes back as decimal text.
            return Convert.ToString(GetRegValue(Registry.LocalMachine, regPath, keyName));
        }


        /// <summary>
        /// 引数のRegtistryKey経由で指定したキー名のレジストリの値を取得する
        /// </summary>
        /// <param name="regkey">アプリケーションのレジストリパス</param>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <returns>指定したキー名のレジストリの値(文字列)</returns>
        protected static object GetRegValue(Microsoft.Win32.RegistryKey regkey, string regPath, string keyName)
        {
            // Both a missing subkey and a missing value throw, and every caller in this class
            // turns that into a default value.
            object regValue = null;

            // OpenSubKey opens the key read-only, so this helper only reads the registry.
            Microsoft.Win32.RegistryKey regKey = regkey.OpenSubKey(regPath);
            if (regKey == null)
            {
                // 無い場合は　exception　を発行
                // なぜならばこのメソッドをコールするときには念入りに　登録されているのかチェックされているので
                throw new Exception("No value in registry.");
            }
            // GetValue returns null when no value with this name exists, and the check below turns
            // that null into an exception.
            regValue = regKey.GetValue(keyName);
            if (regValue == null)
            {
                // 無い場合は　exception　を発行
                // なぜならばこのメソッドをコールするときには念入りに　登録されているのかチェックされているので
                throw new Exception("No value in registry.");
            }
            // The value has already been read into regValue, so closing the key here does not
            // affect what is returned.
            regKey.Close();

            return regValue;
        }

        /// <summary>
        /// 引数のRegtistryKey経由で指定したキー名のレジストリの値を設定する
        /// </summary>
        /// <param name="regkey">アプリケーションのレジストリパス</param>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <param name="setValue">設定する値</param>
        /// <param name="regValKind">レジストリの値の種類を表す値</param>
        protected static void SetRegValue(Microsoft.Win32.RegistryKey regkey, string regPath, string keyName, object setValue, Microsoft.Win32.RegistryValueKind regValKind)
        {
            // CreateSubKey opens the key for writing and first creates it and any missing parents.
            // Setters therefore work even when nothing has been stored yet.
            Microsoft.Win32.RegistryKey regKey = regkey.CreateSubKey(regPath);
            // Overwrites any existing value of that name. regValKind fixes the stored type: DWord
            // for integers and String for text in this class.
            regKey.SetValue(keyName, setValue, regValKind);
            regKey.Close();
        }

        #endregion LCPULUTIL

        #region 環境設定情報の取得
        /// <summary>
        /// ユニットタイプ(UnitType)を取得します。
        /// </summary>
        /// <returns>保存したユニットタイプ値</returns>
        public static int GetUnitType()
        {
            try
            {
                // Convert.ToInt32 inside the helper throws on stored text that is not a number,
                // and the catch below covers that case too.
                return GetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_UNIT_TYPE);
            }
            catch
            {
            }
            // A missing key, a missing value or non-numeric content all lead to the fixed default
            // 4100.
            return 4100;
        }
        /// <summary>
        /// ユニットタイプ(UnitType)を設定します。
        /// </summary>
        /// <param name="unitType">ユニットタイプ値</param>
        public static void SetUnitType(int unitType)
        {
            // Writes a DWORD under the RSeries settings key of CurrentUser, creating the key if
            // needed. Exceptions propagate to the caller.
            SetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_UNIT_TYPE, unitType);
        }

        /// <summary>
        /// 通信プロトコル種別を取得します。
        /// </summary>
        /// <returns>保存した通信プロトコル種別値</returns>
        public static int GetProtcolType()
        {
            try
            {
                return GetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_PROTCOL_TYPE);
            }
            catch
            {
            }
            // Returns 0 when nothing usable is stored.
            return 0;
        }
        /// <summary>
        /// 通信プロトコル種別を設定します。
        /// </summary>
        /// <param name="protcolType">通信プロトコル種別値</param>
        public static void SetProtcolType(int protcolType)
        {
            // Stored the same way as the unit type: a DWORD under the same key, with exceptions
            // passed to the caller.
            SetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_PROTCOL_TYPE, protcolType);
        }

        /// <summary>
        /// ホストアドレスを取得します。
        /// </summary>
        /// <returns>保存したホストアドレス値</returns>
        public static string GetHostAddress()
        {
            try
            {
                // A value stored as a DWORD is returned as its decimal text rather than causing a
                // failure.
                return GetCurrentUserRegValueString(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_HOST_ADDRESS);
            }
            catch
            {
            }
            // Returns an empty string when the value cannot be read.
            return string.Empty;
        }
        /// <summary>
        /// ホストアドレスを設定します。
        /// </summary>
        /// <param name="hostAddress">ホストアドレス値</param>
        public static void SetHostAddress(string hostAddress)
        {
            // Written as a String value, so GetHostAddress reads back exactly this text.
            SetCurrentUserRegValueString(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_HOST_ADDRESS, hostAddress);
        }

        /// <summary>
        /// タイムアウトを取得します。
        /// </summary>
        /// <returns>保存したタイムアウト値</returns>
        public static int GetTimeout()
        {
            try
            {
                return GetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_TIMEOUT);
            }
            catch
            {
            }
            // Returns 30000 when the value cannot be read.
            return 30000;
        }
        /// <summary>
        /// タイムアウトを設定します。
        /// </summary>
        /// <param name="timeout">タイムアウト値</param>
        public static void SetTimeout(int timeout)
        {
            // Stored as a DWORD; GetTimeout reads it back through Convert.ToInt32.
            SetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_TIMEOUT, timeout);
        }

        /// <summary>
        /// リトライ回数を取得します。
        /// </summary>
        /// <returns>保存したリトライ回数値</returns>
        public static int GetRetryCount()
        {
            try
            {
                return GetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_RETRY_COUNT);
            }
            catch
            {
            }
            // Returns 5 when the value cannot be read. The stored DWORD comes back as an int, even
            // though the setter takes a ushort.
            return 5;
        }
        /// <summary>
        /// リトライ回数を設定します。
        /// </summary>
        /// <param name="retryCount">リトライ回数値</param>
        public static void SetRetryCount(ushort retryCount)
        {
            // The ushort widens implicitly to int, so any value from 0 to 65535 is stored
            // unchanged as a DWORD.
            SetCurrentUserRegValueDword(RegistryAccessor.REG_PATH_R_SERIES_SETTING, RegistryAccessor.REG_NAME_RETRY_COUNT, retryCount);
        }

        /// <summary>
        /// エンコードを取得します。
        /// </summary>
        /// <returns>保存したエンコード値</returns>
        public static string GetEncodingText()
        {
            string encodingText = string.Empty;
            try
            {
                // Unlike the other getters, this one reads from the Settings key rather than the
                // RSeries key.
                encodingText = GetCurrentUserRegValueString(RegistryAccessor.REG_PATH_SETTINGS, RegistryAccessor.REG_NAME_ENCODING);
            }
            catch
            {
                // Falls back to the text "default" instead of an empty string, so an empty result
                // means the stored value itself was empty.
                encodingText = "default";
            }
            return encodingText;
        }
        /// <summary>
        /// エンコードを設定します。
        /// </summary>
        /// <param name="encodingtxt">エンコード値</param>
        public static void SetEncodingText(string encodingtxt)
        {
            // Writes to the same Settings key that GetEncodingText reads, creating it when absent.
            SetCurrentUserRegValueString(RegistryAccessor.REG_PATH_SETTINGS, RegistryAccessor.REG_NAME_ENCODING, encodingtxt);
        }

        /// <summary>
        /// CurrentUser上に登録されているパスレジストリから指定したキー名のレジストリの値(整数)を取得する
        /// </summary>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <returns>指定したキー名のレジストリの値(整数)</returns>
        protected static int GetCurrentUserRegValueDword(string regPath, string keyName)
        {
            // Convert.ToInt32 takes a DWORD value directly and parses a string value as decimal
            // text. A QWORD beyond int range throws OverflowException, which the public getters
            // catch.
            return Convert.ToInt32(GetRegValue(Registry.CurrentUser, regPath, keyName));
        }

        /// <summary>
        /// CurrentUser上に登録されているパスレジストリから指定したキー名のレジストリの値(文字列)を取得する
        /// </summary>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <returns>指定したキー名のレジストリの値(文字列)</returns>
        protected static string GetCurrentUserRegValueString(string regPath, string keyName)
        {
            return Convert.ToString(GetRegValue(Registry.CurrentUser, regPath, keyName));
        }

        /// <summary>
        /// CurrentUser上に登録されているパスレジストリから指定したキー名のレジストリの値(整数)を設定する
        /// </summary>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <param name="setValue">レジストリにセットする値(整数)</param>
        protected static void SetCurrentUserRegValueDword(string regPath, string keyName, int setValue)
        {
            // Both setters share SetRegValue and differ only in the value kind they pass.
            SetRegValue(Registry.CurrentUser, regPath, keyName, setValue, Microsoft.Win32.RegistryValueKind.DWord);
        }

        /// <summary>
        /// CurrentUser上に登録されているパスレジストリから指定したキー名のレジストリの値(文字列)を設定する
        /// </summary>
        /// <param name="regPath">アプリケーションのレジストリパス</param>
        /// <param name="keyName">キー名</param>
        /// <param name="setValue">レジストリにセットする値(文字列)</param>
        protected static void SetCurrentUserRegValueString(string regPath, string keyName, string setValue)
        {
            SetRegValue(Registry.CurrentUser, regPath, keyName, setValue, Microsoft.Win32.RegistryValueKind.String);
        }
        #endregion
    }
}
