/*
 * Keeps the news list in a SQLite file (TBL_NEWS), creating the file and table on first
 * construction, and offers filtered reads and a bulk insert. Each search builds its SQL from a
 * template whose bracketed placeholders become either an "column = @PARAM and " clause or nothing,
 * so the closing "news_lang = @LANGID" always ends the WHERE. The public SearchNewsEntityList
 * overloads turn enums into numeric strings, call the matching private SearchNews, and wrap each
 * returned row dictionary in a NewsEntity. Inserts are queued as parallel SQL and parameter lists
 * and then run in one transaction call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace IxleRio.Module.Db
{
    /// <summary>	News.msql 管理処理	</summary>
    public class DbNewsManager
    {
        /// <summary>
        /// Resolved once in the constructor. Only ExistInstallerVersion and InsertAllEntityListBulk
        /// use it; the select methods let DatabaseManager find the file through DbType.NEWS and the
        /// Auto access mode.
        /// </summary>
        private string _dbFilePath = "";

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DbNewsManager()
        {
            // The table is created only when the file itself is missing. A file that already
            // exists is used as it stands, with no check that TBL_NEWS is present.
            this._dbFilePath = Common.IxleRioUtility.GetSydalixNewsFilePath();
            if (!System.IO.File.Exists(this._dbFilePath))
            {
                var dbMgr = new DatabaseManager();
                dbMgr.CreateDb(this._dbFilePath);
                var cols = this.CrateTableColumns();
                dbMgr.CreateTable(this._dbFilePath, "TBL_NEWS", cols, DbType.NEWS, Common.CommonConstants.DocumentDBAccessMode.Auto);
            }
        }
        #endregion

        #region 主接続処理

        /// <summary>
        /// テーブル作成を行う
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> CrateTableColumns()
        {
            // Column order matters because CreateInsertSql inserts by position with no column
            // list, so its value order must match this order. NEWS_ID as INTEGER PRIMARY KEY lets
            // SQLite assign the id when NULL is inserted.
            return new Dictionary<string, string>
                {
                    { "NEWS_ID",                            "INTEGER PRIMARY KEY" },
                    { "NEWS_CLASS",	                        "INTEGER" },
                    { "NEWS_LANG",	                        "INTEGER" },
                    { "NEWS_DOCNO",	                        "TEXT" },
                    { "NEWS_DOCVER",	                    "TEXT" },
                    { "NEWS_DOCCLS",	                    "INTEGER" },
                    { "NEWS_TITLE",	                        "TEXT" },
                    { "NEWS_ISSUEY",	                    "TEXT" },
                    { "NEWS_ISSUEM",	                    "TEXT" },
                    { "NEWS_ISSUED",	                    "TEXT" },
                    { "NEWS_INSTVER",	                    "TEXT" },
                    { "NEWS_MODEL",	                        "TEXT" },
                    { "NEWS_SERIES",	                    "TEXT" },
                    { "NEWS_UPDATE",	                    "INT64" }
                };
        }

        /// <summary>
        /// すべて取得する
        /// </summary>
        /// <returns></returns>
        private List<Dictionary<string, object>> SelectAll()
        {
            // Rows come back in id order, which is insertion order because ids are assigned on
            // insert.
            var sql = "select * from TBL_NEWS order by NEWS_ID;";
            var dbMgr = new DatabaseManager();
            return dbMgr.DbSelect(sql, null, "", "", DbType.NEWS, Common.CommonConstants.DocumentDBAccessMode.Auto);
        }

        /// <summary>
        /// すべてのデータを取得する
        /// </summary>
        public List<Entity.NewsEntity> SelectAllEntityList()
        {
            var list = this.SelectAll();
            var result = new List<Entity.NewsEntity>();
            foreach (var item in list)
            {
                var newsEt = new Entity.NewsEntity(item);
                result.Add(newsEt);
            }

            return result;
        }

        /// <summary>
        /// News情報を検索
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="docClass">ドキュメント区分</param>
        /// <param name="year">発行日(年)</param>
        /// <param name="month">発行日(月)</param>
        /// <returns></returns>
        private List<Dictionary<string, object>> SearchNews(string langId,
            string docClass = "", string year = "", string month = "")
        {
            // Issue date parts are stored as TEXT, so they are cast to INTEGER to sort by number:
            // month "10" sorts after "9". Rows stored with empty date parts cast to 0 in SQLite
            // and sort first.
            var sql = @"select * from TBL_NEWS where [d] [y] [m] news_lang = @LANGID order by cast(NEWS_ISSUEY as INTEGER),cast(NEWS_ISSUEM as INTEGER),cast(NEWS_ISSUED as INTEGER);";

            // Each filter ends in "and" so it chains onto the next clause and finally onto the
            // always-present language condition.
            var docClsWhere = "news_doccls = @DOCCLS and";
            var yearWhere = "news_issuey = @YEAR and ";
            var monthWhere = "news_issuem = @MONTH and ";
            // An empty string means "no filter". For example, docClass "", year "2020" and month
            // "" give "where news_issuey = @YEAR and news_lang = @LANGID" (extra spaces aside).
            if (docClass == "")
            {
                sql = sql.Replace("[d]", "");
            }
            else
            {
                sql = sql.Replace("[d]", docClsWhere);
            }
            if (year == "")
            {
                sql = sql.Replace("[y]", "");
            }
            else
            {
                sql = sql.Replace("[y]", yearWhere);
            }
            if (month == "")
            {
                sql = sql.Replace("[m]", "");
            }
            else
            {
                sql = sql.Replace("[m]", monthWhere);
            }

            // Every parameter is added even when its clause was dropped. Values are always bound
            // as parameters and never spliced into the SQL text.
            var parameters = new Dictionary<string, object>();
            parameters.Add("@DOCCLS", docClass);
            parameters.Add("@YEAR", year);
            parameters.Add("@MONTH", month);
            parameters.Add("@LANGID", langId);

            var dbMgr = new DatabaseManager();

            return dbMgr.DbSelect(sql, parameters, "", "", DbType.NEWS, Common.CommonConstants.DocumentDBAccessMode.Auto);
        }

        /// <summary>
        /// News情報を検索
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="modelName">モデル名</param>
        /// <param name="seriesName">シリーズ名</param>
        /// <param name="docClass">ドキュメント区分</param>
        /// <param name="year">発行日(年)</param>
        /// <param name="month">発行日(月)</param>
        /// <returns></returns>
        private List<Dictionary<string, object>> SearchNews(string langId,
            string modelName, string seriesName,
            string docClass = "", string year = "", string month = "")
        {
            // Same template as the overload above, plus [md] and [s] for exact model and series
            // matches. All conditions are joined with AND.
            var sql = @"select * from TBL_NEWS where [d] [y] [m] [md] [s] news_lang = @LANGID order by cast(NEWS_ISSUEY as INTEGER),cast(NEWS_ISSUEM as INTEGER),cast(NEWS_ISSUED as INTEGER);";

            var docClsWhere = "news_doccls = @DOCCLS and";
            var yearWhere = "news_issuey = @YEAR and ";
            var monthWhere = "news_issuem = @MONTH and ";
            if (docClass == "")
            {
                sql = sql.Replace("[d]", "");
            }
            else
            {
                sql = sql.Replace("[d]", docClsWhere);
            }
            if (year == "")
            {
                sql = sql.Replace("[y]", "");
            }
            else
            {
                sql = sql.Replace("[y]", yearWhere);
            }
            if (month == "")
            {
                sql = sql.Replace("[m]", "");
            }
            else
            {
                sql = sql.Replace("[m]", monthWhere);
            }

            // Model and series follow the same rule as the other filters: an empty string removes
            // the condition, any other value must match exactly.
            var modelWhere = "news_model = @MODEL and ";
            var seriesWhere = "news_series = @SERIES and ";
            if (modelName == "")
            {
                sql = sql.Replace("[md]", "");
            }
            else
            {
                sql = sql.Replace("[md]", modelWhere);
            }
            if (seriesName == "")
            {
                sql = sql.Replace("[s]", "");
            }
            else
            {
                sql = sql.Replace("[s]", seriesWhere);
            }

            var parameters = new Dictionary<string, object>();
            parameters.Add("@DOCCLS", docClass);
            parameters.Add("@YEAR", year);
            parameters.Add("@MONTH", month);
            parameters.Add("@LANGID", langId);
            parameters.Add("@MODEL", modelName);
            parameters.Add("@SERIES", seriesName);

            var dbMgr = new DatabaseManager();

            return dbMgr.DbSelect(sql, parameters, "", "", DbType.NEWS, Common.CommonConstants.DocumentDBAccessMode.Auto);
        }

        /// <summary>
        /// News情報を検索
        /// </summary>
        /// <param name="langId">言語ID</param>
        /// <param name="modelList">モデルリスト</param>
        /// <param name="docClass">ドキュメント区分</param>
        /// <param name="year">発行日(年)</param>
        /// <param name="month">発行日(月)</param>
        /// <returns></returns>
        private List<Dictionary<string, object>> SearchNews(string langId,
            List<Module.XML.XMLStruct.NewsModel> modelList,
            string docClass = "", string year = "", string month = "")
        {
            // [modelList] comes after the language condition, so it is filled with a leading " and
            // ( ... )" group and not with a trailing "and".
            var sql = @"select * from TBL_NEWS where [d] [y] [m] news_lang = @LANGID [modelList] order by cast(NEWS_ISSUEY as INTEGER),cast(NEWS_ISSUEM as INTEGER),cast(NEWS_ISSUED as INTEGER);";

            var docClsWhere = "news_doccls = @DOCCLS and";
            var yearWhere = "news_issuey = @YEAR and ";
            var monthWhere = "news_issuem = @MONTH and ";

            if (docClass == "")
            {
                sql = sql.Replace("[d]", "");
            }
            else
            {
                sql = sql.Replace("[d]", docClsWhere);
            }
            if (year == "")
            {
                sql = sql.Replace("[y]", "");
            }
            else
            {
                sql = sql.Replace("[y]", yearWhere);
            }
            if (month == "")
            {
                sql = sql.Replace("[m]", "");
            }
            else
            {
                sql = sql.Replace("[m]", monthWhere);
            }

            var parameters = new Dictionary<string, object>();
            parameters.Add("@DOCCLS", docClass);
            parameters.Add("@YEAR", year);
            parameters.Add("@MONTH", month);
            parameters.Add("@LANGID", langId);

            #region モデルリストも条件に加える

            List<string> nwModelList = new List<string>();

            // モデルリスト
            var modelWhere = "news_model = @MODEL";
            var modelValue = "@MODEL";

            var modelListWhere = "";
            // Each model gets a numbered parameter. Two models give "news_model = @MODEL0 or
            // news_model = @MODEL1", bound to their Name values.
            for (int i = 0; i < modelList.Count; i++)
            {
                nwModelList.Add(modelWhere + i.ToString());
                parameters.Add(modelValue + i.ToString(), modelList[i].Name);
            }

            // ここに来た時点でリストが0のはずはないが、一応
            // 識別情報がまったくないケースではHITしないように
            if (modelList.Count == 0)
            {
                nwModelList.Add("news_model = @MODEL_NULL");
                parameters.Add("@MODEL_NULL", "NULL_DOCUMENT");
            }

            if (nwModelList.Count > 0)
            {
                modelListWhere = string.Join(" or ", nwModelList.ToArray());
            }

            // または関係が複数存在する場合は条件が入るようにかっこでくくる
            if (modelListWhere != "")
            {
                // The parentheses keep the ORs grouped, so every model alternative stays bound by
                // the AND conditions before it.
                modelListWhere = " and ( " + modelListWhere + " )";
            }

            sql = sql.Replace("[modelList]", modelListWhere);

            #endregion

            var dbMgr = new DatabaseManager();

            return dbMgr.DbSelect(sql, parameters, "", "", DbType.NEWS, Common.CommonConstants.DocumentDBAccessMode.Auto);
        }

        /// <summary>
        /// ニュース情報を検索して、EntityList取得
        /// </summary>
        /// <param name="enumLangId"></param>
        /// <param name="documentType"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public List<Entity.NewsEntity> SearchNewsEntityList(Common.CommonConst.EnumLanguageId enumLangId, Common.CommonConst.EnumDocType documentType, string year, string month)
        {
            // Language is matched by the enum's numeric value, converted to text.
            var langId = ((int)enumLangId).ToString();
            var docCls = "";
            // EnumDocType.none turns into an empty string, which drops the document-class filter
            // in SearchNews.
            if (documentType != Common.CommonConst.EnumDocType.none)
            {
                docCls = ((int)documentType).ToString();
            }

            // Year and month are passed through unchanged, so callers pass "" to leave either one
            // unfiltered.
            var list = this.SearchNews(langId, docCls, year, month);
            var result = new List<Entity.NewsEntity>();
            foreach (var item in list)
            {
                var newsEt = new Entity.NewsEntity(item);
                result.Add(newsEt);
            }

            return result;
        }

        /// <summary>
        /// ニュース情報を検索して、EntityList取得
        /// </summary>
        /// <param name="enumLangId"></param>
        /// <param name="documentType"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="modelName"></param>
        /// <param name="seriseName"></param>
        /// <returns></returns>
        public List<Entity.NewsEntity> SearchNewsEntityList(Common.CommonConst.EnumLanguageId enumLangId, Common.CommonConst.EnumDocType documentType, string year, string month, string modelName, string seriseName)
        {
            var langId = ((int)enumLangId).ToString();
            var docCls = "";
            if (documentType != Common.CommonConst.EnumDocType.none)
            {
                docCls = ((int)documentType).ToString();
            }

            // Model and series names are passed as given. An empty string for either drops that
            // condition.
            var list = this.SearchNews(langId, modelName, seriseName, docCls, year, month);
            var result = new List<Entity.NewsEntity>();
            foreach (var item in list)
            {
                var newsEt = new Entity.NewsEntity(item);
                result.Add(newsEt);
            }

            return result;
        }

        /// <summary>
        /// ニュース情報を検索して、EntityList取得
        /// </summary>
        public List<Entity.NewsEntity> SearchNewsEntityList(Common.CommonConst.EnumLanguageId enumLangId,
            List<Module.XML.XMLStruct.NewsModel> modelList,
            Common.CommonConst.EnumDocType documentType = Common.CommonConst.EnumDocType.none,
            string year = "", string month = "")
        {
            var langId = ((int)enumLangId).ToString();
            var docCls = "";
            if (documentType != Common.CommonConst.EnumDocType.none)
            {
                docCls = ((int)documentType).ToString();
            }

            // A null modelList is replaced with an empty one, which the private SearchNews turns
            // into a condition that matches nothing. This means callers get no rows, not all rows,
            // when they supply no models.
            if (modelList == null)
            {
                modelList = new List<Module.XML.XMLStruct.NewsModel>();
            }

            var list = this.SearchNews(langId, modelList, docCls, year, month);
            var result = new List<Entity.NewsEntity>();
            foreach (var item in list)
            {
                var newsEt = new Entity.NewsEntity(item);
                result.Add(newsEt);
            }

            return result;
        }

        /// <summary>
        /// インストーラーバージョンの存在判定
        /// </summary>
        /// <param name="installVer"></param>
        /// <returns></returns>
        public bool ExistInstallerVersion(string installVer)
        {
            // Only rows with document class 99 are counted here. This reads this class's own file
            // through GetData, not through DbSelect.
            string sqltext = "SELECT * FROM TBL_NEWS WHERE NEWS_INSTVER = @INSTVER AND NEWS_DOCCLS = 99";
            var parameters = new Dictionary<string, object>();
            parameters.Add("@INSTVER", installVer);
            var dbMgr = new DatabaseManager();
            var wkDt = dbMgr.GetData(this._dbFilePath, sqltext, parameters);
            // Any matching row counts. Duplicates with the same installer version still give true.
            if (wkDt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ドキュメント番号の存在確認
        /// </summary>
        /// <param name="documentNumber"></param>
        /// <param name="dataAccessMode"></param>
        /// <returns></returns>
        public bool ExistDocumentNumber(string documentNumber, Common.CommonConstants.DataAccessMode dataAccessMode = Common.CommonConstants.DataAccessMode.AutoPath)
        {

            // This query does not use the news database. It runs against TBL_MANUAL in the file
            // returned by GetEmaindexFilePath for the given access mode, and matches the document
            // number against MAN_MODEL.
            string sqltext = "SELECT * FROM TBL_MANUAL WHERE MAN_MODEL = @MAN_MODEL";
            var parameters = new Dictionary<string, object>();
            parameters.Add("@MAN_MODEL", documentNumber);
            var dbMgr = new DatabaseManager();
            var wkDt = dbMgr.GetData(Common.IxleRioUtility.GetEmaindexFilePath(dataAccessMode, true), sqltext, parameters);
            if (wkDt.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }


        #endregion

        #region INSERT処理

        /// <summary>
        /// バルク挿入
        /// </summary>
        /// <returns></returns>
        public bool InsertAllEntityListBulk(List<Entity.NewsEntity> entityList)
        {
            //SQLエグゼキューター
            var dbMgr = new DatabaseManager();

            var path = this._dbFilePath;

            List<string> sqlList = new List<string>();
            List<Dictionary<string, object>> parametersList = new List<Dictionary<string, object>>();

            // sqlList and parametersList grow together, so entry i of each belongs to the same
            // entity. An empty entityList still reaches the execute call with two empty lists.
            foreach (var item in entityList)
            {
                this.CreateInsertSql(item, ref sqlList, ref parametersList);
            }

            try
            {
                // All statements go through one call. Any exception is swallowed and reported only
                // as false, so callers cannot tell which entity failed.
                dbMgr.ExecuteNoneQueryWithTransaction(path, sqlList, parametersList);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Insertコマンドを作成する
        /// </summary>
        /// <returns></returns>
        private void CreateInsertSql(Entity.NewsEntity newsEntity, ref List<string> sqlList, ref List<Dictionary<string, object>> parametersList)
        {
            var sb = new StringBuilder();
            sb.Append("INSERT INTO TBL_NEWS VALUES");
            sb.Append("(");
            // NULL for NEWS_ID lets SQLite assign the next rowid. The placeholders then follow the
            // table's declared column order.
            sb.Append("NULL,");
            sb.Append("@NEWS_CLASS,");
            sb.Append("@NEWS_LANG,");
            sb.Append("@NEWS_DOCNO,");
            sb.Append("@NEWS_DOCVER,");
            sb.Append("@NEWS_DOCCLS,");
            sb.Append("@NEWS_TITLE,");
            sb.Append("@NEWS_ISSUEY,");
            sb.Append("@NEWS_ISSUEM,");
            sb.Append("@NEWS_ISSUED,");
            sb.Append("@NEWS_INSTVER,");
            sb.Append("@NEWS_MODEL,");
            sb.Append("@NEWS_SERIES,");
            sb.Append("@NEWS_UPDATE");
            sb.Append(")");

            sqlList.Add(sb.ToString());

            //Parameter設定
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@NEWS_CLASS", newsEntity.NewsClass);
            parameters.Add("@NEWS_LANG", newsEntity.Language);
            parameters.Add("@NEWS_DOCNO", newsEntity.DocumentNumber);
            parameters.Add("@NEWS_DOCVER", newsEntity.DocumentVersion);
            parameters.Add("@NEWS_DOCCLS", newsEntity.DocumentClass);
            parameters.Add("@NEWS_TITLE", newsEntity.NewsTitle);
            // A year shorter than 4 characters is treated as no date at all, so month and day are
            // blanked too. For example, IssueY "23" with IssueM "5" stores "", "" and "". Only the
            // length is checked, not whether the text is numeric.
            if (newsEntity.IssueY.Length < 4)
            {
                parameters.Add("@NEWS_ISSUEY", "");
                parameters.Add("@NEWS_ISSUEM", "");
                parameters.Add("@NEWS_ISSUED", "");
            }
            else
            {
                parameters.Add("@NEWS_ISSUEY", newsEntity.IssueY);
                parameters.Add("@NEWS_ISSUEM", newsEntity.IssueM);
                parameters.Add("@NEWS_ISSUED", newsEntity.IssueD);
            }
            parameters.Add("@NEWS_INSTVER", newsEntity.InstallerVersion);
            parameters.Add("@NEWS_MODEL", newsEntity.Model);
            parameters.Add("@NEWS_SERIES", newsEntity.Series);
            parameters.Add("@NEWS_UPDATE", newsEntity.Update);
            parametersList.Add(parameters);
        }
        #endregion
    }
}
