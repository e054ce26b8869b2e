/*
 * Reads the current culture's date and time formats once, caches patterns derived from them, and
 * uses them to turn DateTime values into display strings, with asterisk masks for unset values.
 * InitCultureInfo runs from the static constructor and again at the start of most getters and
 * formatters. It takes the short date pattern, short time pattern and time separator, builds a
 * 24-hour long time pattern and the masks from them, then sets a flag so later calls return at
 * once. Most formatters combine the cached pieces with invariant format info. The date-modified
 * variant renders with the current culture's format, and the XML variant uses a fixed,
 * culture-independent pattern.
 */
using System;
using System.Globalization;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common
{
    /// <summary>
    /// インテリジェント日付管理クラス
    /// </summary>
    public static class DateUtil
    {
        /// <summary>
        /// Culture-derived pieces written only by InitCultureInfo, which the static constructor
        /// runs before any member is used.
        /// </summary>
        private static string datePattern;
        private static string shortTimePattern;
        private static string longTimePattern;
        /// <summary>
        /// Appended after the long time pattern so times gain three fractional-second digits, e.g.
        /// 13:05:09.123.
        /// </summary>
        private const string millisecondPattern = ".fff";
        private static string invalidDateString;
        private static string invalidTimeString;
        /// <summary>
        /// Mask matching millisecondPattern character for character, used wherever that pattern
        /// would otherwise be shown.
        /// </summary>
        private const string invalidMillisecondString = ".***";
        private static string timeSeparator;

        /// <summary>
        /// Once true, InitCultureInfo returns immediately, so every later call keeps the values
        /// read at that point.
        /// </summary>
        private static bool IsInitialized = false;

        /// <summary>
        /// Pattern for values stored in XML; it has no leading zero on the hour and is always used
        /// with invariant info, so the stored text does not depend on the machine's culture.
        /// </summary>
        private static string dateTimePatternForXml = "yyyy/MM/dd H:mm:ss";

        #region プロパティ

        /// <summary>
        /// 日付書式を取得する
        /// </summary>
        public static string DatePattern
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                return datePattern;
            }
        }

        /// <summary>
        /// 日時書式取得
        /// </summary>
        public static string DateTimePattern
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                // Short date pattern plus the 24-hour long time pattern, e.g. "yyyy/MM/dd
                // HH:mm:ss" for a culture using those pieces.
                return datePattern + " " + longTimePattern;
            }
        }

        /// <summary>
        /// ミリ秒付日時書式取得
        /// </summary>
        public static string DateTimePatternWithMillisecond
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                return datePattern + " " + longTimePattern + millisecondPattern;
            }
        }

        /// <summary>
        /// 無効時刻書式取得
        /// </summary>
        public static string InvalidTimeString
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                return invalidTimeString;
            }
        }

        /// <summary>
        /// 無効時刻書式取得(ミリ秒付き)
        /// </summary>
        public static string InvalidTimeStringWithMillisecond
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                return invalidTimeString + invalidMillisecondString;
            }
        }

        /// <summary>
        /// 無効日時書式取得(表示用)(ミリ秒付き)
        /// </summary>
        public static string InvalidDateTimeStringWithMillisecond
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                return invalidDateString + " " + invalidTimeString + invalidMillisecondString;
            }
        }

        /// <summary>
        /// 時刻表示区切り文字取得
        /// </summary>
        public static string TimeSeparator
        {
            get
            {
                // initialize if it doesnt empty
                InitCultureInfo();

                return timeSeparator;
            }
        }

        /// <summary>
        /// XMLに記録するプロジェクトなどの日付の書式取得
        /// </summary>
        public static string DateTimePatternForXml
        {
            get { return dateTimePatternForXml; }
        }

        #endregion

        /// <summary>
        /// 静的初期化を行います。
        /// </summary>
        static DateUtil()
        {
            // Running the initialization here sets the fields before any static member is used,
            // including MakeDateTimeString's direct read of invalidDateString.
            InitCultureInfo();
        }

        /// <summary>
        /// クラスの初期化を行います。
        /// </summary>
        /// <remarks>
        /// 現在のOSのカルチャ情報を取得して時刻表示に関する情報を初期化します。<br />
        /// DateTimeFormatInfoによる日時関数は処理が非常に重く、処理時間のクリティカルになるので初期化処理を用意しています。
        /// </remarks>
        public static void InitCultureInfo()
        {
            if (!IsInitialized)
            {
                // Refreshes cached culture information so the lookup below reflects the current
                // settings.
                System.Globalization.CultureInfo.CurrentCulture.ClearCachedData();


                // Looks the culture up by the current culture's name and takes its date/time
                // format.
                System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = System.Globalization.CultureInfo.GetCultureInfo(System.Globalization.CultureInfo.CurrentCulture.ToString()).DateTimeFormat;

                // カルチャ変更可能性を踏まえて、カルチャ情報が変わったら更新
                if (dateTimeFormatInfo != null && (dateTimeFormatInfo.TimeSeparator != timeSeparator ||
                    dateTimeFormatInfo.ShortDatePattern != datePattern ||
                    dateTimeFormatInfo.ShortTimePattern != shortTimePattern))
                {
                    // All derived fields are rebuilt together when the separator or either pattern
                    // differs from the cached value; on the first call the fields are still null,
                    // so they get filled then.
                    timeSeparator = dateTimeFormatInfo.TimeSeparator;
                    datePattern = dateTimeFormatInfo.ShortDatePattern;
                    shortTimePattern = dateTimeFormatInfo.ShortTimePattern;

                    // Built from the separator alone as a 24-hour pattern, ignoring the culture's
                    // own time pattern: with ":" it is "HH:mm:ss".
                    longTimePattern = "HH" + timeSeparator + "mm" + timeSeparator + "ss";

                    invalidDateString = (datePattern.Replace('y', '*')).Replace('M', '*').Replace('d', '*');
                    // "HH:mm:ss" becomes "**:**:**".
                    invalidTimeString = (longTimePattern.Replace('H', '*')).Replace('m', '*').Replace('s', '*');
                }
                // Set even when the format was null or unchanged, so later calls skip the lookup.
                IsInitialized = true;
            }

        }

        /// <summary> 
        /// 時刻表示ボックス用の文字列を作成する
        /// </summary> 
        public static String MakeDateTimeString(DateTime dt)
        {
            // DateTime's default value (year 1, midnight) and that value one year later are both
            // treated as unset and shown as masks.
            if (dt == new DateTime() || dt == new DateTime().AddYears(1))
            {
                return invalidDateString + " " + DateUtil.InvalidTimeString;
            }
            try
            {
                // Cached culture-derived pattern, but invariant format info, so symbols such as
                // '/' and ':' in the pattern follow invariant rules.
                return dt.ToString(DateTimePattern, DateTimeFormatInfo.InvariantInfo);
            }
            catch
            {
                // If formatting throws, only the time mask is returned, without the date part.
                return DateUtil.InvalidTimeString;
            }
        }

        /// <summary>
        /// 表示ボックス用の文字列を作成する(ミリ秒付き)
        /// </summary>
        public static String MakeDateTimeStringWithMillisecond(DateTime dt)
        {
            if (dt == new DateTime() || dt == new DateTime().AddYears(1))
            {
                return DateUtil.InvalidDateTimeStringWithMillisecond;
            }
            try
            {
                return dt.ToString(DateTimePatternWithMillisecond, DateTimeFormatInfo.InvariantInfo);
            }
            catch
            {
                // Unlike MakeDateTimeString, a formatting failure here also yields the full date,
                // time and millisecond mask.
                return DateUtil.InvalidDateTimeStringWithMillisecond;
            }
        }

        /// <summary>
        /// 表示ボックス用の文字列を作成する(更新日時 短い日付を利用, 秒なし)
        /// </summary> 
        public static String MakeDateTimeStringForDateModified(DateTime dt)
        {
            // initialize if it empty
            InitCultureInfo();

            // Fetched fresh, so culture symbols in the output follow the current culture while the
            // pattern comes from the cached fields.
            System.Globalization.DateTimeFormatInfo dateTimeFormatInfo = System.Globalization.CultureInfo.GetCultureInfo(System.Globalization.CultureInfo.CurrentCulture.ToString()).DateTimeFormat;

            // カルチャ変更可能性を踏まえて、明示的にこの場で取得、設定
            string dtFormat = datePattern + " " + shortTimePattern;

            // Uses the short time pattern, so seconds are omitted from the result.
            return dt.ToString(dtFormat, dateTimeFormatInfo);
        }

        /// <summary>
        /// 時刻表示ボックス用の文字列を作成する
        /// </summary> 
        public static String MakeTimeString(DateTime dt)
        {
            // initialize if it empty
            InitCultureInfo();

            // Only the 24-hour time part, e.g. 13:05:09 when the separator is ":".
            return dt.ToString(longTimePattern, DateTimeFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// 時刻表示ボックス用の文字列を作成する
        /// </summary>
        /// <remarks>
        /// テーマファイル作成機能、テーマエディタ機能専用。<br />
        /// 上記以外は DateTime 表示する箇所では MakeDateTimeString を使って適切に表示すること。<br />
        /// テーマファイル、テーマエディタはあくまで内部的に、標準化した日時で管理するため、
        /// この機能を使い、例えファイルに表示しても、ファイルには参照されなく、標準化した日時で管理する。<br />
        /// 上記の特殊な部分に限り、この機能を使用し、標準化した日時でファイルに保存することを最重要として実装すること。
        /// </remarks>
        public static String MakeDateTimeStringForXml(DateTime dt)
        {
            // initialize if it empty
            InitCultureInfo();

            // The fixed pattern and invariant info make this output independent of the current
            // culture.
            return dt.ToString(dateTimePatternForXml, DateTimeFormatInfo.InvariantInfo);
        }
    }
}
