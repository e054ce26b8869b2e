/*
 * Logging, time, language and string helpers shared across the application. The log methods find
 * the calling class and method by walking a fixed number of stack frames, which is why each is
 * marked NoInlining; the public wrappers route through WriteLog, so their depth must stay as it
 * is. Time helpers convert between DateTime and UNIX time in seconds or milliseconds, always
 * through UTC. Language helpers translate among country codes, four-digit hex language codes and
 * database IDs via LangidDict and FixLanguage, and feed GetLocalizedString for resource lookups.
 * The rest are small text and version helpers, including ConvertAlphabetToInt, which the version
 * comparison elsewhere in this class depends on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using IxleRio.Properties;

namespace IxleRio.Module.Common
{
    /// <summary>
    /// 共通ユーティリティ（ログ・時刻・言語・文字列）
    /// </summary>
    /// <remarks>
    /// ログのクラス名・メソッド名は呼び出し元のスタックフレームから取る（インライン化しない）。
    /// </remarks>
    public static partial class IxleRioUtility
    {
        #region ログ
        /// <summary>
        /// アプリケーションログを出力する
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteApplicationLog(string format, params object[] args)
        {
            WriteLog(CommonConstants.EnumLogType.LOG, format, args);
        }

        /// <summary>
        /// アプリケーションのエラーログを出力する
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteApplicationErrorLog(string format, params object[] args)
        {
            WriteLog(CommonConstants.EnumLogType.ERROR, format, args);
        }

        /// <summary>
        /// 操作のエラーログを出力する
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteOperationErrorLog(string format, params object[] args)
        {
            // Frame 1 is the method that called this one; its type and name are joined into a
            // single Type.Method string.
            StackFrame caller = new StackFrame(1);
            InstanceCommonModule.Logger.Operation(CommonConstants.EnumLogType.ERROR, "", GetCallerName(caller), FormatMessage(format, args));
        }

        /// <summary>
        /// SQLのエラーログを出力する
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSqlErrorLog(string format, params object[] args)
        {
            StackFrame caller = new StackFrame(1);
            MethodBase method = caller.GetMethod();
            // Unlike the operation log, type name and method name are passed as separate
            // arguments.
            InstanceCommonModule.Logger.Sql(CommonConstants.EnumLogType.ERROR, method?.DeclaringType?.Name ?? "", method?.Name ?? "", FormatMessage(format, args));
        }

        /// <summary>
        /// Frame 0 is WriteLog, frame 1 the public wrapper and frame 2 the code that called the
        /// wrapper; calling WriteLog directly, or inlining either method, would record the wrong
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteLog(CommonConstants.EnumLogType logType, string format, object[] args)
        {
            MethodBase method = new StackFrame(2).GetMethod();
            InstanceCommonModule.Logger.Application(logType, "", method?.DeclaringType?.Name ?? "", method?.Name ?? "", "", FormatMessage(format, args));
        }

        private static string GetCallerName(StackFrame frame)
        {
            MethodBase method = frame.GetMethod();
            // A null frame method gives an empty name instead of throwing.
            return method == null ? "" : method.DeclaringType?.Name + "." + method.Name;
        }

        private static string FormatMessage(string format, object[] args)
        {
            // With no arguments the format is returned as is, so a message containing literal
            // braces is not passed to string.Format.
            if (args == null || args.Length == 0)
            {
                return format;
            }
            // 書式に差し込み位置がなければ引数（例外メッセージなど）を後ろに付ける
            return format.Contains("{") ? string.Format(format, args) : format + " " + string.Join(" ", args);
        }
        #endregion

        #region 時刻
        /// <summary>
        /// UNIX時間の起点
        /// </summary>
        public static readonly DateTime UNIX_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 現在のUNIX時間を取得する
        /// </summary>
        public static long GetUnixTimeNow(CommonConstants.TimeScale timeScale)
        {
            // DateTime.Now is local time, but ToUnixTime converts to UTC first, so the result does
            // not depend on the time zone.
            return ToUnixTime(DateTime.Now, timeScale);
        }

        /// <summary>
        /// 現在のUNIX時間（ミリ秒）を16進数の文字列で取得する
        /// </summary>
        public static string GetUnixTimeHexNow()
        {
            // Upper-case hex without prefix, e.g. 1000 ms gives 3E8.
            return GetUnixTimeNow(CommonConstants.TimeScale.Milliseconds).ToString("X");
        }

        /// <summary>
        /// 日時をUNIX時間に変換する
        /// </summary>
        public static long ToUnixTime(DateTime dateTime, CommonConstants.TimeScale timeScale = CommonConstants.TimeScale.Seconds)
        {
            // ToUniversalTime treats an Unspecified kind as local time; the cast to long truncates
            // fractional seconds or milliseconds.
            TimeSpan elapsed = dateTime.ToUniversalTime() - UNIX_EPOCH;
            return timeScale == CommonConstants.TimeScale.Milliseconds ? (long)elapsed.TotalMilliseconds : (long)elapsed.TotalSeconds;
        }

        /// <summary>
        /// UNIX時間をローカル日時に変換する
        /// </summary>
        public static DateTime LocalTimeFromUnixTime(long unixTime, CommonConstants.TimeScale timeScale)
        {
            // Inverse of ToUnixTime: the offset is added to the UTC epoch and then shifted into
            // local time.
            DateTime utc = timeScale == CommonConstants.TimeScale.Milliseconds ? UNIX_EPOCH.AddMilliseconds(unixTime) : UNIX_EPOCH.AddSeconds(unixTime);
            return utc.ToLocalTime();
        }
        #endregion

        #region 言語
        /// <summary>
        /// 言語IDを言語コード（"0011"形式）に変換する
        /// </summary>
        public static string ConvertLanguageCode(CommonConst.EnumLanguageId languageId)
        {
            if (languageId == CommonConst.EnumLanguageId.Other)
            {
                return CommonConst.LangCodeF009_OtherLanguage;
            }
            // The enum value is written as four upper-case hex digits, e.g. 4 gives 0004.
            return ((int)languageId).ToString("X4");
        }

        /// <summary>
        /// 言語（国コード・言語コード・言語ID）を言語コード（"0011"形式）に変換する
        /// </summary>
        public static string ConvertLanguageCode(string language)
        {
            return ConvertLanguageCode(ConvertLanguageId(language));
        }

        /// <summary>
        /// 言語（国コード "ja"・言語コード "0011"・DBの言語ID "17"）を言語IDに変換する
        /// </summary>
        public static CommonConst.EnumLanguageId ConvertLanguageId(string language)
        {
            if (string.IsNullOrWhiteSpace(language))
            {
                return CommonConst.EnumLanguageId.Other;
            }
            language = language.Trim();
            // Underscores become hyphens and case is ignored, so zh_CN is looked up as zh-CN.
            string countryCode = CommonConstants.LangidDict.Keys.FirstOrDefault(key => string.Equals(key, language.Replace('_', '-'), StringComparison.OrdinalIgnoreCase));
            if (countryCode != null)
            {
                return CommonConst.FixLanguage(CommonConstants.LangidDict[countryCode]);
            }
            // Four-character input is tried as hex before decimal, so 0011 means 17; a value that
            // FixLanguage maps to Other falls through to the decimal parse below.
            if (language.Length == 4 && int.TryParse(language, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int code)
                && CommonConst.FixLanguage(code) != CommonConst.EnumLanguageId.Other)
            {
                return CommonConst.FixLanguage(code);
            }
            return ConvertLanguageCodeFromLanguageId(language);
        }

        /// <summary>
        /// DBの言語ID（MAN_LANGID）を言語IDに変換する
        /// </summary>
        public static CommonConst.EnumLanguageId ConvertLanguageCodeFromLanguageId(string languageId)
        {
            // 言語IDの値はEnumLanguageIdの値と同じ（17 = 0x0011 = Japanese, 4 = ChineseSimplified）
            if (int.TryParse(languageId, out int id))
            {
                return CommonConst.FixLanguage(id);
            }
            // Non-numeric input, such as an unknown country code, ends here as Other.
            return CommonConst.EnumLanguageId.Other;
        }

        /// <summary>
        /// 言語（MAN_LANG: jpn, eng, zho など）を文書の言語コード（jajp, en, zh_CN など）に変換する
        /// </summary>
        public static string ConvertToLanguageCodeFromCountryCode(string language)
        {
            // Trimming and lower-casing are used only for matching, e.g. " ENG " gives en.
            switch ((language ?? "").Trim().ToLowerInvariant())
            {
                case "jpn": case "ja": case "jajp": case "ja-jp": return "jajp";
                case "eng": case "en": return "en";
                case "deu": case "ger": case "de": return "de";
                case "ita": case "it": return "it";
                case "kor": case "ko": return "ko";
                case "zho": case "chi": case "zh-cn": case "zh_cn": return "zh_CN";
                case "zh-tw": case "zh_tw": return "zh_TW";
                // Unmatched input is returned in its original form, untrimmed and unchanged in
                // case, including null.
                default: return language;
            }
        }

        /// <summary>
        /// インストール時の言語（言語コード "0011" など）を国コード（ja など）に変換する
        /// </summary>
        public static string ConvertCountryCodeFromLanguageCode(string languageCode)
        {
            CommonConst.EnumLanguageId languageId = ConvertLanguageId(languageCode);
            // The first entry whose value maps to the same language wins, so enumeration order
            // decides when several codes share an ID.
            foreach (KeyValuePair<string, int> pair in CommonConstants.LangidDict)
            {
                if (CommonConst.FixLanguage(pair.Value) == languageId)
                {
                    return pair.Key;
                }
            }
            // Input matching no entry falls back to the English country code.
            return CommonConstants.CountryCode_English;
        }

        /// <summary>
        /// 指定言語のローカライズ文字列を取得する
        /// </summary>
        public static string GetLocalizedString(string key, CommonConst.EnumLanguageId languageId)
        {
            CultureInfo culture;
            try
            {
                // Round-trips the enum through the hex code to a country code so that CultureInfo
                // receives a name such as ja.
                culture = new CultureInfo(ConvertCountryCodeFromLanguageCode(ConvertLanguageCode(languageId)));
            }
            catch (CultureNotFoundException)
            {
                // An unknown culture name falls back to the invariant culture, which reads the
                // neutral resources.
                culture = CultureInfo.InvariantCulture;
            }
            // A missing resource key yields an empty string instead of null.
            return Resources.ResourceManager.GetString(key, culture) ?? "";
        }

        /// <summary>
        /// 文書種別の表示名を取得する
        /// </summary>
        public static string GetDocTypeName(CommonConst.EnumDocType docType, CommonConst.EnumLanguageId languageId)
        {
            // Each document type maps to its own resource key; types not listed give an empty
            // string.
            switch (docType)
            {
                case CommonConst.EnumDocType.manual: return GetLocalizedString("LBL_ZZ_G0001", languageId);
                case CommonConst.EnumDocType.technews: return GetLocalizedString("LBL_ZZ_G0002", languageId);
                case CommonConst.EnumDocType.catalog: return GetLocalizedString("LBL_ZZ_G0003", languageId);
                case CommonConst.EnumDocType.user: return GetLocalizedString("LBL_ZZ_G0004", languageId);
                case CommonConst.EnumDocType.techdata: return GetLocalizedString("LBL_ZZ_G0005", languageId);
                default: return "";
            }
        }
        #endregion

        #region 文字列
        /// <summary>
        /// 全角英数記号を半角に変換する
        /// </summary>
        public static string ConvertFullToHalfAlphanumericSymbols(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                // U+FF01 to U+FF5E sit exactly 0xFEE0 above ASCII U+0021 to U+007E, e.g.
                // full-width A (U+FF21) becomes A (U+0041).
                if (c >= '\uFF01' && c <= '\uFF5E')
                {
                    result.Append((char)(c - 0xFEE0));
                }
                else if (c == '\u3000')
                {
                    // The ideographic space maps to the ASCII space, which is outside the shifted
                    // range.
                    result.Append(' ');
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Each half-width character has its full-width counterpart at the same index in
        /// FullKatakana, so the two strings must stay equal in length and order.
        /// </summary>
        private const string HalfKatakana = "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟ";
        private const string FullKatakana = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";

        /// <summary>
        /// 半角カタカナを全角に変換する（濁点・半濁点は結合する）
        /// </summary>
        public static string ConvertHalfToFullKatakana(string text)
        {
            StringBuilder result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                // Characters not in the half-width table are copied unchanged.
                int index = HalfKatakana.IndexOf(text[i]);
                if (index < 0)
                {
                    result.Append(text[i]);
                    continue;
                }
                char full = FullKatakana[index];
                if (i + 1 < text.Length && (text[i + 1] == 'ﾞ' || text[i + 1] == 'ﾟ'))
                {
                    // The full-width base plus a combining voiced or semi-voiced mark is
                    // normalized to form C, e.g. ﾊ followed by ﾟ becomes パ.
                    string combined = (full.ToString() + (text[i + 1] == 'ﾞ' ? "\u3099" : "\u309A")).Normalize(NormalizationForm.FormC);
                    // Only if composition yields one character is the mark consumed; otherwise the
                    // base is appended and the mark is converted on its own in the next pass.
                    if (combined.Length == 1)
                    {
                        result.Append(combined);
                        i++;
                        continue;
                    }
                }
                result.Append(full);
            }
            return result.ToString();
        }

        /// <summary>
        /// Unicodeコードポイントの配列を文字列の配列に変換する
        /// </summary>
        public static string[] ConvertUnicodeCodePointsToStrings(int[] codePoints)
        {
            // Code points above U+FFFF become two-character surrogate pairs; char.ConvertFromUtf32
            // throws for surrogate values and values beyond U+10FFFF.
            return codePoints.Select(char.ConvertFromUtf32).ToArray();
        }

        /// <summary>
        /// 文字列のMD5ハッシュ値を16進数の文字列で取得する
        /// </summary>
        public static string TextToMD5HashCode(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                // The 16-byte hash is written as 32 lower-case hex digits.
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// 英字の版数（A, B, …, Z, AA, …）を数値に変換する
        /// </summary>
        public static int ConvertAlphabetToInt(string alphabet)
        {
            int result = 0;
            foreach (char c in (alphabet ?? "").Trim().ToUpperInvariant())
            {
                // Characters other than A to Z, such as digits or spaces, are skipped, so A1
                // counts as A; empty or null input gives 0.
                if (c < 'A' || c > 'Z')
                {
                    continue;
                }
                // Bijective base 26 with A as 1: Z is 26, AA is 26 + 1 = 27 and AB is 28, so
                // longer versions always rank above shorter ones.
                result = result * 26 + (c - 'A' + 1);
            }
            return result;
        }

        /// <summary>
        /// XML項目の一意なIDを生成する
        /// </summary>
        public static string CreateFid()
        {
            // D format gives 36 characters: 32 hex digits in lower case with hyphens.
            return Guid.NewGuid().ToString("D");
        }

        /// <summary>
        /// 値を範囲内に収める
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            // Math.Max is applied last, so if min exceeds max the result is min.
            return Math.Max(min, Math.Min(max, value));
        }

        /// <summary>
        /// 同じ値で初期化したリストを作成する
        /// </summary>
        public static List<bool> BoolListSetup(int count, bool value)
        {
            // A negative count makes Enumerable.Repeat throw ArgumentOutOfRangeException.
            return Enumerable.Repeat(value, count).ToList();
        }

        /// <summary>
        /// ナビIDから文書番号を取得する（ナビIDの先頭から最初の区切り文字まで）
        /// </summary>
        public static string GetDocumentNumberFromNaviId(string naviId)
        {
            if (string.IsNullOrEmpty(naviId))
            {
                return "";
            }
            // Cuts at the first of -, _, . or #, e.g. AB123-4 gives AB123; a separator in first
            // position gives an empty string.
            int index = naviId.IndexOfAny(new[] { '-', '_', '.', '#' });
            return index < 0 ? naviId : naviId.Substring(0, index);
        }

        /// <summary>
        /// ナビIDからPDFのページ番号を取得する（ナビIDの末尾の数字）
        /// </summary>
        public static string GetPdfPageNumber(string naviId)
        {
            // Collects the run of digits at the end, e.g. X-12 gives 12.
            string digits = new string((naviId ?? "").Reverse().TakeWhile(char.IsDigit).Reverse().ToArray());
            // Reparsing drops leading zeros, so 007 gives 7; no trailing digits, zero or a run too
            // long for int falls back to page 1.
            return int.TryParse(digits, out int page) && page > 0 ? page.ToString() : "1";
        }

        /// <summary>
        /// 表示用のソフトウェアバージョンを取得する
        /// </summary>
        public static string GetShowAppVersion()
        {
            // The two version parts are joined with no separator between them.
            return CommonConstants.AppSoftwareVersion + CommonConstants.AppDevelopVersion;
        }
        #endregion
    }
}
