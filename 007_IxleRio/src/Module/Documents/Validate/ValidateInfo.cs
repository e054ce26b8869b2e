namespace IxleRio.Module.Documents.Validate {
    public class ValidateInfo {
        /// <summary>
        /// ドキュメント番号を取得または設定
        /// </summary>
        public string DocumentNumber { get; set; } = string.Empty;

        /// <summary>
        /// ドキュメントタイトルを取得または設定
        /// </summary>
        public string DocumentTitle { get; set; } = string.Empty;

        /// <summary>
        /// 進捗バーの進捗位置を取得または設定
        /// </summary>
        public int ProgressValue { get; set; }

        /// <summary>
        /// ドキュメントの全検証項目数
        /// </summary>
        public int TotalCheckCount { get; set; }

        /// <summary>
        /// 検証完了したドキュメントの検証項目数
        /// </summary>
        public int CheckedCount { get; set; }
    }
}
