/*
 * Validates and normalises device strings and finds logging settings for the data manager.
 * CheckDevice reads the singleton's project file data to pick a checker for the CPU series, and
 * passes along whether the string is a local device: one whose text after the last '/' starts with
 * '#' and has more characters after it. For other series it fills DeviceInfo from
 * ConvertToEDevCodeFromString instead. GetProgramFileName and ToUpperDevice build on IsLocalDevice
 * to split off and keep the program-name prefix. Both index lookups scan the singleton's
 * LoggingSettingDataArray from index 0 and return the first match or -1.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// データマネージャクラス
    /// </summary>
    public partial class DataManager
    {
        #region 定数定義
        /// <summary>
        /// ローカルデバイス名の区切り(プログラム名/#デバイス)
        /// </summary>
        private const char LOCAL_DEVICE_PROGRAM_SEPARATOR = '/';
        /// <summary>
        /// ローカルデバイスの接頭辞
        /// </summary>
        private const char LOCAL_DEVICE_PREFIX = '#';

        /// <summary>
        /// ローカルデバイス変換テーブル(デバイスコード→デバイス名、番号書式)
        /// </summary>
        private static readonly SortedList<byte, ConvertDeviceNameInfo> mapLocalDeviceName = new SortedList<byte, ConvertDeviceNameInfo>
        {
            { 1, new ConvertDeviceNameInfo("M", "{0:D}") },
            { 5, new ConvertDeviceNameInfo("V", "{0:D}") },
            { 32, new ConvertDeviceNameInfo("D", "{0:D}") },
            { 64, new ConvertDeviceNameInfo("TC", "{0:D}") },
            { 65, new ConvertDeviceNameInfo("TS", "{0:D}") },
            { 66, new ConvertDeviceNameInfo("T", "{0:D}") },
            { 68, new ConvertDeviceNameInfo("CC", "{0:D}") },
            { 69, new ConvertDeviceNameInfo("CS", "{0:D}") },
            { 70, new ConvertDeviceNameInfo("C", "{0:D}") },
            { 72, new ConvertDeviceNameInfo("STC", "{0:D}") },
            { 73, new ConvertDeviceNameInfo("STS", "{0:D}") },
            { 74, new ConvertDeviceNameInfo("ST", "{0:D}") },
            { 80, new ConvertDeviceNameInfo("LTC", "{0:D}") },
            { 81, new ConvertDeviceNameInfo("LTS", "{0:D}") },
            { 82, new ConvertDeviceNameInfo("LT", "{0:D}") },
            { 84, new ConvertDeviceNameInfo("LCC", "{0:D}") },
            { 85, new ConvertDeviceNameInfo("LCS", "{0:D}") },
            { 86, new ConvertDeviceNameInfo("LC", "{0:D}") },
            { 88, new ConvertDeviceNameInfo("LSTC", "{0:D}") },
            { 89, new ConvertDeviceNameInfo("LSTS", "{0:D}") },
            { 90, new ConvertDeviceNameInfo("LST", "{0:D}") },
            { 96, new ConvertDeviceNameInfo("Z", "{0:D}") },
            { 98, new ConvertDeviceNameInfo("LZ", "{0:D}") },
        };

        /// <summary>
        /// ラベルチェック(ロー)で使用できるデータ形式
        /// </summary>
        private static readonly List<DataType> levelLowDataTypes = new List<DataType> { DataType.Bit, DataType.Word, DataType.DWord, DataType.Int, DataType.DInt };
        /// <summary>
        /// ラベルチェック(ミッド)で使用できるデータ形式
        /// </summary>
        private static readonly List<DataType> levelMidDataTypes = new List<DataType> { DataType.Bit, DataType.Word, DataType.DWord, DataType.Int, DataType.DInt, DataType.Real, DataType.DReal, DataType.String, DataType.Time };
        /// <summary>
        /// ラベルチェック(ハイ)で使用できるデータ形式
        /// </summary>
        private static readonly List<DataType> levelHighDataTypes = new List<DataType> { DataType.Bit, DataType.Word, DataType.DWord, DataType.Int, DataType.DInt };
        /// <summary>
        /// ラベルチェック(ロー/ハイ)で使用できるデータ形式(M2GCPU)
        /// </summary>
        private static readonly List<DataType> levelLowHighDataTypes_M2GCPU = new List<DataType> { DataType.Bit, DataType.Word, DataType.DWord, DataType.Int, DataType.DInt };
        #endregion

        /// <summary>
        /// デバイスチェック処理(プロジェクトのCPUシリーズ別)
        /// </summary>
        /// <param name="device">デバイス文字列</param>
        /// <param name="points">点数</param>
        /// <param name="mode">デバイスチェック区分</param>
        /// <param name="deviceEnd">エンドデバイス文字列（出力）</param>
        /// <param name="deviceInfo">デバイス情報（出力）</param>
        /// <returns>チェック結果</returns>
        public static DataManagerCheckResult CheckDevice(string device, int points, DeviceCheckMode mode, out string deviceEnd, out DeviceInfo deviceInfo)
        {
            // The series tests run in this order, and the first one that is true wins. The FX5CPU
            // checker is the only one of the four that is not given the local-device flag.
            ProjectFileData projectFileData = GetInstance().ProjectData.ProjectFileData;
            if (projectFileData.IsRCPU())
            {
                return CheckDevice_RCPU(device, points, mode, out deviceEnd, out deviceInfo, IsLocalDevice(device));
            }
            else if (projectFileData.IsM2GCPU())
            {
                return CheckDevice_M2GCPU(device, points, mode, out deviceEnd, out deviceInfo, IsLocalDevice(device));
            }
            else if (projectFileData.IsLHCPU())
            {
                return CheckDevice_LHCPU(device, points, mode, out deviceEnd, out deviceInfo, IsLocalDevice(device));
            }
            else if (projectFileData.IsFX5CPU())
            {
                return CheckDevice_FX5CPU(device, points, mode, out deviceEnd, out deviceInfo);
            }

            // デバイスチェックのないCPUシリーズ(Q/LCPU): デバイス情報は通信ライブラリのデバイスコード(EDeviceName)から
            deviceEnd = null;
            // In this fallback deviceEnd stays null and neither points nor mode is read, so no
            // range or mode check happens for these series.
            deviceInfo = new DeviceInfo();
            deviceInfo.StrDevice = device;
            DZClientlib.DZStruct.EDeviceName code = new DZClientlib.DZStruct.EDeviceName();
            // The code fields are copied only when the conversion returns 0. On any other return
            // DeviceInfo carries just StrDevice, yet the method still returns the same result as
            // on success.
            if (GetInstance().ConvertToEDevCodeFromString(device, ref code) == 0)
            {
                deviceInfo.IIntermediateCodeDevice = code.cDevCode;
                deviceInfo.IDeviceNo = code.wDevNo;
                deviceInfo.IDeviceModification = code.wDevMod;
                deviceInfo.IIntermediateCodeExtension = code.cExtCode;
                deviceInfo.IExtensionDeviceNo = code.wExtNo;
                deviceInfo.IExtensionModification = code.wExtMod;
                // ビット: M～DY(0xA8未満)、TC/TS/CC/CS/SC/SS、ワードのビット指定。桁指定(K)はワード
                bool bit = code.cDevCode < 0xA8 || (code.cDevCode >= 0xC0 && code.cDevCode <= 0xC7 && code.cDevCode != 0xC2 && code.cDevCode != 0xC5);
                // The conditional binds looser than ||, so the test reads (0x1000 set) or
                // (bit-class code and 0x2000 clear). Worked cases: code 0x90 with wDevMod 0x2000
                // gives Word; code 0xB4 with wDevMod 0x1000 gives Bit; code 0xC3 with wDevMod 0
                // gives Bit.
                deviceInfo.DeviceType = (code.wDevMod & 0x1000) != 0 || (bit && (code.wDevMod & 0x2000) == 0) ? DeviceType.Bit : DeviceType.Word;
            }
            // The result is built from error code (0, 0) on both paths, including when the
            // conversion failed.
            return new DataManagerCheckResult(new DeviceCheckError(new DataManagerErrorCode(0, 0)));
        }

        /// <summary>
        /// ローカルデバイス(プログラム名/#デバイス、#デバイス)かどうか
        /// </summary>
        /// <param name="device">デバイス文字列</param>
        /// <returns>ローカルデバイスの場合はtrue</returns>
        public static bool IsLocalDevice(string device)
        {
            // Null or empty is never local, which also keeps LastIndexOf from being called on
            // null.
            if (string.IsNullOrEmpty(device))
            {
                return false;
            }
            // When there is no '/', LastIndexOf gives -1, so Substring(0) keeps the whole string.
            // "MAIN/#D10" yields "#D10" and "#D10" stays "#D10", so both are local. A lone "#" is
            // not, because at least one character must follow the prefix. With "A/B/#M1" only the
            // part after the last '/' counts.
            int separator = device.LastIndexOf(LOCAL_DEVICE_PROGRAM_SEPARATOR);
            string localDevice = device.Substring(separator + 1);
            return localDevice.Length > 1 && localDevice[0] == LOCAL_DEVICE_PREFIX;
        }

        /// <summary>
        /// ローカルデバイスのプログラムファイル名を取得する
        /// </summary>
        /// <param name="device">デバイス文字列(プログラム名/#デバイス)</param>
        /// <param name="programFileName">プログラムファイル名（出力）</param>
        /// <returns>プログラム名付きのローカルデバイスの場合はtrue</returns>
        public static bool GetProgramFileName(string device, out string programFileName)
        {
            programFileName = string.Empty;
            // On every false return programFileName stays string.Empty, never null.
            if (!IsLocalDevice(device))
            {
                return false;
            }
            int separator = device.LastIndexOf(LOCAL_DEVICE_PROGRAM_SEPARATOR);
            // A separator at -1 (bare "#D10") or at 0 ("/#D10", an empty name) gives false. Only
            // non-empty text before the last '/' counts as a program name.
            if (separator <= 0)
            {
                return false;
            }
            // For example, "MAIN/#D10" gives "MAIN", and "A/B/#M1" gives "A/B".
            programFileName = device.Substring(0, separator);
            return true;
        }

        /// <summary>
        /// 半角英字のみを大文字にする(全角文字はそのまま)
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>変換後の文字列</returns>
        public static string ToUpperHalfWidthOnly(string text)
        {
            if (text == null)
            {
                return null;
            }
            // Only ASCII a to z move by the fixed 'a'-to-'A' offset. Every other character,
            // including full-width letters, passes through unchanged, unlike string.ToUpper, which
            // would also convert those.
            StringBuilder upper = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                upper.Append((c >= 'a' && c <= 'z') ? (char)(c - 'a' + 'A') : c);
            }
            return upper.ToString();
        }

        /// <summary>
        /// デバイス文字列を大文字に揃える(ローカルデバイスのプログラム名はそのまま)
        /// </summary>
        /// <param name="device">デバイス文字列</param>
        /// <returns>変換後のデバイス文字列</returns>
        public static string ToUpperDevice(string device)
        {
            string programFileName;
            // With a program name, only the part from the '/' onward is upper-cased: "main/#d10"
            // becomes "main/#D10". Any other string, including a bare local "#d10", is upper-cased
            // whole, and null comes back as null.
            if (GetProgramFileName(device, out programFileName))
            {
                return programFileName + device.Substring(programFileName.Length).ToUpper();
            }
            return (device == null) ? null : device.ToUpper();
        }

        /// <summary>
        /// 保存ファイル名からロギング設定のインデックスを取得する
        /// </summary>
        /// <param name="fileName">保存ファイル名</param>
        /// <returns>インデックス(該当なしは-1)</returns>
        public static int GetSettingIndexForFileName(string fileName)
        {
            // Null slots are skipped. The match uses ordinal string equality on
            // LoggingSaveData.StrFileName, so case matters. When file names repeat, the lowest
            // index wins.
            LoggingSettingData[] loggingSettingDataArray = GetInstance().SettingData.LoggingSettingDataArray;
            for (int i = 0; i < loggingSettingDataArray.Length; i++)
            {
                if (loggingSettingDataArray[i] != null && loggingSettingDataArray[i].LoggingSaveData.StrFileName == fileName)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// ロギング設定のインデックスを取得する
        /// </summary>
        /// <param name="loggingSettingData">ロギング設定</param>
        /// <returns>インデックス(該当なしは-1)</returns>
        public static int GetSettingIndexForLoggingSettingData(LoggingSettingData loggingSettingData)
        {
            LoggingSettingData[] loggingSettingDataArray = GetInstance().SettingData.LoggingSettingDataArray;
            for (int i = 0; i < loggingSettingDataArray.Length; i++)
            {
                // The reference test comes first, so the same instance is found without calling
                // Compare. Otherwise Compare decides equality, and the first equal slot wins.
                if (loggingSettingDataArray[i] != null &&
                    (ReferenceEquals(loggingSettingDataArray[i], loggingSettingData) || loggingSettingDataArray[i].Compare(loggingSettingData)))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// コールIDの領域が空(すべて0)かどうか
        /// </summary>
        /// <param name="container">コールIDの領域</param>
        /// <returns>空の場合はtrue</returns>
        public static bool IsEmptyContainer(byte[] container)
        {
            // Array.TrueForAll returns true for a zero-length array, so an empty container counts
            // as empty. A null container makes it throw ArgumentNullException.
            return Array.TrueForAll(container, b => b == 0);
        }
    }
}
