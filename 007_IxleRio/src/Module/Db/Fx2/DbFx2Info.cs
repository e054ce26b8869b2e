/*
 * Derives, from a document number and version, the names of one document's database files and the
 * folders they live in, for use by the FX2 generator. Every value is computed once in the
 * constructor through Ini, and only DbFx2FileName can be changed afterwards.
 */
using IxleRio.Module.Common;
using static IxleRio.Module.Common.CommonConst;
using System;
using System.IO;

namespace IxleRio.Module.Db.Fx2
{
    /// <summary>
    /// fx2用の情報を保存するクラス
    /// </summary>
    public class DbFx2Info
    {
        private string _documentNumber = string.Empty;

        private string _version = string.Empty;

        private string _dbDirPath = string.Empty;

        private string _dbFx2DirPath = string.Empty;

        /// <summary>
        /// Stays empty unless document sharing is enabled; DbFindFx2Genarator treats an empty or
        /// whitespace path as having no share folder.
        /// </summary>
        private string _dbFx2DirSharePath = string.Empty;

        private string _dbFx2FileName = string.Empty;

        private string _dbfx2GenarateFileName = string.Empty;

        private string _dbTopicFileName = string.Empty;

        private string _dbFindFileName = string.Empty;

        private EnumLanguageId _langId = EnumLanguageId.Japanese;

        public DbFx2Info(string documentNumber,string version, EnumLanguageId langId)
        {
            this._documentNumber = documentNumber;
            this._version = version;
            this._langId = langId;

            // Ini reads the viewer settings, so the share decision is fixed when the object is
            // built.
            Ini();
        }

        private void Ini()
        {
            // For document "AB12" and version "3", the four names are AB12_3-FX2.msql,
            // AB12_3-FX2genarate.msql, AB12_3-T.msql and AB12_3-F.msql.
            this._dbFx2FileName = this._documentNumber + "_" + this._version + "-FX2.msql";
            this._dbfx2GenarateFileName = this._documentNumber + "_" + this._version + "-FX2genarate.msql";
            this._dbTopicFileName = this._documentNumber + "_" + this._version + "-T.msql";
            this._dbFindFileName = this._documentNumber + "_" + this._version + "-F.msql";


            // 保存先のデータアクセス方法
            var dataAccessType = CommonConstants.DataAccessMode.AutoPath;

            // フォルダ名取得
            var docFolderPath = IxleRioUtility.GetSydalixFolderName(this._documentNumber, "");

            // 共有フォルダ
            var shareSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).ShareSetting;

            // Only when sharing is on and documents are shared does the source DB folder switch to
            // share access and the share Finds folder get set; otherwise both stay local.
            if (shareSetting.IsShare)
            {
                if (shareSetting.ShareData.IsShareDocument)
                {
                    dataAccessType = CommonConstants.DataAccessMode.SharePath;
                    var dbShareContentsPath = IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Finds, CommonConstants.DataAccessMode.SharePath);
                    this._dbFx2DirSharePath = Path.Combine(dbShareContentsPath, docFolderPath);
                }
            }

            var dbContentsPath = IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, dataAccessType);
            // This folder holds the -T and -F source files, so with document sharing the find file
            // is read from the share.
            this._dbDirPath = Path.Combine(dbContentsPath, docFolderPath);

            var dbFx2ContentsPath = IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Finds, CommonConstants.DataAccessMode.AutoPath);
            // The FX2 target folder always uses AutoPath, independent of sharing.
            this._dbFx2DirPath = Path.Combine(dbFx2ContentsPath, docFolderPath);
        }

        public string DocumentNumber
        {  get { return this._documentNumber; } }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get { return this._version; } }

        public EnumLanguageId LangId { get { return this._langId; } }

        /// <summary>
        /// 全文検索ファイルのフォルダパス
        /// </summary>
        public string DbFx2DirPath
        {
            get { return this._dbFx2DirPath; }
        }


        /// <summary>
        /// 全文検索ファイルの共有フォルダパス
        /// </summary>
        public string DbFx2DirSharePath
        {
            get { return this._dbFx2DirSharePath; }
        }

        /// <summary>
        /// 全文検索ファイル名
        /// </summary>
        public string DbFx2FileName {  
            get { return this._dbFx2FileName; }
            set
            {
                // A new name changes GetDbFindFx2FilePath and the generator's output and share
                // file names, but the working file name computed in Ini keeps the old prefix.
                this._dbFx2FileName = value;
            }
        }


        public string Dbfx2GenarateFileName
        {
            get { return this._dbfx2GenarateFileName; }
        }

        /// <summary>
        /// 目次ファイル名Topic
        /// </summary>
        public string DbTopicFileName
        {
            get
            {
                return this._dbTopicFileName;
            }
        }

        /// <summary>
        /// IndexFileNameS
        /// </summary>
        public string DbFindFileName
        {
            get
            {
                return this._dbFindFileName;
            }
        }

        /// <summary>
        /// 目次ファイルのパスを返す
        /// </summary>
        /// <returns></returns>
        public string GetDbContentFilePath()
        {
            return Path.Combine(this._dbDirPath, this._dbTopicFileName);
        }

        /// <summary>
        /// 検索インデックスファイルのパスを返す
        /// </summary>
        /// <returns></returns>
        public string GetDbFindFilePath()
        {
            // The find file that the generator copies and extends; GenarateDatabase does nothing
            // when it is missing.
            return Path.Combine(this._dbDirPath, this._dbFindFileName);
        }


        public string GetDbFindFx2FilePath()
        {
            // The finished FX2 file in the local Finds folder of the document.
            return Path.Combine(this._dbFx2DirPath, this._dbFx2FileName);
        }
    }
}
