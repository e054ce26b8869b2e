namespace IxleRio.Module.Documents
{
    public class DocumentListItem
    {
        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 表示用テキスト
        /// </summary>
        public string Display { get; set; }

        /// <summary>
        /// 文書番号
        /// </summary>
        public string DocNumber { get; set; }

        /// <summary>
        /// 文書バージョン
        /// </summary>
        public string DocVersion { get; set; }

        /// <summary>
        /// 区分情報(表示用文字列)
        /// </summary>
        public string Lang { get; set; }

        /// <summary>
        /// 区分情報(BLV言語ID)
        /// </summary>
        public long LangId { get; set; }

        /// <summary>
        /// 文書名
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 部門
        /// </summary>
        public string Book { get; set; }

        /// <summary>
        /// 文書分類
        /// </summary>
        public long DocClass { get; set; }
    }
}
