using IxleRio.Module.Common;
using IxleRio.Module.Documents;

namespace IxleRio.Module.DataSync
{
    /// <summary>
    /// 同期結果
    /// </summary>
    public class SyncResult
    {
        /// <summary>
        /// 同期結果ステータス
        /// </summary>
        public CommonConstants.SyncResultStatus SyncResultStatus;

        /// <summary>
        /// お気に入りコピー結果
        /// </summary>
        public CommonConstants.SyncDataCopyResult BookmarkCopyResult;

        /// <summary>
        /// チェックリストコピー結果
        /// </summary>
        public CommonConstants.SyncDataCopyResult ChklistCopyResult;

        /// <summary>
        /// メモコピー結果
        /// </summary>
        public CommonConstants.SyncDataCopyResult MemoCopyResult;

        /// <summary>
        /// あいまい検索DBコピー結果
        /// </summary>
        public CommonConstants.SyncDataCopyResult FuzzyCopyResult;

        /// <summary>
        /// 文書DBコピー結果
        /// </summary>
        public CommonConstants.SyncDataCopyResult DocumentCopyResult;

        /// <summary>
        /// 文書DBの差分データ
        /// </summary>
        public DocumentDBDifferenceResult DocumentSyncResult;
    }
}
