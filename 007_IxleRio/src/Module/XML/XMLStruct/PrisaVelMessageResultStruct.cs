/*
 * Records, as attributes of a PrisaVelMessageResult XML root: a data change mode, each sharing
 * flag as it was before and after a change, add flags, a DataSwitchingResult for each step, and
 * the old and new share paths. PrisaVelMessageResultStructEditor is a single instance, created on
 * first use, that loads, saves and deletes this one file. All three operations get their location
 * from GetFilePath, so they always touch the same file. Loading returns null when the file is
 * absent or cannot be read. A read failure also turns sharing off in the viewer settings and
 * removes the file.
 */
using IxleRio.Module.Common;
using System.Xml.Serialization;


namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("PrisaVelMessageResult")]
    public class PrisaVelMessageResultStruct : XmlBase
    {
        /// <summary>
        /// Enum attributes are written by member name. With no initializer, they start at the
        /// enum's zero value.
        /// </summary>
        [XmlAttribute("DataChangeMode")]
        public CommonConstants.DataChangeMode dataChangeMode { get; set; }

        [XmlAttribute("LocalDataDelete")]
        public bool LocalDataDelete { get; set; } = false;

        [XmlAttribute("ConvertShareData")]
        public bool ConvertShareData { get; set; } = false;

        [XmlAttribute("BeforeIsShareDocument")]
        public bool BeforeIsShareDocument { get; set; } = false;

        [XmlAttribute("BeforeIsShareBookmark")]
        public bool BeforeIsShareBookmark { get; set; } = false;

        [XmlAttribute("BeforeIsShareNote")]
        public bool BeforeIsShareNote { get; set; } = false;

        [XmlAttribute("BeforeIsShareCheckList")]
        public bool BeforeIsShareCheckList { get; set; } = false;

        [XmlAttribute("BeforeIsShareFuzzy")]
        public bool BeforeIsShareFuzzy { get; set; } = false;

        /// <summary>
        /// Has no initializer, so it stays null and is left out of the XML until it is set.
        /// </summary>
        [XmlAttribute("BeforeSyncType")]
        public string BeforeSyncType { get; set; }

        /// <summary>
        /// Float attribute. It is 0 on a fresh struct and also when a read file leaves it out.
        /// </summary>
        [XmlAttribute("BeforeSyncTime")]
        public float BeforeSyncTime { get; set; } = 0;

        [XmlAttribute("IsShareDocument")]
        public bool IsShareDocument { get; set; } = false;

        [XmlAttribute("IsShareBookmark")]
        public bool IsShareBookmark { get; set; } = false;

        [XmlAttribute("IsShareNote")]
        public bool IsShareNote { get; set; } = false;

        [XmlAttribute("IsShareCheckList")]
        public bool IsShareCheckList { get; set; } = false;

        [XmlAttribute("IsShareFuzzy")]
        public bool IsShareFuzzy { get; set; } = false;

        [XmlAttribute("DataAdd")]
        public bool DataAdd { get; set; } = false;

        [XmlAttribute("AddDocument")]
        public bool AddDocument { get; set; } = false;

        [XmlAttribute("AddOldDocument")]
        public bool AddOldDocument { get; set; } = false;

        [XmlAttribute("AddBookmark")]
        public bool AddBookmark { get; set; } = false;

        [XmlAttribute("AddNote")]
        public bool AddNote { get; set; } = false;

        [XmlAttribute("AddCheckList")]
        public bool AddCheckList { get; set; } = false;

        [XmlAttribute("AddFuzzy")]
        public bool AddFuzzy { get; set; } = false;

        /// <summary>
        /// PrisaVelResult and the four Exec results below each hold a DataSwitchingResult that
        /// stays at the enum's zero value until assigned.
        /// </summary>
        [XmlAttribute("PrisaVelResult")]
        public CommonConstants.DataSwitchingResult PrisaVelResult { get; set; }

        [XmlAttribute("ExecCreateNewData")]
        public CommonConstants.DataSwitchingResult ExecCreateNewData { get; set; }

        [XmlAttribute("ExecConvertShareData")]
        public CommonConstants.DataSwitchingResult ExecConvertShareData { get; set; }

        [XmlAttribute("ExecAddData")]
        public CommonConstants.DataSwitchingResult ExecAddData { get; set; }

        [XmlAttribute("ExecDeleteLocalData")]
        public CommonConstants.DataSwitchingResult ExecDeleteLocalData { get; set; }

        /// <summary>
        /// Both paths start as empty strings, so, unlike BeforeSyncType, they are written as empty
        /// attributes instead of being left out.
        /// </summary>
        [XmlAttribute("SharePath")]
        public string SharePath { get; set; } = "";

        [XmlAttribute("BeforeSharePath")]
        public string BeforeSharePath { get; set; } = "";
    }

    public class PrisaVelMessageResultStructEditor
    {
        /// <summary>
        /// PrisaVelMessageResultStructEditor
        /// </summary>
        static PrisaVelMessageResultStructEditor s_PrisaVelMessageResultStructEditor;
        /// <summary>
        /// When this field is non-null, LoadPrisaVelMessageResultStruct returns it directly instead
        /// of reading the file.
        /// </summary>
        PrisaVelMessageResultStruct _prisaVelMessageResultStruct;

        /// <summary>
        /// Private, so instances come only from GetInstance.
        /// </summary>
        PrisaVelMessageResultStructEditor()
        {
        }

        /// <summary>
        /// インスタンスを返却する
        /// </summary>
        /// <returns>インスタンス</returns>
        public static PrisaVelMessageResultStructEditor GetInstance()
        {
            // Created on the first call and reused afterwards, so every caller works through the
            // same editor and its held result field.
            if (s_PrisaVelMessageResultStructEditor == null)
            {
                s_PrisaVelMessageResultStructEditor = new PrisaVelMessageResultStructEditor();
            }
            return s_PrisaVelMessageResultStructEditor;
        }

        /// <summary>
        /// prisaVelMessageResultファイルを読み込む
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | メモリ情報があれば返す
        /// | ある</br> 
        /// | 　└ 返す
        /// | なければ</br>
        /// | 　└デシリアライズ、返す
        /// | エラーのとき、ViewerSettingファイルのShareSettingの"IsShare"をfalseにして保存し、ファイルを削除してnullを返す
        /// | (例：ユーザが編集権限がない状態のときに共有←共有中の状態でSyriRiaを開くとExceptionになり、見れなくなる。その対策）
        /// | 
        /// </summary>
        /// <returns></returns>
        public PrisaVelMessageResultStruct LoadPrisaVelMessageResultStruct()
        {
            // The fresh instance only serves as the receiver for DeserializeFromFile. Every branch
            // below replaces it with the read struct, the held struct or null.
            PrisaVelMessageResultStruct prisaVelMessageResultStruct = new PrisaVelMessageResultStruct();
            string FilePath = GetFilePath();

            try
            {
                if (_prisaVelMessageResultStruct == null)
                {
                    if (System.IO.File.Exists(FilePath))
                    {
                        prisaVelMessageResultStruct = (PrisaVelMessageResultStruct)prisaVelMessageResultStruct.DeserializeFromFile(FilePath);
                    }
                    else
                    {
                        // A missing file is not treated as an error: null is returned and the
                        // viewer settings are left untouched.
                        prisaVelMessageResultStruct = null;
                    }
                }
                else
                {
                    prisaVelMessageResultStruct = _prisaVelMessageResultStruct;
                }
            }
            catch
            {
                // These recovery calls are outside the try, so a failure while loading or saving
                // the viewer settings escapes to the caller.
                ViewerSetting viewerSetting = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false);
                viewerSetting.ShareSetting.IsShare = false;
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(viewerSetting);

                if (System.IO.File.Exists(FilePath))
                {
                    // DeletePrisaVelMessageResultFile rebuilds the same path and checks that the
                    // file exists again before deleting it.
                    DeletePrisaVelMessageResultFile();
                }

                prisaVelMessageResultStruct = null;
            }
            return prisaVelMessageResultStruct;
        }

        /// <summary>
        /// prisaVelMessageResultファイルを保存する
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | シリアライズする
        /// | 
        /// </summary>
        /// <returns></returns>
        public void SavePrisaVelMessageResultStruct(PrisaVelMessageResultStruct prisaVelMessageResultStruct)
        {
            // Not guarded: serialization errors and a null argument reach the caller as
            // exceptions.
            string FilePath = GetFilePath();

            prisaVelMessageResultStruct.SerializeToFile(FilePath);
        }

        /// <summary>
        /// prisaVelMessageResultファイルを削除する
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | ファイルがある→削除する
        /// | 
        /// </summary>
        public void DeletePrisaVelMessageResultFile()
        {
            string FilePath = GetFilePath();

            // Deleting an absent file does nothing, so this method can be called repeatedly.
            if (System.IO.File.Exists(FilePath) == true)
            {
                System.IO.File.Delete(FilePath);
            }
        }

        /// <summary>
        /// prisaVelMessageResultファイルのパスを返却する
        /// </summary>
        /// <returns>ファイルパス</returns>
        private string GetFilePath()
        {
            // Joins LocalDataFolderPath, ResourceFolderName and PrisaVelMessageResultFileName.
            // Load, save and delete all depend on getting this same value.
            return System.IO.Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.ResourceFolderName, CommonConstants.PrisaVelMessageResultFileName);
        }
    }
}
