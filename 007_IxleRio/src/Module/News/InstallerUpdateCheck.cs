/*
 * Records a new installer version in the news database once. It reads the version from the
 * software version list XML and, if the database has no entry for that version, inserts a single
 * all-language news row for it. The caller gets the version string back only when that insert
 * happens, and an empty string otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.Download;

namespace IxleRio.Module.News
{
    /// <summary>
    /// インストーラ更新有無のチェッククラス
    /// </summary>
    public class InstallerUpdateCheck
    {

        /// <summary>
        /// Set to true only when CheckInstallerUpdate inserts a row; nothing in this class sets it
        /// back to false.
        /// </summary>
        private bool _isNewSoftwareVersion;
        public InstallerUpdateCheck()
        {
        }

        /// <summary>
        /// 新バージョンのソフトウェアか
        /// </summary>
        public bool IsNewSoftWareViewsion
        {
            get { return _isNewSoftwareVersion; }
        }

        /// <summary>
        /// ニュースDBにインストーラのバージョンの登録があるかをチェック
        /// </summary>
        public string CheckInstallerUpdate(string saveFolderPath = "")
        {
            var dlManager = new DownloadListManager();

            var installerVer = "";
            // When this returns false, no file is read and the method returns an empty string.
            if (dlManager.SetSoftwareVersion())
            {
                var swVerXmlFilePath = Path.Combine(CommonConst.cnsFolderDownload, "eManualViewerVerlist.xml");
                // An empty argument reads the file from the download folder itself;
                // DiffNewsController passes its new folder instead.
                if (saveFolderPath != "")
                {
                    swVerXmlFilePath = Path.Combine(saveFolderPath, "eManualViewerVerlist.xml");
                }

                var sw = dlManager.LoadSoftwareVersionXml(swVerXmlFilePath);
                var manager = new DbNewsManager();
                if (!manager.ExistInstallerVersion(sw.Version))
                {
                    var entity = new NewsEntity();
                    var list = new List<NewsEntity>();
                    // The fixed codes 10 and 99, together with Language -1, keep this row apart
                    // from document rows, which take their class values from the enums in
                    // XmlDiffCheck.
                    entity.NewsClass = 10;
                    entity.Language = -1; //-1:全言語
                    entity.DocumentClass = 99;
                    entity.InstallerVersion = sw.Version;
                    installerVer = sw.Version;
                    entity.Update = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds);
                    list.Add(entity);
                    manager.InsertAllEntityListBulk(list);
                    _isNewSoftwareVersion = true;
                }
            }
            return installerVer;
        }
    }
}
