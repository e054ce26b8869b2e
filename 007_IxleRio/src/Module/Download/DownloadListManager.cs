/*
 * Loads the XML download lists of catalogs, manuals and techdata from the download folder into one
 * shared instance. It refreshes each item's registration state from stored data and answers
 * queries by language, document type and state. SearchFileList scans the folder by language
 * suffix, SetDownloadList adds each file's items to the three shared lists once per file name, and
 * Filter, GetDownloadItem and GetDownloadHierarchy read those lists and recheck state on every
 * call. GetUrl and GetFileName map a language id, document type and file type to a remote address
 * and a local file name. CheckUpdateTimeSpan decides whether a local list is older than one day.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;
using System.Web;
using System.Data;

namespace IxleRio.Module.Download
{
    /// <summary>
    /// Holds the merged Catalogs, Manuals and Techdatas lists plus the per-language file lists;
    /// callers normally reach it through GetInstance, so everything loaded stays in place for the
    /// whole process.
    /// </summary>
    public class DownloadListManager
    {
        #region 変数
        /// <summary>
        /// Created on the first GetInstance call and kept afterwards; nothing here resets it, so
        /// the lists only grow.
        /// </summary>
        private static DownloadListManager s_downloadListManager = null;
        /// <summary>
        /// Extension added to the names built by GetFileName, so those names match the "*_xx.xml"
        /// patterns used by SearchFileList.
        /// </summary>
        private const string XmlFile = ".xml";
        private const string German = "*_de";
        private const string English = "*_en";
        private const string Italian = "*_it";
        private const string Japanese = "*_ja";
        private const string Korean = "*_ko";
        private const string SimplifiedChinese = "*_zh-CN";
        private const string TraditionalChinese = "*_zh-TW";

        #endregion
        #region 公開プロパティ


        /// <summary>
        /// カタログリストデータリスト
        /// </summary>
        public List<Catalog> Catalogs { get; private set; } = new List<Catalog>();

        /// <summary>
        /// マニュアルリストデータリスト
        /// </summary>
        public List<Manual> Manuals { get; private set; } = new List<Manual>();

        /// <summary>
        /// テクデータリストデータリスト
        /// </summary>
        public List<Techdata> Techdatas { get; private set; } = new List<Techdata>();

        /// <summary>
        /// Creates the instance on the first call and returns that same object afterwards, so data
        /// added through SetDownloadList is seen by every later caller.
        /// </summary>
        public static DownloadListManager GetInstance()
        {
            if (s_downloadListManager == null)
            {
                s_downloadListManager = new DownloadListManager();
            }
            return s_downloadListManager;
        }

        /// <summary>
        /// ダウンロードリスト取得状態
        /// </summary>
        public bool Downloaded { get; set; }

        /// <summary>
        /// ダウンロードリスト取得状態ファイル名リスト
        /// </summary>
        public Dictionary<string, DownloadListStruct> DownloadList { get => _downloadList; }

        /// <summary>
        /// Starts as an empty SoftwareVersion and is only replaced when SetSoftwareVersion loads
        /// the version file successfully.
        /// </summary>
        public SoftwareVersion SoftwareVersion { get => _softwareVersion; }
        /// <summary>
        /// Keyed by file name without its folder; SetDownloadList uses the key to refuse a second
        /// load of the same name, even from another folder.
        /// </summary>
        private readonly Dictionary<string, DownloadListStruct> _downloadList = new Dictionary<string, DownloadListStruct>();
        private SoftwareVersion _softwareVersion = new SoftwareVersion();
        /// <summary>
        /// Union of every per-language list, filled by SearchFileList; OtherLanguageFileList is not
        /// filled there.
        /// </summary>
        public List<string> LanguageFileList { get => _languageFileList; set => _languageFileList = value; }
        private List<string> _languageFileList = new List<string>();
        public List<string> GermanFileList { get => _germanFileList; set => _germanFileList = value; }
        private List<string> _germanFileList = new List<string>();
        public List<string> EnglishFileList { get => _englishFileList; set => _englishFileList = value; }
        private List<string> _englishFileList = new List<string>();
        public List<string> ItalianFileList { get => _italianFileList; set => _italianFileList = value; }
        private List<string> _italianFileList = new List<string>();
        public List<string> JapaneseFileList { get => _japaneseFileList; set => _japaneseFileList = value; }
        private List<string> _japaneseFileList = new List<string>();
        public List<string> KoreanFileList { get => _koreanFileList; set => _koreanFileList = value; }
        private List<string> _koreanFileList = new List<string>();
        public List<string> SimplifiedChineseFileList { get => _simplifiedChineseFileList; set => _simplifiedChineseFileList = value; }
        private List<string> _simplifiedChineseFileList = new List<string>();
        public List<string> TraditionalChineseFileList { get => _traditionalChineseFileList; set => _traditionalChineseFileList = value; }
        private List<string> _traditionalChineseFileList = new List<string>();
        public List<string> OtherLanguageFileList { get => _otherLanguageFileList; set => _otherLanguageFileList = value; }
        private List<string> _otherLanguageFileList = new List<string>();

        #endregion

        #region メソッド onDownloadFileList
        /// <summary>
        /// Replaces each language list with a fresh scan of the download folder on every call, so
        /// files that have disappeared drop out. Directory.GetFiles throws if the folder does not
        /// exist, and that exception is not caught here. Example: a folder holding
        /// catalog_sydalix_en.xml and manual_empf_ja.xml gives one entry in EnglishFileList, one in
        /// JapaneseFileList, and both in LanguageFileList.
        /// </summary>
        public void SearchFileList()
        {
            // Collects every scanned path in scan order: German first, then English, Italian,
            // Japanese, Korean, Simplified and Traditional Chinese.
            List<string> allLangus = new List<string>();

            GermanFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_de.xml").ToList<string>();
            allLangus.AddRange(GermanFileList);
            EnglishFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_en.xml").ToList<string>();
            allLangus.AddRange(EnglishFileList);
            ItalianFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_it.xml").ToList<string>();
            allLangus.AddRange(ItalianFileList);
            JapaneseFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_ja.xml").ToList<string>();
            allLangus.AddRange(JapaneseFileList);
            KoreanFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_ko.xml").ToList<string>();
            allLangus.AddRange(KoreanFileList);
            SimplifiedChineseFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_zh-CN.xml").ToList<string>();
            allLangus.AddRange(SimplifiedChineseFileList);
            TraditionalChineseFileList = Directory.GetFiles(CommonConst.cnsFolderDownload, "*_zh-TW.xml").ToList<string>();
            allLangus.AddRange(TraditionalChineseFileList);
            // Distinct drops repeated paths and keeps the first one, so the order built above is
            // kept.
            LanguageFileList = allLangus.Distinct().ToList<string>();
        }

        #endregion

        #region メソッド　ダウンロードリスト取得

        /// <summary>
        /// ダウンロードリストファイルを読み込み、各リストに追加する
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SetDownloadList(string filePath)
        {
            // Returns false for a blank path, a missing or unreadable file, or a file name that is
            // already in _downloadList; true only when the items were added.
            bool ret = false;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }

            // Only the bare name is used as the key, so "a\\manual_sydalix_en.xml" and
            // "b\\manual_sydalix_en.xml" count as the same list.
            string fileName = Path.GetFileName(filePath);
            // The file is parsed before the duplicate check, so a repeat name still costs one
            // deserialization before it is rejected.
            var target = LoadDownloadListXml(filePath);
            if (target != null && !_downloadList.ContainsKey(fileName))
            {
                // ***** Step 1 Download状態を確認 *****
                UpadateRegistrationState(target.Catalogs);
                // States are refreshed before the items are appended, so the shared lists hold
                // data-store states from the moment they are added.
                UpadateRegistrationState(target.Manuals);
                UpadateRegistrationState(target.Techdatas);
                // Items are appended and never merged, so two different files that share a
                // document give two entries in the lists.
                Catalogs.AddRange(target.Catalogs);
                Manuals.AddRange(target.Manuals);
                Techdatas.AddRange(target.Techdatas);

                // The parsed structure is recorded under its file name, and that record is what
                // blocks a second load.
                _downloadList.Add(fileName, target);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Reads the fixed version-list file from the download folder; on any failure it keeps the
        /// previous SoftwareVersion and returns false.
        /// </summary>
        public bool SetSoftwareVersion()
        {
            bool ret = false;
            string filePath = Path.Combine(CommonConst.cnsFolderDownload, "eManualViewerVerlist.xml");

            var target = LoadSoftwareVersionXml(filePath);
            if (target != null)
            {
                _softwareVersion = target;
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the file does not exist or when deserialization throws; the exception
        /// message goes to the console and is not passed on.
        /// </summary>
        public DownloadListStruct LoadDownloadListXml(string filePath)
        {
            DownloadListStruct target = null;
            try
            {
                if (File.Exists(filePath))
                {
                    target = (DownloadListStruct)(new DownloadListStruct().DeserializeFromFile(filePath));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("DocumentListManager.GetDownloadItem:{0}", e.Message);
            }

            return target;
        }


        /// <summary>
        /// リストアイテムから、LangCodeとStateを利用して絞り込む
        /// </summary>
        /// <param name="langCode"></param>
        /// <param name="docType"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public List<IDocumentClassItem> Filter(string langCode, CommonConst.EnumDocType docType, CommonConst.EnumRegistrationState state)
        {
            // A blank language code gives null, not an empty list, so callers must check for null.
            if (string.IsNullOrWhiteSpace(langCode))
            {
                return null;
            }
            // The software type has no item list here, so it also gives null.
            if (docType == CommonConst.EnumDocType.software)
            {
                return null;
            }

            //***** Step 1 取得していない物はリストに加えない *****
            List<IDocumentClassItem> registered = null;
            // Already limited to langCode and given fresh states, so the LangCode test below
            // repeats that condition.
            var downlaod = GetDownlaodListDocType(langCode, docType);
            // Asking for newVersionRegistered widens the match to old-version items too, so it
            // means any registered item. Example: items in the states newVersionRegistered,
            // oldVersionRegistered and another state give the first two.
            if (state == CommonConst.EnumRegistrationState.newVersionRegistered)
            {
                registered = downlaod.Where(x => (x.State == CommonConst.EnumRegistrationState.newVersionRegistered || x.State == CommonConst.EnumRegistrationState.oldVersionRegistered)
                                && x.LangCode == langCode).ToList();
            }
            else
            {
                // Any other state is matched exactly.
                registered = downlaod.Where(x => x.State == state && x.LangCode == langCode).ToList();
            }

            return registered;
        }

        /// <summary>
        /// Converts the enum language id to its code and defers to the string overload, so both
        /// overloads give the same results.
        /// </summary>
        public List<IDocumentClassItem> Filter(CommonConst.EnumLanguageId langId, CommonConst.EnumDocType docType,
            CommonConst.EnumRegistrationState state)
        {
            string langCode = IxleRioUtility.ConvertLanguageCode(langId);
            return Filter(langCode, docType, state);
        }


        public IDocumentClassItem GetDownloadItem(string langCode, CommonConst.EnumDocType docType, string docNumber)
        {
            // Returns the first registered item (new or old version) whose NaviId equals
            // docNumber, or null if there is none.
            IDocumentClassItem ret = null;
            // A blank docNumber returns before any list or data-store work.
            if (string.IsNullOrWhiteSpace(docNumber))
            {
                return null;
            }

            // Filter refreshes the state of every item in the language and type, so each lookup
            // costs one state check per item.
            var documents = Filter(langCode, docType, CommonConst.EnumRegistrationState.newVersionRegistered);
            foreach (var doc in documents)
            {
                // Ordinal string equality, so case and spacing must match exactly.
                if (doc.NaviId == docNumber)
                {
                    ret = doc;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts the language id enum to a code and uses the string overload.
        /// </summary>
        public IDocumentClassItem GetDownloadItem(CommonConst.EnumLanguageId langId, CommonConst.EnumDocType docType,
            string docNumber)
        {
            string langCode = IxleRioUtility.ConvertLanguageCode(langId);
            return GetDownloadItem(langCode, docType, docNumber);
        }

        /// <summary>
        /// ダウンロードリストから、DocumentTypeを利用して絞り込む
        /// </summary>
        /// <param name="docType"></param>
        /// <returns></returns>
        public List<IDocumentClassItem> GetDownlaodListDocType(string langCode, CommonConst.EnumDocType docType)
        {
            // A document type without a case here, such as software, leaves this list empty
            // instead of returning null.
            List<IDocumentClassItem> result = new List<IDocumentClassItem>();

            switch (docType)
            {
                case CommonConst.EnumDocType.manual:
                    result = Manuals.Where(x => x.LangCode == langCode).ToList<IDocumentClassItem>();
                    break;
                case CommonConst.EnumDocType.catalog:
                    result = Catalogs.Where(x => x.LangCode == langCode).ToList<IDocumentClassItem>();
                    break;
                case CommonConst.EnumDocType.techdata:
                    result = Techdatas.Where(x => x.LangCode == langCode).ToList<IDocumentClassItem>();
                    break;
                default:
                    break;
            }

            // Every call rechecks the state of each item it returns through
            // UpadateRegistrationState, so results follow changes in the data store without
            // reloading the files.
            UpadateRegistrationState(result);
            return result;
        }
        /// <summary>
        /// Enum-language form used by GetDownloadHierarchy.
        /// </summary>
        private List<IDocumentClassItem> GetDownlaodListDocType(CommonConst.EnumLanguageId langId, CommonConst.EnumDocType docType)
        {
            string langCode = IxleRioUtility.ConvertLanguageCode(langId);
            return GetDownlaodListDocType(langCode, docType);
        }

        #endregion

        #region ダウンロードリストの状態を更新する


        /// <summary>
        /// A null sequence is ignored. For each item, DbValidateRegistrationState is given NaviId
        /// and Version; it supplies the new State and sets the stored version through its out
        /// parameter, and that version is then copied onto the item.
        /// </summary>
        private void UpadateRegistrationState(IEnumerable<IDocumentClassItem> downloadListItems)
        {
            if (downloadListItems == null)
            {
                return;
            }
            foreach (var item in downloadListItems)
            {
                string storedVersion;
                // storedVersion is assigned by the out parameter even when nothing is stored, so
                // StoredVersion is overwritten on every pass.
                item.State = IxleRioUtility.DbValidateRegistrationState(item.NaviId, item.Version, out storedVersion);
                item.StoredVersion = storedVersion;
            }
        }
        #endregion

        #region ダウンロードファイルから最新のソフトウェアバージョンをを設定する

        /// <summary>
        /// Returns null for a missing file or when deserialization or state validation throws; on
        /// success the State is set from ValidateInstallerDeployState before the object is
        /// returned.
        /// </summary>
        public SoftwareVersion LoadSoftwareVersionXml(string filePath)
        {
            SoftwareVersion target = null;
            try
            {
                if (File.Exists(filePath))
                {
                    target = (SoftwareVersion)(new SoftwareVersion().DeserializeFromFile(filePath));
                    // The state is computed at load time, so a SoftwareVersion kept in the field
                    // does not follow later installer changes until it is loaded again.
                    target.State = IxleRioUtility.ValidateInstallerDeployState(target);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("DocumentListManager.GetSoftwareVersionData:{0}", e.Message);
            }

            return target;
        }

        #endregion

        #region ツリービューURL
        /// <summary>
        /// ダウンロードタブ用
        /// </summary>
        /// <returns></returns>
        public ProductCategoryStruct GetDownloadHierarchy(CommonConst.EnumLanguageId langId)
        {
            // Builds the download-tab tree for one language: each item is placed at the tab-joined
            // path from GetAbsolutePath. The first item at a path creates the node from its own
            // data, and later items at that path only add their NaviId. If anything throws, the
            // message is logged and the partly built tree is returned.
            string path;
            var filter = CommonConst.EnumHierarchyFilter.download;
            ProductCategoryStruct result = new ProductCategoryStruct(langId, filter);
            // Fixes the order in which branches are added: catalogs first, then manuals, then
            // techdata.
            List<CommonConst.EnumDocType> docTypes = new List<CommonConst.EnumDocType>() 
            { CommonConst.EnumDocType.catalog, CommonConst.EnumDocType.manual, CommonConst.EnumDocType.techdata };

            try
            {
                foreach (var doctype in docTypes)
                {
                    // Each call rechecks item states, so building the tree also queries the data
                    // store once per item.
                    foreach (IDocumentClassItem data in GetDownlaodListDocType(langId, doctype))  /*            ダウンロードリスト取得時の言語　　*/
                    {
                        //***** Step 1 　ツリー上のパスを取得する *****
                        path = GetAbsolutePath(data);

                        // Nodes are matched on the whole path, so two items with the same fields
                        // down to Title share one node.
                        ProductCategoryItem item = result.GetChildByPath(path);
                        if (item == null)
                        {
                            //***** Step 2-1 　存在しないのなら子要素を追加 *****
                            result.AddChild(path, new TreeStructSource(filter, data));
                        }
                        else
                        {
                            //***** Step 2-2 　存在するのならドキュメントIdのみ追加 *****
                            item.AddDocument(data.NaviId);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("DocumentManager.GetDownloadHierarchy: {0}", e.Message);
            }

            return result;
        }

        /// <summary>
        /// Joins up to seven item fields with tab characters after dropping blank ones. Example:
        /// DisplayDocType "Manual", Model blank, Series "S1", Type1 "T", Type2 and Type3 blank,
        /// Title "Guide" gives "Manual\tS1\tT\tGuide". A count of 2 gives "Manual\tS1"; a count of
        /// 0 or of 9 gives the full path.
        /// </summary>
        public string GetAbsolutePath(IDocumentClassItem item, int count = 0)
        {
            List<string> key = new List<string>(7);
            key.Add(item.DisplayDocType);
            key.Add(item.Model);
            key.Add(item.Series);
            key.Add(item.Type1);
            key.Add(item.Type2);
            key.Add(item.Type3);
            key.Add(item.Title);
            // Blank fields are removed, not kept as empty levels, so a missing Model moves Series
            // up one level in the tree.
            key = key.Where(x => !string.IsNullOrWhiteSpace(x)).ToList();

            // Truncation only happens when count is between 1 and the number of remaining parts;
            // any other value keeps every part.
            if ((count > 0) && (count <= key.Count))
            {
                key = key.GetRange(0, count);
            }

            return string.Join("\t", key);
        }
        #endregion

        #region メソッド　GetUrl

        /// <summary>
        /// 指定された言語セットによってURLを一意に特定するため、言語毎に設定しておく
        /// ・言語IDが取得できれば、公開URLは取得できる。
        /// 　http://安全通信url/fa/list_empf/v121/catalog/en.xml
        /// 　http://通常通信url/fa/list/v121/catalog/en.xml
        /// 　http://安全通信url/fa/list_empf/v121/en.xml
        /// 　http://通常通信url/fa/list/v121/en.xml
        /// 　http://安全通信url/fa/list_empf/v121/techdata/en.xml
        /// 　http://通常通信url/fa/list/v121/techdata/en.xml
        ///
        /// ・それ以外の場合は、下記のように全く異なるパスとなる。
        /// 　http://通常通信url/fa/e-manuals/emalist.xml
        /// </summary>
        /// <returns></returns>
        public string GetUrl(bool isSecure, string languageId, CommonConst.EnumDocType docType, CommonConst.EnumFileType fileType)
        {
            // The en, zh-CN, zh-TW, ko and ja branches each cover the twelve combinations of
            // secure flag, three document types and the sydalix or empf file types. de and it
            // cover only manual with sydalix, and the default branch covers only software with
            // zip. Any other combination falls through to the empty string. Example: (true,
            // "0009", software, zip) returns the empty string, because the en branch has no
            // software case and never reaches the default branch.
            switch (languageId)
            {
                case "0009": //en
                    // Within each language, the secure flag picks the https form with an extra
                    // leading path segment, empf picks the list_empf folder instead of list, and
                    // manual lists sit directly under the version folder while catalog and
                    // techdata have their own subfolder.
                    if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/catalog/en.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/catalog/en.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/en.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/catalog/en.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/en.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/en.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/en.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/en.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/techdata/en.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/techdata/en.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/en.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/techdata/en.xml";
                    }
                    break;

                // Returns the same single address whatever isSecure is set to.
                case "0007": //de
                    if (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://emea.vendor.example/fa/e-manuals/emalist.xml";
                    }
                    break;

                // Same single address as the de branch, whatever isSecure is set to.
                case "0010": //it
                    if (docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://emea.vendor.example/fa/e-manuals/emalist.xml";
                    }
                    break;

                // The remote file stem here is zh1, while GetFileName names the local copy with
                // zh-CN.
                case "0004": //zh-CN
                    if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/catalog/zh1.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/catalog/zh1.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/zh1.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/catalog/zh1.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/zh1.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/zh1.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/zh1.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/zh1.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/techdata/zh1.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/techdata/zh1.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/zh1.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/techdata/zh1.xml";
                    }
                    break;

                // The remote file stem here is zh2, while GetFileName names the local copy with
                // zh-TW.
                case "0404": //zh-TW
                    if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/catalog/zh2.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/catalog/zh2.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/zh2.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/catalog/zh2.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/zh2.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/zh2.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/zh2.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/zh2.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/techdata/zh2.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/techdata/zh2.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/zh2.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/techdata/zh2.xml";
                    }
                    break;

                case "0012": //ko
                    if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/catalog/ko.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/catalog/ko.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/ko.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/catalog/ko.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/ko.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/ko.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/ko.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/ko.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/techdata/ko.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/techdata/ko.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/ko.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/techdata/ko.xml";
                    }
                    break;

                case "0011": //ja
                    if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/catalog/ja.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/catalog/ja.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/catalog/ja.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.catalog && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/catalog/ja.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/ja.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/ja.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/ja.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.manual && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/ja.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "https://www.vendor.example/fa/ssl/list/v121/techdata/ja.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.sydalix)
                    {
                        return "http://www.vendor.example/fa/list/v121/techdata/ja.xml";
                    }
                    else if (isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "https://www.vendor.example/fa/ssl/list_empf/v121/techdata/ja.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.techdata && fileType == CommonConst.EnumFileType.empf)
                    {
                        return "http://www.vendor.example/fa/list_empf/v121/techdata/ja.xml";
                    }
                    break;

                // Reached only for language ids outside the seven cases above, so the software
                // address needs such an id.
                default:
                    if (isSecure && docType == CommonConst.EnumDocType.software && fileType == CommonConst.EnumFileType.zip)
                    {
                        return "https://www.vendor.example/dl/fa/software/update/eManualViewerVerlist.xml";
                    }
                    else if (!isSecure && docType == CommonConst.EnumDocType.software && fileType == CommonConst.EnumFileType.zip)
                    {
                        return "http://www.vendor.example/dl/fa/software/update/eManualViewerVerlist.xml";
                    }
                    break;
            }
            // An empty string means no address matches; callers must check for it before using the
            // result.
            return string.Empty;
        }
        #endregion

        #region ファイル名の取得

        /// <summary>
        /// Builds "&lt;docType&gt;_&lt;fileType&gt;_&lt;lang&gt;.xml" from the enum names. Example:
        /// ("0011", catalog, empf) gives "catalog_empf_ja.xml", which matches the "*_ja.xml" scan
        /// in SearchFileList. An id not listed below leaves the language empty, as in
        /// "manual_sydalix_.xml".
        /// </summary>
        public string GetFileName(string languageId, CommonConst.EnumDocType docType, CommonConst.EnumFileType fileType)
        {
            string fileName;

            string docTypeStr = docType.ToString();
            string fileTypeStr = fileType.ToString();
            string langCode = "";

            switch (languageId)
            {
                case "0009": //en

                    langCode = "en";
                    break;

                case "0007": //de

                    langCode = "de";
                    break;

                case "0010": //it

                    langCode = "it";
                    break;

                case "0004": //zh-CN

                    langCode = "zh-CN";
                    break;

                case "0404": //zh-TW

                    langCode = "zh-TW";
                    break;

                case "0012": //ko

                    langCode = "ko";
                    break;

                case "0011": //ja

                    langCode = "ja";
                    break;
            }

            // The software type always uses the fixed version-list name, whatever the language and
            // file type.
            if (docType == CommonConst.EnumDocType.software)
            {
                fileName = "eManualViewerVerlist.xml";
            }
            else
            {
                fileName = docTypeStr + "_" + fileTypeStr + "_" + langCode + XmlFile;
            }
            return fileName;
        }
        #endregion

        #region checkUpdate
        /// <summary>
        /// Returns notDownloaded when the file is missing. Otherwise it returns
        /// oldVersionDownloaded when the list is at least one day old or cannot be read, and
        /// latestVersionDownloaded when it is younger than one day. Example: a list stamped 23
        /// hours ago is latest, one stamped 24 hours ago is old, and a future stamp gives a
        /// negative span and so counts as latest.
        /// </summary>
        public CommonConst.EnumDownloadListState CheckUpdateTimeSpan(string filePath, CommonConst.EnumDocType docType)
        {
            CommonConst.EnumDownloadListState result;
            DateTime install;
            DateTime now = DateTime.UtcNow;

            // A separate instance is only used to call LoadDownloadListXml, so the shared
            // instance's lists are not changed.
            DownloadListManager dl = new DownloadListManager();

            if (File.Exists(filePath))
            {
                try
                {
                    if (docType == CommonConst.EnumDocType.software)
                    {
                        FileInfo fi = new FileInfo(filePath);
                        // For software, the age is taken from the file system's last write time
                        // and not from the file contents.
                        install = fi.LastWriteTimeUtc;
                    }
                    else
                    {
                        DownloadListStruct target = dl.LoadDownloadListXml(filePath);
                        if (target != null)
                        {
                            // DateTime.Parse uses the current culture, and ToUniversalTime treats
                            // a value without a time zone as local time, so the stamp format
                            // decides how the age is computed.
                            install = DateTime.Parse(target.Update).ToUniversalTime();
                        }
                        else
                        {
                            // A list that cannot be parsed counts as out of date, so it will be
                            // downloaded again.
                            return CommonConst.EnumDownloadListState.oldVersionDownloaded;
                        }
                    }
                    var timespan = now - install;
                    if (timespan.TotalDays >= 1)
                    {
                        result = CommonConst.EnumDownloadListState.oldVersionDownloaded;
                    }
                    else
                    {
                        result = CommonConst.EnumDownloadListState.latestVersionDownloaded;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("CheckUpdateTimeSpan: {0}", e.ToString());
                    // Any exception, such as an Update value that cannot be parsed, is also
                    // treated as out of date.
                    result = CommonConst.EnumDownloadListState.oldVersionDownloaded;
                }
            }
            else
            {
                result = CommonConst.EnumDownloadListState.notDownloaded;
            }

            return result;
        }
        #endregion

    }
}
