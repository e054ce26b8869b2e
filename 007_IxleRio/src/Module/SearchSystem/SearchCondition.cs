/*
 * Turns a user's search text into normalised keyword variants and loads the list of manuals the
 * search may cover. The SearchCondition constructor splits the text into SearchKeyword objects
 * and, when asked, widens each non-code keyword with synonyms from a per-language XML file. It
 * then builds a SQL query against the index database, runs it and keeps the resulting table.
 * SearchKeyword does its per-keyword work in its own constructor: it escapes the text, derives
 * wildcard, code-number, page and symbol-spelling variants, and gathers them with later fuzzy
 * additions in one duplicate-free list. Everything is computed at construction; the getters hand
 * back the stored list and table references.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using System.Xml.Linq;
using System.Windows;

namespace IxleRio.Module.SearchSystem
{
    /// <summary>
    /// All work, including the XML load and the database query, happens in the constructor.
    /// Afterwards AddSearchKey is the only method of this class that adds to the keyword list.
    /// </summary>
    public class SearchCondition
    {
        private bool _isFuzzySearch;
        /// <summary>
        /// Filled by SplitKeywords in typed order. Every entry carries the condition's filter
        /// unless it was added later through AddSearchKey.
        /// </summary>
        private List<SearchKeyword> _keywordItemList;
        private string _inputFieldKeyword = "";

        private CommonConstants.SearchFilter _filter = CommonConstants.SearchFilter.ALL;
        private CommonConstants.SearchType _type = CommonConstants.SearchType.AND;

        /// <summary>
        /// Entries are expected to be numeric document IDs. The caller's list reference is kept,
        /// and entries that do not parse as long are skipped when the SQL is built.
        /// </summary>
        private List<string> _documentListOfSearchRange = new List<string>();

        private string _languageCode = "";
        /// <summary>
        /// Initialised before the constructor body runs. The file path below is only set when a
        /// language code is known.
        /// </summary>
        private string _fuzzyXmlDirPath = Path.Combine(IxleRioUtility.GetUserFolderPath(true), CommonConstants.CurrentLanguageFuzzyDirectoryName);
        private string _fuzzyXmlFilePath = "";

        /// <summary>
        /// Result of the manual query, handed out unchanged by GetSearchRangeDataTblManual.
        /// </summary>
        private DataTable _dataTblManual;

        private string _language = "";

        public SearchCondition(string inputFieldKeyword,
                               CommonConstants.SearchFilter filter,
                               CommonConstants.SearchType type,
                               bool isFuzzySearch,
                               List<string> documentListOfSearchRange,
                               CommonConst.EnumLanguageId enumLangguageId)
        {
            _inputFieldKeyword = inputFieldKeyword;
            _filter = filter;
            _type = type;
            _isFuzzySearch = isFuzzySearch;

            _documentListOfSearchRange = documentListOfSearchRange;

            string langCode = IxleRioUtility.ConvertLanguageCode(enumLangguageId);
            _languageCode = langCode;
            // With an empty code _fuzzyXmlFilePath stays "", File.Exists then returns false, and
            // fuzzy expansion is skipped even when it was requested.
            if (_languageCode != "")
            {
                _fuzzyXmlFilePath = Path.Combine(_fuzzyXmlDirPath, _languageCode + ".xml");
            }

            // Must run before the fuzzy block, which iterates the list this call creates.
            SplitKeywords(_inputFieldKeyword, _filter);

            if (_isFuzzySearch && File.Exists(_fuzzyXmlFilePath))
            {
                // Each item is expected to carry "row" and "text" attributes. Items sharing a row
                // value form one synonym group.
                IEnumerable<XElement> itemList = from item in XElement.Load(_fuzzyXmlFilePath).Elements("item")
                                                 select item;

                foreach (SearchKeyword keyword in _keywordItemList)
                {
                    // Keywords that matched a code pattern are never expanded.
                    if (keyword.IsCode() == false)
                    {
                        // This is the escaped form, so the match below is made against text after
                        // quote doubling, $-escaping and entity encoding, compared
                        // case-insensitively through ToLower.
                        string resouseKeyword = keyword.GetResouseKeyword();

                        if (resouseKeyword != "")
                        {
                            foreach (XElement item in itemList)
                            {
                                string row = item.Attribute("row").Value;
                                string text = item.Attribute("text").Value;

                                // On the first matching item, every item in the same row is added
                                // as a fuzzy keyword, the matched item included. The break stops
                                // the search there, so a word listed in several rows takes only
                                // its first row's group. Example: items (row 3, "car") and (row 3,
                                // "auto") with input Car add "car" and "auto".
                                if (resouseKeyword.ToLower() == text.ToLower())
                                {
                                    string rowOfHit = row;

                                    foreach (XElement item2 in itemList)
                                    {
                                        row = item2.Attribute("row").Value;
                                        text = item2.Attribute("text").Value;

                                        if (rowOfHit == row)
                                        {
                                            keyword.AddFuzzyKeyword(text);
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }
                }
            }

            StringBuilder sb = new StringBuilder();
            sb.Clear();

            // The enum value chooses the language clause. Zero drops the clause so every language
            // matches, a negative value excludes the seven listed languages, and any other value
            // requires MAN_LANGID to equal it.
            int intLangageId = (int)enumLangguageId;
            string addTextOfLanguageId = "AND MAN_LANGID = " + intLangageId.ToString();
            if (intLangageId == 0) //All Language
            {
                addTextOfLanguageId = "";
            }
            if (intLangageId < 0) //Other Language
            {
                addTextOfLanguageId = "AND MAN_LANGID NOT IN (" + string.Join(",", (int)CommonConst.EnumLanguageId.Japanese, (int)CommonConst.EnumLanguageId.English, (int)CommonConst.EnumLanguageId.German, (int)CommonConst.EnumLanguageId.Italian, (int)CommonConst.EnumLanguageId.Korea, (int)CommonConst.EnumLanguageId.ChineseSimplified, (int)CommonConst.EnumLanguageId.ChineseTraditional) + ") ";
            }

            // Rows with MAN_DOCCL 100, or not marked visible, are always excluded whatever the
            // range or language.
            sb.AppendLine("select MAN_MODEL, MAN_VER, MAN_TITLE ,MAN_DISPLAY ,MAN_BOOK, MAN_MEDIA, MAN_DOCCL from TBL_MANUAL where MAN_DOCCL <> 100 AND MAN_VISIBLED = 1 " + addTextOfLanguageId);

            // A null or empty range list means no document restriction.
            if (_documentListOfSearchRange != null && _documentListOfSearchRange.Any())
            {
                // The leading 0 keeps the IN list well formed even if no entry parses. Example:
                // range {"12","x","7"} gives "MAN_ID in (0 ,12 ,7 )". Only values parsed as long
                // are written into the SQL.
                sb.AppendLine(" AND MAN_ID in (0");

                foreach (string val in _documentListOfSearchRange)
                {
                    long documentId;
                    if (long.TryParse(val, out documentId))
                    {
                        sb.AppendLine(" ," + documentId.ToString());
                    }
                }

                sb.AppendLine(" )");
            }

            // Ranks document classes in the fixed order 0, 4, 1, 2, 3, with every other class
            // last. Rows of equal rank have no defined order.
            sb.AppendLine("ORDER BY CASE MAN_DOCCL WHEN 0 THEN 1 WHEN 4 THEN 2 WHEN 1 THEN 3 WHEN 2 THEN 4 WHEN 3 THEN 5 ELSE 6 END;");

            // The database path comes from the utility call, not from the empty string given to
            // DatabaseManager. Any exception from the query propagates out of the constructor.
            DatabaseManager dbManager = new DatabaseManager("");
            string dbPath = IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.AutoPath, true);
            _dataTblManual = dbManager.GetData(dbPath, sb.ToString());
        }

        private void SplitKeywords(string inputFieldkeyword, CommonConstants.SearchFilter filter)
        {
            string keyword = "";

            _keywordItemList = new List<SearchKeyword>();

            // True while inside an open double quote.
            bool isStart = false;

            foreach (char c in inputFieldkeyword)
            {
                if (c == '\"' && isStart == false)
                {
                    isStart = true;
                }
                else if (c == '\"' && isStart != false)
                {
                    if (keyword.Trim() != "")
                    {
                        _keywordItemList.Add(new SearchKeyword(keyword.Trim(), filter));
                    }

                    isStart = false;

                    keyword = "";
                }
                else if (c == ' ' && isStart == false || c == '　' && isStart == false)
                {
                    if (keyword.Trim() != "")
                    {
                        _keywordItemList.Add(new SearchKeyword(keyword.Trim(), filter));
                    }

                    keyword = "";
                }
                else
                {
                    keyword += c.ToString();
                }
            }

            // An unclosed quote is kept as a literal: x "ab gives x and "ab, and a lone trailing "
            // gives just ". Because keyword is reassigned to that text, the checks below do not
            // add it a second time.
            if (keyword.Trim() != "")
            {
                if (isStart)
                {
                    _keywordItemList.Add(new SearchKeyword(keyword = "\"" + keyword.Trim(), filter));
                }
            }

            if (keyword.Trim() == "")
            {
                if (isStart)
                {
                    _keywordItemList.Add(new SearchKeyword(keyword = "\"", filter));
                }
            }

            // Normal end: leftover text outside any quote becomes the last keyword.
            if (keyword.Trim() != "" && isStart == false)
            {
                _keywordItemList.Add(new SearchKeyword(keyword.Trim(), filter));
            }
        }

        public bool IsFuzzySearch
        {
            get
            {
                return _isFuzzySearch;
            }
        }

        public CommonConstants.SearchFilter Filter
        {
            get
            {
                return _filter;
            }
        }

        public CommonConstants.SearchType SearchType
        {
            get
            {
                return _type;
            }
        }

        public string LanguageCode
        {
            get
            {
                return _languageCode;
            }
        }

        public List<SearchKeyword> GetSearchKeywordList()
        {
            return _keywordItemList;
        }

        /// <summary>
        /// Because the keyword is added after construction, it gets no fuzzy synonyms. The default
        /// CMD filter keeps asterisks and turns only ? into a wildcard.
        /// </summary>
        public void AddSearchKey(string keyword, CommonConstants.SearchFilter filter = CommonConstants.SearchFilter.CMD)
        {
            _keywordItemList.Add(new SearchKeyword(keyword.Trim(), filter));
        }

        /// <summary>
        /// Rebuilds each keyword through the SearchKeyword constructor from its stored, already
        /// escaped text, so the constructor's normalisation runs on it again. The fuzzy synonyms
        /// are then copied across, and each keyword keeps its own filter.
        /// </summary>
        public List<SearchKeyword> GetSearchKeywordListFromHtmlDecoding()
        {
            List<SearchKeyword> list = new List<SearchKeyword>();

            foreach (SearchKeyword keyword in _keywordItemList)
            {
                string resouseKeyword = keyword.GetResouseKeyword();

                SearchKeyword key = new SearchKeyword(resouseKeyword, keyword.GetFilterType());
                foreach (string fuzzyKeyword in keyword.GetFuzzyKeywordList())
                {
                    key.AddFuzzyKeyword(fuzzyKeyword);
                }

                list.Add(key);
            }

            return list;
        }

        /// <summary>
        /// Returns the caller's original list reference, or null if null was passed in.
        /// </summary>
        public List<string> GetSearchRangeDocumentNumberList()
        {
            return _documentListOfSearchRange;
        }

        public DataTable GetSearchRangeDataTblManual()
        {
            return _dataTblManual;
        }

        /// <summary>
        /// Counts every variant including fuzzy synonyms, not typed words. The total equals the
        /// length of GetSearchKeywordAllList.
        /// </summary>
        public int GetSearchKeywordsCount()
        {
            int count = 0;

            foreach (SearchKeyword item in _keywordItemList)
            {
                count += item.GetAllKeywordList().Count;
            }

            return count;
        }

        /// <summary>
        /// Concatenates each keyword's combined list in keyword order. Duplicates are removed only
        /// within a single SearchKeyword, so the same string can appear twice if it comes from two
        /// keywords.
        /// </summary>
        public List<string> GetSearchKeywordAllList()
        {
            List<string> list = new List<string>();

            foreach (SearchKeyword item in _keywordItemList)
            {
                list.AddRange(item.GetAllKeywordList());
            }

            return list;
        }

        /// <summary>
        /// Maps the code filters to fixed numbers; ALL, NOTE, CMD, PAGE and any other filter give
        /// 0. Note that SB maps to 4 and SD maps to 5.
        /// </summary>
        public int GetFndFilterNumber()
        {
            if (Filter == CommonConstants.SearchFilter.ERR)
            {
                return 2;
            }
            if (Filter == CommonConstants.SearchFilter.SM)
            {
                return 3;
            }
            if (Filter == CommonConstants.SearchFilter.SD)
            {
                return 5;
            }
            if (Filter == CommonConstants.SearchFilter.SB)
            {
                return 4;
            }
            if (Filter == CommonConstants.SearchFilter.SW)
            {
                return 6;
            }
            if (Filter == CommonConstants.SearchFilter.SASM)
            {
                return 7;
            }
            if (Filter == CommonConstants.SearchFilter.SASD)
            {
                return 8;
            }

            return 0;
        }
    }

    /// <summary>
    /// Holds one typed keyword and every string variant a search may look for. All derivation
    /// happens in the constructor, in a fixed order that later steps rely on.
    /// </summary>
    public class SearchKeyword
    {
        /// <summary>
        /// Selects which wildcard characters ReplaceWildcardSymbol converts. Only ALLeplace and
        /// OnlyReplace_Asterisk also trim the surrounding asterisks.
        /// </summary>
        private enum ReplaceWildcardSymbolMode
        {
            ALLeplace = 0,
            OnlyReplace_Question = 1,
            OnlyReplace_Asterisk = 2,
        }

        /// <summary>
        /// Set true for code filters in the constructor, then cleared again by the code setters
        /// when the text does not fit the code pattern.
        /// </summary>
        private bool _isCodeKeyword;
        /// <summary>
        /// Holds the raw text only until ReplaceKeywords runs. After that it is the escaped,
        /// width-normalised form that GetResouseKeyword returns.
        /// </summary>
        private string _resouseKeyword = "";
        /// <summary>
        /// Derived variants added through AddKey; fuzzy synonyms never go here.
        /// </summary>
        private List<string> _keywordList;
        /// <summary>
        /// Synonyms added after construction through AddFuzzyKeyword.
        /// </summary>
        private List<string> _fuzzyKeywordList;
        /// <summary>
        /// Ordered, duplicate-free union of the derived variants and the synonyms.
        /// </summary>
        private List<string> _allKeywords;

        private CommonConstants.SearchFilter _type = CommonConstants.SearchFilter.ALL;

        /// <summary>
        /// Prefixes of the page-style text, longest first. SetPage builds this list for every
        /// filter.
        /// </summary>
        private List<string> _pageKeywordList;

        public SearchKeyword(string keyword, CommonConstants.SearchFilter type)
        {
            _resouseKeyword = keyword;
            _type = type;

            _keywordList = new List<string>();
            _allKeywords = new List<string>();

            // The stripped variant comes from the raw text before escaping and is added first, so
            // it heads the list whenever it differs.
            string changedKeyword = ReplaceToEmptyUnicodeList(_resouseKeyword, CommonConstants.ReplaceUnicodeList, type);
            if (changedKeyword != _resouseKeyword)
            {
                AddKey(changedKeyword);
            }

            // Every later step works on this escaped form.
            _resouseKeyword = ReplaceKeywords(_resouseKeyword);

            // ALL and NOTE convert both wildcards and trim outer asterisks. CMD only turns ? into
            // _ and keeps asterisks. PAGE adds nothing here, and every other filter is treated as
            // a code number.
            switch (type)
            {
                case CommonConstants.SearchFilter.ALL:
                case CommonConstants.SearchFilter.NOTE:
                    {
                        string key = ReplaceWildcardSymbol(_resouseKeyword, true);
                        AddKey(key);
                        break;
                    }

                case CommonConstants.SearchFilter.CMD:
                    {
                        string key = ReplaceWildcardSymbol(_resouseKeyword, true, ReplaceWildcardSymbolMode.OnlyReplace_Question);
                        AddKey(key);
                        break;
                    }

                case CommonConstants.SearchFilter.PAGE:
                    break;

                default:
                    {
                        // Assumed true here. The setters reset it when the text is not a valid
                        // code and fall back to one plain wildcard key.
                        _isCodeKeyword = true;

                        string suffix = "";

                        string suffix2 = "";

                        if (type == CommonConstants.SearchFilter.ERR)
                        {
                            suffix2 = "H";

                            SetCodeErr(suffix2);
                        }
                        else if (type == CommonConstants.SearchFilter.SM)
                        {
                            suffix = "SM";

                            SetCodeSMSD(suffix);
                        }
                        else if (type == CommonConstants.SearchFilter.SD)
                        {
                            suffix = "SD";

                            SetCodeSMSD(suffix);
                        }
                        else if (type == CommonConstants.SearchFilter.SB)
                        {
                            suffix = "SB";

                            SetCodeSBSW(suffix);
                        }
                        else if (type == CommonConstants.SearchFilter.SW)
                        {
                            suffix = "SW";

                            SetCodeSBSW(suffix);
                        }
                        else if (type == CommonConstants.SearchFilter.SASM)
                        {
                            // The backslash form is used in the keys; SetCodeSMSD strips the
                            // backslash only for pattern matching.
                            suffix = @"SA\SM";

                            SetCodeSMSD(suffix);
                        }
                        else if (type == CommonConstants.SearchFilter.SASD)
                        {
                            suffix = @"SA\SD";

                            SetCodeSMSD(suffix);
                        }

                        break;
                    }
            }

            // Runs for every filter, PAGE included, on the escaped form.
            SetPage();

            // Created last, so AddFuzzyKeyword works only once the constructor has finished.
            _fuzzyKeywordList = new List<string>();

            // The unconverted wildcard text is kept as well. Example: ab* under ALL yields both ab
            // and ab*.
            if (_resouseKeyword.Contains("*") || _resouseKeyword.Contains("?"))
            {
                AddKey(_resouseKeyword);
            }

            // Adds alternative spellings between entity-encoded, full-width and ASCII symbols.
            AddKeys_ReplacedKeywords(_resouseKeyword);
        }

        /// <summary>
        /// For the filters listed, the unicode list names characters to ignore. If the text holds
        /// at least one character outside the list, every listed character is removed. Text made
        /// only of listed characters, or empty text, is returned unchanged. CMD and PAGE are always
        /// returned unchanged.
        /// </summary>
        private string ReplaceToEmptyUnicodeList(string searchWords, int[] unicodes, CommonConstants.SearchFilter searchFilter)
        {
            string newKeyword = searchWords;

            switch (searchFilter)
            {
                case CommonConstants.SearchFilter.ALL:
                case CommonConstants.SearchFilter.ERR:
                case CommonConstants.SearchFilter.SM:
                case CommonConstants.SearchFilter.SD:
                case CommonConstants.SearchFilter.SB:
                case CommonConstants.SearchFilter.SW:
                case CommonConstants.SearchFilter.SASM:
                case CommonConstants.SearchFilter.SASD:
                case CommonConstants.SearchFilter.NOTE:
                    string[] replaceStrings = IxleRioUtility.ConvertUnicodeCodePointsToStrings(unicodes);

                    bool isReplace = false;

                    for (int i = 0; i < searchWords.Length; i++)
                    {
                        string keyword = searchWords[i].ToString();

                        int j = 0;
                        for (j = 0; j < replaceStrings.Length; j++)
                        {
                            if (keyword == replaceStrings[j])
                            {
                                break;
                            }
                        }

                        // j reaching the end means this character is not in the list, and one such
                        // character is enough to trigger removal.
                        if (j == replaceStrings.Length)
                        {
                            isReplace = true;
                            break;
                        }
                    }

                    if (isReplace)
                    {
                        for (int i = 0; i < replaceStrings.Length; i++)
                        {
                            string replaceString = replaceStrings[i];

                            newKeyword = newKeyword.Replace(replaceString, "");
                        }
                    }

                    break;

                case CommonConstants.SearchFilter.PAGE:
                    break;

            }

            return newKeyword;
        }

        /// <summary>
        /// Order matters here. $ is doubled first, so the $ later put before % and _ is not doubled
        /// again. &amp; is encoded before &lt; &gt; ", so the &amp; of those entities is not
        /// encoded twice. Example: 50%_a'b becomes 50$%$_a''b before the width conversions.
        /// </summary>
        private string ReplaceKeywords(string inputFieldKeyword)
        {
            return IxleRioUtility.ConvertHalfToFullKatakana(IxleRioUtility.ConvertFullToHalfAlphanumericSymbols(inputFieldKeyword.Trim().Replace("　", " ").Replace("$", "$$").Replace("'", "''").Replace("%", "$%").Replace("_", "$_")
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\"", "&quot;")
                ));
        }

        /// <summary>
        /// Each check replaces one symbol form across the whole keyword, so a keyword holding two
        /// different symbols gets variants with only one of them changed. The combined &lt;&gt;
        /// checks add the variants where both angle brackets change together. Example: a&amp;amp;b
        /// adds a＆b and a&amp;b; AddKey drops duplicates.
        /// </summary>
        public void AddKeys_ReplacedKeywords(string keyword)
        {
            if (keyword.Contains("&amp;"))
            {
                AddKey(keyword.Replace("&amp;", "＆"));
                AddKey(keyword.Replace("&amp;", "&"));
            }

            if (keyword.Contains("＆"))
            {
                AddKey(keyword.Replace("＆", "&amp;"));
                AddKey(keyword.Replace("＆", "&"));
            }

            if (keyword.Contains("&quot;"))
            {
                AddKey(keyword.Replace("&quot;", "\""));
                AddKey(keyword.Replace("&quot;", "”"));
                AddKey(keyword.Replace("&quot;", "“"));
            }

            if (keyword.Contains("\""))
            {
                AddKey(keyword.Replace("\"", "&quot;"));
                AddKey(keyword.Replace("\"", "”"));
                AddKey(keyword.Replace("\"", "“"));
            }

            if (keyword.Contains("”"))
            {
                AddKey(keyword.Replace("”", "&quot;"));
                AddKey(keyword.Replace("”", "\""));
                AddKey(keyword.Replace("”", "“"));
            }

            if (keyword.Contains("“"))
            {
                AddKey(keyword.Replace("“", "&quot;"));
                AddKey(keyword.Replace("“", "\""));
                AddKey(keyword.Replace("“", "”"));
            }

            if (keyword.Contains("&lt;"))
            {
                AddKey(keyword.Replace("&lt;", "＜"));
                AddKey(keyword.Replace("&lt;", "<"));
            }

            if (keyword.Contains("＜"))
            {
                AddKey(keyword.Replace("＜", "&lt;"));
                AddKey(keyword.Replace("＜", "<"));
            }

            if (keyword.Contains("&gt;"))
            {
                AddKey(keyword.Replace("&gt;", "＞"));
                AddKey(keyword.Replace("&gt;", ">"));
            }

            if (keyword.Contains("＞"))
            {
                AddKey(keyword.Replace("＞", "&gt;"));
                AddKey(keyword.Replace("＞", ">"));
            }

            if (keyword.Contains("&lt;&gt;"))
            {
                AddKey(keyword.Replace("&lt;&gt;", "＜＞"));
                AddKey(keyword.Replace("&lt;&gt;", "<>"));
            }
            if (keyword.Contains("＜＞"))
            {
                AddKey(keyword.Replace("＜＞", "&lt;&gt;"));
                AddKey(keyword.Replace("＜＞", "<>"));
            }
            if (keyword.Contains("&lt;＞"))
            {
                AddKey(keyword.Replace("&lt;＞", "＜＞"));
                AddKey(keyword.Replace("&lt;＞", "<>"));
            }
            if (keyword.Contains("＜&gt;"))
            {
                AddKey(keyword.Replace("＜&gt;", "&lt;&gt;"));
                AddKey(keyword.Replace("＜&gt;", "<>"));
            }

            if (keyword.Contains("\\"))
            {
                AddKey(keyword.Replace("\\", "¥"));
            }

            if (keyword.Contains("¥"))
            {
                AddKey(keyword.Replace("¥", "\\"));
            }
        }

        /// <summary>
        /// Text of length one is returned unchanged, so a lone * or ? stays literal. Example under
        /// ALLeplace: *ab?c* trims to ab?c and becomes ab_c, while ** trims to an empty string that
        /// is returned as is.
        /// </summary>
        private string ReplaceWildcardSymbol(string keyword, bool isTrim = true, ReplaceWildcardSymbolMode replaceWildcardSymbolMode = ReplaceWildcardSymbolMode.ALLeplace)
        {
            if (keyword.Length == 1)
            {
                return keyword;
            }

            if (isTrim)
            {
                if (replaceWildcardSymbolMode == ReplaceWildcardSymbolMode.ALLeplace ||
                    replaceWildcardSymbolMode == ReplaceWildcardSymbolMode.OnlyReplace_Asterisk)
                {
                    keyword = keyword.Trim('*');
                }
            }

            // Trimming can leave one character: *a* becomes a and is returned without conversion.
            if (keyword.Length == 1)
            {
                return keyword;
            }

            if (keyword.Length > 1)
            {
                switch (replaceWildcardSymbolMode)
                {
                    case ReplaceWildcardSymbolMode.ALLeplace:
                        {
                            keyword = keyword.Replace("*", "%");
                            keyword = keyword.Replace("?", "_");
                            break;
                        }

                    case ReplaceWildcardSymbolMode.OnlyReplace_Question:
                        {
                            keyword = keyword.Replace("?", "_");
                            break;
                        }

                    case ReplaceWildcardSymbolMode.OnlyReplace_Asterisk:
                        {
                            keyword = keyword.Replace("*", "%");
                            break;
                        }
                }
            }

            return keyword;
        }

        private void SetCodeErr(string suffix)
        {
            try
            {
                string keyword = _resouseKeyword.ToUpper();

                // After uppercasing, accepts hex digits with an optional trailing suffix, such as
                // 1a or 1AH.
                string pattern = "^[0-9A-F]+(" + suffix + "){0,1}$";

                if (System.Text.RegularExpressions.Regex.IsMatch(keyword, pattern) == false)
                {
                    _isCodeKeyword = false;

                    keyword = ReplaceWildcardSymbol(keyword);
                    AddKey(keyword);

                    return;
                }

                // Code keys are wrapped in commas by AddKeyWithCanma.
                AddKeyWithCanma(keyword);

                // A code without the suffix also gets the suffixed form, plus zero-padded suffixed
                // forms up to four digits. Example: 1a gives ,1A, ,1AH, ,001AH, and ,01AH,.
                if (keyword.EndsWith(suffix) == false)
                {
                    AddKeyWithCanma(keyword, suffix);

                    // More than eight hex digits overflow int here. The catch swallows the
                    // exception, and the keys already added stay.
                    int code = int.Parse(keyword, System.Globalization.NumberStyles.HexNumber);

                    if (keyword.Length <= 3)
                    {
                        string s = string.Format("{0:X4}", code);
                        AddKeyWithCanma(s, suffix);
                    }

                    if (keyword.Length <= 2)
                    {
                        string s = string.Format("{0:X3}", code);
                        AddKeyWithCanma(s, suffix);
                    }

                    if (keyword.Length <= 1)
                    {
                        string s = string.Format("{0:X2}", code);
                        AddKeyWithCanma(s, suffix);
                    }
                }
            }
            catch
            {
            }
        }

        private void SetCodeSMSD(string prifix)
        {
            try
            {
                string keyword = _resouseKeyword.ToUpper();

                // The backslash in SA\SM and SA\SD is removed from both sides only for the regex,
                // where it would otherwise be read as an escape; the keys keep it.
                string tempKeyword = keyword.Replace(@"SA\SD", "SASD").Replace(@"SA\SM", "SASM");
                string tempPrefix = prifix.Replace(@"SA\SD", "SASD").Replace(@"SA\SM", "SASM");
                string pattern = "^(" + tempPrefix + "){0,1}[0-9A-F]+$";

                if (System.Text.RegularExpressions.Regex.IsMatch(tempKeyword, pattern) == false)
                {
                    _isCodeKeyword = false;

                    keyword = ReplaceWildcardSymbol(keyword);
                    AddKey(keyword);

                    return;
                }

                // A bare code also gets the prefixed key, added before the plain one. Example: 1f
                // with SM gives ,SM1F, then ,1F,.
                if (keyword.StartsWith(prifix) == false)
                {
                    AddKeyWithCanma(prifix, keyword);
                }

                AddKeyWithCanma(keyword);
            }
            catch
            {
            }
        }

        private void SetCodeSBSW(string prifix)
        {
            try
            {
                string keyword = _resouseKeyword.ToUpper();

                // An optional prefix followed by hex digits, such as SB12 or 12.
                string pattern = "^(" + prifix + "){0,1}[0-9A-F]+$";

                if (System.Text.RegularExpressions.Regex.IsMatch(keyword, pattern) == false)
                {
                    _isCodeKeyword = false;

                    keyword = ReplaceWildcardSymbol(keyword);
                    AddKey(keyword);

                    return;
                }

                AddKeyWithCanma(keyword);

                // A bare code also gets the prefixed form, and the prefix with the number
                // left-padded with zeros to four, three and two characters. Example: 5 with SB
                // gives ,5, ,SB5, ,SB0005, ,SB005, and ,SB05,.
                if (keyword.StartsWith(prifix) == false)
                {
                    AddKeyWithCanma(prifix, keyword);

                    if (keyword.Length <= 3)
                    {
                        string s = keyword.PadLeft(4, '0');
                        AddKeyWithCanma(prifix, s);
                    }

                    if (keyword.Length <= 2)
                    {
                        string s = keyword.PadLeft(3, '0');
                        AddKeyWithCanma(prifix, s);
                    }

                    if (keyword.Length <= 1)
                    {
                        string s = keyword.PadLeft(2, '0');
                        AddKeyWithCanma(prifix, s);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Wildcards are converted without trimming asterisks. Each hyphen or period inserts the
        /// text before it at the front of the list. Once both have been seen and a T has followed,
        /// each R does the same, and the full text goes in last at index 0. Example: A-1.TR gives
        /// A-1.TR, A-1.T, A-1, A.
        /// </summary>
        private void SetPage()
        {
            string keyword = ReplaceWildcardSymbol(_resouseKeyword, false).ToUpper();

            StringBuilder s = new StringBuilder();

            _pageKeywordList = new List<string>();

            bool isHyphen = false;
            bool isPeriod = false;
            bool isT = false;

            foreach (char c in keyword)
            {
                string now = c.ToString();

                if (now == "-")
                {
                    isHyphen = true;
                    _pageKeywordList.Insert(0, s.ToString());
                }

                if (now == ".")
                {
                    isPeriod = true;
                    _pageKeywordList.Insert(0, s.ToString());
                }

                // A T counts only after both a hyphen and a period have appeared.
                if (isHyphen && isPeriod)
                {
                    if (now == "T")
                    {
                        isT = true;
                    }
                }

                if (isHyphen && isPeriod && isT)
                {
                    if (now == "R")
                    {
                        _pageKeywordList.Insert(0, s.ToString());
                    }
                }

                s.Append(now);
            }

            _pageKeywordList.Insert(0, s.ToString());
        }

        /// <summary>
        /// Produces ,PREFIXKEY, with no separator between prefix and key.
        /// </summary>
        private void AddKeyWithCanma(string prifix, string key)
        {
            AddKey("," + prifix + key + ",");
        }

        private void AddKeyWithCanma(string key)
        {
            AddKey("," + key + ",");
        }

        /// <summary>
        /// Keeps both lists duplicate-free in first-added order, using linear Contains checks.
        /// </summary>
        private void AddKey(string key)
        {
            if (_keywordList.Contains(key) == false)
            {
                _keywordList.Add(key);
            }

            if (_allKeywords.Contains(key) == false)
            {
                _allKeywords.Add(key);
            }
        }

        public bool IsCode()
        {
            return _isCodeKeyword;
        }

        public string GetResouseKeyword()
        {
            return _resouseKeyword;
        }

        public CommonConstants.SearchFilter GetFilterType()
        {
            return _type;
        }

        public List<string> GetAllKeywordList()
        {
            return _allKeywords;
        }

        /// <summary>
        /// Synonyms go into the fuzzy list and the combined list, but not into _keywordList.
        /// </summary>
        public void AddFuzzyKeyword(string fuzzyKeyword)
        {
            if (_fuzzyKeywordList.Contains(fuzzyKeyword) == false)
            {
                _fuzzyKeywordList.Add(fuzzyKeyword);
            }

            if (_allKeywords.Contains(fuzzyKeyword) == false)
            {
                _allKeywords.Add(fuzzyKeyword);
            }
        }

        /// <summary>
        /// Derived variants only, without fuzzy synonyms.
        /// </summary>
        public List<string> GetKeywordList()
        {
            return _keywordList;
        }

        public List<string> GetFuzzyKeywordList()
        {
            return _fuzzyKeywordList;
        }

        public List<string> GetPageKeywordList()
        {
            return _pageKeywordList;
        }
    }
}
