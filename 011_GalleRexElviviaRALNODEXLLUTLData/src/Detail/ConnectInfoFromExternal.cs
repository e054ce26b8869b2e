/*
 * Holds connection details handed in from outside before connecting to a simulator: a connection
 * string, a retry count, a multi-CPU value and a project path. Each setter stores the value only
 * when it differs, which gives the same result as a plain assignment. CheckDataExists reports
 * whether the received data is complete before it is used.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// シミュレータへ接続する際の情報
    /// GX Works3から取得したプロジェクト情報を保持するクラス
    /// </summary>
    public class ConnectInfoFromExternal
    {
        #region プロパティ
        /// <summary>
        /// 通信設定
        /// </summary>
        public string ConnectInfo
        {
            set
            {
                // String != compares contents, so assigning an equal string leaves the stored
                // reference unchanged.
                if (value != this._strConnectInfo)
                {
                    this._strConnectInfo = value;
                }
            }
            get
            {
                return this._strConnectInfo;
            }
        }

        /// <summary>
        /// 応答監視タイマ値
        /// </summary>
        public int RetryCount
        {
            set
            {
                if (value != this._iRetryCount)
                {
                    this._iRetryCount = value;
                }
            }
            get
            {
                return this._iRetryCount;
            }
        }

        /// <summary>
        /// マルチCPU情報
        /// </summary>
        public int MultiCpuInfo
        {
            set
            {
                if (value != this._iMultiCpuInfo)
                {
                    this._iMultiCpuInfo = value;
                }
            }
            get
            {
                return this._iMultiCpuInfo;
            }
        }

        /// <summary>
        /// GX Works3プロジェクトのパス
        /// </summary>
        public string GXW3ProjectPath
        {
            set
            {
                if (value != this._strGXW3ProjectPath)
                {
                    this._strGXW3ProjectPath = value;
                }
            }
            get
            {
                return this._strGXW3ProjectPath;
            }
        }
        #endregion


        #region フィールド

        /// <summary>
        /// 通信設定
        /// </summary>
        private string _strConnectInfo = string.Empty;

        /// <summary>
        /// 応答監視タイマ値
        /// </summary>
        private int _iRetryCount;

        /// <summary>
        /// マルチCPU情報
        /// </summary>
        private int _iMultiCpuInfo;

        /// <summary>
        /// GX Works3プロジェクトのパス
        /// </summary>
        private string _strGXW3ProjectPath = string.Empty;
        #endregion

        /// <summary>
        /// 受理データチェック
        /// </summary>
        /// <returns>受理したデータに欠損がある場合はfalse</returns>
        public bool CheckDataExists()
        {
            // An int's ToString always yields at least one digit, so the two numeric checks never
            // fail. Only a null or empty connection string makes this return false. The project
            // path is not part of the check.
            if ( string.IsNullOrEmpty(this._strConnectInfo) ||
                string.IsNullOrEmpty(this._iRetryCount.ToString()) || 
                string.IsNullOrEmpty(this._iMultiCpuInfo.ToString()) )
            {
                return false;
            }

            return true;
        }
    }
}
