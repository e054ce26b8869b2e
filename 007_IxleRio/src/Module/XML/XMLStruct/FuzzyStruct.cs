/*
 * Stores the fuzzy-search dictionary as one XML file per language: a flat list of items whose Row
 * value groups texts treated as equivalent. FuzzyStruct turns that flat list into per-row lists.
 * FuzzyStructEditor resolves folder and file paths from the DataAccessMode and the viewer
 * settings. It loads with a fallback to default files beside the application, saves, counts
 * entries and creates missing defaults. DataTransfer merges the rows from one storage location
 * into those of the other. It keeps each row's number equal to its list position and caps every
 * merged row at six items.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Registry;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("fuzzy")]
    public class FuzzyStruct : XmlBase
    {
        [XmlElement("item")]
        public List<fuzzyItem> Item { get; set; } = new List<fuzzyItem>();

        /// <summary>
        /// Groups only consecutive items with equal Row, starting from an expected row of "0"; a
        /// row value that reappears later starts a new group. If the first item's Row is not "0",
        /// an empty list comes first. Example: rows 0,0,1 give [[i0,i1],[i2]], and rows 1,1 give
        /// [[],[i0,i1]]. An empty Item list gives an empty result.
        /// </summary>
        public List<List<fuzzyItem>> GetRowItemLists()
        {
            List<List<fuzzyItem>> rowItemLists = new List<List<fuzzyItem>>();
            string rowNum = "0";
            List<fuzzyItem> rowItemList = new List<fuzzyItem>();
            for (int i = 0; i < this.Item.Count; i++)
            {
                if (this.Item[i].Row == rowNum && i != this.Item.Count - 1)
                {
                    rowItemList.Add(Item[i]);
                }
                else if (this.Item[i].Row == rowNum && i == this.Item.Count - 1)
                {
                    rowItemList.Add(Item[i]);
                    rowItemLists.Add(rowItemList);
                    break;
                }
                else if (this.Item[i].Row != rowNum)
                {
                    rowItemLists.Add(rowItemList);
                    rowNum = this.Item[i].Row;
                    rowItemList = new List<fuzzyItem>();
                    rowItemList.Add(Item[i]);
                    if (i == this.Item.Count - 1)
                    {
                        rowItemLists.Add(rowItemList);
                    }
                }
            }

            return rowItemLists;
        }
    }

    public class FuzzyItemComparisonResult
    {
        public enum ComparisonResult
        {
            Null,
            NoRegist,
            Registed,
            WithDiff
        }
    }

    /// <summary>
    /// XMLと紐づくデータ保存クラス.
    /// </summary>
    public class fuzzyItem
    {
        /// <summary>
        /// ルール識別用.
        /// </summary>
        [XmlAttribute("col")]
        public string Col {get;set;} = "";

        /// <summary>
        /// ルール同一性判定用.
        /// </summary>
        [XmlAttribute("row")]
        public string Row {get;set;} = "";

        /// <summary>
        /// 判定対象文字列.
        /// </summary>
        [XmlAttribute("text")]
        public string Text {get;set;} = "";

    }

    /// <summary>
    /// あいまい検索機能の編集クラス.
    /// </summary>
    public class FuzzyStructEditor
    {
        /// <summary>
        /// シングルトン化用.
        /// </summary>
        private static FuzzyStructEditor s_FuzzyStructEditor;
        /// <summary>
        /// Creates the editor on the first call and returns that same instance afterwards.
        /// </summary>
        public static FuzzyStructEditor GetInstance()
        {
            if (s_FuzzyStructEditor == null)
            {
                s_FuzzyStructEditor = new FuzzyStructEditor();
            }
            return s_FuzzyStructEditor;
        }

        /// <summary>
        /// XMLの読み込み.
        /// </summary>
        /// <param name="languageCode">言語コード</param>
        /// <param name="filePath">filePath(指定なしの場合、"")</param>
        /// <param name="dataAccessMode">dataAccessMode(指定なしの場合、DataAccessMode.AutoPath)</param>
        /// <param name="callerMethodName">自動入力</param>
        /// <returns>FuzzyStruct</returns>
        public FuzzyStruct LoadFuzzyStruct(string languageCode, string filePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath, [CallerMemberName]string callerMethodName = "")
        {
            FuzzyStruct fuzzyStruct = new FuzzyStruct();
            // With no explicit path, the file is resolved from languageCode and dataAccessMode. An
            // explicit path is used as is.
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = this.GetFilePath(languageCode, "", dataAccessMode);
            }
            try
            {
                fuzzyStruct = (FuzzyStruct)fuzzyStruct.DeserializeFromFile(filePath);
            }
            catch
            {
                // On any read failure, falls back to the default file for languageCode. When the
                // caller is GetDefaultFuzzyStruct, detected through CallerMemberName, an empty
                // struct is returned instead, which stops the fallback from calling itself again.
                // Callers that pass another name, as DataTransfer does, get the default fallback.
                if (callerMethodName != "GetDefaultFuzzyStruct")
                {
                    fuzzyStruct = GetDefaultFuzzyStruct(languageCode);
                }
                else
                {
                    fuzzyStruct = new FuzzyStruct();
                }
            }
            return fuzzyStruct;
        }

        /// <summary>
        /// デフォルト値のみのXMLの読み込み
        /// </summary>
        /// <param name="languageCode">言語コード</param>
        /// <returns>XMLをFuzzyStruct化した値</returns>
        public FuzzyStruct GetDefaultFuzzyStruct(string languageCode)
        {
            // Default dictionaries sit in FuzzyFolderName beside the main application file named
            // in the registry. Because a root path is passed, the viewer settings do not affect
            // this location.
            string appDirectory = Path.GetDirectoryName(RegistryManager.GetAppMain());
            string fuzzyDefaultFolderPath = Path.Combine(appDirectory, CommonConstants.FuzzyFolderName);
            string defaultFuzzyFilePath = this.GetFilePath(languageCode, fuzzyDefaultFolderPath, CommonConstants.DataAccessMode.AutoPath);
            // This call comes from GetDefaultFuzzyStruct, so if the default file fails to load
            // too, the result is an empty struct rather than another retry.
            return this.LoadFuzzyStruct("", defaultFuzzyFilePath, CommonConstants.DataAccessMode.AutoPath);
        }

        /// <summary>
        /// XMLを保存する.
        /// </summary>
        /// <param name="languageCode">言語コード</param>
        /// <param name="saveFuzzyStruct">保存対象の辞書データ</param>
        /// <param name="filePath">filePath(指定なしの場合、"")</param>
        /// <param name="dataAccessMode">dataAccessMode(指定なしの場合、DataAccessMode.AutoPath)</param>
        public void SaveFuzzyStruct(string languageCode, FuzzyStruct saveFuzzyStruct, string filePath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // An explicit filePath skips path resolution, so dataAccessMode is then ignored.
            if (string.IsNullOrEmpty(filePath))
            {
                filePath = this.GetFilePath(languageCode,"",dataAccessMode);
            }
            saveFuzzyStruct.SerializeToFile(filePath);
        }

        /// <summary>
        /// 個人用データと共有データの間でデータを引っ越しする.
        /// </summary>
        /// <param name="ToDataAccessMode">データ保存先</param>
        /// <param name="FromDataAccessMode">データ保存元</param>
        public bool DataTransfer(CommonConstants.DataAccessMode ToDataAccessMode , CommonConstants.DataAccessMode FromDataAccessMode)
        {
            // For every language in LangidDict, loads the files at both locations. It merges each
            // valid row from the To data into the From rows and writes the result back to the From
            // location; the To file is not written. A failure for one language sets the result to
            // false, but the loop still goes on to the next language.
            bool result = true;
            string toDataDirPath = this.GetFolderPath(ToDataAccessMode);
            string fromDataDirPath = this.GetFolderPath(FromDataAccessMode);

            foreach (KeyValuePair<string,int> pair in CommonConstants.LangidDict)
            {
                string toDataFilePath = this.GetFilePath(pair.Key, "",ToDataAccessMode);
                string fromDataFilePath = this.GetFilePath(pair.Key, "",FromDataAccessMode);

                // A load failure falls back to that language's default dictionary, so a missing
                // file contributes the default rows to the merge.
                FuzzyStruct toFuzzyStruct = this.LoadFuzzyStruct(pair.Key, toDataFilePath, CommonConstants.DataAccessMode.AutoPath,"DataTransfer");
                FuzzyStruct fromFuzzyStruct = this.LoadFuzzyStruct(pair.Key, fromDataFilePath, CommonConstants.DataAccessMode.AutoPath, "DataTransfer");

                List<List<fuzzyItem>> toRowItemLists = toFuzzyStruct.GetRowItemLists();
                List<List<fuzzyItem>> fromRowItemLists = fromFuzzyStruct.GetRowItemLists();

                if (toFuzzyStruct != null)
                {
                    if (toFuzzyStruct.Item != null)
                    {
                        List<List<fuzzyItem>> resultRowItemList = new List<List<fuzzyItem>>();
                        try
                        {
                            // Maps each text to its row number as a string. Rows are renumbered
                            // after every change, so that number is also the row's index in
                            // fromRowItemLists. A text occurring twice in the From rows makes
                            // building the map throw, which the catch below turns into false, and
                            // this language is then not saved.
                            Dictionary<string, string> duplicateCheckDictionary = this.CreateDuplicateCheckDictionary(fromRowItemLists);
                            for (int i = 0; i < toRowItemLists.Count; i++)
                            {
                                // Rows that fail DataAnomalyCheck are left out of the merge: rows
                                // with fewer than two items, a repeated text or a non-integer row.
                                if (this.DataAnomalyCheck(toRowItemLists[i]))
                                {
                                    List<fuzzyItem> registerdList = new List<fuzzyItem>();
                                    List<fuzzyItem> unregistedList = new List<fuzzyItem>();

                                    // Splits the incoming row into texts already present in the
                                    // From data and texts that are new.
                                    foreach (fuzzyItem toItem in toRowItemLists[i])
                                    {
                                        if (duplicateCheckDictionary.ContainsKey(toItem.Text))
                                        {
                                            registerdList.Add(toItem);
                                        }
                                        else
                                        {
                                            unregistedList.Add(toItem);
                                        }
                                    }
                                    // None of the texts is known yet, so the whole row is appended
                                    // as a new row. Rows are then renumbered and the lookup
                                    // rebuilt so that later incoming rows can see it.
                                    if (registerdList.Count == 0)
                                    {
                                        fromRowItemLists.Add(toRowItemLists[i]);
                                        fromRowItemLists = this.UpdateFromRowItemLists(fromRowItemLists);
                                        duplicateCheckDictionary = this.CreateDuplicateCheckDictionary(fromRowItemLists);
                                    }
                                    else
                                    {
                                        // Collects the distinct From row indices that already hold
                                        // one of the incoming texts.
                                        List<int> indexList = new List<int>();

                                        foreach (fuzzyItem item in registerdList)
                                        {
                                            int index = int.Parse(duplicateCheckDictionary[item.Text]);
                                            if (!indexList.Contains(index))
                                            {
                                                indexList.Add(index);
                                            }
                                        }

                                        // Every incoming text is already registered. If they all
                                        // sit in one From row, nothing changes. If they are spread
                                        // over several rows, those rows are joined, but only when
                                        // the total stays at six items or fewer.
                                        if (registerdList.Count==toRowItemLists[i].Count)
                                        {
                                            if (indexList.Count != 1)
                                            {
                                                int resultCount = 0;
                                                foreach (int index in indexList)
                                                {
                                                    resultCount = resultCount + fromRowItemLists[index].Count;
                                                }
                                                
                                                // Example: From rows [[a,b],[c,d]] and incoming
                                                // [a,c] give indices [0,1] and a total of 4.
                                                // [a,b,c,d] is appended, rows 0 and 1 are removed,
                                                // and the joined row becomes row 0.
                                                if (resultCount <= 6)
                                                {
                                                    List<fuzzyItem> addData = new List<fuzzyItem>();

                                                    foreach (int index in indexList)
                                                    {
                                                        foreach(fuzzyItem item in fromRowItemLists[index])
                                                        {
                                                            addData.Add(item);
                                                        }
                                                    }

                                                    // The joined row is appended at the end before the
                                                    // old rows are removed, so the indices in indexList
                                                    // still point at the rows to delete.
                                                    fromRowItemLists.Add(addData);

                                                    fromRowItemLists = this.FromRowItemListsSelectRawDelete(fromRowItemLists, indexList);

                                                    fromRowItemLists = this.UpdateFromRowItemLists(fromRowItemLists);
                                                    duplicateCheckDictionary = this.CreateDuplicateCheckDictionary(fromRowItemLists);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Some texts are new and exactly one From row matches.
                                            // The new texts are added to that row if the result
                                            // has six items or fewer: From row [a,b] plus incoming
                                            // [a,x] becomes [a,b,x]. Otherwise the incoming row is
                                            // left out.
                                            if (indexList.Count == 1)
                                            {
                                                if (fromRowItemLists[indexList[0]].Count + unregistedList.Count <= 6)
                                                {
                                                    List<fuzzyItem> addData = new List<fuzzyItem>();
                                                    foreach (fuzzyItem item in fromRowItemLists[indexList[0]])
                                                    {
                                                        addData.Add(item);
                                                    }
                                                    foreach (fuzzyItem item in unregistedList)
                                                    {
                                                        addData.Add(item);
                                                    }

                                                    fromRowItemLists.Add(addData);
                                                    
                                                    fromRowItemLists = this.FromRowItemListsSelectRawDelete(fromRowItemLists, indexList);
                                                    fromRowItemLists = this.UpdateFromRowItemLists(fromRowItemLists);
                                                    duplicateCheckDictionary = this.CreateDuplicateCheckDictionary(fromRowItemLists);
                                                }
                                            }
                                            else
                                            {
                                                // Several From rows match. Those rows and the new
                                                // texts are joined into one row under the same
                                                // six-item limit; above the limit, the incoming row
                                                // is left out.
                                                int resultCount = unregistedList.Count;
                                                foreach (int index in indexList)
                                                {
                                                    resultCount = resultCount + fromRowItemLists[index].Count;
                                                }

                                                if (resultCount <= 6)
                                                {
                                                    List<fuzzyItem> addData = new List<fuzzyItem>();
                                                    foreach(int index in indexList)
                                                    {
                                                        foreach(fuzzyItem item in fromRowItemLists[index])
                                                        {
                                                            addData.Add(item);
                                                        }
                                                    }

                                                    foreach(fuzzyItem item in unregistedList)
                                                    {
                                                        addData.Add(item);
                                                    }
                                                    fromRowItemLists.Add(addData);

                                                    fromRowItemLists = this.FromRowItemListsSelectRawDelete(fromRowItemLists,indexList);

                                                    fromRowItemLists = this.UpdateFromRowItemLists(fromRowItemLists);
                                                    duplicateCheckDictionary = this.CreateDuplicateCheckDictionary(fromRowItemLists);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Flattens the merged rows back into the item list and saves it at the
                            // From location's path for this language.
                            fromFuzzyStruct.Item = this.ConvertRowItemListsToItemList(fromRowItemLists);
                            this.SaveFuzzyStruct(pair.Key, fromFuzzyStruct, "", FromDataAccessMode);
                        }
                        catch
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts a row only if it has at least two items, no repeated Text and a first item whose
        /// Row parses as an integer.
        /// </summary>
        private bool DataAnomalyCheck(List<fuzzyItem> rowItemList)
        {
            bool result = true;
            if (rowItemList.Count < 2)
            {
                return false;
            }

            List<string> sentenceList = new List<string>();
            foreach (fuzzyItem item in rowItemList)
            {
                sentenceList.Add(item.Text);
            }

            int listCount = sentenceList.Count();
            int distinctcount = sentenceList.Distinct().Count();

            if (listCount != distinctcount)
            {
                result = false;
            }

            //行番号が整数値として変換できないリストは統合対象にしない
            int rowIndex = 0;
            if (!int.TryParse(rowItemList[0].Row,out rowIndex))
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Text is the key and Row the value. A text repeated anywhere in the rows makes Add throw.
        /// </summary>
        private Dictionary<string, string> CreateDuplicateCheckDictionary(List<List<fuzzyItem>> fromRowItemLists)
        {
            Dictionary<string, string> tagDictionary = new Dictionary<string, string>();
            foreach (List<fuzzyItem> rowItemList in fromRowItemLists)
            {
                foreach (fuzzyItem item in rowItemList)
                {
                    tagDictionary.Add(item.Text, item.Row);
                }
            }
            return tagDictionary;
        }

        /// <summary>
        /// Rewrites Row on every item in place to the position of its row list, so rows read
        /// 0,1,2,... again after an append or deletion. The lookup's row strings can then be parsed
        /// as list indices.
        /// </summary>
        private List<List<fuzzyItem>> UpdateFromRowItemLists(List<List<fuzzyItem>> fromRowItemLists)
        {
            List<List<fuzzyItem>> result = new List<List<fuzzyItem>>();
            int rowItemIndex = 0;
            foreach (List<fuzzyItem> innerFromRowItemLists in fromRowItemLists)
            {
                for (int i = 0; i < innerFromRowItemLists.Count; i++)
                {
                    innerFromRowItemLists[i].Row = rowItemIndex.ToString();
                }
                result.Add(innerFromRowItemLists);
                rowItemIndex++;
            }

            return result;
        }

        /// <summary>
        /// Returns a new outer list without the rows at the given indices. The inner lists
        /// themselves are reused, not copied.
        /// </summary>
        private List<List<fuzzyItem>> FromRowItemListsSelectRawDelete(List<List<fuzzyItem>> fromRowItemLists, List<int> deleteRowNumList)
        {
            List<List<fuzzyItem>> result = new List<List<fuzzyItem>>();
            for (int i =0; i<fromRowItemLists.Count;i++)
            {
                bool isDeleteRow = false;
                foreach(int index in deleteRowNumList)
                {
                    if (index==i)
                    {
                        isDeleteRow = true;
                    }
                }

                if (!isDeleteRow)
                {
                    result.Add(fromRowItemLists[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// Concatenates the rows in order, so each row's items stay consecutive, which is what
        /// GetRowItemLists groups on after a reload.
        /// </summary>
        private List<fuzzyItem> ConvertRowItemListsToItemList(List<List<fuzzyItem>> rowItemLists)
        {
            List<fuzzyItem> itemList = new List<fuzzyItem>();
            foreach (List<fuzzyItem> rowItemList in rowItemLists)
            {
                foreach (fuzzyItem item in rowItemList)
                {
                    itemList.Add(item);
                }
            }
            return itemList;
        }

        /// <summary>
        /// 登録済みあいまい検索辞書件数をカウントする
        /// </summary>
        /// <returns>登録済みのあいまい検索辞書件数</returns>
        public int GetRegistrationNumber(string folderPath = "")
        {
            // Counts all items across every .xml file directly inside the folder. With no folder
            // given, the shared folder is used only when sharing is on and fuzzy terms are shared;
            // otherwise the local folder is used. Any failure, such as a missing folder or one
            // unreadable file, makes the whole count 0.
            int count = 0;

            if (string.IsNullOrEmpty(folderPath))
            {
                ViewerSetting setting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("");
                CommonConstants.DataAccessMode dataAccessMode;
                if (setting.ShareSetting.IsShare && setting.ShareSetting.ShareData.IsShareFuzzyTerm)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.SharePath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
                folderPath = this.GetFolderPath(dataAccessMode);
            }
            try
            {
                var dirList = Directory.EnumerateFiles(folderPath, "*.xml", SearchOption.TopDirectoryOnly);

                foreach(var dir in dirList)
                {
                    FuzzyStruct fuzzyStruct = (FuzzyStruct)(new FuzzyStruct().DeserializeFromFile(dir));
                    count = count+ fuzzyStruct.Item.Count;
                }
            }
            catch
            {
                count = 0;
            }

            return count;
        }

        /// <summary>
        /// 言語ごとの辞書データ保存先ディレクトリのパスを取得する
        /// </summary>
        /// <param name="dataAccessMode">dataAccessMode(指定なしの場合、DataAccessMode.AutoPath)</param>
        /// <returns>XMLファイルのあるフォルダ名</returns>
        public string GetFolderPath(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            string folderPath = "";
            switch (dataAccessMode)
            {
                // AutoPath chooses the shared folder whenever sharing is on, checking only
                // IsShare. Every mode then gets FuzzyFolderName appended.
                case CommonConstants.DataAccessMode.AutoPath:
                    {
                        if (InstanceCommonModule.ViewerSettingEditor.LoadSetting("").ShareSetting.IsShare)
                        {
                            folderPath = IxleRioUtility.SelectUserFolderPath(CommonConstants.DataAccessMode.SharePath);
                        }
                        else
                        {
                            folderPath = IxleRioUtility.SelectUserFolderPath(CommonConstants.DataAccessMode.LocalPath);
                        }
                    }
                    break;

                //AutoPath以外の場合
                default:
                    {
                        folderPath = IxleRioUtility.SelectUserFolderPath(dataAccessMode);
                    }
                    break;
                    
            }
            folderPath = Path.Combine(folderPath, CommonConstants.FuzzyFolderName);
            return folderPath;
        }

        /// <summary>
        /// 言語ごとの辞書データ保存先ディレクトリのパスを取得する
        /// </summary>
        /// <param name="rootPath">dataAccessModeで取得したパス</param>
        public string GetFolderPath(string rootPath)
        {
            string folderPath = "";
            folderPath = Path.Combine(rootPath , CommonConstants.FuzzyFolderName);
            return folderPath;
        }

        /// <summary>
        /// XMLのファイルパス取得.
        /// </summary>
        /// <param name="languageCode">言語コード</param>
        /// <returns>XMLのファイルパス</returns>
        public string GetFilePath(string languageCode, string rootPath="", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            string filePath;
            // AutoPath becomes SharePath only when sharing is on and fuzzy terms are shared, and
            // LocalPath otherwise, so the folder lookup below never receives AutoPath.
            if (dataAccessMode == CommonConstants.DataAccessMode.AutoPath)
            {
                ViewerSetting setting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("");
                if (setting.ShareSetting.IsShare && setting.ShareSetting.ShareData.IsShareFuzzyTerm)
                {
                    dataAccessMode = CommonConstants.DataAccessMode.SharePath;
                }
                else
                {
                    dataAccessMode = CommonConstants.DataAccessMode.LocalPath;
                }
            }

            // A caller-supplied root is used as is, so the data access mode only matters when
            // rootPath is blank.
            if (string.IsNullOrWhiteSpace(rootPath))
            {
                //あいまい検索辞書を格納するディレクトリのパスを取得
                rootPath = GetFolderPath(dataAccessMode);
            }

            string fileName = "";
            //言語毎にあったファイル名を指定
            if (CommonConstants.FuzzySettingFileNameDict.ContainsKey(languageCode))
            {
                fileName = CommonConstants.FuzzySettingFileNameDict[languageCode];
            }
            else
            {
                fileName = CommonConstants.FuzzySettingFileNameDict["en"];
            }

            //ファイルパスを生成
            filePath = Path.Combine(rootPath, fileName);
            return filePath;
        }

        public void CreateDefaultData(CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.LocalPath)
        {
            // Creates the default file for each language that has a file name, at LocalPath unless
            // another mode is given.
            foreach (string languageCode in CommonConstants.FuzzySettingFileNameDict.Keys)
            {
                this.CreateDefaultData(languageCode, dataAccessMode);
            }
        }

        private void CreateDefaultData(string languageCode,CommonConstants.DataAccessMode dataAccessMode= CommonConstants.DataAccessMode.AutoPath)
        {
            // Existing files are never overwritten. A missing file is filled with the default
            // dictionary, or with an empty one if the default cannot be read.
            if (!File.Exists(this.GetFilePath(languageCode,"", dataAccessMode)))
            {
                FuzzyStruct fuzzyLocalFileAccessor = this.GetDefaultFuzzyStruct(languageCode);
                this.SaveFuzzyStruct(languageCode, fuzzyLocalFileAccessor, "", dataAccessMode);
            }
        }
    }
}
