/*
 * Shared helpers for the logging settings: the code page stored in the loaded project-file header,
 * the byte length of a string in that code page, and a check of the GXW3 version recorded in the
 * local-machine registry.
 */
using System;
using System.Text;
using Microsoft.Win32;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーション共通ユーティリティクラス
    /// </summary>
    public static class AppUtil
    {
        /// <summary>GXW3のインストール情報のレジストリキー</summary>
        private const string GXW3_REGISTRY_KEY = @"SOFTWARE\GXW3";
        /// <summary>GXW3のバージョンのレジストリ値名("major.minor")</summary>
        private const string GXW3_REGISTRY_VERSION = "Version";

        /// <summary>
        /// ロギング設定のコードページを取得する
        /// </summary>
        /// <returns>プロジェクトファイルヘッダのコードページ</returns>
        public static int GetLoggingSettingCodePage()
        {
            // Read through DataManager's shared instance on each call, so the result follows
            // whichever header is loaded.
            return DataManager.GetInstance().ProjectFileHeaderData.ICodePage;
        }

        /// <summary>
        /// ロギング設定のコードページでの文字列のバイト数を取得する
        /// </summary>
        /// <param name="text">文字列</param>
        /// <returns>バイト数</returns>
        public static int GetTextBytesLength(string text)
        {
            // The count can be larger than text.Length when a character takes more than one byte
            // in that code page.
            return Encoding.GetEncoding(GetLoggingSettingCodePage()).GetByteCount(text);
        }

        /// <summary>
        /// インストールされているGXW3が指定バージョン以上か否か
        /// </summary>
        /// <param name="major">メジャーバージョン</param>
        /// <param name="minor">マイナーバージョン</param>
        /// <returns>true:指定バージョン以上 false:未満または不明</returns>
        public static bool CheckRequiredGXW3Version(int major, int minor)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GXW3_REGISTRY_KEY))
            {
                // A missing key, a missing value, or a value that is not a string all end as
                // false.
                string version = (key == null) ? null : key.GetValue(GXW3_REGISTRY_VERSION) as string;
                if (string.IsNullOrEmpty(version))
                {
                    return false;
                }
                // "3.2" gives major 3 and minor 2; "3" leaves minor at 0; any parts after the
                // second are ignored.
                string[] parts = version.Split('.');
                int installedMajor;
                int installedMinor = 0;
                if (!int.TryParse(parts[0], out installedMajor) || (parts.Length > 1 && !int.TryParse(parts[1], out installedMinor)))
                {
                    return false;
                }
                // When asking for 3.1, an installed 3.2 or 4.0 gives true, and an installed 3.0 or
                // 2.9 gives false.
                return (installedMajor > major) || (installedMajor == major && installedMinor >= minor);
            }
        }
    }
}
