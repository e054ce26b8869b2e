/*
 * Turns a deserialized manual index XML document into dictionaries keyed by column name for the
 * manual, master, series, category, joins, illustration and related-manual tables. Each GetTbl
 * method reads attributes through GetPelmetorAttributeValue, which turns missing or unparsable
 * text into a default, so absent attributes become empty strings or zeros rather than errors.
 * Several id columns are filled with the fixed value -1. MAN_FPATH comes from SetManFpath, which
 * must be called before GetTblManualEntityItems or the path stays empty. Tables with one row per
 * child element get a list of dictionaries, and the others get a single dictionary.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Download;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// メルセック指定のe-Manualインデクスファイル用XML構造体
    /// </summary>
    [XmlRoot("pelmetor")]
    public class PelmetorXmlStruct : XmlBase
    {
        /// <summary>
        /// Every headnmb element is collected, but GetTblManualEntityItems keeps only the text of
        /// the last one.
        /// </summary>
        [XmlElement("headnmb")]
        public List<Headnmb> Headnmb { get; set; }

        [XmlElement("manual")]
        public PelmetorManual Manual { get; set; }

        [XmlElement("category")]
        public Category Category { get; set; }

        [XmlElement("joins")]
        public Joins Joins { get; set; }

        [XmlElement("illust")]
        public Illust Illust { get; set; }

        /// <summary>
        /// Format version of the whole document. When it is absent, VER_FORMAT defaults to "3.0".
        /// </summary>
        [XmlAttribute("version")]
        public string Version { get; set; }

        /// <summary>
        /// Stores the value written to MAN_FPATH. Call this before GetTblManualEntityItems.
        /// </summary>
        public void SetManFpath(string manfpath)
        {
            _manFpath = manfpath;
        }

        /// <summary>
        /// Builds the single manual row. Manual and Headnmb are used directly, so both must be
        /// present. The optional item adds the change-code, discontinued and print-state columns.
        /// </summary>
        public Dictionary<string, object> GetTblManualEntityItems( IDocumentClassItem item = null)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            try
            {
                dic.Add("VER_FORMAT", this.GetPelmetorAttributeValue<string>(Version, "3.0"));                      // バージョン情報
                foreach (Headnmb headnmb in this.Headnmb)
                {
                    // Indexer assignment overwrites on each pass, so with several headnmb elements
                    // the last text wins. With none, the key is absent from the row.
                    dic["MAN_HNMB"] = this.GetPelmetorAttributeValue<string>(headnmb.Text, "");                  // 保守情報管理番号
                }
                dic.Add("MAN_MODEL", GetModel());
                dic.Add("MAN_ID", -1);

                // Dbver is parsed as an int with 3 as the default. For example, "5" gives 5, and a
                // missing or non-numeric value gives 3.
                dic.Add("MAN_STAT", this.GetPelmetorAttributeValue<int>(this.Manual.Dbver, 3));                      //実データ状態
                dic.Add("MAN_FPATH", _manFpath);
                // One timestamp in Unix seconds is used for both the file time and the update
                // time, so the two columns match exactly.
                long manFTime = IxleRioUtility.ToUnixTime(DateTime.Now, CommonConstants.TimeScale.Seconds);
                dic.Add("MAN_FTIME", manFTime);
                dic.Add("MAN_UPDATE", manFTime);
                dic.Add("MAN_VER", this.GetPelmetorAttributeValue<string>(this.Manual.Version, ""));
                int visibled = 0;
                int nmbValue = 0;
                // Version "*" gives visibled 0 and number 0. A version containing any uppercase
                // A–Z letter anywhere, such as "B" or "1C", gives visibled 1 and a number from
                // ConvertAlphabetToInt. Anything else, including null, lowercase letters or digits
                // only, gives 0 and 0.
                if (this.Manual.Version == "*")
                {
                    visibled = 0;
                }
                else if (this.Manual.Version != null && System.Text.RegularExpressions.Regex.IsMatch(this.Manual.Version, @"[A-Z]{1}"))
                {
                    visibled = 1;
                    nmbValue = IxleRioUtility.ConvertAlphabetToInt(this.Manual.Version);
                }
                else
                {
                    visibled = 0;
                }
                dic.Add("MAN_NMB", nmbValue);
                dic.Add("MAN_VISIBLED", visibled);
                dic.Add("MAN_DISPLAY", this.GetPelmetorAttributeValue<string>(this.Manual.Display, ""));
                dic.Add("MAN_LANG", this.GetPelmetorAttributeValue<string>(this.Manual.Language, ""));
                dic.Add("MAN_LANGID", GetLangId());
                dic.Add("MAN_TITLE", this.GetPelmetorAttributeValue<string>(this.Manual.Title, ""));
                dic.Add("MAN_BOOK", this.GetPelmetorAttributeValue<string>(this.Manual.Book, ""));
                long makeDate = 0;
                // Update is read as hexadecimal, so "1F" becomes 31. Text that is not valid hex
                // throws, and the exception leaves this method.
                makeDate = Convert.ToInt64(this.Manual.Update, 16);
                dic.Add("MAN_MAKED", makeDate);                                                                 //データ作成日時
                dic.Add("MAN_GENER", this.GetPelmetorAttributeValue<string>(this.Manual.Generator, "e-Manual作成ツール"));
                dic.Add("MAN_AUTHER", this.GetPelmetorAttributeValue<int>(this.Manual.Auther, 0));                //著者コード
                dic.Add("MAN_DOCCL", GetDoccl());                                                               //文書分類
                dic.Add("MAN_MEDIA", GetMedia());                                                               //メディア区分
                dic.Add("MAN_MOVIE", this.GetPelmetorAttributeValue<int>(this.Manual.Movie, 0));                      //動画フラグ
                dic.Add("MAN_ISSUEY", GetIssueY());                                                             //発行年月
                dic.Add("MAN_ISSUEM", GetIssueM());

                string str = this.Manual.Attrver;
                int attrVer;
                // Attrver is stored as text but must parse as an int. For example, "12" stays
                // "12", while null or "abc" becomes "10000".
                if (!int.TryParse(str, out attrVer))
                {
                    str = "10000";
                }
                if (str == null)
                {
                    str = "10000";
                }
                dic.Add("MAN_ATTVER", str);

                // Without an item, these three columns are left out of the dictionary entirely
                // rather than set to defaults.
                if (item != null)
                {
                    dic.Add("MAN_CHANGECODE", item.ChangeCode);
                    dic.Add("MAN_DISCONTINUED", item.Discontinued);
                    dic.Add("MAN_PRINT", item.PrintDocument.State);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dic;
        }

        /// <summary>
        /// Builds the master row. Unlike the manual row, a null Update is checked for here and
        /// gives 0.
        /// </summary>
        public Dictionary<string, object> GetTblMasterEntityItems()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            try
            {
                dic.Add("MAS_MODEL", GetModel());
                dic.Add("MAS_MASTER", this.GetPelmetorAttributeValue<string>(this.Manual.Master, ""));            //一次ファイル名
                long makeDate = 0;
                if (this.Manual.Update != null)
                {
                    // Hex parse, so "FF" gives 255. Invalid hex throws and the exception leaves
                    // the method.
                    makeDate = Convert.ToInt64(this.GetPelmetorAttributeValue<string>(this.Manual.Update, "").ToString(), 16);
                }
                dic.Add("MAS_MAKED", makeDate);                                                                 //作成日
                dic.Add("MAS_RSVI", 0);                                                                         //拡張項目
                dic.Add("MAS_RSVS", "");                                                                         //拡張項目2
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dic;
        }

        /// <summary>
        /// Builds the series row. Category must be present, because its attributes are read
        /// directly.
        /// </summary>
        public Dictionary<string, object> GetTblSeriesEntityItems()
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            try
            {
                dic.Add("SER_LANGID", GetLangId());
                dic.Add("SER_MANID", -1);
                dic.Add("SER_AUTHER", GetAuther());
                dic.Add("SER_DOCCL", GetDoccl());
                dic.Add("SER_MEDIA", GetMedia());
                dic.Add("SER_TYPE", this.GetPelmetorAttributeValue<int>(this.Category.Projtype, 0));
                dic.Add("SER_NAMES", this.GetPelmetorAttributeValue<string>(this.Category.Projseries, string.Empty));    //シリーズ名(・区切りの文字列)
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dic;
        }

        /// <summary>
        /// Produces one row per comma-separated type of each category item, not one per item. An
        /// item whose types are missing or blank produces no rows.
        /// </summary>
        public List<Dictionary<string, object>> GetTblCategoryEntityItems()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            Dictionary<string, object> dicBase;
            try
            {
                foreach (CategoryItem item in this.Category.ItemList)
                {
                    // The shared columns are built once per item and copied for each of its types
                    // below, so rows from the same item carry the same values.
                    dicBase = new Dictionary<string, object>();
                    dicBase.Add("CAT_LANGID", GetLangId());
                    dicBase.Add("CAT_MANID", -1);
                    dicBase.Add("CAT_AUTHER", GetAuther());
                    dicBase.Add("CAT_DOCCL", GetDoccl());
                    dicBase.Add("CAT_MEDIA", GetMedia());
                    dicBase.Add("CAT_ISSUEY", GetIssueY());
                    dicBase.Add("CAT_ISSUEM", GetIssueM());
                    dicBase.Add("CAT_PRDID", -1);
                    dicBase.Add("CAT_PRDNAME", this.GetPelmetorAttributeValue<string>(item.Product, ""));
                    dicBase.Add("CAT_SERID", -1);
                    dicBase.Add("CAT_SERNAME", this.GetPelmetorAttributeValue<string>(item.Series, ""));
                    dicBase.Add("CAT_UNTID", -1);
                    dicBase.Add("CAT_UNTNAME", this.GetPelmetorAttributeValue<string>(item.Units, ""));
                    dicBase.Add("CAT_MDLID", -1);
                    dicBase.Add("CAT_MDLNAME", this.GetPelmetorAttributeValue<string>(item.Model, ""));

                    //以下はカンマ区切りを分解して挿入する
                    string values = this.GetPelmetorAttributeValue<string>(item.Types, string.Empty);
                    if (!string.IsNullOrWhiteSpace(values))
                    {
                        // Example: types "A1, B2," split into "A1", " B2" and "". The blank piece
                        // is skipped, and the others become rows with CAT_TPIDX "A" / "B" and
                        // CAT_TYPE "A1" / "B2".
                        var splitValues = values.Split(',').ToList<string>();
                        foreach (string value in splitValues)
                        {
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                //TYPE(前後の空白を除去)
                                string valueTrimed = value.Trim();
                                //TYPEIDX(先頭の1文字)
                                string valueTypeIndex = valueTrimed.Substring(0, 1);

                                // A fresh copy per type keeps one row's TPIDX and TYPE from
                                // carrying into the next. The base never holds these keys, so the
                                // Add branches below are the ones taken.
                                Dictionary<string, object> dic = new Dictionary<string, object>(dicBase);
                                if (dic.ContainsKey("CAT_TPIDX"))
                                {
                                    dic["CAT_TPIDX"] = valueTypeIndex;
                                }
                                else
                                {
                                    dic.Add("CAT_TPIDX", valueTypeIndex);
                                }
                                if (dic.ContainsKey("CAT_TYPE"))
                                {
                                    dic["CAT_TYPE"] = valueTrimed;
                                }
                                else
                                {
                                    dic.Add("CAT_TYPE", valueTrimed);
                                }
                                list.Add(dic);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// One row per joins item, with the product, series, unit, model and order values parsed as
        /// ints (0 when missing or non-numeric). Joins must be present.
        /// </summary>
        public List<Dictionary<string, object>> GetTblJoinsEntityItems()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            try
            {
                foreach (JoinsItem item in this.Joins.ItemList)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("JIN_LANGID", GetLangId());
                    dic.Add("JIN_MANID", -1);
                    dic.Add("JIN_AUTHER", GetAuther());
                    dic.Add("JIN_DOCCL", GetDoccl());
                    dic.Add("JIN_MEDIA", GetMedia());
                    dic.Add("JIN_PRDID", this.GetPelmetorAttributeValue<int>(item.Product, 0));
                    dic.Add("JIN_SERID", this.GetPelmetorAttributeValue<int>(item.Series, 0));
                    dic.Add("JIN_UNTID", this.GetPelmetorAttributeValue<int>(item.Units, 0));
                    dic.Add("JIN_MDLID", this.GetPelmetorAttributeValue<int>(item.Model, 0));
                    dic.Add("JIN_GROUP", this.GetPelmetorAttributeValue<string>(item.Group, string.Empty));
                    dic.Add("JIN_ORDER", this.GetPelmetorAttributeValue<int>(item.Order, 0));
                    dic.Add("JIN_TYPES", this.GetPelmetorAttributeValue<string>(item.Types, string.Empty));
                    list.Add(dic);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// A missing illust element gives an empty list. Otherwise there is one row per type
        /// element.
        /// </summary>
        public List<Dictionary<string, object>> GetTblIllustsEntityItems()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            if (this.Illust == null)
            {
                return list;
            }
            try
            {
                foreach (IllustType illust in this.Illust.TypeList)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("ILS_LANGID", GetLangId());
                    dic.Add("ILS_MANID", -1);
                    dic.Add("ILS_AUTHER", GetAuther());
                    dic.Add("ILS_DOCCL", GetDoccl());
                    dic.Add("ILS_MEDIA", GetMedia());
                    string typeStr = this.GetPelmetorAttributeValue<string>(illust.Name, string.Empty);
                    //タブ区切りに変換（異なる列に入るような構成ではないので固定でタブ区切り）
                    typeStr = typeStr.Replace(",", "\t");

                    // Because of the replacement above, "a,b" is stored as "a" followed by a tab
                    // and "b".
                    dic.Add("ILS_TYPE", typeStr);
                    list.Add(dic);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// 関連マニュアルのエンティティ項目を取得する
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public List<Dictionary<string, object>> GetTblRelatedEntityItems(IDocumentClassItem item = null)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            // No item, or no related-manual block, gives an empty list rather than an error.
            if (item == null)
            {
                return list;
            }
            if (item.RelatedManuals == null)
            {
                return list;
            }
            try
            {
                foreach (RelatedManual rm in item.RelatedManuals.RelatedManualList)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    // Each related row pairs this document's model with rm.Lang and rm.NaviId,
                    // copied without conversion.
                    dic.Add("RTD_MASMODEL", GetModel());
                    dic.Add("RTD_LANGID", rm.Lang);
                    dic.Add("RTD_MANMODEL", rm.NaviId);
                    list.Add(dic);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// Converts attribute text to the type of defaultValue, chosen from its runtime type, so
        /// defaultValue must not be null. Null text returns the default, and strings come back as
        /// given, including empty ones. Int and long use TryParse and keep the default on failure:
        /// ("12", 0) gives 12 and ("x", 0) gives 0. Any other type always returns the default.
        /// </summary>
        private T GetPelmetorAttributeValue<T>(string txtValue, T defaultValue)
        {
            int intValue = 0;
            long longValue = 0;
            T returnVal = defaultValue;

            if (txtValue == null)
            {
                return defaultValue;
            }
            if (defaultValue.GetType() == typeof(string))
            {
                returnVal = (T)(object)txtValue;
            }
            if (defaultValue.GetType() == typeof(int))
            {
                if (int.TryParse(txtValue, out intValue))
                {
                    returnVal = (T)(object)intValue;
                }
            }
            if (defaultValue.GetType() == typeof(long))
            {
                if (long.TryParse(txtValue, out longValue))
                {
                    returnVal = (T)(object)longValue;
                }
            }
            return returnVal;
        }
        /// <summary>
        /// These helpers return object because their values go straight into the row dictionaries.
        /// Each reads a Manual attribute, so Manual must not be null.
        /// </summary>
        private object GetModel()
        {
            return this.GetPelmetorAttributeValue<string>(this.Manual.Manual, "");
        }
        private object GetLangId()
        {
            return this.GetPelmetorAttributeValue<int>(this.Manual.Lcid, 0);
        }
        private object GetAuther()
        {
            return this.GetPelmetorAttributeValue<int>(this.Manual.Auther, 0);
        }
        private object GetDoccl()
        {
            return this.GetPelmetorAttributeValue<int>(this.Manual.Docclass, 0);
        }
        private object GetMedia()
        {
            return this.GetPelmetorAttributeValue<int>(this.Manual.Media, 0);
        }
        /// <summary>
        /// Issue year and month stay as strings and are not parsed into numbers.
        /// </summary>
        private object GetIssueY()
        {
            return this.GetPelmetorAttributeValue<string>(this.Manual.Issuey, "");
        }
        private object GetIssueM()
        {
            return this.GetPelmetorAttributeValue<string>(this.Manual.Issuem, "");
        }

        /// <summary>
        /// Stays empty until SetManFpath is called.
        /// </summary>
        private string _manFpath = "";
    }

    #region サブ構造体
    /// <summary>
    /// メルセック用XML構造:メルセック指定のヘッダー管理番号要素
    /// </summary>
    [XmlRoot("headnmb")]
    public class Headnmb
    {
        /// <summary>
        /// Header management number text. Only the last element's value reaches MAN_HNMB.
        /// </summary>
        [XmlAttribute("text")]
        public string Text { get; set; }
    }

    /// <summary>
    /// メルセック用XML構造:メルセック指定のマニュアル要素
    /// </summary>
    [XmlRoot("manual")]
    public class PelmetorManual
    {
        /// <summary>
        /// ブックの状態
        /// </summary>
        [XmlAttribute("stat")]
        public string Stat { get; set; }

        /// <summary>
        /// DB構造バージョン
        /// </summary>
        [XmlAttribute("dbver")]
        public string Dbver { get; set; }

        /// <summary>
        /// モデル名
        /// </summary>
        [XmlAttribute("manual")]
        public string Manual { get; set; }

        /// <summary>
        /// マニュアルバージョン
        /// </summary>
        [XmlAttribute("version")]
        public string Version { get; set; }

        /// <summary>
        /// マニュアルを表示するかどうか
        /// </summary>
        [XmlAttribute("showman")]
        public string Showman { get; set; }

        /// <summary>
        /// シリーズ名
        /// </summary>
        [XmlAttribute("series")]
        public string Series { get; set; }

        /// <summary>
        /// 画面に表示する文字列
        /// </summary>
        [XmlAttribute("display")]
        public string Display { get; set; }

        /// <summary>
        /// 言語名
        /// </summary>
        [XmlAttribute("language")]
        public string Language { get; set; }

        /// <summary>
        /// 言語コード LCID
        /// </summary>
        [XmlAttribute("lcid")]
        public string Lcid { get; set; }

        /// <summary>
        /// 作成元ツール
        /// </summary>
        [XmlAttribute("generator")]
        public string Generator { get; set; }

        /// <summary>
        /// 作成者
        /// </summary>
        [XmlAttribute("auther")]
        public string Auther { get; set; }

        /// <summary>
        /// 目次の1行目に記載する文字列
        /// </summary>
        [XmlAttribute("title")]
        public string Title { get; set; }

        /// <summary>
        /// 目次の2行目に記載する文字列
        /// </summary>
        [XmlAttribute("book")]
        public string Book { get; set; }

        /// <summary>
        /// MF取込み日付
        /// </summary>
        [XmlAttribute("mfimp")]
        public string Mfimp { get; set; }

        /// <summary>
        /// 最終更新日
        /// </summary>
        [XmlAttribute("update")]
        public string Update { get; set; }

        /// <summary>
        /// 文書分類
        /// </summary>
        [XmlAttribute("docclass")]
        public string Docclass { get; set; }

        /// <summary>
        /// メディア区分
        /// </summary>
        [XmlAttribute("media")]
        public string Media { get; set; }

        /// <summary>
        /// 動画の有無
        /// </summary>
        [XmlAttribute("movie")]
        public string Movie { get; set; }

        /// <summary>
        /// 発行年
        /// </summary>
        [XmlAttribute("issuey")]
        public string Issuey { get; set; }

        /// <summary>
        /// 発行月
        /// </summary>
        [XmlAttribute("issuem")]
        public string Issuem { get; set; }

        /// <summary>
        /// 取込元ファイル名の連結文字列
        /// </summary>
        [XmlAttribute("master")]
        public string Master { get; set; }

        /// <summary>
        /// 属性定義バージョン
        /// </summary>
        [XmlAttribute("attrver")]
        public string Attrver { get; set; }

        /// <summary>
        /// 対応機器の表情報
        /// </summary>
        [XmlElement("support")]
        public List<Support> SupportList { get; set; }
    }

    /// <summary>
    /// メルセック用XML構造:対応機器要素
    /// </summary>
    [XmlRoot("support")]
    public class Support
    {
        /// <summary>
        /// The model and types of one supported device are kept as raw attribute strings. None of
        /// the table builders in this file read SupportList.
        /// </summary>
        [XmlAttribute("model")]
        public string Model { get; set; }

        [XmlAttribute("types")]
        public string Types { get; set; }
    }

    /// <summary>
    /// メルセック用XML構造:看板情報要素
    /// </summary>
    [XmlRoot("category")]
    public class Category
    {
        /// <summary>
        /// シリーズ名（「・」区切り）
        /// </summary>
        [XmlAttribute("projseries")]
        public string Projseries { get; set; }

        /// <summary>
        /// プロジェクトもしくはシリーズの文書種別
        /// </summary>
        [XmlAttribute("projtype")]
        public string Projtype { get; set; }

        /// <summary>
        /// 看板項目要素リスト
        /// </summary>
        [XmlElement("item")]
        public List<CategoryItem> ItemList { get; set; }
    }
    #endregion
}
