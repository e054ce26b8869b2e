/*
 * Keeps the task lists for each task type in XML files under a local task folder, and edits them
 * through one shared instance. Each task type has one file name, and each file type (such as Task
 * and Execution) adds its own extension, so one type can have several files side by side.
 * LoadTaskStruct reads from the .xml form of a path and then passes the file to
 * ConversionExtension with a chosen extension. SaveTaskStruct writes to the .xml form and then
 * does the same with the extension of the target file type. CreateTask adds entries to the Task
 * file, SetTaskCompleted marks entries in the Execution file, and MergeTaskStruct folds the
 * Execution file back into the Task file and then deletes it.
 */
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace IxleRio.Module.XML.XMLStruct
{
    public class TaskStructEditor
    {
        /// <summary>
        /// The one shared instance. It is created on the first GetInstance call and returned
        /// unchanged after that; the private constructor stops other code from making more.
        /// </summary>
        static TaskStructEditor s_TaskStructEditor;

        private TaskStructEditor() { }

        /// <summary>
        /// Returns the shared instance, creating it the first time this is called.
        /// </summary>
        public static TaskStructEditor GetInstance()
        {
            if (s_TaskStructEditor == null)
            {
                s_TaskStructEditor = new TaskStructEditor();
            }
            return s_TaskStructEditor;
        }

        /// <summary>
        /// Adds taskStruct to the Task file of taskType. If that file exists, the stored struct is
        /// loaded with the Task extension kept, AddTask is called on it with the new struct, and
        /// the whole struct is written back. If the file does not exist, taskStruct itself becomes
        /// the file's content.
        /// </summary>
        public void CreateTask(
            CommonConstants.TaskType taskType,
            TaskStruct taskStruct)
        {
            string path = GetTaskFilePath(taskType, CommonConstants.TaskFileType.Task);

            if (File.Exists(path))
            {
                TaskStruct bef = LoadTaskStruct(taskType, CommonConstants.TaskFileType.Task, CommonConstants.TaskFileType.Task);
                bef.AddTask(taskStruct);
                SaveTaskStruct(taskType, bef);
            }
            else
            {
                SaveTaskStruct(taskType, taskStruct);
            }
        }

        /// <summary>
        /// Writes taskStruct as XML to the file for taskType and taskFileType, replacing its
        /// content. The default file type is Task, so writes to the Execution file must pass that
        /// type explicitly, as SetTaskCompleted does.
        /// </summary>
        private void SaveTaskStruct(
            CommonConstants.TaskType taskType,
            TaskStruct taskStruct,
            CommonConstants.TaskFileType taskFileType = CommonConstants.TaskFileType.Task)
        {
            string absPath = GetTaskFilePath(taskType, taskFileType);

            // An existing file is first passed to ConversionExtension with .xml, the same form
            // that xmlPath names below.
            if (File.Exists(absPath))
            {
                IxleRioUtility.ConversionExtension(absPath, ".xml");
            }

            // Replace removes the dot, leaving "xml". ChangeExtension adds its own dot, so the
            // path becomes the same name ending in .xml.
            string xmlPath = Path.ChangeExtension(absPath, ".xml".Replace(".", ""));

            taskStruct.SerializeToFile(xmlPath);

            // After the write, the .xml file is passed to ConversionExtension with the extension
            // mapped to taskFileType, which matches the path GetTaskFilePath builds for that file
            // type.
            IxleRioUtility.ConversionExtension(xmlPath, CommonConstants.TaskFileTypeDictionary[taskFileType]);
        }

        /// <summary>
        /// Reads the file for taskType and taskFileType and returns its content. If no file exists
        /// or parsing fails, it returns an empty TaskStruct. After a successful read the file is
        /// passed to ConversionExtension with the extension of changeTaskFileType. That defaults to
        /// Task, so callers loading an Execution file pass Execution here to keep its extension.
        /// </summary>
        public TaskStruct LoadTaskStruct(
            CommonConstants.TaskType taskType,
            CommonConstants.TaskFileType taskFileType,
            CommonConstants.TaskFileType changeTaskFileType = CommonConstants.TaskFileType.Task)
        {
            TaskStruct taskStruct = new TaskStruct();
            // The return value of ConversionExtension is used as the path to read, so the
            // existence check below is made on the .xml form of the file.
            string xmlPath = IxleRioUtility.ConversionExtension(GetTaskFilePath(taskType, taskFileType), ".xml");


            if (File.Exists(xmlPath))
            {
                try
                {
                    taskStruct = (TaskStruct)taskStruct.DeserializeFromFile(xmlPath);
                    IxleRioUtility.ConversionExtension(xmlPath, CommonConstants.TaskFileTypeDictionary[changeTaskFileType]);
                }
                catch (IOException)
                {
                    throw;
                }
                catch
                {
                    IxleRioUtility.WriteApplicationErrorLog($"タスクファイル({xmlPath})の読み込みに失敗しました。");
                    IxleRioUtility.WriteApplicationErrorLog($"読み込みに失敗したタスクファイル({xmlPath})を削除します。");
                    OperateFolder.DeleteFile(xmlPath, true);
                    taskStruct = new TaskStruct();
                }
            }

            return taskStruct;
        }

        /// <summary>
        /// Folds the Execution entries of taskType back into its Task file. For each list of that
        /// type, the result holds the Execution entries first and the Task entries after them.
        /// Lists of other task types are not copied into the saved struct. Example: Execution has
        /// two DelMemo entries and Task has one DelMemo and three NewMemo, so the result has three
        /// DelMemo and three NewMemo, and count is 6.
        /// </summary>
        public void MergeTaskStruct(CommonConstants.TaskType taskType)
        {
            // Each load passes the file's own type as the second file type, so each file keeps its
            // extension. DeleteTaskFile below relies on that to find the Execution file.
            TaskStruct taskStruct_Execution = LoadTaskStruct(taskType, CommonConstants.TaskFileType.Execution, CommonConstants.TaskFileType.Execution);
            TaskStruct taskStruct_Task = LoadTaskStruct(taskType, CommonConstants.TaskFileType.Task, CommonConstants.TaskFileType.Task);

            TaskStruct taskStruct = new TaskStruct();

            // Total number of merged entries across the lists of this type. Zero means neither
            // file holds anything for it.
            int count = 0;

            switch (taskType)
            {
                // Memo is the only type with an edit list, so it merges five lists; Bookmark and
                // Chklist merge four.
                case CommonConstants.TaskType.Memo:
                    taskStruct.taskStruct_DelMemo.AddRange(taskStruct_Execution.taskStruct_DelMemo);
                    taskStruct.taskStruct_DelMemo.AddRange(taskStruct_Task.taskStruct_DelMemo);
                    count += taskStruct.taskStruct_DelMemo.Count;
                    taskStruct.taskStruct_EdtMemo.AddRange(taskStruct_Execution.taskStruct_EdtMemo);
                    taskStruct.taskStruct_EdtMemo.AddRange(taskStruct_Task.taskStruct_EdtMemo);
                    count += taskStruct.taskStruct_EdtMemo.Count;
                    taskStruct.taskStruct_MovMemo.AddRange(taskStruct_Execution.taskStruct_MovMemo);
                    taskStruct.taskStruct_MovMemo.AddRange(taskStruct_Task.taskStruct_MovMemo);
                    count += taskStruct.taskStruct_MovMemo.Count;
                    taskStruct.taskStruct_NewMemo.AddRange(taskStruct_Execution.taskStruct_NewMemo);
                    taskStruct.taskStruct_NewMemo.AddRange(taskStruct_Task.taskStruct_NewMemo);
                    count += taskStruct.taskStruct_NewMemo.Count;
                    taskStruct.taskStruct_RenMemo.AddRange(taskStruct_Execution.taskStruct_RenMemo);
                    taskStruct.taskStruct_RenMemo.AddRange(taskStruct_Task.taskStruct_RenMemo);
                    count += taskStruct.taskStruct_RenMemo.Count;
                    break;

                case CommonConstants.TaskType.Bookmark:
                    taskStruct.taskStruct_DelBookmark.AddRange(taskStruct_Execution.taskStruct_DelBookmark);
                    taskStruct.taskStruct_DelBookmark.AddRange(taskStruct_Task.taskStruct_DelBookmark);
                    count += taskStruct.taskStruct_DelBookmark.Count;
                    taskStruct.taskStruct_MovBookmark.AddRange(taskStruct_Execution.taskStruct_MovBookmark);
                    taskStruct.taskStruct_MovBookmark.AddRange(taskStruct_Task.taskStruct_MovBookmark);
                    count += taskStruct.taskStruct_MovBookmark.Count;
                    taskStruct.taskStruct_NewBookmark.AddRange(taskStruct_Execution.taskStruct_NewBookmark);
                    taskStruct.taskStruct_NewBookmark.AddRange(taskStruct_Task.taskStruct_NewBookmark);
                    count += taskStruct.taskStruct_NewBookmark.Count;
                    taskStruct.taskStruct_RenBookmark.AddRange(taskStruct_Execution.taskStruct_RenBookmark);
                    taskStruct.taskStruct_RenBookmark.AddRange(taskStruct_Task.taskStruct_RenBookmark);
                    count += taskStruct.taskStruct_RenBookmark.Count;
                    break;

                case CommonConstants.TaskType.Chklist:
                    taskStruct.taskStruct_DelChklist.AddRange(taskStruct_Execution.taskStruct_DelChklist);
                    taskStruct.taskStruct_DelChklist.AddRange(taskStruct_Task.taskStruct_DelChklist);
                    count += taskStruct.taskStruct_DelChklist.Count;
                    taskStruct.taskStruct_MovChklist.AddRange(taskStruct_Execution.taskStruct_MovChklist);
                    taskStruct.taskStruct_MovChklist.AddRange(taskStruct_Task.taskStruct_MovChklist);
                    count += taskStruct.taskStruct_MovChklist.Count;
                    taskStruct.taskStruct_NewChklist.AddRange(taskStruct_Execution.taskStruct_NewChklist);
                    taskStruct.taskStruct_NewChklist.AddRange(taskStruct_Task.taskStruct_NewChklist);
                    count += taskStruct.taskStruct_NewChklist.Count;
                    taskStruct.taskStruct_RenChklist.AddRange(taskStruct_Execution.taskStruct_RenChklist);
                    taskStruct.taskStruct_RenChklist.AddRange(taskStruct_Task.taskStruct_RenChklist);
                    count += taskStruct.taskStruct_RenChklist.Count;
                    break;
            }

            // With nothing to merge, no file is written or deleted. Otherwise the Execution file
            // is removed first and the merged struct replaces the Task file, so the same entries
            // are not merged again on a later call.
            if (count != 0)
            {
                DeleteTaskFile(taskType, CommonConstants.TaskFileType.Execution);
                SaveTaskStruct(taskType, taskStruct);
            }
        }

        /// <summary>
        /// Removes the file of the given type if it exists; a missing file is not an error. With no
        /// file type given, the Execution file is the target.
        /// </summary>
        public void DeleteTaskFile(
            CommonConstants.TaskType taskType,
            CommonConstants.TaskFileType taskFileType = CommonConstants.TaskFileType.Execution)
        {
            string path = GetTaskFilePath(taskType, taskFileType);

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Marks as completed the first entry whose Id equals id in the Execution file of taskType.
        /// For Memo the lists are searched in the order delete, edit, move, new, rename, and the
        /// search stops at the first match. An id found in two lists is therefore marked only in
        /// the earlier one.
        /// </summary>
        public void SetTaskCompleted(
            CommonConstants.TaskType taskType,
            string id)
        {
            // Execution is passed as the second file type so the file keeps its Execution
            // extension after loading.
            TaskStruct taskStruct = LoadTaskStruct(taskType, CommonConstants.TaskFileType.Execution, CommonConstants.TaskFileType.Execution);

            bool setCompletedFlg = false;

            switch (taskType)
            {
                case CommonConstants.TaskType.Memo:
                    // Each loop breaks at its match, and the flag makes the remaining lists skip
                    // their search.
                    for (int i = 0; i < taskStruct.taskStruct_DelMemo.Count; i++)
                    {
                        if (taskStruct.taskStruct_DelMemo[i].Id == id)
                        {
                            taskStruct.taskStruct_DelMemo[i].Completed = true;
                            setCompletedFlg = true;
                            break;
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_EdtMemo.Count; i++)
                        {
                            if (taskStruct.taskStruct_EdtMemo[i].Id == id)
                            {
                                taskStruct.taskStruct_EdtMemo[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_MovMemo.Count; i++)
                        {
                            if (taskStruct.taskStruct_MovMemo[i].Id == id)
                            {
                                taskStruct.taskStruct_MovMemo[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_NewMemo.Count; i++)
                        {
                            if (taskStruct.taskStruct_NewMemo[i].Id == id)
                            {
                                taskStruct.taskStruct_NewMemo[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_RenMemo.Count; i++)
                        {
                            if (taskStruct.taskStruct_RenMemo[i].Id == id)
                            {
                                taskStruct.taskStruct_RenMemo[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    break;

                // Bookmark and Chklist have no edit list, so their search order is delete, move,
                // new, rename.
                case CommonConstants.TaskType.Bookmark:
                    for (int i = 0; i < taskStruct.taskStruct_DelBookmark.Count; i++)
                    {
                        if (taskStruct.taskStruct_DelBookmark[i].Id == id)
                        {
                            taskStruct.taskStruct_DelBookmark[i].Completed = true;
                            setCompletedFlg = true;
                            break;
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_MovBookmark.Count; i++)
                        {
                            if (taskStruct.taskStruct_MovBookmark[i].Id == id)
                            {
                                taskStruct.taskStruct_MovBookmark[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_NewBookmark.Count; i++)
                        {
                            if (taskStruct.taskStruct_NewBookmark[i].Id == id)
                            {
                                taskStruct.taskStruct_NewBookmark[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_RenBookmark.Count; i++)
                        {
                            if (taskStruct.taskStruct_RenBookmark[i].Id == id)
                            {
                                taskStruct.taskStruct_RenBookmark[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    break;

                case CommonConstants.TaskType.Chklist:
                    for (int i = 0; i < taskStruct.taskStruct_DelChklist.Count; i++)
                    {
                        if (taskStruct.taskStruct_DelChklist[i].Id == id)
                        {
                            taskStruct.taskStruct_DelChklist[i].Completed = true;
                            setCompletedFlg = true;
                            break;
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_MovChklist.Count; i++)
                        {
                            if (taskStruct.taskStruct_MovChklist[i].Id == id)
                            {
                                taskStruct.taskStruct_MovChklist[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_NewChklist.Count; i++)
                        {
                            if (taskStruct.taskStruct_NewChklist[i].Id == id)
                            {
                                taskStruct.taskStruct_NewChklist[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    if (!setCompletedFlg)
                    {
                        for (int i = 0; i < taskStruct.taskStruct_RenChklist.Count; i++)
                        {
                            if (taskStruct.taskStruct_RenChklist[i].Id == id)
                            {
                                taskStruct.taskStruct_RenChklist[i].Completed = true;
                                setCompletedFlg = true;
                                break;
                            }
                        }
                    }
                    break;
            }

            // The struct is written back whether or not a match was found. When no Execution file
            // existed, the empty struct from LoadTaskStruct is saved, which creates one.
            SaveTaskStruct(taskType, taskStruct, CommonConstants.TaskFileType.Execution);
        }

        /// <summary>
        /// Joins the task folder with the type's file name followed directly by the file type's
        /// extension, with nothing added between them. Both dictionaries need an entry for the keys
        /// given, or the lookup throws KeyNotFoundException. The folder is created as a side
        /// effect, so asking for a path only to test whether a file exists still creates the
        /// directory.
        /// </summary>
        public string GetTaskFilePath(CommonConstants.TaskType taskType, CommonConstants.TaskFileType taskFileType)
        {
            string folderPath = GetTaskFolderPath();
            if (!Directory.Exists(folderPath)) { Directory.CreateDirectory(folderPath); }

            return Path.Combine(folderPath, CommonConstants.TaskFileNameDictionary[taskType] + CommonConstants.TaskFileTypeDictionary[taskFileType]);
        }

        /// <summary>
        /// Lists each task type whose Task file exists, in the order Enum.GetValues returns them.
        /// An Execution file on its own does not count. Every TaskType value is looked up here, so
        /// each one needs a file name entry.
        /// </summary>
        public List<CommonConstants.TaskType> GetCreatedTaskTypeList()
        {
            List<CommonConstants.TaskType> result = new List<CommonConstants.TaskType>();

            foreach (CommonConstants.TaskType taskType in System.Enum.GetValues(typeof(CommonConstants.TaskType)))
            {
                if (File.Exists(GetTaskFilePath(taskType, CommonConstants.TaskFileType.Task)))
                {
                    result.Add(taskType);
                }
            }

            return result;
        }

        /// <summary>
        /// Task data lives in TaskdataFolderName under LocalDataFolderPath. The folder is created
        /// if missing, so the returned path names an existing directory when it is returned.
        /// </summary>
        private string GetTaskFolderPath()
        {
            string folderPath = "";

            folderPath = Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.TaskdataFolderName);
            if (!Directory.Exists(folderPath)) { Directory.CreateDirectory(folderPath); }

            return folderPath;
        }

        /// <summary>
        /// The RelatedFolderName subfolder inside the task folder; the parent and the subfolder are
        /// both created if missing.
        /// </summary>
        public string GetRelatedFolderPath()
        {
            string folderPath = "";

            folderPath = Path.Combine(GetTaskFolderPath(), CommonConstants.RelatedFolderName);
            if (!Directory.Exists(folderPath)) { Directory.CreateDirectory(folderPath); }

            return folderPath;
        }

        /// <summary>
        /// Counts files directly in the task folder, not in subfolders, whose names match "*" plus
        /// each extension in TaskFileTypeDictionary. Each pattern is counted separately, so a file
        /// matching two patterns counts twice, and files of every task type count. Example: Task
        /// and Execution files for Memo plus a Task file for Bookmark give 3 when the two
        /// extensions differ.
        /// </summary>
        public int GetRegistrationNumber()
        {
            List<string> fileList = new List<string> { };

            string folderPath = GetTaskFolderPath();

            foreach (string extension in CommonConstants.TaskFileTypeDictionary.Values)
            {
                string filter = "*" + extension;
                fileList.AddRange(Directory.GetFiles(folderPath, filter).ToList());
            }

            return fileList.Count;
        }

        /// <summary>
        /// Allows task creation only for processes whose type is in TaskCreateAllowList. The
        /// current process name is matched against the values of ProcessNameDict. With no match,
        /// FirstOrDefault gives a default pair whose Key is the zero value of ProcessType, so an
        /// unknown process is allowed exactly when that zero value is in the list.
        /// </summary>
        public bool CreateTaskPermission()
        {
            string processName = Process.GetCurrentProcess().ProcessName;

            CommonConstants.ProcessType processType =
                CommonConstants.ProcessNameDict.FirstOrDefault(item => item.Value == processName).Key;

            return CommonConstants.TaskCreateAllowList.Contains(processType);
        }

        /// <summary>
        /// Returns a new struct holding only the entries of the given file that concern iid. New
        /// and rename entries match on Item.Iid, move entries on MovingIid and delete entries on
        /// Iid. Memo edit entries are not searched. The result is empty when nothing matches or
        /// when the file is missing or unreadable. Passing taskFileType as both arguments keeps the
        /// file's own extension.
        /// </summary>
        public TaskStruct SearchTask(
            CommonConstants.TaskType taskType,
            CommonConstants.TaskFileType taskFileType,
            string iid)
        {
            TaskStruct taskStruct = new TaskStruct();
            TaskStruct load_ts = LoadTaskStruct(taskType, taskFileType, taskFileType);

            switch (taskType)
            {
                case CommonConstants.TaskType.Memo:
                    foreach (TaskStruct_NewMemo taskStruct_Memo in load_ts.taskStruct_NewMemo)
                    {
                        if (taskStruct_Memo.Item.Iid == iid)
                        {
                            taskStruct.taskStruct_NewMemo.Add(taskStruct_Memo);
                        }
                    }

                    foreach (TaskStruct_RenMemo taskStruct_Memo in load_ts.taskStruct_RenMemo)
                    {
                        if (taskStruct_Memo.Item.Iid == iid)
                        {
                            taskStruct.taskStruct_RenMemo.Add(taskStruct_Memo);
                        }
                    }

                    // A move entry is matched on the id of the item being moved, not on a nested
                    // Item.
                    foreach (TaskStruct_MovMemo taskStruct_Memo in load_ts.taskStruct_MovMemo)
                    {
                        if (taskStruct_Memo.MovingIid == iid)
                        {
                            taskStruct.taskStruct_MovMemo.Add(taskStruct_Memo);
                        }
                    }

                    foreach (TaskStruct_DelMemo taskStruct_Memo in load_ts.taskStruct_DelMemo)
                    {
                        if (taskStruct_Memo.Iid == iid)
                        {
                            taskStruct.taskStruct_DelMemo.Add(taskStruct_Memo);
                        }
                    }
                    break;

                case CommonConstants.TaskType.Bookmark:
                    foreach (TaskStruct_NewBookmark taskStruct_Bookmark in load_ts.taskStruct_NewBookmark)
                    {
                        if (taskStruct_Bookmark.Item.Iid == iid)
                        {
                            taskStruct.taskStruct_NewBookmark.Add(taskStruct_Bookmark);
                        }
                    }

                    foreach (TaskStruct_RenBookmark taskStruct_Bookmark in load_ts.taskStruct_RenBookmark)
                    {
                        if (taskStruct_Bookmark.Item.Iid == iid)
                        {
                            taskStruct.taskStruct_RenBookmark.Add(taskStruct_Bookmark);
                        }
                    }

                    foreach (TaskStruct_MovBookmark taskStruct_Bookmark in load_ts.taskStruct_MovBookmark)
                    {
                        if (taskStruct_Bookmark.MovingIid == iid)
                        {
                            taskStruct.taskStruct_MovBookmark.Add(taskStruct_Bookmark);
                        }
                    }

                    foreach (TaskStruct_DelBookmark taskStruct_Bookmark in load_ts.taskStruct_DelBookmark)
                    {
                        if (taskStruct_Bookmark.Iid == iid)
                        {
                            taskStruct.taskStruct_DelBookmark.Add(taskStruct_Bookmark);
                        }
                    }
                    break;

                case CommonConstants.TaskType.Chklist:
                    foreach (TaskStruct_NewChklist taskStruct_Chklist in load_ts.taskStruct_NewChklist)
                    {
                        if (taskStruct_Chklist.Item.Iid == iid)
                        {
                            taskStruct.taskStruct_NewChklist.Add(taskStruct_Chklist);
                        }
                    }

                    foreach (TaskStruct_RenChklist taskStruct_Chklist in load_ts.taskStruct_RenChklist)
                    {
                        if (taskStruct_Chklist.Item.Iid == iid)
                        {
                            taskStruct.taskStruct_RenChklist.Add(taskStruct_Chklist);
                        }
                    }

                    foreach (TaskStruct_MovChklist taskStruct_Chklist in load_ts.taskStruct_MovChklist)
                    {
                        if (taskStruct_Chklist.MovingIid == iid)
                        {
                            taskStruct.taskStruct_MovChklist.Add(taskStruct_Chklist);
                        }
                    }

                    foreach (TaskStruct_DelChklist taskStruct_Chklist in load_ts.taskStruct_DelChklist)
                    {
                        if (taskStruct_Chklist.Iid == iid)
                        {
                            taskStruct.taskStruct_DelChklist.Add(taskStruct_Chklist);
                        }
                    }
                    break;
            }

            return taskStruct;
        }
    }
}
