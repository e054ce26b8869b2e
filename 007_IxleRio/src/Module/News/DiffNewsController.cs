/*
 * Keeps two download folders, "diff/old" and "diff/new" under the download folder, and uses them
 * to find what changed in the downloaded document XML since the last run. The constructor creates
 * both folders and records their XML file lists. CanDiffNews then decides from the old list
 * whether a comparison is possible. When the old set is short or corrupt, it downloads into old
 * and answers false. Otherwise it downloads into new and answers true. DiffStart must follow a
 * true answer: it compares old with new, runs the installer version check, and then moves the new
 * files over the old ones so the next run compares against them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IxleRio.Module.Common;
using IxleRio.Module.Download;
using IxleRio.Module.XML.XMLStruct;

namespace IxleRio.Module.News
{

    public class DiffNewsController
    {



        /// <summary>
        /// Built from CommonConst.cnsFolderDownload in the constructor; the two path properties
        /// below return these values unchanged.
        /// </summary>
        private string _oldDownloadXmlDirPath = "";
        private string _newDownloadXmlDirPath = "";
        /// <summary>
        /// Both lists are taken once in the constructor, so files that this instance downloads
        /// later do not appear in them.
        /// </summary>
        private List<FileInfo> _oldDownloadXmlFileList = new List<FileInfo>();
        private List<FileInfo> _newsDownloadXmlFileList = new List<FileInfo>();
        /// <summary>
        /// Passed unchanged to the downloader in both CanDiffNews and FaXmlDownload, so the file
        /// count checked and the files downloaded come from the same list.
        /// </summary>
        private string[] _languageIds = new[] { "0009","0007","0010","0004","0404","0012","0011" } ;

        /// <summary>
        /// Stays null until DiffStart runs.
        /// </summary>
        private XmlDiffResutl _diffResult;

        /// <summary>
        /// Stays empty until DiffStart runs, and also stays empty when the installer check finds no
        /// unregistered version.
        /// </summary>
        private string _instVersionResult = "";

        public DiffNewsController()
        {
            _oldDownloadXmlDirPath = Path.Combine(CommonConst.cnsFolderDownload, "diff", "old");
            _newDownloadXmlDirPath = Path.Combine(CommonConst.cnsFolderDownload, "diff", "new");
            if (!Directory.Exists(_oldDownloadXmlDirPath))
            {
                CreateDirectory(_oldDownloadXmlDirPath);
            }

            if (!Directory.Exists(_newDownloadXmlDirPath))
            {
                CreateDirectory(_newDownloadXmlDirPath);
            }

            // The folders are listed only after they have been ensured, so GetFiles never meets a
            // missing folder; on a first run both lists are empty.
            var di = new DirectoryInfo(_oldDownloadXmlDirPath);
            _oldDownloadXmlFileList = di.GetFiles("*.xml").ToList();

            di = new DirectoryInfo(_newDownloadXmlDirPath);
            _newsDownloadXmlFileList = di.GetFiles("*.xml").ToList();
        }

        private void CreateDirectory(string dirPath)
        {
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
        }

        /// <summary>
        /// 旧ダウンロードxmlのフォルダ
        /// </summary>
        public string OldDownloadXmlFolderPath
        {
            get { return _oldDownloadXmlDirPath; }
        }

        /// <summary>
        /// 新ダウンロードxmlのフォルダ
        /// </summary>
        public string NewDownloadXmlFolderPath
        {
            get { return _newDownloadXmlDirPath; }
        }

        /// <summary>
        /// DiffNewsの結果
        /// </summary>
        public XmlDiffResutl DiffResult
        {
            get { return _diffResult; }
        }
        /// <summary>
        /// InstallerUpdateCheckの結果
        /// </summary>
        public string InstVersionResult
        {
            get { return _instVersionResult; }
        }

        /// <summary>
        /// 差分表示を行うか
        /// </summary>
        /// <returns>true:行う false:行わない</returns>
        public bool CanDiffNews()
        {
            var downloader = new SimpleFaSiteXmlDonwloader();
            downloader.SetDownloadList(_languageIds, _oldDownloadXmlDirPath);
            downloader.SetSoftwearList(_oldDownloadXmlDirPath);
            // The number of files the downloader expects for this list. Fewer XML files in old
            // means the set is incomplete; for example, a count of 9 with 7 old files downloads
            // into old and returns false.
            var count = downloader.GetDownloadCount();
            if (_oldDownloadXmlFileList.Count < count)
            {
                FaXmlDownload(_oldDownloadXmlDirPath);
                return false;
            }
            // A corrupt old set is downloaded again into old and reported as false, so the next
            // run compares against a fresh set.
            if (HasCorruptedOldXmlFiles())
            {
                FaXmlDownload(_oldDownloadXmlDirPath);
                return false;
            }

            // If any old file was written on today's local date, nothing is downloaded into new
            // and no comparison is offered.
            foreach (var fileInfo in _oldDownloadXmlFileList)
            {
                if (fileInfo.LastWriteTime.Date == DateTime.Now.Date)
                {
                    return false;
                }
            }
            // This point is reached only when the old set is complete, intact and dated before
            // today; new is filled now so that DiffStart has both folders to compare.
            FaXmlDownload(_newDownloadXmlDirPath);
            return true;
        }


        /// <summary>
        /// 差分チェック開始
        /// </summary>
        public void DiffStart()
        {
            var xmlDiffChecker = new XmlDiffCheck();
            xmlDiffChecker.CheckXmlFileDifference(_oldDownloadXmlDirPath, _newDownloadXmlDirPath);
            _diffResult = xmlDiffChecker.DiffResult;

            var installerUpdateCheck = new InstallerUpdateCheck();
            // This reads the version list from new, so it must run before XmlMoveNewToOld empties
            // that folder.
            _instVersionResult = installerUpdateCheck.CheckInstallerUpdate(_newDownloadXmlDirPath);

            //xmlファイルをnewからoldへ移動して終わり
            XmlMoveNewToOld();
        }

        /// <summary>
        /// e-manガイドのサーバーからXMLファイルをダウンロードする
        /// </summary>
        public void FaXmlDownload(string saveFolderPath)
        {
            var downloader = new SimpleFaSiteXmlDonwloader();
            downloader.SetDownloadList(_languageIds, saveFolderPath);
            downloader.SetSoftwearList(saveFolderPath);
            try
            {
                // Any failure is rethrown with a message naming the XML download, keeping the
                // original exception as the inner exception.
                downloader.ExcecDownload();
            }
            catch (Exception ex)
            {
                throw new Exception("FAサイトからのXMLダウンロードで例外発生", ex);
            }
        }

        /// <summary>
        /// XMLファイルをnewフォルダに保存し、より新しいxmlファイルを保ためにoldフォルダに移動する
        /// </summary>
        public void XmlMoveNewToOld()
        {
            var di = new DirectoryInfo(_newDownloadXmlDirPath);
            foreach (FileInfo fileInfo in di.GetFiles("*.xml"))
            {
                var moveFrom = fileInfo.FullName;
                var moveTo = Path.Combine(_oldDownloadXmlDirPath, fileInfo.Name);
                // File.Move throws when the target already exists, so the older copy with the same
                // name is deleted first; old then holds the latest file of each name.
                if (File.Exists(moveTo))
                {
                    File.Delete(moveTo);
                }
                try
                {
                    File.Move(moveFrom, moveTo);
                }
                catch (Exception ex)
                {
                    throw new Exception("newフォルダ内のxmlをoldフォルダへ移動する際に例外発生", ex);
                }
            }
        }

        /// <summary>
        /// xmlファイルの差分データから件数を算出して、表示用メッセージを生成する （デバック用）
        /// </summary>
        public string CreateDiffMessageDebug()
        {
            // The counts in this text are the fixed numbers 53, 3 and 2, not values from
            // DiffResult; each line is indented with two full-width spaces.
            var sb = new StringBuilder();

            sb.AppendLine("");
            string hfontSpace = "　　";  //全角スペース
            string head = hfontSpace + "e-ManualViewerがアップデート";
            sb.AppendLine(head);
            string str1 = String.Format(hfontSpace + @"新規ドキュメントが{0}件", 53);
            sb.AppendLine(str1);
            string str2 = String.Format(hfontSpace + @"更新ドキュメントが{0}件", 3);
            sb.AppendLine(str2);
            string str3 = String.Format(hfontSpace + @"廃版ドキュメントが{0}件あります。", 2);
            sb.AppendLine(str3);
            return sb.ToString();

        }

        /// <summary>
        /// old フォルダ内のxmlが壊れているかを確認
        /// </summary>
        /// <returns>true 壊れてる</returns>
        private bool HasCorruptedOldXmlFiles()
        {
            bool isCorrupted = false;
            // Rebuilds the same old folder path from CommonConst instead of using the field, and
            // checks only top-level XML files.
            string[] xmlFiles =
                Directory.GetFiles(Path.Combine(CommonConst.cnsFolderDownload, "diff", "old"), "*.xml",
                    SearchOption.TopDirectoryOnly);
            var checker = new XMLFileChecker();
            foreach (var xmlFile in xmlFiles)
            {
                CommonConstants.XmlFileCorruptedResult result = checker.CheckXMLFileCorrupted(xmlFile, false, false);
                // Only these three results count as corrupt. The scan stops at the first one, and
                // an empty folder yields false.
                if (result == CommonConstants.XmlFileCorruptedResult.CorruptedFile_NullByteError
                    || result == CommonConstants.XmlFileCorruptedResult.CorruptedFile_LoadingError
                    || result == CommonConstants.XmlFileCorruptedResult.CorruptedFile_StructError)
                {
                    isCorrupted = true;
                    break;
                }
            }
            return isCorrupted;
        }
    }
}
