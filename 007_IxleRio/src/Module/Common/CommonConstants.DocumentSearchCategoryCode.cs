namespace IxleRio.Module.Common
{
    public static partial class CommonConstants
    {
        /// <summary>
        /// 文書の目次（TBL_INDICES、第2階層）の分類コード（IND_FILTER）
        /// </summary>
        public enum DocumentSearchCategoryCode
        {
            /// <summary>
            /// 分類なし
            /// </summary>
            None = 0,
            /// <summary>
            /// エラーコード
            /// </summary>
            ERR = 1,
            /// <summary>
            /// センサ
            /// </summary>
            Sensor = 2,
            /// <summary>
            /// アクチュエータ
            /// </summary>
            Actuator = 3,
            /// <summary>
            /// パラメータ（CP）
            /// </summary>
            CP = 4
        }
    }
}
