/*
 * Collects the program's shared constants: folder paths worked out once when the type is first
 * used, language codes and enums, download list addresses, file names and extensions, and the
 * enums for document kinds and for registration, download and deployment states. The path fields
 * are static readonly values chained through Path.Combine, and some are built from earlier ones.
 * Their order in the source must be kept, because field initializers run in declaration order and
 * an earlier reference to an unset field would pass null to Path.Combine, which throws. Most paths
 * sit under the machine-wide common application data folder, but the last one uses the per-user
 * local application data folder. FixLanguage is the only method, and it maps a raw integer onto
 * EnumLanguageId.
 */
using System;
using System.IO;

namespace IxleRio.Module.Common
{
    /// <summary>
    /// 定数を集約したクラス
    /// </summary>
    public class CommonConst
    {
        #region パス定数
        /// <summary>
        /// 個別領域へのパス
        /// </summary>
        public static readonly string cnsFolderExclusive = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), CommonConstants.ElviviaFolderName, CommonConstants.EManualViewerFolderName);

        /// <summary>
        /// 一時作業フォルダへのパス
        /// </summary>
        public static readonly string cnsFolderTempWork = Path.Combine(cnsFolderExclusive, CommonConstants.UsersFolderName, CommonConstants.RegepubFolderName);

        /// <summary>
        /// ソフトウェア配布先フォルダへのパス
        /// </summary>
        public static readonly string cnsSoftwareFolderTempWork = Path.Combine(cnsFolderExclusive, CommonConstants.UpdateFolderName);

        /// <summary>
        /// ダウンロードフォルダへのパス
        /// </summary>
        public static readonly string cnsFolderDownload = Path.Combine(cnsFolderExclusive, CommonConstants.DownloadFolderName);

        /// <summary>
        /// 一時ダウンロードフォルダへのパス
        /// </summary>
        public static readonly string cnsFolderTempDownload = Path.Combine(cnsFolderDownload, CommonConstants.TempFolderName);

        /// <summary>
        /// コールポ共通フォルダへのパス
        /// </summary>
        public static readonly string cnsFolderCorpo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), CommonConstants.CorpoFolderName);

        #endregion


        #region 言語ＩＤ定数
        /// <summary>
        /// Four-character language codes kept as strings; each spells the same digits as the hex
        /// value of the matching EnumLanguageId member, so "0404" lines up with 0x0404 and "0010"
        /// with 0x0010, which is 16 in decimal, not 10.
        /// </summary>
        public const string LangCode0009_English = "0009";

        public const string LangCode0007_German = "0007";

        public const string LangCode0010_Italian = "0010";

        public const string LangCode0004_ChineseSimplified = "0004";

        public const string LangCode0404_ChineseTraditional = "0404";

        public const string LangCode0012_Korean = "0012";

        public const string LangCode0011_Japanese = "0011";

        /// <summary>
        /// Code for languages outside the seven above; it has no same-digit counterpart in
        /// EnumLanguageId, whose catch-all member is Other with value -1.
        /// </summary>
        public const string LangCodeF009_OtherLanguage = "F009";
        #endregion


        #region 言語ＩＤ定義列挙子
        /// <summary>
        /// 言語ＩＤ定義列挙子
        /// </summary>
        public enum EnumLanguageId
        {
            /// <summary>
            /// Values are written in hex, so as plain integers Italian is 16 and ChineseTraditional
            /// is 1028; FixLanguage tests an incoming integer against exactly these values.
            /// </summary>
            German = 0x0007,
            English = 0x0009,
            Italian = 0x0010,
            Japanese = 0x0011,
            Korea = 0x0012,
            ChineseSimplified = 0x0004,
            ChineseTraditional = 0x0404,
            /// <summary>
            /// All (0) and Other (-1) are both defined members, so FixLanguage returns them
            /// unchanged when given 0 or -1 instead of reaching its fallback.
            /// </summary>
            All = 0x0000,
            Other = -1
        }
        #endregion

        #region 言語ＩＤ定義列挙子
        /// <summary>
        /// 言語ＩＤ定義列挙子
        /// </summary>
        public enum EnumOtherLanguageId
        {
            /// <summary>
            /// None of these values coincide with an EnumLanguageId value, and FixLanguage does not
            /// consult this enum, so passing any of them there yields Other.
            /// </summary>
            Catalonia = 0x03,       // カタロニア語
            Denmark = 0x06,         // デンマーク語
            Spain = 0x0a,           // スペイン語
            Finland = 0x0b,         // フィンランド語
            France = 0x0c,          // フランス語 
            Iceland = 0x0f,         // アイスランド語
            Netherlands = 0x13,     // オランダ語
            Norway = 0x14,          // ノルウェー語
            Portugal = 0x16,        // ポルトガル語
            Romansh = 0x17,         // ロマンシュ語
            Basque = 0x2d,          // バスク語
            Albania = 0x1c,         // アルバニア語
            Sweden = 0x1d,          // スウェーデン語
            Indonesia = 0x21,       // インドネシア語
            Estonia = 0x25,         // エストニア語
            Ireland = 0x3c,         // アイルランド語
            /// <summary>
            /// Shares its low byte 0x3c with Ireland; the two differ only in the 0x0400 bit, so
            /// masking values down to the low byte would merge them.
            /// </summary>
            ScotlandGaelic = 0x043c // スコットランド・ゲール語
        }
        #endregion

        #region 言語ＩＤ定義列挙子
        /// <summary>
        /// 言語選択画面で使用する言語ＩＤ定義列挙子
        /// </summary>
        public enum EnumLanguageSelectId
        {
            /// <summary>
            /// Numbering starts at 1 and is unrelated to EnumLanguageId, so moving between this
            /// selection value and a language ID needs an explicit mapping, not a cast: casting
            /// Japanese (1) to EnumLanguageId gives an undefined 1, not Japanese (0x0011). Zero,
            /// the default, names no member.
            /// </summary>
            Japanese = 1,             // 日本語
            English = 2,              // 英語
            ChineseSimplified = 3,    // 中国語簡体字
            ChineseTraditional = 4,   // 中国語繁体字
            Korea = 5,                // 韓国語
            German = 6,               // ドイツ語
            Italian = 7               // イタリア語
        }
        #endregion

        #region 言語ＩＤを補正
        /// <summary>
        /// 言語ＩＤを補正する
        /// </summary>
        /// <param name="enumLanguageCode"></param>
        /// <returns>補正後の言語ＩＤ</returns>
        public static EnumLanguageId FixLanguage(int enumLanguageCode)
        {
            // Enum.IsDefined with an int compares against the members' underlying values, so only
            // exact matches pass; for example 1028 matches ChineseTraditional and 0 matches All.
            if (Enum.IsDefined(typeof(EnumLanguageId), enumLanguageCode))
            {
                return (EnumLanguageId)enumLanguageCode;
            }
            else
            {
                // Any undefined number, such as 5 or 100, collapses into Other, so callers cannot
                // recover the original value from the result.
                return EnumLanguageId.Other;
            }
        }
        #endregion


        #region CaS SYDALIX/EMPFのURL
        /// <summary>
        /// Each language has twelve addresses built from three choices: https under /ssl/ (an S
        /// after Ca, Ma or Tn in the name) or plain http; the list or list_empf directory (Sydalix
        /// or Empf suffix); and the catalog, top-level or techdata file (Ca, Ma or Tn). The file
        /// name at the end differs per language block.
        /// </summary>
        public const string cnsUrl0009CaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/catalog/en.xml";
        public const string cnsUrl0009CaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/en.xml";
        public const string cnsUrl0009MaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/en.xml";
        public const string cnsUrl0009MaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/en.xml";
        public const string cnsUrl0009TnSSydalix = "https://www.vendor.example/fa/ssl/list/v121/techdata/en.xml";
        public const string cnsUrl0009TnSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/en.xml";
        public const string cnsUrl0009CaSydalix = "http://www.vendor.example/fa/list/v121/catalog/en.xml";
        public const string cnsUrl0009CaEmpf = "http://www.vendor.example/fa/list_empf/v121/catalog/en.xml";
        public const string cnsUrl0009MaSydalix = "http://www.vendor.example/fa/list/v121/en.xml";
        public const string cnsUrl0009MaEmpf = "http://www.vendor.example/fa/list_empf/v121/en.xml";
        public const string cnsUrl0009TnSydalix = "http://www.vendor.example/fa/list/v121/techdata/en.xml";
        public const string cnsUrl0009TnEmpf = "http://www.vendor.example/fa/list_empf/v121/techdata/en.xml";

        /// <summary>
        /// German and Italian each have a single https address, and both constants hold the same
        /// value, so codes 0007 and 0010 have no Ca, Tn, Empf or http variants to pick from.
        /// </summary>
        public const string cnsUrl0007MaSSydalix = "https://emea.vendor.example/fa/e-manuals/emalist.xml";
        
        public const string cnsUrl0010MaSSydalix = "https://emea.vendor.example/fa/e-manuals/emalist.xml";

        public const string cnsUrl0004CaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/catalog/zh1.xml";
        public const string cnsUrl0004CaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/zh1.xml";
        public const string cnsUrl0004MaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/zh1.xml";
        public const string cnsUrl0004MaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/zh1.xml";
        public const string cnsUrl0004TnSSydalix = "https://www.vendor.example/fa/ssl/list/v121/techdata/zh1.xml";
        public const string cnsUrl0004TnSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/zh1.xml";

        /// <summary>
        /// The http twins of the block above; apart from the scheme and the /ssl/ segment, the
        /// paths match one for one.
        /// </summary>
        public const string cnsUrl0004CaSydalix = "http://www.vendor.example/fa/list/v121/catalog/zh1.xml";
        public const string cnsUrl0004CaEmpf = "http://www.vendor.example/fa/list_empf/v121/catalog/zh1.xml";
        public const string cnsUrl0004MaSydalix = "http://www.vendor.example/fa/list/v121/zh1.xml";
        public const string cnsUrl0004MaEmpf = "http://www.vendor.example/fa/list_empf/v121/zh1.xml";
        public const string cnsUrl0004TnSydalix = "http://www.vendor.example/fa/list/v121/techdata/zh1.xml";
        public const string cnsUrl0004TnEmpf = "http://www.vendor.example/fa/list_empf/v121/techdata/zh1.xml";

        public const string cnsUrl0404CaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/catalog/zh2.xml";
        public const string cnsUrl0404CaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/zh2.xml";
        public const string cnsUrl0404MaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/zh2.xml";
        public const string cnsUrl0404MaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/zh2.xml";
        public const string cnsUrl0404TnSSydalix = "https://www.vendor.example/fa/ssl/list/v121/techdata/zh2.xml";
        public const string cnsUrl0404TnSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/zh2.xml";

        public const string cnsUrl0404CaSydalix = "http://www.vendor.example/fa/list/v121/catalog/zh2.xml";
        public const string cnsUrl0404CaEmpf = "http://www.vendor.example/fa/list_empf/v121/catalog/zh2.xml";
        public const string cnsUrl0404MaSydalix = "http://www.vendor.example/fa/list/v121/zh2.xml";
        public const string cnsUrl0404MaEmpf = "http://www.vendor.example/fa/list_empf/v121/zh2.xml";
        public const string cnsUrl0404TnSydalix = "http://www.vendor.example/fa/list/v121/techdata/zh2.xml";
        public const string cnsUrl0404TnEmpf = "http://www.vendor.example/fa/list_empf/v121/techdata/zh2.xml";

        public const string cnsUrl0012CaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/catalog/ko.xml";
        public const string cnsUrl0012CaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/ko.xml";
        public const string cnsUrl0012MaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/ko.xml";
        public const string cnsUrl0012MaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/ko.xml";
        public const string cnsUrl0012TnSSydalix = "https://www.vendor.example/fa/ssl/list/v121/techdata/ko.xml";
        public const string cnsUrl0012TnSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/ko.xml";

        public const string cnsUrl0012CaSydalix = "http://www.vendor.example/fa/list/v121/catalog/ko.xml";
        public const string cnsUrl0012CaEmpf = "http://www.vendor.example/fa/list_empf/v121/catalog/ko.xml";
        public const string cnsUrl0012MaSydalix = "http://www.vendor.example/fa/list/v121/ko.xml";
        public const string cnsUrl0012MaEmpf = "http://www.vendor.example/fa/list_empf/v121/ko.xml";
        public const string cnsUrl0012TnSydalix = "http://www.vendor.example/fa/list/v121/techdata/ko.xml";
        public const string cnsUrl0012TnEmpf = "http://www.vendor.example/fa/list_empf/v121/techdata/ko.xml";

        public const string cnsUrl0011CaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/catalog/ja.xml";
        public const string cnsUrl0011CaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/ja.xml";
        public const string cnsUrl0011MaSSydalix = "https://www.vendor.example/fa/ssl/list/v121/ja.xml";
        public const string cnsUrl0011MaSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/ja.xml";
        public const string cnsUrl0011TnSSydalix = "https://www.vendor.example/fa/ssl/list/v121/techdata/ja.xml";
        public const string cnsUrl0011TnSEmpf = "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/ja.xml";

        public const string cnsUrl0011CaSydalix = "http://www.vendor.example/fa/list/v121/catalog/ja.xml";
        public const string cnsUrl0011CaEmpf = "http://www.vendor.example/fa/list_empf/v121/catalog/ja.xml";
        public const string cnsUrl0011MaSydalix = "http://www.vendor.example/fa/list/v121/ja.xml";
        public const string cnsUrl0011MaEmpf = "http://www.vendor.example/fa/list_empf/v121/ja.xml";
        public const string cnsUrl0011TnSydalix = "http://www.vendor.example/fa/list/v121/techdata/ja.xml";
        public const string cnsUrl0011TnEmpf = "http://www.vendor.example/fa/list_empf/v121/techdata/ja.xml";
        #endregion


        #region 排他ファイル名,ダウンロードドキュメントリストのファイル書式
        public const string cnsExclusiveFile = "Exclusive.xml";
        /// <summary>
        /// As a composite format string with three slots, formatting it with "a", "b" and "c" gives
        /// "a_bc.xml"; only the first two parts are split by an underscore, and an empty third
        /// argument leaves "a_b.xml".
        /// </summary>
        public const string cnsDlDocumentList = "{0}_{1}{2}.xml";
        #endregion


        #region ソフトウェア版数取得のURL
        /// <summary>
        /// Secure and plain addresses of the same version list; the file name at the end of both
        /// equals cnsSoftwareVersionList below.
        /// </summary>
        public const string cnsUrlSoftwareSecure = "https://www.vendor.example/dl/fa/software/update/eManualViewerVerlist.xml";
        public const string cnsUrlSoftware = "http://www.vendor.example/dl/fa/software/update/eManualViewerVerlist.xml";
        #endregion


        #region 取得データファイル名
        public const string cnsSoftwareVersionList = "eManualViewerVerlist.xml";
        #endregion


        #region SYDALIX/EMPF/EMPPの拡張子
        /// <summary>
        /// Extensions include the leading dot, as Path.GetExtension returns them, so its result can
        /// be compared directly; plain string equality is case-sensitive, so ".SYDALIX" would not
        /// match.
        /// </summary>
        public const string consSydalixFileExtension = ".sydalix";
        public const string consEmpfFileExtension = ".empf";
        public const string consEmppFileExtension = ".empp";
        #endregion


        #region ダウンロードベースURL
        /// <summary>
        /// Base hosts with no trailing slash, so any relative path appended to them must begin with
        /// one.
        /// </summary>
        public const string cosUrlSoftwareDownloadSecure = "https://dl.vendor.example";
        public const string cosUrlSoftwareDownload = "http://dl.vendor.example";
        #endregion


        #region データ格納先フォルダ定義
        /// <summary>
        /// Members take 0 and 1 by position; inserting a member before TempStorage would change its
        /// number for anything that stored the value.
        /// </summary>
        public enum EnumFolderType
        {
            TempWork,
            TempStorage,
        }
        #endregion


        #region ホームページ付与情報ファイル定義
        /// <summary>
        /// Member names are lower case and match the extensions above without the dot, so
        /// ToString() plus a leading dot gives ".sydalix", ".empf" or ".empp"; zip has no extension
        /// constant here.
        /// </summary>
        public enum EnumFileType
        {
            sydalix,
            empf,
            empp,
            zip,
        }
        #endregion


        #region 追加タイプ定義
        public enum EnumDocType
        {
            /// <summary>
            /// Unnumbered members count up from 0, giving manual=0, technews=1, catalog=2, user=3
            /// and techdata=4, while the rest carry explicit values; default(EnumDocType) is
            /// therefore manual, not none.
            /// </summary>
            manual, technews, catalog, user, techdata, software = 99, help = 100, none = -1, melcofa = 101
        }
        #endregion

        #region 種別開発方式定義
        public enum EnumHierarchyType
        {
            /// <summary>
            /// none comes first, so it is the value 0 and the default.
            /// </summary>
            none,
            composite,
            simplex
        }
        #endregion

        #region 作成者定義
        public enum EnumDocAuther
        {
            /// <summary>
            /// melvirix is 0 and therefore the value of any field of this type left unset.
            /// </summary>
            melvirix,
            user
        };
        #endregion

        #region ドキュメント媒体タイプ定義
        /// <summary>
        /// ドキュメント媒体タイプ定義
        /// </summary>
        public enum EnumDocMedia
        {
            /// <summary>
            /// The same three names in the same order as the first three members of EnumFileType,
            /// so the underlying values 0 to 2 line up between the two enums.
            /// </summary>
            sydalix,
            empf,
            empp
        };

        #endregion

        #region 機能毎操作単位定義
        public enum EnumBrowsingUnit
        {
            document,
            category,
            join
        };
        #endregion

        #region 活用提案の拡張用定義
        public enum EnumPicupType
        {
            /// <summary>
            /// None is 99 rather than 0, so default(EnumPicupType) is 0, which names no member; a
            /// check for None must compare against 99.
            /// </summary>
            None = 99,
            FunctionIntroduction = 1,
            UseExample = 2,
            DataUtilization = 3
        };
        #endregion


        #region 理由ＩＤ定義
        public enum EnumReasonId
        {
            /// <summary>
            /// Normal is 0 and so is also the default; the other codes run 1 to 10 without gaps.
            /// </summary>
            Normal = 0,             // エラーなし
            Existing = 1,           // 同名ファイルが存在
            Unauthorized = 2,       // ファイル作成権限なし
            NotExist = 3,           // 指定したフォルダが存在しない
            SubFolder = 4,          // コールポフォルダのサブフォルダ
            ReadOnly = 5,           // リードのみ
            RootDirectory = 6,      // ルートディレクトリ
            DiffDrive = 7,
            FileExist = 8,          // ファイルが存在
            CTL_W = 9,              // フォルダ削除失敗（再帰削除あり）
            CTL_WO = 10,            // フォルダ削除失敗（再帰削除なし）
        }
        #endregion

        #region 操作機能定義
        public enum EnumFunctionId
        {
            DocumentStore = 0,
            DocumentImport = 1,
            DocumentExport = 2
        }
        #endregion

        #region 登録状態定義
        public enum EnumRegistrationState
        {
            /// <summary>
            /// unknown is -1, so it is never the default; a fresh value of this type reads as
            /// unregistered (0).
            /// </summary>
            unknown = -1,

            /// <summary>
            /// 未登録
            /// </summary>
            unregistered = 0,

            /// <summary>
            /// 旧版登録済み
            /// </summary>
            oldVersionRegistered = 1,

            /// <summary>
            /// 同一版ドキュメント登録済み
            /// </summary>
            sameVersionRegistered = 2,

            /// <summary>
            /// 新版ドキュメント登録済み
            /// </summary>
            newVersionRegistered = 3,
            /// <summary>
            /// all reuses 3, so it equals newVersionRegistered: comparisons and switches cannot
            /// tell them apart, and ToString() on 3 may print either name.
            /// </summary>
            all = 3
        }
        #endregion

        #region ダウンロードリスト登録状態
        public enum EnumDownloadListState
        {
            /// <summary>
            /// Here 2 means an older version was downloaded, while in EnumRegistrationState 2 means
            /// the same version, so neither enum can be cast into the other.
            /// </summary>
            unknown = -1,

            /// <summary>
            /// 未登録
            /// </summary>
            notDownloaded = 0,

            /// <summary>
            /// 最新版登録済み
            /// </summary>
            latestVersionDownloaded = 1,

            /// <summary>
            /// 古い版登録済み
            /// </summary>
            oldVersionDownloaded = 2,
        }
        #endregion
        
        #region インストーラー配置状態
        public enum EnumInstallerDeployState
        {
            /// <summary>
            /// The order differs from EnumDownloadListState: here 1 is the old version and 2 the
            /// current one, the reverse of that enum's 1 and 2.
            /// </summary>
            unknown = -1,

            /// <summary>
            /// インストーラー未配置
            /// </summary>
            notDownloaded = 0,

            /// <summary>
            /// 旧インストーラー版配置済み
            /// </summary>
            oldVersionDeployed = 1,

            /// <summary>
            /// 最新インストーラー版配置済み
            /// </summary>
            sameVersionDeployed = 2
        }
        #endregion
        
        #region コンボボックス分類絞込定義
        public enum EnumCmbClassifyFilter
        {
            /// <summary>
            /// The first four members share names and values 0 to 3 with EnumHierarchyFilter; the
            /// fifth differs (bookmark here, download there), and memo exists only here.
            /// </summary>
            product,
            typeAndTitle,
            issue,
            document,
            bookmark,
            memo
        }
        #endregion

        #region Table of Contentsコンボボックス分類絞込定義
        public enum TocComboBoxFilter
        {
            Toc,
            Index,
            InstructionFunctionMethod
        }
        #endregion

        #region 大分類フィルタ定義
        public enum EnumHierarchyFilter
        {
            product,
            typeAndTitle,
            issue,
            document,
            download
        }
        #endregion

        #region 文献表示定義
        public enum EnumDocumentVisibled
        {
            invisibled = 0,        // 非表示
            visibled = 1,          // 表示
        }
        #endregion

        #region 文献廃止定義
        public enum EnumDocumentDiscontinued
        {
            none = 0,              // 廃止なし
            discontinuedMight = 1, // 廃止の可能性あり（1以上は廃止扱い）
        }
        #endregion

        #region Topic Filter定義
        public enum EnumTopicFilterType
        {
            /// <summary>
            /// Positional values 0 to 4, so Index is the default.
            /// </summary>
            Index, NormalIndex, InstractionIndex, FunctionIndex, MethodIndex
        }
        #endregion
        
        #region ニュースの分類定義
        public enum EnumNewsType
        {
            /// <summary>
            /// Values have a gap: 4 to 9 are unused and UpdateInstaller is 10, so a loop from 1 up
            /// to the member count would miss it; 0 is not a member.
            /// </summary>
            NewDocument = 1,
            UpdateDocument = 2,
            DiscontinuedDocument = 3,
            UpdateInstaller = 10
        }
        #endregion

        #region 更新作業過程定義

        /// <summary>
        /// 更新作業過程定義
        /// </summary>
        public enum EnumDownloadState
        {
            /// <summary>
            /// ダウンロード待ち
            /// </summary>
            downloadWait = 1,
            /// <summary>
            /// ダウンロード中
            /// </summary>
            downloadNow = 2,
            /// <summary>
            /// ダウンロードエラー
            /// </summary>
            downloadErr = 3,
            /// <summary>
            /// ダウンロード完了
            /// </summary>
            downloadComp = 4,
            /// <summary>
            /// 格納中
            /// </summary>
            storedNow = 5,
            /// <summary>
            /// 格納エラー
            /// </summary>
            storedErr = 6,
            /// <summary>
            /// 格納完了
            /// </summary>
            storedComp = 7,
            /// <summary>
            /// 配置/登録中
            /// </summary>
            deploying = 8,
            /// <summary>
            /// 配置/登録エラー
            /// </summary>
            deployingErr = 9,
            /// <summary>
            /// 使用可能
            /// </summary>
            ready = 10,
            /// <summary>
            /// ダウンロードキャンセル
            /// </summary>
            suspended = 11,
            /// <summary>
            /// ダウンロード一時停止中
            /// </summary>
            paused = 12
        };
        #endregion
    }
}
