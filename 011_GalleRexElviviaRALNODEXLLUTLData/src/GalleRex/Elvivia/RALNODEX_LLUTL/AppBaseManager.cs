/*
 * Keeps one shared AppBaseManager, made on the first GetInstance call, that holds the host-set
 * flag for whether FB labels can be used.
 */
namespace GalleRex.Elvivia.RALNODEX_LLUTL
{
    /// <summary>
    /// アプリケーション基本管理クラス
    /// </summary>
    public class AppBaseManager
    {
        /// <summary>シングルトンのインスタンス</summary>
        private static AppBaseManager m_instance = null;

        /// <summary>コンストラクタ</summary>
        protected AppBaseManager()
        {
        }

        /// <summary>シングルトンのインスタンスを取得する</summary>
        /// <returns>インスタンス</returns>
        public static AppBaseManager GetInstance()
        {
            // Later calls return the same object, so a flag that the host sets once is seen by
            // every caller.
            if (m_instance == null)
            {
                m_instance = new AppBaseManager();
            }
            return m_instance;
        }

        /// <summary>
        /// FBラベルを使用できるか否か(ホストアプリケーションが設定する)
        /// </summary>
        public bool CanUseFBLabel { get; set; }
    }
}
