/*
 * Holds the application-wide default settings as mutable static fields, which setting classes such
 * as Theme and SystemFont copy in their constructors. Most fields are literal constants. FontName,
 * LocalDataBasePath and Language are instead computed by private helpers during type
 * initialization, so they reflect the OS culture, the installer's registry entry and the machine's
 * common data folder at the moment the type is first used. GetFontName lets callers recompute a
 * font for a chosen viewer language, and it shares the culture-to-font table in ExecGetFontName
 * with the startup path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using IxleRio.Module.Common;
using IxleRio.Module.Registry;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// DefaultValueを格納するクラス
    /// </summary>
    public class DefaultValue
    {
        /// <summary>
        /// アセンブリ
        /// </summary>
        public static string AssemblyVersion = "";

        /// <summary>
        /// テーマの名前
        /// </summary>
        public static string ThemeName = CommonConstants.ColorTheme.ColorTheme_Default.ToString();

        /// <summary>
        /// ホームボタン設定
        /// </summary>
        public static List<string> HomeButtonSettingOrderList = new List<string>()
        {
            CommonConstants.QAB_SearchDocumentButton,
            CommonConstants.QAB_DownloadButton,
            CommonConstants.QAB_DocumentAddButton,
            CommonConstants.QAB_ImportButton,
            CommonConstants.QAB_ExportButton,
            CommonConstants.QAB_DataShareButton,
            CommonConstants.QAB_OptionButton
        };

        /// <summary>
        /// QABの初期値
        /// </summary>
        public static List<string> BasicGroupOrderList = new List<string>()
        {
            CommonConstants.QAB_HomeButton,
            CommonConstants.QAB_SearchDocumentButton,
            CommonConstants.QAB_DownloadButton
        };
        /// <summary>
        /// Seven browse buttons followed by CommonConstants.QAB_None, eight entries in all; the
        /// trailing QAB_None is an ordinary list element to anything that iterates this list.
        /// </summary>
        public static List<string> BrowseGroupOrderList = new List<string>()
        {
            CommonConstants.QAB_PageResizeButton,
            CommonConstants.QAB_AddBookmarkButton,
            CommonConstants.QAB_AddNoteButton,
            CommonConstants.QAB_EnableNoteButton,
            CommonConstants.QAB_PrintingButton,
            CommonConstants.QAB_BootPdfReaderButton,
            CommonConstants.QAB_BrowseWindowSortButton,
            CommonConstants.QAB_None
        };

        /// <summary>
        /// 起動画面は「ホーム画面」か「前回終了時の画面」か
        /// </summary>
        public static bool IsHomeStart = true;

        /// <summary>
        /// コンバートツールで、PDF、MANUに対応している文書を表示するツールが入っていた時の初期値
        /// </summary>
        public static int ViewEmpfTool = 0;

        /// <summary>
        /// インフォメーションを常に表示するか
        /// </summary>
        public static bool IsInformation = true;

        /// <summary>
        /// 終了メッセージを表示するか
        /// </summary>
        public static bool IsExitMessage = true;

        /// <summary>
        /// PDF表示時に注意メッセージを表示するか
        /// </summary>
        public static bool IsPdfMessage = true;

        /// <summary>
        /// ダウンロード時の文書更新に関する案内メッセージを表示するか
        /// </summary>
        public static bool IsDocumentUpdateMessage = true;

        /// <summary>
        /// ダウンロード時にダウンロードトラブルシューティングを案内するメッセージを表示するか
        /// </summary>
        public static bool IsDownloadTroubleshootMessage = true;

        /// <summary>
        /// ユーザーを変更すると、登録したブックマーク、ノート、フォルダが閲覧できなくなるがよろしいでしょうか？
        /// </summary>
        public static bool IsSecure = true;

        /// <summary>
        /// autodist.xmlのバックグラウンドダウンロード
        /// </summary>
        public static bool IsBackgroundXmlDownload = false;

        /// <summary>
        /// データ共有を利用するか
        /// </summary>
        public static bool IsShare = false;

        /// <summary>
        /// 共有フォルダのパス
        /// </summary>
        public static string SharePath = "";

        /// <summary>
        /// ドキュメントを共有するか
        /// </summary>
        public static bool IsShareDocument = false;

        /// <summary>
        /// ブックマークを共有するか
        /// </summary>
        public static bool IsShareBookmark = false;

        /// <summary>
        /// ノートを共有するか
        /// </summary>
        public static bool IsShareNote = false;

        /// <summary>
        /// チェックを付けた検索対象を共有するか
        /// </summary>
        public static bool IsShareSearchTargetSaveList = false;

        /// <summary>
        /// あいまい検索用語を共有するか
        /// </summary>
        public static bool IsShareFuzzyTerm = false;

        /// <summary>
        /// 自動同期の種類
        /// </summary>
        public static string SyncType = CommonConstants.AutoSyncType_1Hour;

        /// <summary>
        /// 時間（自動同期する）
        /// </summary>
        public static float SyncTime = 1;

        /// <summary>
        /// 予測検索
        /// </summary>
        public static bool ShowSuggest = true;

        /// <summary>
        /// フォント名称
        /// </summary>
        public static string FontName = SetFontName();

        /// <summary>
        /// データベースの保存場所
        /// </summary>
        public static string LocalDataBasePath = SetLocalDataBasePath();

        /// <summary>
        /// 言語
        /// </summary>
        public static string Language = SetLanguage();

        /// <summary>
        /// メッセージの表示時間
        /// </summary>
        public static int DisplayTime = 0;

        /// <summary>
        /// ソフトウェアランセンスの受取・他の製品の更新情報
        /// </summary>
        public static bool IsSyriRiaUpdateInfomation = false;

        /// <summary>
        /// e-Manual Viewerのバージョンアップに関する案内
        /// </summary>
        public static bool IsSyriRiaIntroduction = false;

        /// <summary>
        /// 最新のマニュアル資料を削除と更新のご案内(特定保守モデル機を除く)
        /// </summary>
        public static bool IsDocumentationUpdates = false;

        /// <summary>
        /// 新製品に関する案内
        /// </summary>
        public static bool IsNewProductInfomation = false;

        /// <summary>
        /// 生産終了に関する案内
        /// </summary>
        public static bool IsEndOfProduction = false;

        /// <summary>
        /// 技術情報に関する案内
        /// </summary>
        public static bool IsTechnicalInformation = false;

        /// <summary>
        /// グラフィックス設定
        /// </summary>
        public static int GraphicRenderingMode = 1;

        /// <summary>
        /// データベースの保存場所
        /// </summary>
        /// <returns></returns>
        private static string SetLocalDataBasePath()
        {
            // CommonApplicationData is the machine-wide data folder rather than a per-user one, so
            // every user of the machine gets the same default database location.
            string commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // Path.Combine joins the fixed folder names in order beneath that folder; nothing here
            // creates the folders, so the returned path may not exist yet.
            return System.IO.Path.Combine(commonApplicationData, "ELVIVIA", "e-Manual Viewer", "e-Manual DataShare");
        }

        /// <summary>
        /// 文字の種類を変えるために言語判別 (OSの言語から)
        /// </summary>
        /// <returns></returns>
        private static string SetFontName()
        {
            // A culture name such as "ja-JP" splits into {"ja","JP"}, and only the language part
            // is used, plus the region part for Chinese. Because FontName is a static field
            // initializer, this reads the OS culture once, during type initialization.
            string[] osLanguage = System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');

            return ExecGetFontName(osLanguage);
        }

        /// <summary>
        /// OSの言語からフォント名を判定する
        /// </summary>
        /// <param name="viewerLanguage">Viewerの言語</param>
        /// <returns></returns>
        public static string GetFontName(string viewerLanguage)
        {
            // A viewer language such as "zh-TW" splits into {"zh","TW"} for the lookup below.
            string[] osLanguage = viewerLanguage.Split('-');

            // パラメータのviewerLanguageが""の場合はここにくる
            if (viewerLanguage == "")
            {
                // An empty string still splits into a single empty element, which would fall to
                // the default branch. Replacing it with the current OS culture gives the same font
                // as the FontName startup default.
                osLanguage = System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');
            }

            return ExecGetFontName(osLanguage);
        }

        /// <summary>
        /// Maps the language part to a UI font, and for Chinese also the region part. The OS type
        /// reported by IxleRioUtility.GetEnvironmentOsType selects older font families on Windows 8
        /// and Windows 7. Example: {"ja","JP"} on Windows 7 gives "Meiryo", and {"ja","JP"} on any
        /// type other than Windows 8 or 7 gives "Yu Gothic UI".
        /// </summary>
        private static string ExecGetFontName(string[] osLanguage)
        {
            string result = "";

            CommonConstants.WindowsOSType windowsOsType = IxleRioUtility.GetEnvironmentOsType();
            switch (osLanguage[0])
            {
                // German, Italian and English share one Latin UI font, with no OS-type variation.
                case "de":
                case "it":
                case "en":
                    result = "Segoe UI";
                    break;
                case "ja":
                    result = "Yu Gothic UI";
                    // The Windows 8 and Windows 7 checks are mutually exclusive, so each of those
                    // OS types ends on its own font and every other type keeps the first
                    // assignment.
                    if (windowsOsType == CommonConstants.WindowsOSType.Windows8)
                    {
                        result = "Meiryo UI";
                    }
                    if (windowsOsType == CommonConstants.WindowsOSType.Windows7)
                    {
                        result = "Meiryo";
                    }
                    break;
                case "ko":
                    result = "Malgun Gothic";
                    break;
                case "zh":
                    switch (osLanguage[1])
                    {
                        // CN shares its body with default, so zh-SG, zh-HK or any region other
                        // than TW gets the same font as zh-CN.
                        case "CN":
                        default:
                            result = "Microsoft YaHei UI";
                            if (windowsOsType == CommonConstants.WindowsOSType.Windows7)
                            {
                                result = "Microsoft YaHei";
                            }
                            break;
                        case "TW":
                            result = "Microsoft JhengHei UI";
                            if (windowsOsType == CommonConstants.WindowsOSType.Windows7)
                            {
                                result = "Microsoft JhengHei";
                            }
                            break;
                    }
                    break;
                default:
                    // Any other language takes the system menu font name from
                    // System.Drawing.SystemFonts, so unsupported cultures follow the OS font
                    // instead of a fixed choice.
                    result = SystemFonts.MenuFont.Name;
                    break;
            }

            return result;
        }

        /// <summary>
        /// 言語
        /// </summary>
        /// <returns></returns>
        private static string SetLanguage()
        {
            // The installer's language from the registry takes priority; the OS culture is
            // consulted only when that value is null, empty or whitespace.
            string result = "";

            // ビューワの言語判別(インストーラから)
            var installLang = RegistryManager.GetInstallLang();
            if(!string.IsNullOrWhiteSpace(installLang))
            {
                // インストール時の言語語句の設定
                result = IxleRioUtility.ConvertCountryCodeFromLanguageCode(installLang);
            }
            else
            {
                // ビューワの言語判別(OSから)(インストールしてない場合)
                string[] osLanguage = System.Globalization.CultureInfo.CurrentCulture.Name.Split('-');

                // Without an installer entry, only de, it, en, ja, ko and Chinese are kept, and
                // every other OS language falls back to "en". Example: fr-FR gives "en" and ko-KR
                // gives "ko".
                switch (osLanguage[0])
                {
                    case "de":
                        result = "de";
                        break;
                    case "it":
                        result = "it";
                        break;
                    case "en":
                        result = "en";
                        break;
                    case "ja":
                        result = "ja";
                        break;
                    case "ko":
                        result = "ko";
                        break;
                    case "zh":
                        // Chinese keeps its region so the result can distinguish zh-CN from zh-TW;
                        // any other region, for example zh-HK, is treated as zh-CN.
                        switch (osLanguage[1])
                        {
                            case "CN":
                                result = "zh-CN";
                                break;
                            case "TW":
                                result = "zh-TW";
                                break;
                            default:
                                result = "zh-CN";
                                break;
                        }
                        break;
                    default:
                        result = "en";
                        break;
                }
            }

            return result;
        }
    }
}
