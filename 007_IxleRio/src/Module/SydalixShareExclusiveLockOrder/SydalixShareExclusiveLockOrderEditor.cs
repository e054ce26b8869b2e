/*
 * Manages per-user order files that form a first-come queue for each lock order type in a shared
 * folder. A file name fills the order type's format with this machine's MAC address and Windows
 * user name, and the file's creation time sets its place in the queue. IsMyTurnOrder grants a turn
 * when this user's file is oldest, or when every older file belongs to a user who is not working,
 * and then deletes the idle files. If this user's file is missing, it is recreated at the back of
 * the queue.
 */
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static IxleRio.Module.Common.CommonConstants;
using static IxleRio.Module.Common.IxleRioUtility;
using static IxleRio.Module.Common.InstanceCommonModule;
using static System.Environment;

namespace IxleRio.Module.SydalixShareExclusiveLockOrder
{
    public class SydalixShareExclusiveLockOrderEditor
    {
        private static SydalixShareExclusiveLockOrderEditor s_SydalixShareExclusiveLockOrderEditor = null;

        private SydalixShareExclusiveLockOrderEditor() { }

        /// <summary>
        /// Creates the single instance on first call; the constructor is private, so callers share
        /// it.
        /// </summary>
        public static SydalixShareExclusiveLockOrderEditor GetInstance()
        {
            if (s_SydalixShareExclusiveLockOrderEditor == null)
            {
                s_SydalixShareExclusiveLockOrderEditor = new SydalixShareExclusiveLockOrderEditor();
            }

            return s_SydalixShareExclusiveLockOrderEditor;
        }


        public string GetFolderPath()
        {
            return GetExctrlFolderPath(OrderFolderName);
        }


        public string GetFilePath(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            string _FolderPath = GetFolderPath();
            string _FileName = CreateFileName(exclusiveLockOrderType);
            return Path.Combine(_FolderPath, _FileName);
        }


        /// <summary>
        /// The same machine and user always produce the same name, so each user-machine pair holds
        /// at most one order per type.
        /// </summary>
        private string CreateFileName(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            string _User = UserName;
            string _MacAddress = GetMacAddress();

            return string.Format(OrderFileNameDictionary[exclusiveLockOrderType], _MacAddress, _User);
        }


        public bool MyOrderFileExists(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            bool _Result;

            if (exclusiveLockOrderType == ExclusiveLockOrderType.Null)
            {
                _Result = false;
            }
            else
            {
                _Result = File.Exists(GetFilePath(exclusiveLockOrderType));
            }

            return _Result;
        }


        /// <summary>
        /// File.CreateText creates or truncates the file, and Close releases the handle at once so
        /// other users can list and delete it; any IO error returns false.
        /// </summary>
        public bool CreateOrderFile(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            bool _Result = true;

            string _Path = GetFilePath(exclusiveLockOrderType);
            try
            {
                File.CreateText(_Path).Close();
            }
            catch
            {
                _Result = false;
            }

            return _Result;
        }


        /// <summary>
        /// The Null order type has no file and reports false; a file that is already gone counts as
        /// success.
        /// </summary>
        public bool DeleteOrderFile(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            bool _Result = true;

            if (exclusiveLockOrderType == ExclusiveLockOrderType.Null)
            {
                _Result = false;
            }
            else
            {
                string _Path = GetFilePath(exclusiveLockOrderType);

                try
                {
                    if (File.Exists(_Path))
                    {
                        _Result = OperateFolder.DeleteFile(_Path, true);
                    }
                }
                catch
                {
                    _Result = false;
                }
            }

            return _Result;
        }


        /// <summary>
        /// &amp;= keeps the loop going after a failure so every file is attempted; the result is
        /// true only if all deletions succeeded.
        /// </summary>
        public bool DeleteOrderFile(List<ExclusiveLockOrderType> createExclusiveLockOrderTypeList)
        {
            bool _Result = true;
            foreach (ExclusiveLockOrderType _ExclusiveLockOrderType in createExclusiveLockOrderTypeList)
            {
                _Result &= InstanceCommonModule.SydalixShareExclusiveLockOrderEditor.DeleteOrderFile(_ExclusiveLockOrderType);
            }

            return _Result;
        }


        /// <summary>
        /// Deletes by bare file name inside the order folder, which lets IsMyTurnOrder remove other
        /// users' order files.
        /// </summary>
        public bool DeleteOrderFile(string fileName)
        {
            bool _Result = true;

            string _Path;
            _Path = _Path = Path.Combine(GetFolderPath(), fileName);

            try
            {
                if (File.Exists(_Path))
                {
                    _Result = OperateFolder.DeleteFile(_Path, true);
                }
            }
            catch
            {
                _Result = false;
            }

            return _Result;
        }


        private SortedDictionary<DateTime, string> GetTimeStampList(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            SortedDictionary<DateTime, string> _SortedDictionary = new SortedDictionary<DateTime, string>();

            DirectoryInfo _DirectoryInfo = new DirectoryInfo(GetFolderPath());

            // Both placeholders become "*", so the pattern matches every user's and machine's
            // order file of this type.
            string _SearchPattern = string.Format(OrderFileNameDictionary[exclusiveLockOrderType], "*", "*");

            foreach (FileSystemInfo _FileSystemInfo in _DirectoryInfo.GetFileSystemInfos(_SearchPattern, SearchOption.TopDirectoryOnly).ToList())
            {
                DateTime _CreationTime = _FileSystemInfo.CreationTime;
                // Keys must be unique, so equal creation times are moved forward one tick at a
                // time. Files stamped T, T and T become T, T+1 tick and T+2 ticks, and all three
                // stay in oldest-first order.
                while (_SortedDictionary.ContainsKey(_CreationTime))
                {
                    _CreationTime = _CreationTime.AddTicks(1);
                }
                _SortedDictionary.Add(_CreationTime, _FileSystemInfo.Name);
            }

            return _SortedDictionary;
        }


        public bool IsMyTurnOrder(ExclusiveLockOrderType exclusiveLockOrderType)
        {
            bool _Result = false;

            List<string> _OrderFileList = GetTimeStampList(exclusiveLockOrderType).Values.ToList();

            string _MyFileName = CreateFileName(exclusiveLockOrderType);
            int _IndexOfMyFile = _OrderFileList.IndexOf(_MyFileName);

            // A missing own file can result from another caller's IsMyTurnOrder deleting it as
            // idle. Recreating it gives it a new creation time, which places this user at the back
            // of the queue.
            if (_IndexOfMyFile < 0)
            {
                // 自分のオーダーファイルが無い（削除された）ので、並び直す
                CreateOrderFile(exclusiveLockOrderType);
                _Result = false;
            }
            else if (_IndexOfMyFile == 0)
            {
                _Result = true;
            }
            else
            {
                List<bool> _IsWorkingList = new List<bool>();

                foreach (string orderFileName in _OrderFileList)
                {
                    // Names are split on '_' with the MAC address and user in the second and third
                    // parts, the same order in which CreateFileName passes them; ".ord" is removed
                    // first.
                    string[] orderFileInfo = orderFileName.Replace(".ord", "").Split('_');

                    IncrementFileSearchInfo _IncrementFileSearchInfo = new IncrementFileSearchInfo(orderFileInfo[1], orderFileInfo[2]);

                    _IsWorkingList.Add(InstanceCommonModule.IncrementStructEditor.IncrementIsWorking(_IncrementFileSearchInfo));
                }


                bool _MyOrderIsLatest = true;
                // Only files older than this user's are checked. Example: with queue [A, B, mine],
                // A idle and B working, the result is false; with both idle, the result is true.
                for (int index = _IndexOfMyFile - 1; 0 <= index; index--)
                {
                    if (_IsWorkingList[index])
                    {
                        _MyOrderIsLatest = false;
                        break;
                    }
                }

                if (_MyOrderIsLatest)
                {
                    // 使われていないオーダーファイルを削除
                    for (int index = 0; index <= _OrderFileList.Count - 1; index++)
                    {
                        if (!_IsWorkingList[index])
                        {
                            DeleteOrderFile(_OrderFileList[index]);
                        }
                    }

                    _Result = true;
                }
                else
                {
                    _Result = false;
                }
            }

            return _Result;
        }
    }
}
