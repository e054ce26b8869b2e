/*
 * Decides whether user data in the share-local folder differs from the copy in the share folder,
 * for memos, bookmarks or check lists. CheckXMLDiffExist answers for a whole folder: it maps each
 * side's files by file name, then compares the counts, then the names, then the contents through
 * CompareXmlFiles. CheckSelectUserDataDiff judges one item by iid. It reads that item's line from
 * each side through GetSelectXmlLine, then tests in turn for a new item, a move, a rename and an
 * edited linked file. A detected change counts only when the matching lists of the task struct
 * found for that iid are empty, and a move also needs a different parent iid. Both paths blank
 * data= and time= values before comparing text, so changes only in those values are ignored.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using System.IO;

namespace IxleRio.Module.XML
{
    /// <summary>
    /// ユーザデータのXMLファイルが更新されているか調べるためのクラス
    /// </summary>
    public class UserDataXMLComparer
    {

        /// <summary>
        /// 差異が存在しているか調べる。
        /// </summary>
        /// <returns></returns>
        public bool CheckXMLDiffExist(CommonConstants.CheckXMLDiffExistType checkXMLDiffExistType)
        {
            // Stays false for an enum value that matches none of the three cases, so such a call
            // reports no difference.
            bool isDiffExist = false;
            
            switch(checkXMLDiffExistType)
            {
                case CommonConstants.CheckXMLDiffExistType.Memo:
                    isDiffExist = CheckMemoDiffExist();
                    break;
                case CommonConstants.CheckXMLDiffExistType.Bookmark:
                    isDiffExist = CheckBookmarkDiffExist();
                    break;
                case CommonConstants.CheckXMLDiffExistType.CheckList:
                    isDiffExist = CheckCheckListDiffExist();
                    break;
            }
            return isDiffExist;
        }

        /// <summary>
        /// Memo folders are compared on both .xml and .memo files, so each side's two listings are
        /// merged into one file-name-to-path map. Bookmark and check-list folders use only .xml
        /// files.
        /// </summary>
        private bool CheckMemoDiffExist()
        {
            string shareLocalDataFolderPath = InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.ShareLocalPath);
            string shareDataFolderPath = InstanceCommonModule.MemoStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);

            var shareLocalXMLFilePathDict1 = GetXmlFilePath(shareLocalDataFolderPath);
            var shareLocalMemoFilePathDict1 = GetMemoFilePath(shareLocalDataFolderPath);
            var shareLocalXMLFilePathDict = shareLocalXMLFilePathDict1.Concat(shareLocalMemoFilePathDict1).ToDictionary(x=>x.Key,x=>x.Value);

            var shareXMLFilePathDict1 = GetXmlFilePath(shareDataFolderPath);
            var shareMemoFilePathDict1 = GetMemoFilePath(shareDataFolderPath);
            var shareXMLFilePathDict = shareXMLFilePathDict1.Concat(shareMemoFilePathDict1).ToDictionary(x => x.Key, x => x.Value);

            return ExecCheckUserDataDiffExist(shareLocalXMLFilePathDict, shareXMLFilePathDict);
        }

        /// <summary>
        /// A missing folder on either side makes Directory.GetFiles throw
        /// DirectoryNotFoundException, which passes out through CheckXMLDiffExist.
        /// </summary>
        private bool CheckBookmarkDiffExist()
        {
            string shareLocalDataFolderPath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.ShareLocalPath);
            string shareDataFolderPath = InstanceCommonModule.BookmarkStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);

            var shareLocalXMLFilePathDict = GetXmlFilePath(shareLocalDataFolderPath);

            var shareXMLFilePathDict = GetXmlFilePath(shareDataFolderPath);

            return ExecCheckUserDataDiffExist(shareLocalXMLFilePathDict, shareXMLFilePathDict);
        }

        /// <summary>
        /// Same steps as for bookmarks, with the folders taken from the check-list editor.
        /// </summary>
        private bool CheckCheckListDiffExist()
        {
            string shareLocalDataFolderPath = InstanceCommonModule.CheckListStructEditor.GetFolderPath(CommonConstants.DataAccessMode.ShareLocalPath);
            string shareDataFolderPath = InstanceCommonModule.CheckListStructEditor.GetFolderPath(CommonConstants.DataAccessMode.SharePath);

            var shareLocalXMLFilePathDict = GetXmlFilePath(shareLocalDataFolderPath);

            var shareXMLFilePathDict = GetXmlFilePath(shareDataFolderPath);

            return ExecCheckUserDataDiffExist(shareLocalXMLFilePathDict, shareXMLFilePathDict);
        }

        /// <summary>
        /// Works in three stages and stops at the first difference: file count, then file names,
        /// then file contents. Keys are bare file names, so files on the two sides are paired by
        /// name alone.
        /// </summary>
        private bool ExecCheckUserDataDiffExist(Dictionary<string, string> shareLocalXMLFilePathDict, Dictionary<string, string> shareXMLFilePathDict)
        {
            bool isDiffExist = false;

            //件数が異なる
            if (shareLocalXMLFilePathDict.Count != shareXMLFilePathDict.Count)
            {
                // Unequal counts already prove the two sets differ, so the name and content checks
                // are skipped.
                isDiffExist = true;
                return isDiffExist;
            }

            //ファイルパスが異なる
            foreach (string key in shareXMLFilePathDict.Keys)
            {
                // The counts are equal here, so if every share key is also present locally, both
                // sides hold exactly the same names. That is what keeps the lookups by key in the
                // content loop below from missing.
                if (shareLocalXMLFilePathDict.ContainsKey(key) == false)
                {
                    isDiffExist = true;
                    break;
                }
            }

            if (isDiffExist) return isDiffExist;

            //ファイルの中身を比較
            foreach (string key in shareXMLFilePathDict.Keys)
            {
                // CompareXmlFiles returns true for different content. Every file, .memo ones
                // included, is parsed as XML, so a file that fails to parse throws out of this
                // method.
                if (CompareXmlFiles(shareXMLFilePathDict[key], shareLocalXMLFilePathDict[key]))
                {
                    isDiffExist = true;
                    break;
                }
            }

            return isDiffExist;
        }

        /// <summary>
        /// 指定したフォルダのxmlファイルをすべて取得する。
        /// </summary>
        /// <returns></returns>
        private Dictionary<string,string> GetXmlFilePath(string folderPath)
        {
            Dictionary<string, string> xmlFilePathDict = new Dictionary<string, string>();
            // Keys are file names without the folder, and values are full paths. Names within one
            // folder are unique, so Add never meets a duplicate key.
            List<string> filePathList = Directory.GetFiles(folderPath, "*.xml").ToList();

            foreach (string filePath in filePathList)
            {
                string fileName = Path.GetFileName(filePath);

                xmlFilePathDict.Add(fileName,filePath);
            }

            return xmlFilePathDict;
        }

        /// <summary>
        /// 指定したフォルダの.memoファイルをすべて取得する。
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetMemoFilePath(string folderPath)
        {
            Dictionary<string, string> xmlFilePathDict = new Dictionary<string, string>();
            // Same as GetXmlFilePath but for *.memo files. CheckMemoDiffExist merges this result
            // with the .xml listing.
            List<string> filePathList = Directory.GetFiles(folderPath, "*.memo").ToList();

            foreach (string filePath in filePathList)
            {
                string fileName = Path.GetFileName(filePath);

                xmlFilePathDict.Add(fileName, filePath);
            }

            return xmlFilePathDict;
        }

        /// <summary>
        /// XMLファイルを比較する。
        /// true:ファイルの中身が違う　false:同じ
        /// </summary>
        /// <param name="filePath1"></param>
        /// <param name="filePath2"></param>
        /// <returns></returns>
        private bool CompareXmlFiles(string filePath1, string filePath2)
        {
            // Returns true when the contents differ. Each file is parsed and written back out by
            // XDocument.ToString, which drops the XML declaration and re-indents, so differences
            // in declaration or layout do not count.
            bool isDiffExist;

            // XDocumentでXMLファイルを読み込む
            XDocument doc1 = XDocument.Load(filePath1);
            XDocument doc2 = XDocument.Load(filePath2);

            string doc1Str = doc1.ToString();
            string doc2Str = doc2.ToString();

            // The lazy match runs from data= up to the first following space. For example,
            // data="a1" size="3" becomes data="" size="3".
            string dataAttributePattern = @"data=.*? ";
            doc1Str = System.Text.RegularExpressions.Regex.Replace(doc1Str, dataAttributePattern, "data=\"\" ");
            doc2Str = System.Text.RegularExpressions.Regex.Replace(doc2Str, dataAttributePattern, "data=\"\" ");

            // time= values are blanked the same way, so two files that differ only in data and
            // time values compare as equal.
            string timeAttributePattern = @"time=.*? ";
            doc1Str = System.Text.RegularExpressions.Regex.Replace(doc1Str, timeAttributePattern, "time=\"\" ");
            doc2Str = System.Text.RegularExpressions.Regex.Replace(doc2Str, timeAttributePattern, "time=\"\" ");

            if(doc1Str == doc2Str)
            {
                isDiffExist = false;
            }
            else
            {
                isDiffExist = true;
            }
            return isDiffExist;
        }

        /// <summary>
        /// 指定したXMLファイルで差異が発生しているかを判定する。
        /// </summary>
        /// <returns></returns>
        public CommonConstants.UserDataDiffResult CheckSelectUserDataDiff(CommonConstants.CheckXMLDiffExistType checkXMLDiffExistType, string iid)
        {
            //新規
            //移動
            //改名
            //メモまたはチェックリスト本編集
            CommonConstants.UserDataDiffResult diffResult = CommonConstants.UserDataDiffResult.NotDiff;

            // For an enum value outside the three cases the paths stay empty. File.ReadAllLines
            // then throws ArgumentException, which GetSelectXmlLine stores as ReadError and which
            // surfaces as the IOException below.
            string shareLocalFilePath = "";
            string shareFilePath = "";
            XMLStruct.TaskStruct taskStruct = null;

            switch (checkXMLDiffExistType)
            {
                case CommonConstants.CheckXMLDiffExistType.Memo:
                    shareLocalFilePath = InstanceCommonModule.MemoStructEditor.GetFilePathForMemoManagement(CommonConstants.DataAccessMode.ShareLocalPath);
                    shareFilePath = InstanceCommonModule.MemoStructEditor.GetFilePathForMemoManagement(CommonConstants.DataAccessMode.SharePath);
                    // This task struct's New, Mov, Ren and Edt lists decide the verdict later.
                    // When the lists that match a detected change are not all empty, that change
                    // is reported as NotDiff.
                    taskStruct = InstanceCommonModule.TaskStructEditor.SearchTask(CommonConstants.TaskType.Memo, CommonConstants.TaskFileType.Task, iid);
                    break;
                case CommonConstants.CheckXMLDiffExistType.Bookmark:
                    shareLocalFilePath = InstanceCommonModule.BookmarkStructEditor.GetFilePath(CommonConstants.DataAccessMode.ShareLocalPath);
                    shareFilePath = InstanceCommonModule.BookmarkStructEditor.GetFilePath(CommonConstants.DataAccessMode.SharePath);
                    taskStruct = InstanceCommonModule.TaskStructEditor.SearchTask(CommonConstants.TaskType.Bookmark, CommonConstants.TaskFileType.Task, iid);
                    break;
                case CommonConstants.CheckXMLDiffExistType.CheckList:
                    shareLocalFilePath = InstanceCommonModule.CheckListStructEditor.GetFilePathForCheckListManagement(CommonConstants.DataAccessMode.ShareLocalPath);
                    shareFilePath = InstanceCommonModule.CheckListStructEditor.GetFilePathForCheckListManagement(CommonConstants.DataAccessMode.SharePath);
                    taskStruct = InstanceCommonModule.TaskStructEditor.SearchTask(CommonConstants.TaskType.Chklist, CommonConstants.TaskFileType.Task, iid);
                    break;
            }

            // Each side yields the first line that contains the iid, with data and time values
            // blanked, plus its zero-based index. A missing file or folder yields empty text and
            // index 0.
            var local = GetSelectXmlLine(shareLocalFilePath, iid);
            var share = GetSelectXmlLine(shareFilePath, iid);
            // Read errors other than a missing file or folder are rethrown as IOException, with
            // the original kept as the inner exception, so no verdict is built on a failed read.
            if (local.ReadError != null) throw new IOException(local.ReadError.Message, local.ReadError);
            if (share.ReadError != null) throw new IOException(share.ReadError.Message, share.ReadError);

            // New-item case: the line is present locally and absent from share. For example, a
            // local match at index 4 with no share match gives Diff_ShareDataNone, unless one of
            // the three New lists has entries.
            if (string.IsNullOrWhiteSpace(local.SelectXmlLineText) == false
                && string.IsNullOrWhiteSpace(share.SelectXmlLineText))
            {
                //新規
                if (taskStruct.taskStruct_NewBookmark.Count == 0
                    && taskStruct.taskStruct_NewChklist.Count == 0
                    && taskStruct.taskStruct_NewMemo.Count == 0)
                {
                    diffResult = CommonConstants.UserDataDiffResult.Diff_ShareDataNone;//ShareにないデータがLocalにある
                }
                else
                {
                    diffResult = CommonConstants.UserDataDiffResult.NotDiff;
                }
            }
            else if (local.SelectLineNumber != share.SelectLineNumber)
            {
                //ラインが違うときは移動と判定する。
                if (taskStruct.taskStruct_MovBookmark.Count == 0
                    && taskStruct.taskStruct_MovChklist.Count == 0
                    && taskStruct.taskStruct_MovMemo.Count == 0)
                {
                    // Move case: the line indexes differ. With all three Mov lists empty, the
                    // parent iid is read from the structure loaded for each side. Only a different
                    // parent gives Diff_DataDiff, so a shifted line under the same parent stays
                    // NotDiff.
                    string localParentIid = "";
                    string shareParentIid = "";

                    switch (checkXMLDiffExistType)
                    {
                        case CommonConstants.CheckXMLDiffExistType.Memo:
                            localParentIid = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.ShareLocalPath).GetParentItemIid(iid);
                            shareParentIid = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.SharePath).GetParentItemIid(iid);
                            break;
                        case CommonConstants.CheckXMLDiffExistType.Bookmark:
                            localParentIid = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct("", CommonConstants.DataAccessMode.ShareLocalPath).GetParentItemIid(iid);
                            shareParentIid = InstanceCommonModule.BookmarkStructEditor.LoadBookmarkStruct("", CommonConstants.DataAccessMode.SharePath).GetParentItemIid(iid);
                            break;
                        case CommonConstants.CheckXMLDiffExistType.CheckList:
                            localParentIid = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.ShareLocalPath).GetParentItemIid(iid);
                            shareParentIid = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath).GetParentItemIid(iid);
                            break;
                    }

                    if (localParentIid != shareParentIid)
                    {
                        diffResult = CommonConstants.UserDataDiffResult.Diff_DataDiff;//データ差異

                    }
                    else
                    {
                        diffResult = CommonConstants.UserDataDiffResult.NotDiff;
                    }
                }
                else
                {
                    diffResult = CommonConstants.UserDataDiffResult.NotDiff;
                }

            }


            // The rename check runs whenever the verdict is still NotDiff and the blanked line
            // texts differ, including after the branches above settled on NotDiff. For example, a
            // new local item with a non-empty New list leaves NotDiff. Its local text is non-empty
            // while the share text is empty, so it is then judged here against the Ren lists.
            if (diffResult == CommonConstants.UserDataDiffResult.NotDiff
                && local.SelectXmlLineText != share.SelectXmlLineText)
            {
                //改名
                if (taskStruct.taskStruct_RenBookmark.Count == 0
                        && taskStruct.taskStruct_RenChklist.Count == 0
                        && taskStruct.taskStruct_RenMemo.Count == 0)
                {
                    diffResult = CommonConstants.UserDataDiffResult.Diff_ShareDataNone;
                }
                else
                {
                    diffResult = CommonConstants.UserDataDiffResult.NotDiff;
                }
            }

            // Edit check: reached only when no difference has been found so far. It compares the
            // separate file linked from each side's management entry.
            if (diffResult == CommonConstants.UserDataDiffResult.NotDiff)
            {
                //編集

                //リンク先XMLファイルを比較する。　※メモ、チェックリストのみ
                var isMemoDiff = true;
                // Memo clears the check-list flag and CheckList clears the memo flag. For Bookmark
                // both flags stay true, so the block is entered, but its switch has no Bookmark
                // case. The paths therefore stay empty and the file comparison is skipped.
                var isChecklistDiff = true;
                if (checkXMLDiffExistType == CommonConstants.CheckXMLDiffExistType.Memo)
                    isChecklistDiff = false;
                if (checkXMLDiffExistType == CommonConstants.CheckXMLDiffExistType.CheckList)
                    isMemoDiff = false;

                if (isMemoDiff || isChecklistDiff)
                {
                    string shareLocalMemoFileName = "";
                    string shareMemoFileName = "";
                    string shareLocalMemoFilePath = "";
                    string shareMemoFilePath = "";

                    switch (checkXMLDiffExistType)
                    {
                        case CommonConstants.CheckXMLDiffExistType.Memo:
                            // The memo item's Id serves as its file name. An absent item or a
                            // blank Id leaves that side's path empty, which skips the comparison.
                            var localMemoInfo = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.ShareLocalPath).GetItem(iid);
                            if (localMemoInfo != null)
                            {
                                shareLocalMemoFileName = localMemoInfo.Id;
                                if (string.IsNullOrWhiteSpace(shareLocalMemoFileName) == false)
                                {
                                    shareLocalMemoFilePath = InstanceCommonModule.MemoStructEditor.GetFilePathForMemo(shareLocalMemoFileName, CommonConstants.DataAccessMode.ShareLocalPath);
                                }
                            }

                            var memoInfo = InstanceCommonModule.MemoStructEditor.LoadMemoManagementStruct("", CommonConstants.DataAccessMode.SharePath).GetItem(iid);
                            if (memoInfo != null)
                            {
                                shareMemoFileName = memoInfo.Id;
                                if (string.IsNullOrWhiteSpace(shareMemoFileName) == false)
                                {
                                    shareMemoFilePath = InstanceCommonModule.MemoStructEditor.GetFilePathForMemo(shareMemoFileName, CommonConstants.DataAccessMode.SharePath);
                                }
                            }


                            break;
                        case CommonConstants.CheckXMLDiffExistType.CheckList:

                            // Check lists take the file name from the item's File value instead of
                            // Id, with the same empty-path handling as memos.
                            var localChecklistInfo = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.ShareLocalPath).GetItem(iid);
                            if (localChecklistInfo != null)
                            {
                                shareLocalMemoFileName = localChecklistInfo.File;
                                if (string.IsNullOrWhiteSpace(shareLocalMemoFileName) == false)
                                {
                                    shareLocalMemoFilePath = InstanceCommonModule.CheckListStructEditor.GetFilePathForCheckList(shareLocalMemoFileName, CommonConstants.DataAccessMode.ShareLocalPath);
                                }
                            }

                            var checkListInfo = InstanceCommonModule.CheckListStructEditor.LoadCheckListManagementStruct(CommonConstants.DataAccessMode.SharePath).GetItem(iid);
                            if (checkListInfo != null)
                            {
                                shareMemoFileName = checkListInfo.File;
                                if (string.IsNullOrWhiteSpace(shareMemoFileName) == false)
                                {
                                    shareMemoFilePath = InstanceCommonModule.CheckListStructEditor.GetFilePathForCheckList(shareMemoFileName, CommonConstants.DataAccessMode.SharePath);
                                }
                            }


                            break;
                    }

                    // The files are compared only when both paths resolved. A true result from
                    // CompareXmlFiles means the contents differ after data and time blanking.
                    if (string.IsNullOrWhiteSpace(shareLocalMemoFilePath) == false
                        && string.IsNullOrWhiteSpace(shareMemoFilePath) == false
                        && CompareXmlFiles(shareLocalMemoFilePath, shareMemoFilePath))
                    {
                        // Only the check-list rename, memo rename and memo edit lists are
                        // consulted here. An entry in any of them turns the content difference
                        // into NotDiff.
                        if (taskStruct.taskStruct_RenChklist.Count == 0
                            && taskStruct.taskStruct_RenMemo.Count == 0
                            && taskStruct.taskStruct_EdtMemo.Count == 0)
                        {
                            diffResult = CommonConstants.UserDataDiffResult.Diff_DataDiff;//データ差異
                        }
                        else
                        {
                            diffResult = CommonConstants.UserDataDiffResult.NotDiff;
                        }

                    }
                }
            }
            return diffResult;
        }

        /// <summary>
        /// 指定したiid行を取得する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="iid"></param>
        /// <returns></returns>
        public static GetSelectXmlLineResult GetSelectXmlLine(string filePath,string iid)
        {
            // The defaults (index 0, empty text, no error) stand for no matching line.
            GetSelectXmlLineResult getSelectXmlLineResult = new GetSelectXmlLineResult();

            try
            {
                // Matching is a plain substring test on each raw line. The first line that
                // contains the iid anywhere is taken, including one where it appears inside
                // another value or a longer iid.
                string[] lines = File.ReadAllLines(filePath);

                for (int i = 0; i < lines.Length; i++)
                {
                    // An empty iid matches the very first line. A null iid makes Contains throw
                    // ArgumentNullException, which the catch stores as ReadError.
                    if (lines[i].Contains(iid))
                    {
                        string selectLineText = lines[i];
                        string dataAttributePattern = @"data=.*? ";
                        // The line is blanked the same way as in CompareXmlFiles, so the line
                        // texts from both sides compare without their data and time values.
                        selectLineText = System.Text.RegularExpressions.Regex.Replace(selectLineText, dataAttributePattern, "data=\"\" ");
                        string timeAttributePattern = @"time=.*? ";
                        selectLineText = System.Text.RegularExpressions.Regex.Replace(selectLineText, timeAttributePattern, "time=\"\" ");

                        getSelectXmlLineResult.SelectXmlLineText = selectLineText;
                        getSelectXmlLineResult.SelectLineNumber = i;

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing file or folder leaves the defaults, which read as no matching line.
                // Every other exception is handed back in ReadError instead of being thrown here.
                Console.WriteLine(ex.Message);
                //ファイルが無い場合は該当行なしとして扱う
                if (!(ex is FileNotFoundException || ex is DirectoryNotFoundException))
                {
                    getSelectXmlLineResult.ReadError = ex;
                }
            }

            return getSelectXmlLineResult;
        }
    }

    /// <summary>
    /// ユーザデータのXMLを指定IIDで取得した結果クラス
    /// </summary>
    public class GetSelectXmlLineResult
    {
        /// <summary>
        /// Zero-based index of the matched line. It is also 0 when nothing matched, the same value
        /// as a match on the first line.
        /// </summary>
        public int SelectLineNumber = 0;
        public string SelectXmlLineText = "";
        /// <summary>
        /// Non-null only for read failures other than a missing file or folder.
        /// </summary>
        public Exception ReadError = null;
    }
}
