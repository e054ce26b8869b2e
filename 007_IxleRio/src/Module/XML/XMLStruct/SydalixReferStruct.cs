/*
 * Maps the emarefer XML file, which has a ver string and selfpc, current and oldenv elements, and
 * provides loading, deleting and renaming of that file in the local data folder. Selfpc keeps a
 * guid and an update string. Current and oldenv carry the same attribute names, but only current
 * has non-default starting values. EmareferStructEditor has no shared instance. Each of its
 * methods resolves the same path through its private GetFilePath.
 */
using IxleRio.Module.Common;
using System;
using System.Xml.Serialization;


namespace IxleRio.Module.XML.XMLStruct
{
    [XmlRoot("emarefer")]
    public class EmareferStruct : XmlBase
    {
        [XmlAttribute("ver")]
        public string Ver { get; set; } = default;

        [XmlElement("selfpc")]
        public EmareferStruct_Selfpc emareferStruct_Selfpc { get; set; } = default;

        [XmlElement("current")]
        public EmareferStruct_Current emareferStruct_Current { get; set; } = default;

        [XmlElement("oldenv")]
        public EmareferStruct_Oldenv emareferStruct_Oldenv { get; set; } = default;
    }

    public class EmareferStruct_Selfpc
    {
        [XmlAttribute("guid")]
        public string Guid { get; set; } = default;

        [XmlAttribute("update")]
        public string Update { get; set; } = default;
    }

    public class EmareferStruct_Current
    {
        [XmlAttribute("share")]
        public bool Share { get; set; } = default;

        /// <summary>
        /// Local, Sync, Path, Database and Copydata have initial values. A fresh object gets these
        /// values, and they also remain when a read file leaves those attributes out. Share, Append
        /// and Delete start false, and Overwrite starts null.
        /// </summary>
        [XmlAttribute("local")]
        public string Local { get; set; } = @"C:\";

        [XmlAttribute("path")]
        public string Path { get; set; } = "";

        [XmlAttribute("sync")]
        public long Sync { get; set; } = 60;

        [XmlAttribute("database")]
        public string Database { get; set; } = "";

        [XmlAttribute("append")]
        public bool Append { get; set; } = false;

        [XmlAttribute("delete")]
        public bool Delete { get; set; } = false;

        [XmlAttribute("overwrite")]
        public string Overwrite { get; set; } = default;

        [XmlAttribute("copydata")]
        public string Copydata { get; set; } = "";
    }

    public class EmareferStruct_Oldenv
    {
        /// <summary>
        /// Unlike current, every oldenv field starts at its type's default value, and share is a
        /// string here instead of a bool.
        /// </summary>
        [XmlAttribute("local")]
        public string Local { get; set; } = default;

        [XmlAttribute("share")]
        public string Share { get; set; } = default;

        [XmlAttribute("path")]
        public string Path { get; set; } = default;

        [XmlAttribute("sync")]
        public long Sync { get; set; } = default;

        [XmlAttribute("database")]
        public string Database { get; set; } = default;

        [XmlAttribute("append")]
        public bool Append { get; set; } = default;

        [XmlAttribute("delete")]
        public bool Delete { get; set; } = default;

        [XmlAttribute("overwrite")]
        public string Overwrite { get; set; } = default;

        [XmlAttribute("copydata")]
        public string Copydata { get; set; } = default;
    }

    public class EmareferStructEditor
    {
        /// <summary>
        /// emareferファイルを読み込む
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
        /// <returns></returns>
        public EmareferStruct LoadEmareferStruct()
        {
            // Only serves as the receiver for DeserializeFromFile. A missing file or any throw
            // during deserialization returns null.
            var structReadSydalixOwner = new EmareferStruct();

            string WorkAppDbDataPath = this.GetFilePath();
            try
            {
                if (System.IO.File.Exists(WorkAppDbDataPath))
                {
                    structReadSydalixOwner = (EmareferStruct)structReadSydalixOwner.DeserializeFromFile(WorkAppDbDataPath);
                }
                else
                {
                    structReadSydalixOwner = null;
                }
            }
            catch
            {
                structReadSydalixOwner = null;
            }

            return structReadSydalixOwner;
        }

        /// <summary>
        /// emareferファイルを削除する
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | パスを作成する
        /// | emareferファイルがある場合→削除する
        /// | 
        /// </summary>
        public void DeleteEmareferFile()
        {
            string WorkAppDbDataPath = this.GetFilePath();
            // Does nothing when the file is absent.
            if (System.IO.File.Exists(WorkAppDbDataPath))
            {
                System.IO.File.Delete(WorkAppDbDataPath);
            }
        }

        /// <summary>
        /// emareferファイルの名前を変える
        /// | 
        /// | </br><strong>＝＝＝処理＝＝＝</strong></br>
        /// | 以前のものに、揃えたい↑（連続で作業データから参照データに変えた場合、同じ日時のファイル名を付けられないので、ファイル名を変更できないエラーが出る対策）
        /// | 
        /// </summary>
        public void RenameEmareferFile()
        {
            string WorkAppDbDataPath = this.GetFilePath();

            // A 17-digit timestamp down to milliseconds. It is taken before the existence check,
            // so the name is built even when nothing is moved.
            string emareferStructRenameFileDate = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            // The renamed file goes into LocalDataFolderPath beside the live file, named emarefer_
            // followed by the timestamp and .xml.
            string emareferStructRenameFilePath = System.IO.Path.Combine(CommonConstants.LocalDataFolderPath, "emarefer_" + emareferStructRenameFileDate + ".xml");
            if (System.IO.File.Exists(WorkAppDbDataPath))
            {
                // File.Move throws if the target name already exists or the move fails, and
                // nothing here catches it. After a move, LoadEmareferStruct returns null because
                // no file is left at the live path.
                System.IO.File.Move(WorkAppDbDataPath, emareferStructRenameFilePath);
            }
        }

        /// <summary>
        /// emareferファイルのパスを返却する
        /// </summary>
        /// <returns>ファイルパス</returns>
        private string GetFilePath()
        {
            // Joins LocalDataFolderPath and EmareferFileName. Unlike the emaowner editor, there is
            // no root parameter.
            return System.IO.Path.Combine(CommonConstants.LocalDataFolderPath, CommonConstants.EmareferFileName);
        }
    }
}
