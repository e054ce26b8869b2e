/*
 * Models the emaowner XML file, which holds a version number, one owner entry naming a machine and
 * user, and optional guest entries with per-category edit authorities. The struct answers
 * permission and share-support questions from a loaded copy. NewStruct builds a version-2 record
 * owned by the current machine and OS user, with no guests. SydalixOwnerStructEditor is a single
 * instance created on first use; it creates, loads, saves and deletes the file. It finds the file
 * through GetFilePath, either under a given root or in the folder that IxleRioUtility chooses
 * automatically.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("emaowner")]
    public class SydalixOwnerStruct : XmlBase
    {
        /// <summary>
        /// CheckSupportShareData compares this value against 2. NewStruct writes 2.
        /// </summary>
        [XmlAttribute("ver")]
        public int Ver { get; set; } = default;

        [XmlElement("owner")]
        public EmaownerStruct_Owner emaownerStruct_Owner { get; set; } = default;

        /// <summary>
        /// Null on a new struct. QueryUserPermission treats a null list as having no guests.
        /// </summary>
        [XmlElement("guest")]
        public List<EmaownerStruct_Guest> emaownerStruct_Guest { get; set; } = default;

        /// <summary>
        /// Instance method that ignores its receiver, so callers write new
        /// SydalixOwnerStruct().NewStruct().
        /// </summary>
        public SydalixOwnerStruct NewStruct()
        {
            return new SydalixOwnerStruct()
            {
                Ver = 2,
                emaownerStruct_Owner = new EmaownerStruct_Owner().NewStruct(),
                emaownerStruct_Guest = null,
            };
        }

        /// <summary>
        /// Requires emaownerStruct_Owner to be non-null. Names are compared with case-sensitive
        /// string equality. The owner is tested first, so a name that is both owner and guest
        /// yields Owner. The first matching guest ends the scan, and no match at all gives Unknown.
        /// </summary>
        public CommonConstants.UserPermission QueryUserPermission(string UserName)
        {
            var userPermission = CommonConstants.UserPermission.Unknown;
            if (this.emaownerStruct_Owner.User == UserName)
            {
                userPermission = CommonConstants.UserPermission.Owner;
            }
            else if (this.emaownerStruct_Guest != null)
            {
                foreach (var emaownerStruct_Guest in this.emaownerStruct_Guest)
                {
                    if (emaownerStruct_Guest.User == UserName)
                    {
                        userPermission = CommonConstants.UserPermission.User;
                        break;
                    }
                }
            }

            return userPermission;
        }

        /// <summary>
        /// emailownerファイルから共有可能かどうかをチェックする
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | [共有できない（カスタム版等で作成された共有データ）]かどうかを調べて、trueならCommonConstants.CheckSupportShareDataResult.NotSupportedDataを返す
        /// | 次のVerチェックで共有できないVerなのにNotSupportedDataを返して通過してしまう場合がある（Verが8000000とか8000001とか）ので、NotSupportedの判定は先にして共有不可で通過させる
        /// | 
        /// | Verをチェック
        /// | Verによって、共有可能かどうかを判断する
        /// | Ver1→"更新中"[NeedUpdateData]を返す
        /// | Ver2→"共有可能"[SupportedData]を返す
        /// | Ver3以降→"共有データじゃない"[NotSupportedData]を返す
        /// | 判定できなかったとき→なし[None]を返す
        /// | 
        /// </summary>
        /// <returns>CommonConstants.CheckSupportShareDataResult</returns>
        public CommonConstants.CheckSupportShareDataResult CheckSupportShareData()
        {
            var checkSupportShareDataResult = CommonConstants.CheckSupportShareDataResult.None;

            // The list test runs first, so a version on the list is reported as NotSupportedData
            // even when it is 2 or lower.
            if (CommonConstants.NotSupportedShareDataVerList.Contains(this.Ver) == true)
            {
                checkSupportShareDataResult = CommonConstants.CheckSupportShareDataResult.NotSupportedData;
            }
            else if (this.Ver > 2)
            {
                // Example: Ver 3 gives NotSupportedData, Ver 1 or 0 gives NeedUpdateData, and Ver
                // 2 gives SupportedData, as long as that value is not on the list.
                checkSupportShareDataResult = CommonConstants.CheckSupportShareDataResult.NotSupportedData;
            }
            else if (this.Ver < 2)
            {
                checkSupportShareDataResult = CommonConstants.CheckSupportShareDataResult.NeedUpdateData;
            }
            else if (this.Ver == 2)
            {
                checkSupportShareDataResult = CommonConstants.CheckSupportShareDataResult.SupportedData;
            }

            return checkSupportShareDataResult;
        }
    }

    /// <summary>
    /// The owner entry. Its User is what decides Owner permission, and NewStruct fills it from the
    /// running machine.
    /// </summary>
    public class EmaownerStruct_Owner
    {
        [XmlAttribute("guid")]
        public string Guid { get; set; } = default;

        [XmlAttribute("host")]
        public string Host { get; set; } = default;

        [XmlAttribute("user")]
        public string User { get; set; } = default;

        [XmlAttribute("softwareVersion")]
        public string SoftwareVersion { get; set; } = default;

        /// <summary>
        /// The attribute name keeps the deveopmentVersion spelling and must match the attribute in
        /// files already written.
        /// </summary>
        [XmlAttribute("deveopmentVersion")]
        public int DeveopmentVersion { get; set; } = default;

        [XmlAttribute("canshared")]
        public bool Canshared { get; set; } = default;

        [XmlAttribute("time")]
        public string Time { get; set; } = default;

        [XmlAttribute("update")]
        public string Update { get; set; } = default;

        public EmaownerStruct_Owner NewStruct()
        {
            // Guid is PC- followed by a 36-character hyphenated GUID, 39 characters in all. Time
            // and Update come from two separate clock reads, each written as Unix seconds in a
            // decimal string.
            return new EmaownerStruct_Owner()
            {
                Guid = "PC-" + System.Guid.NewGuid().ToString("D"),
                Host = Environment.MachineName,
                User = Environment.UserName,
                SoftwareVersion = IxleRioUtility.GetShowAppVersion(),
                DeveopmentVersion = 20000000,
                Canshared = true,
                Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString(),
                Update = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString(),
            };
        }
    }

    /// <summary>
    /// One guest entry. A match on its User is what gives User permission in QueryUserPermission.
    /// </summary>
    public class EmaownerStruct_Guest
    {
        [XmlAttribute("guid")]
        public string Guid { get; set; } = default;

        [XmlAttribute("host")]
        public string Host { get; set; } = default;

        [XmlAttribute("user")]
        public string User { get; set; } = default;

        /// <summary>
        /// The five authority values are EditAuthority enum attributes, written by member name.
        /// When absent from a file, each one stays at the enum's zero value.
        /// </summary>
        [XmlAttribute("documentAuthority")]
        public CommonConstants.EditAuthority DocumentAuthority { get; set; } = default;

        [XmlAttribute("bookmarkAuthority")]
        public CommonConstants.EditAuthority BookmarkAuthority { get; set; } = default;

        [XmlAttribute("memoAuthority")]
        public CommonConstants.EditAuthority MemoAuthority { get; set; } = default;

        [XmlAttribute("chklistAuthority")]
        public CommonConstants.EditAuthority ChklistAuthority { get; set; } = default;

        [XmlAttribute("fuzzyAuthority")]
        public CommonConstants.EditAuthority FuzzyAuthority { get; set; } = default;

        public EmaownerStruct_Guest NewStruct()
        {
            // Creates a guest for the current machine and user, with fullAuthority in all five
            // categories and its own new PC-prefixed guid.
            return new EmaownerStruct_Guest()
            {
                Guid = "PC-" + System.Guid.NewGuid().ToString("D"),
                Host = Environment.MachineName,
                User = Environment.UserName,
                DocumentAuthority = CommonConstants.EditAuthority.fullAuthority,
                BookmarkAuthority = CommonConstants.EditAuthority.fullAuthority,
                MemoAuthority = CommonConstants.EditAuthority.fullAuthority,
                ChklistAuthority = CommonConstants.EditAuthority.fullAuthority,
                FuzzyAuthority = CommonConstants.EditAuthority.fullAuthority,
            };
        }
    }

    public class SydalixOwnerStructEditor
    {
        /// <summary>
        /// SydalixOwnerStructEditor
        /// </summary>
        static SydalixOwnerStructEditor s_SydalixOwnerStructEditor;

        /// <summary>
        /// インスタンスを返却する
        /// </summary>
        /// <returns>インスタンス</returns>
        public static SydalixOwnerStructEditor GetInstance()
        {
            // Created on the first call; later calls return the same editor.
            if (s_SydalixOwnerStructEditor == null)
            {
                s_SydalixOwnerStructEditor = new SydalixOwnerStructEditor();
            }

            return s_SydalixOwnerStructEditor;
        }

        /// <summary>
        /// emailownerファイルを作成する
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | </br><strong>＝＝＝オーナー情報（共有元）＝＝＝</strong></br>
        /// | emailownerファイルを作成するプロセスを作成する
        /// | guidに作成する端末固有ユニークコードを追加する（後で判定に使うので作成時はどちらも同じ文字列を入れておく）
        /// | hostにMachine Nameを追加する
        /// | userに、PCからログオンしているユーザ名を追加する
        /// | softwareVersionにEMA Viewerのバージョンを追加する
        /// | deveopmentVersionに開発区分Verを追加する
        /// | canshared は　書き込めます
        /// | time　はファイルを作成した日時を　UNIX時刻で秒単位で考えて入れます
        /// | update　はファイルを作成した日時を　UNIX時刻で秒単位で考えて入れます
        /// | 直列化する
        /// | 
        /// </summary>
        public void CraeteEmaownerFile()
        {
            // Builds a fresh version-2 record with no guests. Because no root is passed, it is
            // written to the automatically chosen data folder.
            SydalixOwnerStruct sydalixOwnerStruct = new SydalixOwnerStruct().NewStruct();

            // 保存
            this.SaveEmaownerStruct(sydalixOwnerStruct);
        }

        /// <summary>
        /// emailownerファイルを読み込む
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | パスにファイルが無い場合は、nullを返す			
        /// | ある</br>
        /// | 　└デシリアライズして返却する
        /// | くみ上がらない</br>
        /// | 　└null返却
        /// | 
        /// </summary>
        /// <param name="rootPath">ルートフォルダのパス</param>
        /// <returns></returns>
        public SydalixOwnerStruct LoadEmaownerStruct(string rootPath = "")
        {
            var structReadSydalixOwner = new SydalixOwnerStruct();

            // Always uses AutoPath. An empty rootPath lets GetFilePath choose the folder;
            // otherwise the database folder under rootPath is used.
            string WorkAppDbDataPath = this.GetFilePath(rootPath, CommonConstants.DataAccessMode.AutoPath);

            try
            {
                // File.Exists returns false instead of throwing for bad or inaccessible paths, so
                // those paths also give null.
                if (System.IO.File.Exists(WorkAppDbDataPath))
                {
                    structReadSydalixOwner = (SydalixOwnerStruct)structReadSydalixOwner.DeserializeFromFile(WorkAppDbDataPath);
                }
                else
                {
                    structReadSydalixOwner = null;
                }
            }
            catch
            {
                // Missing and unreadable files both give null, so a caller cannot tell these cases
                // apart from the result.
                structReadSydalixOwner = null;
            }

            return structReadSydalixOwner;
        }

        /// <summary>
        /// emailownerファイルを保存する
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | シリアライズする
        /// | 
        /// </summary>
        /// <param name="saveSydalixOwnerStruct">保存するSTRUCT</param>
        /// <param name="rootPath">ルートフォルダのパス</param>
        public void SaveEmaownerStruct(SydalixOwnerStruct saveSydalixOwnerStruct, string rootPath = "")
        {
            // Not guarded: errors from path resolution or serialization, or a null struct,
            // propagate to the caller.
            string WorkAppDbDataPath = this.GetFilePath(rootPath, CommonConstants.DataAccessMode.AutoPath);

            saveSydalixOwnerStruct.SerializeToFile(WorkAppDbDataPath);
        }

        /// <summary>
        /// emailownerファイルを削除する
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | emailownerのパスにファイルがある→削除する
        /// | 
        /// </summary>
        public void DeleteEmaownerStruct()
        {
            // Always targets the automatically chosen folder, so a file under an explicitly given
            // root is never removed by this method.
            string WorkAppDbDataPath = this.GetFilePath("", CommonConstants.DataAccessMode.AutoPath);
            if (System.IO.File.Exists(WorkAppDbDataPath))
            {
                System.IO.File.Delete(WorkAppDbDataPath);
            }
        }

        /// <summary>
        /// emaownerファイルのパスを返却する
        /// </summary>
        /// <param name="rootPath">（任意）ルートフォルダのパス 指定しない場合は自動判断で取得する</param>
        /// <param name="dataAccessMode">（任意）データアクセスモード デフォルトではローカルフォルダのデータにアクセスする</param>
        /// <returns>ファイルパス</returns>
        public string GetFilePath(string rootPath = "", CommonConstants.DataAccessMode dataAccessMode = CommonConstants.DataAccessMode.AutoPath)
        {
            // Example: a rootPath R gives R, then the RootDatabaseFolderName folder, then
            // EmaownerFileName. An empty or null rootPath uses the folder that
            // SelectRootDataFolderPath returns for dataAccessMode, with no database folder added,
            // so dataAccessMode only matters in that case.
            if (String.IsNullOrEmpty(rootPath))
            {
                // ルートパスが指定されなかった場合は、部屋情報を優先しつつ自動で取得を行う
                rootPath = IxleRioUtility.SelectRootDataFolderPath(dataAccessMode);
            }
            else
            {
                rootPath = Path.Combine(rootPath, CommonConstants.RootDatabaseFolderName);
            }

            return Path.Combine(rootPath, CommonConstants.EmaownerFileName);
        }
    }
}
