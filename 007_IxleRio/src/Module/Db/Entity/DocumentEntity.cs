/*
 * Represents one manual (a row of TBL_MANUAL plus related and illustration columns) and acts as
 * the entry point to that manual's own databases. A constructor builds a column dictionary from
 * the search DB, local data or direct queries, and InitEntity copies each known key into a field;
 * Status records whether that copy succeeded. Most query methods then use ManualId or ManualModel
 * to reach per-manual tables. These map page numbers, HTML paths and page IDs to one another,
 * return page HTML with injected stylesheet and script tags or raw bytes, and read and write a
 * hashed on-disk cache whose total size is trimmed oldest-first. The change-code, visibility and
 * discontinued setters write through to TBL_MANUAL at once, keyed by the current ManualId.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Documents;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace IxleRio.Module.Db.Entity
{
    /// <summary>
    /// 取説情報
    /// </summary>
    public class DocumentEntity
    {
        // ステータス
        private bool _status;

        // 取説情報
        private int _manualId;          // 取説ID
        private int _manualStat;        // 状態
        private string _manualFPath;    // 格納先フォルダ相対パス
        private long _manualFTimex;     // コンテンツフォルダタイムスタンプ
        private long _manualUpdate;     // 更新日時
        private int _manualNmb;         // 記事Ｎｏ
        private string _manualModel;    // 記事名
        private string _manualVer;      // バージョン
        private string _manualDisplay;  // 表示文字列
        private string _manualLang;     // 言語名
        private int _manualLangId;      // 言語ID
        private string _manualTitle;    // 正式題名
        private string _manualBook;     // 書式略称
        private string _manualHnmb;     // 取説ポータルNo
        private long _manualMaked;      // 製作時刻
        private string _manualGener;    // 生成者
        private int _manualAuther;      // 製作者
        private int _manualDoccl;       // 用途区分
        private int _manualMedia;       // 媒体種別
        private int _manualMovie;       // 動画形式
        /// <summary>
        /// Built only when the source row has both MAN_ISSUEY and MAN_ISSUEM; otherwise it keeps
        /// its default, and IssueYear and IssueMonth read through it.
        /// </summary>
        private DocumentIssueDate _issueDate;   // 取り出した発行年月をDocumentIssueDate型で取得する
        private string _manualIssueY;   // 発行年
        private string _manualIssueM;   // 発行月
        private int _manualAttVer;      // 英和併記
        /// <summary>
        /// These three defaults survive construction whenever the source row lacks the matching
        /// column, so a manual with no stored values reads as change code "0", visible (1) and not
        /// discontinued ("0").
        /// </summary>
        private string _manualChangeCode = "0";    // 変更コード
        private int _manualVisibled = 1;           // 表示非表示
        private string _manualDiscontinued = "0";  // 製作中止
        private int _manualPrint;       // 印刷
        /// <summary>
        /// Set true by InitEntity only when RTD_MASMODEL is present and non-empty, meaning the row
        /// was merged with a TBL_RELATED row where this manual is the master model.
        /// </summary>
        private bool _isOtherLanguage;  // 他言語ありフラグ

        // イラスト分類情報
        private bool _isIllustTopic;    // イラスト分類ありフラグ
        /// <summary>
        /// May hold several illustration types joined by tab characters when the row came from the
        /// ID-based GetDbDocument, which merges one ILS_TYPE per joined row.
        /// </summary>
        private string _illustType;     // イラスト

        // その他
        private long _documentSize; // ドキュメントの容量
        /// <summary>
        /// Static, so it is shared by every instance: while one CreateCachAllFiles run is active, a
        /// call on any other document returns at once.
        /// </summary>
        private static bool _isCacheCreating;   // キャッシュ生成中

        /// <summary>
        /// 取説ID
        /// </summary>
        public int ManualId { get { return _manualId; } }

        /// <summary>
        /// 状態
        /// </summary>
        public int ManualStat { get { return _manualStat; } }

        /// <summary>
        /// 格納先フォルダ相対パス
        /// </summary>
        public string ManualFPath { get { return _manualFPath; } }

        /// <summary>
        /// コンテンツフォルダタイムスタンプ
        /// </summary>
        public long ManualFTimex { get { return _manualFTimex; } }

        /// <summary>
        /// 更新日時
        /// </summary>
        public long ManualUpdate { get { return _manualUpdate; } }

        /// <summary>
        /// 記事No
        /// </summary>
        public int ManualNmb { get { return _manualNmb; } }

        /// <summary>
        /// 記事名(マニュアルIDと呼び表現されることもある)
        /// </summary>
        public string ManualModel { get { return _manualModel; } }

        /// <summary>
        /// バージョン
        /// </summary>
        public string ManualVer { get { return _manualVer; } }

        /// <summary>
        /// 表示文字列
        /// </summary>
        public string ManualDisplay { get { return _manualDisplay; } }

        /// <summary>
        /// 言語名
        /// </summary>
        public string ManualLang { get { return _manualLang; } }

        /// <summary>
        /// 言語ID
        /// </summary>
        public int ManualLangId { get { return _manualLangId; } }

        /// <summary>
        /// 言語ID(Enum)
        /// </summary>
        public CommonConst.EnumLanguageId LanguageId
        {
            // Recomputed on every read from the raw language number, so SetDocumentId or other
            // changes never leave it stale.
            get { return CommonConst.FixLanguage(_manualLangId); }
        }

        /// <summary>
        /// 正式題名
        /// </summary>
        public string ManualTitle { get { return _manualTitle; } }

        /// <summary>
        /// 書式略称
        /// </summary>
        public string ManualBook { get { return _manualBook; } }

        /// <summary>
        /// 正式題名＋【書式略称】(例：取扱説明書 【取説】)
        /// </summary>
        public string ManualDisplayTitle
        {
            get
            {
                string displayTitle = _manualTitle;
                // When a book abbreviation exists it is put in front in parentheses, e.g. title
                // "Guide" with book "QS" gives "(QS) Guide"; a null, empty or blank book leaves
                // the bare title.
                if (!string.IsNullOrWhiteSpace(_manualBook)) { displayTitle = "(" + _manualBook + ") " + _manualTitle; }

                return displayTitle;
            }
        }

        /// <summary>
        /// 正式題名(書式略称)(例：取扱説明書 (取説))※バックカバータイトルで使用
        /// </summary>
        public string ManualDisplayBackSubTitle
        {
            get
            {
                string displayTitle = _manualTitle;
                // Same inputs as ManualDisplayTitle but the abbreviation trails, e.g. "Guide" and
                // "QS" give "Guide (QS)".
                if (!string.IsNullOrWhiteSpace(_manualBook)) { displayTitle = _manualTitle + " (" + _manualBook + ")"; }

                return displayTitle;
            }
        }

        /// <summary>
        /// 取説ポータルNo
        /// </summary>
        public string ManualHnmb { get { return _manualHnmb; } }

        /// <summary>
        /// 製作時刻
        /// </summary>
        public long ManualMaked { get { return _manualMaked; } }

        /// <summary>
        /// 生成者
        /// </summary>
        public string ManualGener { get { return _manualGener; } }

        /// <summary>
        /// 製作者
        /// </summary>
        public int ManualAuther { get { return _manualAuther; } }

        /// <summary>
        /// 用途区分
        /// </summary>
        public int ManualDoccl { get { return _manualDoccl; } }

        /// <summary>
        /// ドキュメントタイプ(Enum)
        /// </summary>
        public CommonConst.EnumDocType DocType
        {
            // A plain cast, so a MAN_DOCCL value with no matching enum member still comes back as
            // that number typed as EnumDocType.
            get { return (CommonConst.EnumDocType)_manualDoccl; }
        }

        /// <summary>
        /// ドキュメント種類名(取説,修理マニュアル　等)
        /// </summary>
        public string DocTypeName
        {
            // The name depends on both the document type and the manual's language, so the same
            // type can yield different labels for different manuals.
            get { return IxleRioUtility.GetDocTypeName(DocType, LanguageId); }
        }

        /// <summary>
        /// 媒体種別
        /// </summary>
        public int ManualMedia { get { return _manualMedia; } }

        /// <summary>
        /// 動画形式
        /// </summary>
        public int ManualMovie { get { return _manualMovie; } }

        /// <summary>
        /// 発行年月をDocumentIssueDate型で取得する
        /// </summary>
        public DocumentIssueDate IssueDate { get { return _issueDate; } }

        /// <summary>
        /// 発行年
        /// </summary>
        public string ManualIssueY { get { return _manualIssueY; } }

        /// <summary>
        /// 発行年をIntで取得する(2000年生まれ固定。99は1999年)
        /// </summary>
        public int IssueYear { get { return _issueDate.Year; } }

        /// <summary>
        /// 発行月
        /// </summary>
        public string ManualIssueM { get { return _manualIssueM; } }

        /// <summary>
        /// 発行月をIntで取得する(3月は「3」)
        /// </summary>
        public int IssueMonth { get { return _issueDate.Month; } }

        /// <summary>
        /// 英和併記
        /// </summary>
        public int ManualAttVer { get { return _manualAttVer; } }

        /// <summary>
        /// 変更コード
        /// </summary>
        public string ManualChangeCode
        {
            get { return _manualChangeCode; }
            set
            {
                _manualChangeCode = value;
                // Writes through immediately to TBL_MANUAL using the current ManualId; the bool
                // result is ignored, so the in-memory value changes even when the database update
                // fails.
                UpdateColumn("MAN_CHANGECODE", _manualChangeCode);
            }
        }

        /// <summary>
        /// 表示非表示
        /// </summary>
        public int ManualVisibled
        {
            get { return _manualVisibled; }
            set
            {
                _manualVisibled = value;
                // Same write-through as ManualChangeCode, storing the int value in MAN_VISIBLED.
                UpdateColumn("MAN_VISIBLED", _manualVisibled);
            }
        }

        /// <summary>
        /// 製作中止
        /// </summary>
        public int ManualDiscontinued
        {
            get
            {
                int tmp = 0;
                // The column is kept as a string; anything that does not parse as an int,
                // including null, reads as 0.
                int.TryParse(_manualDiscontinued, out tmp);
                return tmp;
            }
            set
            {
                _manualDiscontinued = value.ToString();
                // Stored as the decimal text of the int before the column update, matching how
                // InitEntity reads it back as a string.
                UpdateColumn("MAN_DISCONTINUED", _manualDiscontinued);
            }
        }

        /// <summary>
        /// 印刷
        /// </summary>
        public int ManualPrint
        {
            get { return _manualPrint; }
            // Accepts only -1 through 2; any other value is silently dropped and the old value
            // kept. Unlike the setters above, nothing is written to the database.
            set { if (value >= -1 && value <= 2) { _manualPrint = value; } }
        }

        /// <summary>
        /// 他言語ありフラグ
        /// </summary>
        public bool IsOtherLanguage { get { return _isOtherLanguage; } }

        /// <summary>
        /// イラスト分類ありフラグ
        /// </summary>
        public bool IsIllustTopc { get { return _isIllustTopic; } }

        /// <summary>
        /// イラストタイプ
        /// </summary>
        public string IllustType { get { return _illustType; } }

        /// <summary>
        /// ステータス
        /// </summary>
        public bool Status { get { return _status; } }

        /// <summary>
        /// ドキュメントの容量
        /// </summary>
        public long DocumentSize { get { return _documentSize; } }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="docNumber">対象とするドキュメント番号</param>
        /// <param name="item">ドキュメント情報</param>
        /// <param name="documentDBAccessMode">ドキュメントDB接続モード</param>
        /// <param name="rootPath">rootパス</param>
        public DocumentEntity(string docNumber,
            Dictionary<string, object> item = null,
            CommonConstants.DocumentDBAccessMode documentDBAccessMode = CommonConstants.DocumentDBAccessMode.Auto,
            string rootPath = "")
        {
            // Lookup order: the caller's dictionary, then the search DB by document number, then
            // direct queries. A caller-supplied dictionary skips all database access.
            if (item == null)
            {
                // 検索用DBから情報を取得
                item = InstanceCommonModule.DbInfoTblManual.GetDocumentTblInfo(docNumber);

                if (item == null)
                {
                    // 検索用DBから取得できない場合はローカルを見に行く
                    if (InstanceCommonModule.HelpDocumentStructEditor.Exists(docNumber))
                    {
                        // ローカルのみ
                        documentDBAccessMode = CommonConstants.DocumentDBAccessMode.LocalPath;
                    }

                    // Can still return null (blank number, nothing found, or a query error), in
                    // which case InitEntity leaves Status false.
                    item = GetDbDocument(docNumber, documentDBAccessMode, rootPath);
                }
            }

            // Status is the only signal of failure; the object is always created, with fields left
            // at their defaults when nothing could be read.
            _status = InitEntity(item);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="documentId">文章ID</param>
        /// <param name="item">ドキュメント情報</param>
        public DocumentEntity(int documentId,
            Dictionary<string,
            object> item = null)
        {
            // Same fallback chain as the string constructor, but keyed by ID and without a
            // local-only switch; the ID-based GetDbDocument does the joined query itself.
            if (item == null)
            {
                // 検索用DBから情報を取得
                item = InstanceCommonModule.DbInfoTblManual.GetDocumentTblInfo(documentId);

                if (item == null)
                {
                    // 検索用DB及びローカルから取得できないので全部取りに行く
                    item = GetDbDocument(documentId);
                }
            }

            _status = InitEntity(item);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="item">ドキュメント情報</param>
        public DocumentEntity(Dictionary<string, object> item = null)
        {
            if (item == null)
            {
                // With no dictionary nothing is loaded, Status stays false and only the field
                // initialisers (change code "0", visible 1, discontinued "0") apply.
                return;
            }

            _status = InitEntity(item);
        }

        /// <summary>
        /// 取説IDセットし直す。検索用DBを経由しないのでバージョンが変わった時に呼び出し元からここで修正する。
        /// </summary>
        /// <param name="id">取説ID</param>
        public void SetDocumentId(int id)
        {
            // Zero and negative IDs are ignored, so the previous ID stays in place; later queries
            // keyed by _manualId (categories, joins, series, column updates) then use the new
            // value.
            if (id <= 0) { return; }

            _manualId = id;
        }

        // ドキュメント情報の初期化
        private bool InitEntity(Dictionary<string, object> item)
        {
            bool result = false;

            try
            {
                if (item != null)
                {
                    // Only MAN_ID is reset before reading; every other field keeps its current
                    // value when its key is absent, so reusing InitEntity would mix old and new
                    // data.
                    _manualId = 0;
                    if (item.ContainsKey("MAN_ID")) { _manualId = Convert.ToInt32(item["MAN_ID"]); }
                    if (item.ContainsKey("MAN_STAT")) { _manualStat = Convert.ToInt32(item["MAN_STAT"]); }
                    if (item.ContainsKey("MAN_FPATH")) { _manualFPath = item["MAN_FPATH"].ToString(); }
                    // These three time columns are unboxed with a direct (long) cast, so they must
                    // arrive boxed as long; another numeric type throws InvalidCastException, the
                    // catch returns false, and fields already copied keep their new values.
                    if (item.ContainsKey("MAN_FTIME")) { _manualFTimex = (long)item["MAN_FTIME"]; }
                    if (item.ContainsKey("MAN_UPDATE")) { _manualUpdate = (long)item["MAN_UPDATE"]; }
                    if (item.ContainsKey("MAN_NMB")) { _manualNmb = Convert.ToInt32(item["MAN_NMB"]); }
                    if (item.ContainsKey("MAN_MODEL")) { _manualModel = item["MAN_MODEL"].ToString(); }
                    if (item.ContainsKey("MAN_VER")) { _manualVer = item["MAN_VER"].ToString(); }
                    if (item.ContainsKey("MAN_DISPLAY")) { _manualDisplay = item["MAN_DISPLAY"].ToString(); }
                    if (item.ContainsKey("MAN_LANG")) { _manualLang = item["MAN_LANG"].ToString(); }
                    if (item.ContainsKey("MAN_LANGID")) { _manualLangId = Convert.ToInt32(item["MAN_LANGID"]); }
                    if (item.ContainsKey("MAN_TITLE")) { _manualTitle = item["MAN_TITLE"].ToString(); }
                    if (item.ContainsKey("MAN_BOOK")) { _manualBook = item["MAN_BOOK"].ToString(); }
                    if (item.ContainsKey("MAN_HNMB")) { _manualHnmb = item["MAN_HNMB"].ToString(); }
                    if (item.ContainsKey("MAN_MAKED")) { _manualMaked = (long)item["MAN_MAKED"]; }
                    if (item.ContainsKey("MAN_GENER")) { _manualGener = item["MAN_GENER"].ToString(); }
                    if (item.ContainsKey("MAN_AUTHER")) { _manualAuther = Convert.ToInt32(item["MAN_AUTHER"]); }
                    if (item.ContainsKey("MAN_DOCCL")) { _manualDoccl = Convert.ToInt32(item["MAN_DOCCL"]); }
                    if (item.ContainsKey("MAN_MOVIE")) { _manualMovie = Convert.ToInt32(item["MAN_MOVIE"]); }
                    if (item.ContainsKey("MAN_MEDIA")) { _manualMedia = Convert.ToInt32(item["MAN_MEDIA"]); }
                    if (item.ContainsKey("MAN_ISSUEY")) { _manualIssueY = item["MAN_ISSUEY"].ToString(); }
                    if (item.ContainsKey("MAN_ISSUEM")) { _manualIssueM = item["MAN_ISSUEM"].ToString(); }
                    // The issue date object is built from the raw year and month strings, so a row
                    // with only one of the two columns leaves _issueDate unset.
                    if (item.ContainsKey("MAN_ISSUEY") && item.ContainsKey("MAN_ISSUEM"))
                    {
                        _issueDate = new DocumentIssueDate(_manualIssueY, _manualIssueM);
                    }
                    if (item.ContainsKey("MAN_ATTVER")) { _manualAttVer = Convert.ToInt32(item["MAN_ATTVER"]); }
                    if (item.ContainsKey("MAN_CHANGECODE")) { _manualChangeCode = item["MAN_CHANGECODE"].ToString(); }
                    if (item.ContainsKey("MAN_VISIBLED")) { _manualVisibled = Convert.ToInt32(item["MAN_VISIBLED"]); }
                    if (item.ContainsKey("MAN_DISCONTINUED")) { _manualDiscontinued = item["MAN_DISCONTINUED"].ToString(); }
                    if (item.ContainsKey("MAN_PRINT")) { _manualPrint = Convert.ToInt32(item["MAN_PRINT"]); }

                    // TBL_ILLUSTS存在チェック
                    if (item.ContainsKey("ILS_TYPE") && item["ILS_TYPE"] != null && item["ILS_TYPE"].ToString() != "")
                    {
                        // An empty-string ILS_TYPE is treated the same as a missing one, leaving
                        // the illustration flag false.
                        _isIllustTopic = true;
                        _illustType = item["ILS_TYPE"].ToString();
                    }

                    // 他言語ありチェック
                    if (item.ContainsKey("RTD_MASMODEL") && item["RTD_MASMODEL"] != null && item["RTD_MASMODEL"].ToString() != "")
                    {
                        _isOtherLanguage = true;
                    }

                    // 文章 容量取得
                    if (item.ContainsKey("MAN_RSVS1"))
                    {
                        // TryParse writes 0 into the field on failure anyway; the explicit reset
                        // keeps the result 0 for any unparsable text.
                        if (!Int64.TryParse(item["MAN_RSVS1"].ToString(), out _documentSize))
                        {
                            this._documentSize = 0;
                        }
                    }

                    // Reached only when every conversion above succeeded; a null dictionary also
                    // ends with false.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                Console.WriteLine("DocumentEntity.InitEntity: {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// データベースのカラムを指定して値を更新する
        /// </summary>
        /// <typeparam name="T">更新対象カラムのデータタイプを指定</typeparam>
        /// <param name="columnName">更新対象カラム名</param>
        /// <param name="value">更新値</param>
        /// <returns>実行結果(true:成功/false:失敗)</returns>
        public bool UpdateColumn<T>(string columnName, T value)
        {
            var updater = new DbDocumentManageUpdate();
            // Always targets TBL_MANUAL, matching the row by MAN_ID equal to the current ManualId,
            // with the auto path access mode; the column name is inserted as given by callers such
            // as the setters above.
            return updater.UpdateColumn("TBL_MANUAL", "MAN_ID", ManualId, columnName, value, CommonConstants.DataAccessMode.AutoPath);
        }

        /// <summary>
        /// マスターマニュアル情報取得
        /// </summary>
        /// <returns>マスターマニュアル情報</returns>
        public DocumentEntity GetMasterDocument()
        {
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            List<Dictionary<string, object>> results;
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            DocumentEntity masterDocument = null;

            // Without an article name there is nothing to match MAS_MODEL against, so null is
            // returned without querying.
            if (string.IsNullOrWhiteSpace(_manualModel)) { return null; }

            sqlStr = "select MAS_MASTER from TBL_MASTER where MAS_MODEL = @ID";
            paramitaerDictionary.Add("@ID", _manualModel);
            try
            {
                results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary);
                if (results.Count > 0)
                {
                    // Builds the master through the document-number constructor, which may itself
                    // go through the search DB and fallback queries; only the first matching row
                    // is used.
                    masterDocument = new DocumentEntity(results[0]["MAS_MASTER"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetMasterDocument: {0}", ex.Message);
            }

            // Null covers three cases: no MAS_MODEL row, a query error, or a blank article name. A
            // found master may still have Status false.
            return masterDocument;
        }

        /// <summary>
        /// 言語別関連ドキュメントリスト取得
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <returns>関連ドキュメントリスト</returns>
        public List<RelatedDocumentEntity> GetRelatedDocuments(CommonConst.EnumLanguageId langId)
        {
            List<RelatedDocumentEntity> relatedDocuments = new List<RelatedDocumentEntity>();

            // The start message is logged before the ID check, so a manual with ID 0 logs the
            // start and then returns null, not an empty list.
            IxleRioUtility.WriteApplicationLog("関連言語ドキュメントリストを取得します。");

            StringBuilder sqlStr = new StringBuilder();
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();

            if (_manualId == 0) { return null; }

            // 親マニュアル ⇔ 関連マニュアル
            {
                sqlStr.Append("SELECT ");
                sqlStr.Append("MASTER.MAN_ID RTD_MASID,");
                sqlStr.Append("RTD_MASMODEL,");
                sqlStr.Append("RTD_LANGID,");
                sqlStr.Append("RELATED.MAN_ID RTD_MANID,");
                sqlStr.Append("RTD_MANMODEL ");
                sqlStr.Append("FROM TBL_RELATED ");
                sqlStr.Append("INNER JOIN TBL_MANUAL MASTER ON RTD_MASMODEL = MASTER.MAN_MODEL ");
                sqlStr.Append("INNER JOIN TBL_MANUAL RELATED ON RTD_MANMODEL = RELATED.MAN_MODEL ");
                sqlStr.Append("WHERE MASTER.MAN_ID = @MASID");
                paramitaerDictionary.Add("@MASID", _manualId);

                // Other means any language outside the seven listed; All adds no language
                // condition; every other value filters on that single language ID.
                if (langId == CommonConst.EnumLanguageId.Other)
                {
                    sqlStr.Append(" AND RTD_LANGID NOT IN (@Japanese, @English, @ChineseSimplified, @ChineseTraditional, @Korea, @German, @Italian)");
                    paramitaerDictionary.Add("@Japanese", CommonConst.EnumLanguageId.Japanese);
                    paramitaerDictionary.Add("@English", CommonConst.EnumLanguageId.English);
                    paramitaerDictionary.Add("@ChineseSimplified", CommonConst.EnumLanguageId.ChineseSimplified);
                    paramitaerDictionary.Add("@ChineseTraditional", CommonConst.EnumLanguageId.ChineseTraditional);
                    paramitaerDictionary.Add("@Korea", CommonConst.EnumLanguageId.Korea);
                    paramitaerDictionary.Add("@German", CommonConst.EnumLanguageId.German);
                    paramitaerDictionary.Add("@Italian", CommonConst.EnumLanguageId.Italian);
                }
                else if(langId != CommonConst.EnumLanguageId.All)
                {
                    // The language enum value itself is bound as the parameter, and the same
                    // dictionary is reused by the second query below.
                    sqlStr.Append(" AND RTD_LANGID = @LANGID");
                    paramitaerDictionary.Add("@LANGID",langId);
                }

                try
                {
                    var ds = dbManager.IndexDbSelect(sqlStr.ToString(), paramitaerDictionary);
                    foreach (var row in ds)
                    {
                        relatedDocuments.Add(new RelatedDocumentEntity(row));
                    }

                    // The TBL_MASTER lookup runs only after TBL_RELATED found at least one row,
                    // and its rows are appended to the same list without removing duplicates.
                    if (relatedDocuments.Count > 0)
                    {
                        sqlStr.Clear();
                        sqlStr.Append("SELECT ");
                        sqlStr.Append("MASTER.MAN_ID RTD_MASID,");
                        sqlStr.Append("MASTER.MAN_MODEL RTD_MASMODEL,");
                        sqlStr.Append("RELATED.MAN_LANGID RTD_LANGID,");
                        sqlStr.Append("RELATED.MAN_ID RTD_MANID,");
                        sqlStr.Append("RELATED.MAN_MODEL RTD_MANMODEL ");
                        sqlStr.Append("FROM TBL_MASTER ");
                        sqlStr.Append("INNER JOIN TBL_MANUAL MASTER ON MAS_MASTER = MASTER.MAN_MODEL ");
                        sqlStr.Append("INNER JOIN TBL_MANUAL RELATED ON MAS_MODEL = RELATED.MAN_MODEL ");
                        sqlStr.Append("WHERE MASTER.MAN_ID = @MASID");

                        // The language condition text mirrors the first query, relying on the
                        // @MASID and language parameters already added to the shared dictionary.
                        if (langId == CommonConst.EnumLanguageId.Other)
                        {
                            sqlStr.Append(" AND RTD_LANGID NOT IN (@Japanese, @English, @ChineseSimplified, @ChineseTraditional, @Korea, @German, @Italian)");
                        }
                        else if (langId != CommonConst.EnumLanguageId.All)
                        {
                            sqlStr.Append(" AND RTD_LANGID = @LANGID");
                        }

                        // Unlike the first query this goes through DbSelect against the index
                        // database type, passing empty strings for the two text arguments.
                        var results = dbManager.DbSelect(
                            sqlStr.ToString(),
                            paramitaerDictionary,
                            "",
                            "",
                            DbType.ENA_INDEX);

                        foreach (var row in results)
                        {
                            relatedDocuments.Add(new RelatedDocumentEntity(row));
                        }
                    }
                }
                catch (Exception ex)
                {
                    IxleRioUtility.WriteApplicationErrorLog("{0} : {1}", ex.GetType().Name, ex.Message);
                }
            }

            // An exception in either query is logged and whatever rows were collected before it
            // are still returned.
            if (0 < relatedDocuments.Count)
            {
                IxleRioUtility.WriteApplicationLog("関連言語ドキュメントリストを取得しました。");
            }
            else
            {
                IxleRioUtility.WriteApplicationLog("関連言語ドキュメントリストを取得できませんでした。");
            }

            return relatedDocuments;
        }

        /// <summary>
        /// 言語別関連ドキュメントリスト取得
        /// </summary>
        /// <returns>関連ドキュメントリスト</returns>
        public List<RelatedEntity> GetRelatedDocumentDatas()
        {
            StringBuilder sqlStr = new StringBuilder();
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            List<Dictionary<string, object>> results;

            // Unlike GetRelatedDocuments this matches by article name rather than ID and has no
            // language filter.
            paramitaerDictionary.Add("@rtd_masmodel", ManualModel);

            sqlStr.Append("select * from TBL_RELATED ");
            sqlStr.Append("LEFT OUTER JOIN TBL_MANUAL on TBL_RELATED.RTD_MANMODEL = TBL_MANUAL.MAN_MODEL ");
            sqlStr.Append("where rtd_masmodel = @rtd_masmodel ");
            sqlStr.Append("order by MAN_ID ");

            // The access mode is chosen per article name, so the relation rows may come from a
            // different database location than the other index queries in this class.
            CommonConstants.DocumentDBAccessMode accessMode =
                IxleRioUtility.GetDocumentDBAccessMode(this._manualModel);
            {
                results = dbManager.DbSelect(
                sqlStr.ToString(),
                paramitaerDictionary,
                "",
                DbType.ENA_INDEX,
                accessMode);
            }

            List<RelatedEntity> ret = new List<RelatedEntity>();
            // A null result from DbSelect gives an empty list; there is no try/catch here, so
            // query exceptions reach the caller.
            if (results != null)
            {
                foreach (var row in results)
                {
                    var rele = new RelatedEntity(row);
                    ret.Add(rele);
                }
            }

            return ret;
        }

        /// <summary>
        /// カテゴリリスト取得
        /// </summary>
        /// <returns>カテゴリリスト</returns>
        public List<CategoryEntity> GetCategories()
        {
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            List<Dictionary<string, object>> results;
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            List<CategoryEntity> categories = new List<CategoryEntity>();

            // A zero or negative ID returns an empty list without a query, and so does a query
            // error below; callers never receive null.
            if (_manualId <= 0) { return categories; }

            sqlStr = "select * from TBL_CATEGORY where CAT_MANID = @ID";
            paramitaerDictionary.Add("@ID", _manualId);
            try
            {
                results = dbManager. IndexDbSelect(sqlStr, paramitaerDictionary);
                foreach (var row in results)
                {
                    // Each row becomes a CategoryEntity with null as its second argument.
                    categories.Add(new CategoryEntity(row, null));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetCategories: {0}", ex.Message);
            }

            return categories;
        }

        /// <summary>
        /// コネクションリスト取得
        /// </summary>
        /// <returns>ジョインリスト</returns>
        public List<JoinEntity> GetJoins()
        {
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            List<Dictionary<string, object>> results;
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            List<JoinEntity> joins = new List<JoinEntity>();

            // Same pattern as GetCategories: empty list for a missing ID or an error, one
            // JoinEntity per TBL_JOINS row.
            if (_manualId <= 0) { return joins; }

            sqlStr = "select * from TBL_JOINS where JIN_MANID = @ID";
            paramitaerDictionary.Add("@ID", _manualId);
            try
            {
                results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary);
                foreach (var row in results)
                {
                    joins.Add(new JoinEntity(row));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetJoins: {0}", ex.Message);
            }

            return joins;
        }

        /// <summary>
        /// プロジェクトシリーズ情報リスト取得
        /// </summary>
        /// <returns>ジョインリスト</returns>
        public List<ProjectSeriesEntity> GetProjectSeries()
        {
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            List<Dictionary<string, object>> results;
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            List<ProjectSeriesEntity> series = new List<ProjectSeriesEntity>();

            // Same pattern again for TBL_SERIES, keyed by SER_MANID.
            if (_manualId <= 0) { return series; }

            sqlStr = "select * from TBL_SERIES where SER_MANID = @ID";
            paramitaerDictionary.Add("@ID", _manualId);
            try
            {
                results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary);
                foreach (var row in results)
                {
                    series.Add(new ProjectSeriesEntity(row));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetProjectSeries: {0}", ex.Message);
            }

            return series;
        }

        /// <summary>
        /// ドキュメント情報を取得
        /// </summary>
        /// <param name="docNumber">ドキュメント番号</param>
        /// <param name="documentDBAccessMode">ドキュメントDB接続モード</param>
        /// <param name="rootPath">rootパス</param>
        /// <returns>ドキュメント情報</returns>
        private Dictionary<string, object> GetDbDocument(
            string docNumber,
            CommonConstants.DocumentDBAccessMode documentDBAccessMode = CommonConstants.DocumentDBAccessMode.Auto,
            string rootPath = "")
        {
            string sqlStr = "";
            // A blank number returns null before any database manager is created; rootPath selects
            // which database root the manager uses.
            if (string.IsNullOrWhiteSpace(docNumber)) { return null; }

            var dbManager = new DatabaseManager(rootPath);
            Dictionary<string, object> item = new Dictionary<string, object>();
            try
            {
                List<Dictionary<string, object>> results;
                Dictionary<string, object> paramitaerDictionary;

                sqlStr = "select * from TBL_MANUAL where MAN_MODEL = @ID";
                // The number is upper-cased, so lookups match MAN_MODEL values stored in upper
                // case whatever case the caller used.
                paramitaerDictionary = new Dictionary<string, object>() { { "@ID", docNumber.ToUpperInvariant() } };
                results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary, documentDBAccessMode);
                if (results.Count > 0)
                {
                    // Only the first matching row is merged; its column names become the
                    // dictionary keys InitEntity reads.
                    foreach (var keyValue in results[0]) { item.Add(keyValue.Key, keyValue.Value); }
                }

                sqlStr = "select * from TBL_RELATED where RTD_MASMODEL = @ID";
                paramitaerDictionary = new Dictionary<string, object>() { { "@ID", docNumber.ToUpperInvariant() } };
                results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary, documentDBAccessMode);
                if (results.Count > 0)
                {
                    // Related columns are added into the same dictionary. A key already present
                    // would make Add throw, which the catch turns into a null result.
                    foreach (var keyValue in results[0]) { item.Add(keyValue.Key, keyValue.Value); }
                }

                // The illustration lookup needs the manual's ID, so it runs only if the TBL_MANUAL
                // query found a row.
                if (item.ContainsKey("MAN_ID"))
                {
                    sqlStr = "select * from TBL_ILLUSTS where ILS_MANID = @MANID";
                    paramitaerDictionary = new Dictionary<string, object>() { { "@MANID", item["MAN_ID"] } };
                    results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary, documentDBAccessMode);
                    if (results.Count > 0)
                    {
                        foreach (var keyValue in results[0]) { item.Add(keyValue.Key, keyValue.Value); }
                    }
                }

                // Nothing found in any of the three tables gives null rather than an empty
                // dictionary, which InitEntity treats as failure.
                if (item.Count == 0) { item = null; }
            }
            catch (Exception ex)
            {
                item = null;
                Console.WriteLine("DocumentEntity.GetDbDocument.Number: {0}", ex.Message);
            }

            return item;
        }

        /// <summary>
        /// ドキュメント情報を取得
        /// </summary>
        /// <param name="documentId">文章ID</param>
        /// <returns>ドキュメント情報</returns>
        private Dictionary<string, object> GetDbDocument(int documentId)
        {
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> item = null;
            if (documentId <= 0) { return null; }

            List<Dictionary<string, object>> results;
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            // One joined query replaces the three separate ones; it can return several rows when a
            // manual has many illustrations or related entries, one row per combination.
            sqlStr = @"select * from TBL_MANUAL LEFT OUTER JOIN TBL_ILLUSTS on TBL_MANUAL.man_id = TBL_ILLUSTS.ILS_MANID LEFT OUTER JOIN TBL_RELATED on TBL_MANUAL.MAN_MODEL = TBL_RELATED.RTD_MASMODEL  where MAN_ID = @ID";
            paramitaerDictionary.Add("@ID", documentId);
            try
            {
                results = dbManager.IndexDbSelect(sqlStr, paramitaerDictionary);
                if (results.Count > 0)
                {
                    item = new Dictionary<string, object>();
                    // For every column the first row's value wins; ILS_TYPE is the one exception
                    // and collects the distinct values from all rows.
                    foreach (Dictionary<string, object> dic in results)
                    {
                        foreach (string key in dic.Keys)
                        {
                            // 既に追加済の場合は無視する
                            if (!item.ContainsKey(key))
                            {
                                item.Add(key, dic[key]);
                            }
                            else
                            {
                                // 既に追加済みだが、ILS_TYPEの場合はイラスト分類タイプの或るドキュメントが該当の可能が高いので追記
                                if (key == "ILS_TYPE" && !("\t" + item[key] + "\t").Contains("\t" + dic[key] + "\t"))
                                {
                                    // Wrapping both sides in tabs makes the check match whole
                                    // entries only: existing "AB" and new "A" gives "\tAB\t"
                                    // without "\tA\t", so "A" is appended to form "AB\tA"; rows
                                    // "A", "B", "A" end as "A\tB".
                                    item[key] = item[key] + "\t" + dic[key].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetDbDocument.ID: {0}", ex.Message);
            }

            // On a query error the dictionary is not reset, so the caller gets null if the error
            // came before the first row was merged, or whatever was merged so far.
            return item;
        }

        /// <summary>
        /// ドキュメントのHTMLファイルのパスを返す
        /// </summary>
        /// <param name="page">ページ番号</param>
        /// <param name="isHash">ハッシュ付与の有無</param>
        /// <returns>ドキュメントのHTMLファイルのパス</returns>
        public string GetHtmlUrl(int page, bool isHash = true)
        {
            string htmlUrl = null;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            // Page numbers start at 1 here; zero and negatives, such as the cover page, return
            // null without a query.
            if (page <= 0) { return null; }

            // Only the linear HTML entry for the page is considered, and only the first row
            // returned is used.
            sqlStr = "SELECT * FROM TBL_CONTENT WHERE CNT_PAGE = @PAGE AND CNT_LINEAR = 1 AND CNT_TYPE = 'text/html'";
            paramitaerDictionary.Add("@PAGE", page);
            try
            {
                List<Dictionary<string, object>> results;
                results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.CONTENTS );
                if (results.Count > 0)
                {
                    Dictionary<string, object> row = results[0];
                    string url = row["CNT_URL"].ToString();
                    page = Convert.ToInt32(row["CNT_PAGE"]);
                    // The page ID comes from a second lookup in TBL_TOCS by the URL, and decides
                    // whether a URL is returned at all.
                    string pageId = GetPageId(url);

                    // pageIdがNULL(DBに存在しない)だったら何も返さない
                    if (pageId != null)
                    {
                        // #が付与されていないハッシュは削除する
                        string hash = "";
                        // A page ID that is present but blank, or a caller asking for no hash,
                        // yields the bare URL; e.g. "text/p3.html" with page ID "X" becomes
                        // "text/p3.html#X".
                        if (isHash && !string.IsNullOrWhiteSpace(pageId))
                        {
                            hash = "#" + pageId;
                        }
                        htmlUrl = url + hash;
                    }
                    else
                    {
                        htmlUrl = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetHtmlUrl(int page): {0}", ex.Message);
            }

            return htmlUrl;
        }

        /// <summary>
        /// ドキュメントのHTMLファイルのパスを返す
        ///
        /// TBL_TOCSから該当のURLを返す
        /// </summary>
        /// <param name="pageId">ハッシュ名</param>
        /// <returns>ドキュメントのHTMLファイルのパス</returns>
        public string GetHtmlUrlFromTocsDB(string pageId)
        {
            string htmlUrl = null;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            // A blank ID returns null; otherwise the ID is upper-cased to match TOC_NAVID, and
            // only the first row's TOC_MURL is returned.
            if (string.IsNullOrWhiteSpace(pageId)) { return null; }

            sqlStr = "SELECT * from TBL_TOCS WHERE TOC_NAVID = @NAVIID";
            paramitaerDictionary.Add("@NAVIID", pageId.ToUpperInvariant());

            try
            {
                List<Dictionary<string, object>> results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.TOCS);
                if (0 < results.Count)
                {
                    Dictionary<string, object> row = results[0];
                    htmlUrl = row["TOC_MURL"].ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetHtmlUrl(string pageId): {0}", ex.Message);
            }

            return htmlUrl;
        }

        /// <summary>
        /// ドキュメントのHTMLファイルのパスを返す
        /// </summary>
        /// <param name="pageId">ハッシュ名</param>
        /// <returns>ドキュメントのHTMLファイルのパス</returns>
        public string GetHtmlUrl(string pageId)
        {
            string htmlUrl = null;
            string sqlStr = "";
            // Every lookup here uses the per-article database, so a blank article name returns
            // null even for a valid page ID.
            if (!string.IsNullOrWhiteSpace(ManualModel))
            {
                var dbManager = new DatabaseManager("");
                Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
                if (string.IsNullOrWhiteSpace(pageId)) { return null; }

                // When the page ID equals the article name, case-insensitively, the target is the
                // document itself and the URL comes from TBL_TOCS instead of TBL_FIND.
                if (ManualModel.ToUpperInvariant() == pageId.ToUpperInvariant())
                {
                    // 「取扱説明書 接続編」時にはTBL_TOCSを見に行く。
                    htmlUrl = GetHtmlUrlFromTocsDB(pageId);
                }
                else
                {

                    // The search is done on the upper-cased ID, but the hash appended later keeps
                    // the caller's original case.
                    sqlStr = "SELECT * FROM TBL_FIND WHERE FND_NAVID = @NAVIID";
                    paramitaerDictionary.Add("@NAVIID", pageId.ToUpperInvariant());

                    try
                    {
                        List<Dictionary<string, object>> results = dbManager.DbSelect(
                            sqlStr,
                            paramitaerDictionary,
                            ManualModel,
                            DbType.FIND);
                        if (0 < results.Count)
                        {
                            Dictionary<string, object> row = results[0];
                            string fileName = row["FND_HTML"].ToString();
                            // バックカバーページはFND_HTMLに格納されているファイル名そのまま
                            if (pageId.Contains("BACK"))
                            {
                                // The "BACK" test is case-sensitive; such pages get the file path
                                // with no fragment.
                                htmlUrl = "text/" + fileName + ".html";
                            }
                            else
                            {
                                // Other pages carry the page ID as a fragment, e.g. FND_HTML
                                // "chap1" and page ID "S-1" give "text/chap1.html#S-1".
                                htmlUrl = "text/" + fileName + ".html#" + pageId;
                            }
                        }
                        else if (results.Count == 0 && pageId.Contains("BACK"))
                        {
                            // A back-cover ID with no TBL_FIND row falls back to a fixed
                            // back-cover file; any other missing ID leaves null.
                            htmlUrl = "text/backcover.html";
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("DocumentEntity.GetHtmlUrl(string pageId): {0}", ex.Message);
                    }
                }
            }
             
            return htmlUrl;
        }

        /// <summary>
        /// ページ番号からページIDを返す
        /// </summary>
        /// <param name="page">ページ番号</param>
        /// <returns>ページID</returns>
        public string GetPageId(int page)
        {
            string pageId = null;
            if (page <= 0) { return null; }

            // The URL is fetched without its fragment so it matches TOC_MURL exactly; a null from
            // either step makes the result null.
            string url = GetHtmlUrl(page, false);
            if (url != null)
            {
                pageId = GetPageId(url);
            }

            return pageId;
        }

        /// <summary>
        /// HTMLファイルパスからページIDを返す
        /// </summary>
        /// <param name="url">HTMLファイル名</param>
        /// <returns>ページID</returns>
        public string GetPageId(string url)
        {
            string pageId = null;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            // A blank URL returns null; otherwise the first TBL_TOCS row whose TOC_MURL equals the
            // URL exactly decides the page ID, and no match also gives null.
            if (string.IsNullOrWhiteSpace(url)) { return null; }

            sqlStr = "SELECT * FROM TBL_TOCS WHERE TOC_MURL= @MURL";
            paramitaerDictionary.Add("@MURL", url);
            try
            {
                List<Dictionary<string, object>> results;
                results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.TOCS );
                if (results.Count > 0)
                {
                    Dictionary<string, object> row = results[0];
                    pageId = row["TOC_NAVID"].ToString();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetPageId(string url): {0}", ex.Message);
            }

            return pageId;
        }

        // 印刷用に取得取り出し用
        /// <summary>
        /// 印刷ページIDからページIDを返す
        /// </summary>
        /// <param name="page">ページ番号</param>
        /// <returns>ページID</returns>
        public string GetPrintPageId(int page)
        {
            // Mirrors GetPageId(int) but routes through the print variant, which may choose a
            // different TOC row for the same URL.
            string pageId = null;
            if (page <= 0) { return null; }

            string url = GetHtmlUrl(page, false);
            if (url != null)
            {
                pageId = GetPrintPageId(url);
            }

            return pageId;
        }

        // 印刷用に取り出し用
        /// <summary>
        /// HTMLファイルパスからページIDを返す
        /// </summary>
        /// <param name="url">HTMLファイル名</param>
        /// <returns>ページID</returns>
        public string GetPrintPageId(string url)
        { 
            string pageId = null;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(url)) { return null; }

            sqlStr = "SELECT * FROM TBL_TOCS WHERE TOC_MURL= @MURL";
            paramitaerDictionary.Add("@MURL", url);
            try
            {
                List<Dictionary<string, object>> results;
                results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.TOCS);
                if (results.Count > 0)
                {
                    Dictionary<string, object> row = results[0];
                    // An ID containing "-" is kept as is; otherwise, if the URL has two or more
                    // TOC rows, the second row's ID is used, and rows after the second are never
                    // considered.
                    pageId = row["TOC_NAVID"].ToString();
                    
                    // TOCが複数存在する
                    if (!pageId.Contains("-") && results.Count > 1)
                    {
                        // 0行目が後ろ番、1行目が頭番。
                        pageId = results[1]["TOC_NAVID"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetPageId(string url): {0}", ex.Message);
            }

            return pageId;
        }


        /// <summary>
        /// HTMLファイルパスからページ番号を返す
        /// </summary>
        /// <param name="url">HTMLファイル名</param>
        /// <param name="removeHash">ハッシュ除去の有無</param>
        /// <returns>ページ番号</returns>
        public int GetPage(string url, bool removeHash)
        {
            int page = 0;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(url)) { return 0; }

            if (removeHash)
            {
                // Everything from the first "#" on is cut, e.g. "text/a.html#X" becomes
                // "text/a.html", because CNT_URL holds plain file paths.
                if (url.Contains("#")) { url = url.Substring(0, url.IndexOf("#")); }
            }

            sqlStr = "SELECT * FROM TBL_CONTENT WHERE CNT_URL= @URL";
            paramitaerDictionary.Add("@URL", url);
            try
            {
                List<Dictionary<string, object>> results;
                results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.CONTENTS);
                if (results.Count > 0)
                {
                    Dictionary<string, object> row = results[0];
                    // Only the first matching content row's page is returned; no match or an error
                    // leaves 0, which the page-number methods treat as not found.
                    page = Convert.ToInt32(row["CNT_PAGE"]);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetPage(string url): {0}", ex.Message);
            }

            return page;
        }

        /// <summary>
        /// ページIDからページ番号を返す
        /// </summary>
        /// <param name="pageId">ページID</param>
        /// <returns>ページ番号</returns>
        public int GetPage(string pageId)
        {
            int page = 0;
            if (string.IsNullOrWhiteSpace(pageId)) { return 0; }

            string url = GetHtmlUrl(pageId);
            if (url != null)
            {
                // The URL from GetHtmlUrl(string) usually carries a fragment, so hash removal is
                // requested before the content-table lookup.
                page = GetPage(url, true);
            }

            return page;
        }

        /// <summary>
        /// ドキュメントの最大ページ数を返す(ページ番号-1はカバーページ)
        /// </summary>
        /// <returns>ドキュメントの最大ページ数</returns>
        public int GetPageMaximum()
        {
            // -1 is returned when the query fails or finds no row, so callers can tell that case
            // apart from a real page count.
            int maxPageNo = -1;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            // Only pages numbered 1 or more count, so the cover page and other non-positive
            // entries never raise the maximum.
            sqlStr = "SELECT MAX(CNT_PAGE) AS MAX_PAGE FROM TBL_CONTENT WHERE CNT_PAGE >= 1";
            try
            {
                List<Dictionary<string, object>> results;
                results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.CONTENTS );
                if (results.Count > 0)
                {
                    Dictionary<string, object> row = results[0];
                    maxPageNo = Convert.ToInt32(row["MAX_PAGE"]);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetMaxPage: {0}", ex.Message);
            }

            return maxPageNo;
        }

        /// <summary>
        /// 文章生成処理（タイプがHTMLでない場合は文章を生成できないので空を返す）
        /// </summary>
        /// <param name="pageNumber">ページ番号</param>
        public string GetPageHtml(int pageNumber)
        {
            // DBから文章を出力
            string resultHtml;
            // Non-positive numbers return an empty string; positive ones also return empty when no
            // content row exists or the query fails.
            if (0 < pageNumber)
            {
                resultHtml = GetPageHtmlFromDb(pageNumber);
            }
            else
            {
                resultHtml = string.Empty;
            }

            return resultHtml;
        }

        /// <summary>
        /// n-xy-zab.cbdから文書を返す
        /// </summary>
        /// <param name="naviId">n-xy-zab.cbd</param>
        /// <returns></returns>
        public string GetPageHtmlFromNaviId(string naviId)
        {
            string resultHtml;
            if (!string.IsNullOrEmpty(naviId))
            {
                // An unknown page ID makes GetPage return 0, which GetPageHtml turns into an empty
                // string.
                int page = GetPage(naviId);
                resultHtml = GetPageHtml(page);
            }
            else
            {
                resultHtml = string.Empty;
            }

            return resultHtml;
        }

        /// <summary>
        /// 文章生成
        /// </summary>
        /// <param name="pageNumber">ページ番号</param>
        public string GetPageHtmlFromDb(int pageNumber)
        {
            string resultHtml;
            string sqlStr;
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            if (0 < pageNumber)
            {
                // Unlike GetHtmlUrl, this query has no linear or type filter, so the first row
                // stored for that page number supplies the text.
                sqlStr = "SELECT * FROM TBL_CONTENT WHERE CNT_PAGE= @PageNumber";
                paramitaerDictionary.Add("@PageNumber", pageNumber);
                try
                {
                    List<Dictionary<string, object>> results;
                    results = dbManager.DbSelect(
                        sqlStr,
                        paramitaerDictionary,
                        ManualModel,
                        DbType.CONTENTS );
                    if (0 < results.Count)
                    {
                        // Convert.ToString turns a null column into an empty string rather than
                        // throwing.
                        resultHtml = Convert.ToString(results[0]["CNT_TEXT"]);
                    }
                    else
                    {
                        resultHtml = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DocumentEntity.GetPage(int pageNumber): {0}", ex.Message);
                    resultHtml = string.Empty;
                }
            }
            else
            {
                resultHtml = string.Empty;
            }

            return resultHtml;
        }

        /// <summary>
        /// ドキュメントのフォルダ名を返す
        /// </summary>
        /// <returns>ドキュメントのフォルダ名</returns>
        public string GetDocumentDirectory()
        {
            if (string.IsNullOrWhiteSpace(ManualModel)) { return string.Empty; }
            if (string.IsNullOrWhiteSpace(ManualVer)) { return string.Empty; }

            // Either part blank gives an empty string; e.g. article "ABC" with version "2" gives
            // "ABC_2".
            return ManualModel + "_" + ManualVer;
        }

        /// <summary>
        /// DBからコンテンツの内容を返す
        /// </summary>
        /// <param name="contentPath">コンテンツのファイルパス(cnt_url)</param>
        /// <returns>ドキュメントのバイナリデータ</returns>
        public byte[] GetContents(string contentPath)
        {
            byte[] decompressedDatas = null;
            string sqlStr = "";
            var dbManager = new DatabaseManager("");
            Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(contentPath)) { return null; }

            // htmlの場合、先頭が「text/」でない場合は「text/」を付ける
            if (contentPath.Contains(".html") && !contentPath.Contains("text/"))
            {
                // HTML content is stored under the "text/" folder, so a bare name such as
                // "p1.html" becomes "text/p1.html"; paths already containing "text/" anywhere are
                // left alone.
                contentPath = "text/" + contentPath;
            }

            sqlStr = "SELECT * FROM TBL_CONTENT WHERE CNT_URL = @URL";
            paramitaerDictionary.Add("@URL", contentPath);
            try
            {
                List<Dictionary<string, object>> results;
                results = dbManager.DbSelect(
                    sqlStr,
                    paramitaerDictionary,
                    ManualModel,
                    DbType.CONTENTS);
                if (results.Count > 0)
                {
                    Dictionary<string, object> row = results[0];
                    // Only the first row for the URL is converted; no row or an error returns
                    // null.
                    decompressedDatas = GetContents(row);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetContents: {0}", ex.Message);
            }
            finally
            {
                new StringBuilder() { Length = 0 }.Clear();
            }

            return decompressedDatas;
        }

        /// <summary>
        /// DBからコンテンツの内容を返す
        /// </summary>
        /// <param name="row">ドキュメント情報</param>
        /// <returns>ドキュメントのバイナリデータ</returns>
        public byte[] GetContents(Dictionary<string, object> row)
        {
            byte[] decompressedDatas = null;
            // The status decides the storage form: 1 means the content is text in CNT_TEXT, 2
            // means binary in CNT_DATA. Any other status returns null.
            long contentsStat = Convert.ToInt64(row["CNT_STAT"]);

            // ステータスによって処理を変える
            if (contentsStat == 1)
            {
                // Only HTML text is rewritten; the cleanup steps below run only when the generator
                // string contains the marker checked next, and the compat removal and tag
                // injection run for all HTML.
                if (row["CNT_TYPE"].ToString() == "text/html")
                {
                    // ステータスが1でHTMLのだったら：現文章生成を使用
                    string content = row["CNT_TEXT"].ToString();

                    // e-manual create対応
                    if (_manualGener.Contains("e-Manual Create"))
                    {
                        // 「xmlns=""」の除去
                        Regex reg = new Regex("xmlns=\"\"", RegexOptions.IgnoreCase);
                        // Empty namespace attributes are removed case-insensitively wherever they
                        // appear in the page.
                        content = reg.Replace(content, string.Empty);

                        // e-manualのHTMLは通常3CサイトにあるDTDにない"XHTML 1.1"を含むため
                        // Webview2のエラー回避のため、3Cサイトあるものに上書きする
                        // <!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.1//EN" "http://www.w3.org/TR/xhtml11/DTD/xhtml11.dtd">
                        Regex regDoctype = new Regex(@"\s+-//W3C//DTD XHTML 1\.1//EN", RegexOptions.IgnoreCase);
                        // Removes the whitespace run directly before the XHTML 1.1 public
                        // identifier, e.g. " -//W3C//DTD XHTML 1.1//EN" becomes "-//W3C//DTD XHTML
                        // 1.1//EN".
                        content = regDoctype.Replace(content, "-//W3C//DTD XHTML 1.1//EN");

                        Regex regIllegalAmp = new Regex(@"&(?![0-9a-zA-Z#]+;)");
                        // An ampersand not starting an entity (letters, digits or '#' followed by
                        // ';') is escaped, so "A & B" becomes "A &#x26; B" while "&amp;" and
                        // "&#38;" stay unchanged.
                        content = regIllegalAmp.Replace(content, "&#x26;");
                    }

                    // 互換表示解除
                    Regex regCompat = new Regex(@"<\s*meta\s+http-equiv=""X-UA-Compatible""\s+content=""IE=EmulateIE7""\s*/>", RegexOptions.IgnoreCase);
                    // The exact emulation meta tag is removed whatever the spacing and letter
                    // case, so the page renders in the host's default mode.
                    content = regCompat.Replace(content, string.Empty);

                    // この状態に至るまで別のStringBuilderのインスタンスを使うため、
                    // 最後に新しく定義する
                    StringBuilder resultHtml = new StringBuilder(content);
                    // カスタムしたCSSを貼る
                    string emanualDocumentCssLink = "";

                    // A specific language picks a stylesheet named from the lowercased language
                    // name, e.g. "XX" gives "/emanual_document_xx.css"; All and Other share one
                    // fallback sheet.
                    if (LanguageId != CommonConst.EnumLanguageId.All && LanguageId != CommonConst.EnumLanguageId.Other)
                    {
                        emanualDocumentCssLink = string.Format(@"
<link href=""/emanual_document_{0}.css"" rel=""stylesheet"" type=""text/css"" />", _manualLang.ToLower());
                    }
                    else
                    {
                        emanualDocumentCssLink = @"
<link href=""/emanual_document_other.css"" rel=""stylesheet"" type=""text/css"" />";
                    }

                    // Shared styles, the language sheet and two script files are inserted in front
                    // of the closing head tag, so they load after the page's own head content.
                    string cssReplace = @"<link href=""/emanual.css"" rel=""stylesheet"" type=""text/css"" />
<link href=""/memo_style.css"" rel=""stylesheet"" type=""text/css"" />" + emanualDocumentCssLink + @"
<script type=""text/javascript"" src=""/jquery-3.7.1.min.js""></script>
<script type=""text/javascript"" src=""/highlight.js""></script>
</head>";
                    // StringBuilder.Replace changes every occurrence, so a page containing more
                    // than one closing head tag gets the block each time; a page with none gets
                    // nothing.
                    resultHtml.Replace(@"</head>", cssReplace);

                    // カスタムしたJavaScriptを貼る
                    string jsReplace = @"
<script type=""text/javascript"" src=""/emanual.js""></script>
</body>";
                    // The page script goes right before the closing body tag, so it runs after the
                    // body markup has been parsed.
                    resultHtml.Replace(@"</body>", jsReplace);

                    // 文字列をbyte配列に変換する
                    decompressedDatas = Encoding.UTF8.GetBytes(resultHtml.ToString());
                }
                else
                {
                    // ステータスが1でHTMLでない場合：ドキュメントデータを返す
                    decompressedDatas = Encoding.UTF8.GetBytes(row["CNT_TEXT"].ToString());
                }
            }
            else if (contentsStat == 2)
            {
                // ステータスが2の場合：ドキュメントデータを返す
                decompressedDatas = (byte[])row["CNT_DATA"];
            }

            // Text is always returned as UTF-8 bytes, and binary data is returned as stored.
            return decompressedDatas;
        }

        /// <summary>
        /// 印刷用HTMLの取得
        /// </summary>
        /// <param name="docNumber">docNumber</param>
        /// <param name="contentPath"> contentPath</param>
        /// <returns></returns>
        public byte[] GetContentsForPrinting(string docNumber, string contentPath)
        {
            byte[] decompressedDatas = null;

            // pathを加工
            string pagePath = contentPath.Replace("text/", "").Replace(".print","");

            // The print file is expected at TempPrintDir/<page path>/text/<docNumber>.html, e.g.
            // page path "abc" and number "D1" give TempPrintDir/abc/text/D1.html.
            string filepath = System.IO.Path.Combine(CommonConstants.TempPrintDir, pagePath, "text", docNumber + ".html");

            StringBuilder resultHtml;

            try
            {
                // Any read failure, such as a missing file, is logged and the method returns null.
                using (StreamReader sr = new StreamReader(filepath, Encoding.UTF8))
                {
                    resultHtml = new StringBuilder(sr.ReadToEnd());
                }

                decompressedDatas = Encoding.UTF8.GetBytes(resultHtml.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.GetContentsForPrinting: {0}", ex.Message);
            }
            finally
            {
                resultHtml = new StringBuilder();
                resultHtml.Length = 0;
                resultHtml.Clear();
            }

            return decompressedDatas;
        }

        /// <summary>
        /// キャッシュファイルのパスを返す
        /// </summary>
        /// <param name="contentPath">コンテンツのファイルパス(cnt_url)</param>
        /// <returns>ドキュメントのバイナリデータ</returns>
        public string GetCashFilePath(string contentPath)
        {
            if (string.IsNullOrWhiteSpace(contentPath)) { return string.Empty; }

            // The file name is the hash of the content path with slashes turned into underscores,
            // plus ".cash", so every content URL maps to one flat file name.
            string fileName = IxleRioUtility.TextToMD5HashCode(contentPath.Replace("/", "_")) + ".cash";
            // The folder is the hash of article name and version, so a new version of the same
            // manual gets its own cache folder.
            string directoryName = IxleRioUtility.TextToMD5HashCode(
                this.ManualModel + "_" + this.ManualVer);

            string cashDirectory = Path.Combine(CommonConstants.OutputCashFilePath, directoryName);

            // Creates the per-document folder as a side effect, so even a read-only lookup via
            // GetCashFile leaves an empty folder behind.
            if (!Directory.Exists(cashDirectory))
            {
                Directory.CreateDirectory(cashDirectory);
            }

            return Path.Combine(cashDirectory, fileName);
        }

        /// <summary>
        /// キャッシュファイルが存在するか
        /// </summary>
        /// <returns></returns>
        public bool ExistsCashFiles()
        {
            bool exists = false;

            string directoryName = IxleRioUtility.TextToMD5HashCode(
                this.ManualModel + "_" + this.ManualVer);

            string cashDirectory = Path.Combine(CommonConstants.OutputCashFilePath, directoryName);

            // Needs the folder to exist and hold at least one ".cash" file at any depth; an empty
            // folder left by GetCashFilePath counts as no cache.
            if (Directory.Exists(cashDirectory) &&
                new DirectoryInfo(cashDirectory).GetFiles("*.cash", SearchOption.AllDirectories).Count() > 0)
            {
                exists = true;
            }

            return exists;
        }

        /// <summary>
        /// キャッシュディレクトリの最大サイズを超えているか
        /// </summary>
        /// <returns></returns>
        private static bool CheckCashSize()
        {
            // True means the cache is under the limit; a missing root folder counts as under the
            // limit.
            bool size = true;

            if (Directory.Exists(CommonConstants.OutputCashFilePath))
            {
                var dirInfo = new DirectoryInfo(CommonConstants.OutputCashFilePath);
                // The comparison is strict, so a total exactly equal to MaxCashSize already counts
                // as over.
                size = (CommonConstants.MaxCashSize > GetCashSize(dirInfo));
            }

            return size;
        }

        /// <summary>
        /// フォルダサイズを取得する
        /// </summary>
        /// <param name="dirInfo">DirectoryInfo</param>
        /// <returns></returns>
        private static long GetCashSize(DirectoryInfo dirInfo)
        {
            // Sums the lengths of every file at every depth by recursing into each subdirectory.
            long size = 0;

            // ファイルの合計
            foreach (var file in dirInfo.GetFiles())
            {
                size += file.Length;
            }

            foreach (var dir in dirInfo.GetDirectories())
            {
                size += GetCashSize(dir);
            }

            return size;
        }
        
        /// <summary>
        /// 古いキャッシュフォルダを削除する
        /// </summary>
        /// <param name="isAllDelete">すべて削除するかどうか</param>
        public static async void DeleteCashFile(bool isAllDelete = false)
        {
            // 古いキャッシュを削除する
            if (Directory.Exists(CommonConstants.OutputCashFilePath))
            {
                // The deletion runs on a thread-pool task; because the method is async void,
                // callers cannot await it or see when it finishes.
                await Task.Run(() =>
                {
                    try
                    {
                        var dirInfo = new DirectoryInfo(CommonConstants.OutputCashFilePath);
                        // Folders are removed oldest first by creation time, and the size is
                        // rechecked after each deletion, so only as many old folders go as needed
                        // to fall under the limit.
                        foreach (DirectoryInfo subDir in dirInfo.GetDirectories().ToList().OrderBy(x => x.CreationTime).ToList())
                        {
                            subDir.Delete(true);

                            // 全て削除しない場合は、古いディレクトリを1つ削除して判定
                            if (!isAllDelete && CheckCashSize()) { break; }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error in any deletion ends the loop, and the folders deleted before
                        // it stay deleted.
                        Console.WriteLine("DocumentEntity.DeleteOldCashFile: {0}", ex.Message);
                    }
                });
            }
            else
            {
                // With no cache root, the root is created and nothing is deleted.
                Directory.CreateDirectory(CommonConstants.OutputCashFilePath);
            }
        }

        /// <summary>
        /// キャッシュファイルを取得する
        /// </summary>
        /// <param name="contentPath">コンテンツパス</param>
        /// <returns>キャッシュデータ</returns>
        public byte[] GetCashFile(string contentPath)
        {
            byte[] cashData = null;
            string cashFile = this.GetCashFilePath(contentPath);
            // Returns the whole file as a byte array, or null when no cache file exists or reading
            // fails.
            if (File.Exists(cashFile))
            {
                try
                {
                    FileStream file = new FileStream(cashFile, FileMode.Open, FileAccess.Read);
                    cashData = new byte[file.Length];
                    file.Read(cashData, 0, cashData.Length);
                    file.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DocumentEntity.GetCashFile: {0}", ex.Message);
                }
            }

            return cashData;
        }

        /// <summary>
        /// キャッシュファイルを作成する
        /// </summary>
        /// <param name="contentPath"></param>
        /// <param name="cashData"></param>
        public void CreateCachFile(string contentPath, byte[] cashData = null)
        {
            if (string.IsNullOrWhiteSpace(contentPath)) { return; }

            try
            {
                string cashFile = this.GetCashFilePath(contentPath);
                // Existing cache files are never overwritten, so a changed content row keeps its
                // old cached bytes until the folder is deleted.
                if (!string.IsNullOrWhiteSpace(cashFile) && !File.Exists(cashFile))
                {
                    if (cashData == null)
                    {
                        // Without supplied data the content is loaded by URL through GetContents;
                        // null content means no file is written.
                        cashData = this.GetContents(contentPath);
                    }

                    if (cashData != null)
                    {
                        using (FileStream file = new FileStream(cashFile, FileMode.Create, FileAccess.Write))
                        {
                            file.Write(cashData, 0, cashData.Length);
                            file.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.CreateCachFile: {0}", ex.Message);
            }
        }

        /// <summary>
        /// キャッシュファイルを作成する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="cashData"></param>
        public void CreateCachFile(Dictionary<string, object> row, byte[] cashData = null)
        {
            // The cache key is the row's CNT_URL, so files written here match those found by the
            // URL-based GetCashFilePath.
            string contentPath = row["CNT_URL"].ToString();
            if (string.IsNullOrWhiteSpace(contentPath)) { return; }

            try
            {
                string cashFile = this.GetCashFilePath(contentPath);
                if (!string.IsNullOrWhiteSpace(cashFile) && !File.Exists(cashFile))
                {
                    if (cashData == null)
                    {
                        // Converts the row already in hand, avoiding a second query per content
                        // entry during a bulk build.
                        cashData = this.GetContents(row);
                    }

                    if (cashData != null)
                    {
                        using (FileStream file = new FileStream(cashFile, FileMode.Create, FileAccess.Write))
                        {
                            file.Write(cashData, 0, cashData.Length);
                            file.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("DocumentEntity.CreateCachFile: {0}", ex.Message);
            }
        }

        /// <summary>
        /// ドキュメントのDBにアクセスし、キャッシュファイルを作成する
        /// </summary>
        public async void CreateCachAllFiles()
        {
            // A run for any manual blocks all others, since the flag is static.
            if (_isCacheCreating)
            {
                Console.WriteLine("キャッシュ生成中のため、再実行しません。");
                return;
            }

            // The flag is set before the task starts and cleared in its finally block, so an error
            // inside the task never leaves it stuck at true.
            _isCacheCreating = true;
            await Task.Run(() =>
            {
                try
                {
                    string sqlStr;
                    var dbManager = new DatabaseManager("");
                    Dictionary<string, object> paramitaerDictionary = new Dictionary<string, object>();
                    // Every content row of this manual is read in one query and cached one by one;
                    // rows already cached are skipped by CreateCachFile.
                    sqlStr = "SELECT * FROM TBL_CONTENT";
                    var contentsList = dbManager.DbSelect(
                        sqlStr,
                        paramitaerDictionary,
                        ManualModel,
                        DbType.CONTENTS );
                    if (contentsList.Count > 0)
                    {
                        foreach (Dictionary<string, object> row in contentsList)
                        {
                            this.CreateCachFile(row);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DocumentEntity.CreateCachAllFiles: {0}", ex.Message);
                }
                finally
                {
                    _isCacheCreating = false;
                }
            });

            // キャッシュサイズ超過
            if (!CheckCashSize()) { DeleteCashFile(); }
        }
        
        /// <summary>
        /// フルパスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetAbsolutePath(int count = 0, CommonConst.EnumHierarchyFilter filter = CommonConst.EnumHierarchyFilter.issue)
        {
            List<string> absolute = new List<string>(6);
            switch (filter)
            {
                // Issue mode builds up to four levels: document type name, issue year, issue month
                // and display title.
                case CommonConst.EnumHierarchyFilter.issue:
                    // TO-BE(発行日基準)
                    absolute.Add(this.DocTypeName);
                    absolute.Add(this.ManualIssueY);
                    absolute.Add(this.ManualIssueM);
                    absolute.Add(this.ManualDisplayTitle);
                    break;
                // Document mode uses two levels: the article name's first character upper-cased,
                // then the full name, e.g. "abc1" gives "A" and "abc1"; any other filter value
                // leaves the list empty and returns an empty string.
                case CommonConst.EnumHierarchyFilter.document:
                    // AS-IS（記事名基準）
                    absolute.Add(this.ManualModel.Substring(0, 1).ToUpperInvariant());
                    absolute.Add(this.ManualModel);
                    break;
            }

            // 指定しない部分を削除する
            absolute = absolute.Where(x => string.IsNullOrWhiteSpace(x) == false).ToList();
            // Blank levels are dropped before the cut, so the count applies to the levels that
            // remain. E.g. with an empty month, issue mode gives "type\tyear\ttitle", and count 2
            // gives "type\tyear"; a count of 0, below 0 or above the length keeps every level.
            if (0 < count && count <= absolute.Count)
            {
                absolute = absolute.GetRange(0, count);
            }

            // Levels are joined with tab characters, the same separator used for multi-valued
            // illustration types.
            return string.Join("\t", absolute.ToArray());
        }

        /// <summary>
        /// PDFファイルのパスを取得する
        /// </summary>
        /// <returns></returns>
        public string GetPdfFilePath()
        {
            string absolutePdfPath = "";
            // Only media type 1 has a PDF path; 0 and every other value give an empty string.
            switch (_manualMedia)
            {
                case 0:
                    absolutePdfPath = "";
                    break;
                case 1:
                    // The PDF name is article and version joined by an underscore, e.g. "ABC" and
                    // "2" give "ABC_2.pdf".
                    string pdfFileName = _manualModel + "_" + _manualVer + ".pdf";

                    CommonConstants.DataAccessMode pdfFilePathType;
                    // The viewer setting is loaded on every call, and its share flag decides
                    // whether the PDF root is the shared path or the local one.
                    if (InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).ShareSetting.IsShare) {
                        pdfFilePathType = CommonConstants.DataAccessMode.SharePath;
                    } else {
                        pdfFilePathType = CommonConstants.DataAccessMode.LocalPath;
                    }

                    var pdfFolderPath = IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Pdf, pdfFilePathType);

                    // The subfolder comes from the utility's folder-name rule applied to the
                    // article name with an empty second argument, and is placed between the PDF
                    // root and the file name.
                    var foldername = IxleRioUtility.GetSydalixFolderName(_manualModel, "");

                    absolutePdfPath = Path.Combine(pdfFolderPath, foldername, pdfFileName);
                    break;
            }

            return absolutePdfPath;
        }

        /// <summary>
        /// ドキュメントの生成ソフトを返す
        /// </summary>
        /// <returns></returns>
        public CommonConstants.DocumentGeneratorType GetDocumentGenerator()
        {
            // The first type is the default, so a generator string matching neither test below
            // still reports that type.
            CommonConstants.DocumentGeneratorType type = CommonConstants.DocumentGeneratorType.EManualFMMaker;
            if (_manualGener == "e-Manual FM Maker")
            {
                type = CommonConstants.DocumentGeneratorType.EManualFMMaker;
            }
            else if (Regex.IsMatch(_manualGener, Regex.Escape("e-Manual Create"), RegexOptions.IgnoreCase))
            {
                // The second type needs only a case-insensitive substring match on its marker,
                // unlike the exact comparison above; Regex.Escape makes the marker's characters
                // match literally.
                type = CommonConstants.DocumentGeneratorType.EManualCreate;
            }

            return type;
        }
    }
}
