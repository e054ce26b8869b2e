/*
 * Defines one node of the bookmark tree that XmlSerializer reads and writes. The properties map to
 * attributes of an "item" element, and the Item list holds child "item" elements, so folders can
 * nest to any depth. Every attribute is kept as a string, including the time and the Fdr kind;
 * BookmarkStruct compares Fdr against the enum's integer value turned to text. The two NewStruct
 * methods are instance methods that never use the instance they are called on. Each returns a
 * fresh node stamped with this machine, this user, a new iid and the current time.
 */
using IxleRio.Module.Common;
using IxleRio.Module.DataShare;
using IxleRio.Module.DataSync;
using IxleRio.Module.FilesAndDirectories;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;


namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// 切出しファイル管理データアイテム構造体(深さを表現できる再帰構造体)
    /// </summary>
    public class BookmarkItem
    {
        /// <summary>
        /// 【AttributeProperty】検索対象保存対象のバイナリファイルリストを取得／設定する
        /// </summary>
        [XmlElement("item")]
        public List<BookmarkItem> Item { get; set; }

        /// <summary>
        /// 【AttributeProperty】検索対象保存対象のバイナリファイルアイテム情報を取得／設定する
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// 【AttributeProperty】ホスト名を取得／設定する
        /// </summary>
        [XmlAttribute("host")]
        public string Host { get; set; }

        ///<summary>
        /// 【AttributeProperty】ユーザー名を取得／設定する
        /// </summary>
        [XmlAttribute("user")]
        public string User { get; set; }

        /// <summary>
        /// 【AttributeProperty】アイテムIDを取得／設定する
        /// </summary>
        [XmlAttribute("iid")]
        public string Iid { get; set; }

        /// <summary>
        /// 【AttributeProperty】日時情報を取得／設定する
        /// </summary>
        [XmlAttribute("time")]
        public string Time { get; set; }

        /// <summary>
        /// 【AttributeProperty】データ情報を取得／設定する
        /// </summary>
        [XmlAttribute("data")]
        public string Data { get; set; }

        /// <summary>
        /// 【AttributeProperty】言語情報を取得／設定する
        /// </summary>
        [XmlAttribute("lang")]
        public string Lang { get; set; }

        /// <summary>
        /// 【AttributeProperty】ディレクトリ表示／ファイル表示を設定し取得する
        /// </summary>
        [XmlAttribute("fdr")]
        public string Fdr { get; set; }

        /// <summary>
        /// 【AttributeProperty】セグメントIDを取得／設定する
        /// </summary>
        [XmlAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// 【AttributeProperty】ファイル名を取得／設定する
        /// </summary>
        [XmlAttribute("file")]
        public string File { get; set; }

        /// <summary>
        /// <see cref="BookmarkItem"/>を新規構造作成する
        /// </summary>
        /// <param name="name">検索対象保存対象バイナリアイテムに入れる名称</param>
        /// <param name="langId">言語ID</param>
        /// <param name="fdr">項目のフォルダ(showBinaryItem/hideBinaryItem)</param>
        /// <param name="id">検索対象保存対象バイナリアイテムに入れるセグメントID</param>
        /// <param name="file">検索対象保存対象バイナリアイテムに入れる相対ファイルパス名</param>
        /// <returns><see cref="BookmarkItem"/>の新規構造</returns>
        public BookmarkItem NewStruct(string name, CommonConst.EnumLanguageId langId, CommonConstants.Fdr fdr, string id, string file)
        {
            // Each call gives a distinct Iid, "BM-" followed by a hyphenated 36-character GUID,
            // which is the key every search in BookmarkStruct matches on. Time is the Unix time in
            // seconds as text, Fdr is the enum's integer value as text, and Data starts empty.
            // Item is not set, so the new node has a null child list until something adds one.
            return new BookmarkItem
            {
                Name = name,
                Host = System.Environment.MachineName,
                User = System.Environment.UserName,
                Iid = "BM-" + Guid.NewGuid().ToString("D"),
                Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString(),
                Data = "",
                Lang = IxleRioUtility.ConvertLanguageCode(langId),
                Fdr = ((int)fdr).ToString(),
                Id = id,
                File = file
            };
        }

        /// <summary>
        /// <see cref="BookmarkItem"/>を新規構造作成する
        /// </summary>
        /// <returns><see cref="BookmarkItem"/>の新規構造</returns>
        public BookmarkItem NewStruct()
        {
            // In this blank variant only the identity fields (host, user, iid and time) are
            // filled, and every other attribute is an empty string. An empty Fdr matches neither
            // the folder value nor the data value, so such a node is counted only under ALL and no
            // file is deleted for it.
            return new BookmarkItem
            {
                Name = "",
                Host = System.Environment.MachineName,
                User = System.Environment.UserName,
                Iid = "BM-" + Guid.NewGuid().ToString("D"),
                Time = IxleRioUtility.GetUnixTimeNow(CommonConstants.TimeScale.Seconds).ToString(),
                Data = "",
                Lang = "",
                Fdr = "",
                Id = "",
                File = ""
            };
        }
    }
}
