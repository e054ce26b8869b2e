/*
 * Holds the settings for forwarding logging files: whether to transfer on update, a timeout, a
 * retry count, an FTP server setting, directory matching, deletion of old generations and an
 * extension byte for transfer without an FTP server. The default retry count depends on the CPU
 * type of the project currently held by the DataManager singleton. Both the constructor and
 * IsDefault read it, so a value can stop counting as default after the project changes. Compare
 * checks the scalar fields first and then hands off to FtpData.Compare.
 * ExtendLoggingForwardSetting carries only the extension byte.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;


namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 【ファイル転送設定】
    /// </summary>
    [Serializable]
    public class LoggingForwardSetting : ICloneable
    {
        /// <summary>
        /// データ更新時に転送するか否か
        /// </summary>
        private bool m_bTransferEnable;

        /// <summary>
        /// FTPサーバとの接続タイムアウト値
        /// </summary>
        private int m_iTimeOut;

        /// <summary>
        /// 自動リトライ回数
        /// </summary>
        private int m_iRetryTime;

        /// <summary>
        ///  ファイル転送の拡張(FTPサーバを使わない)設定
        /// </summary>
        private byte m_bExtendForwardSetting;

        /// <summary>
        /// FTP
        /// </summary>
        private FtpData m_FtpSetting;

        /// <summary>
        /// [FTPサーバ仕様]   FTPサーバ内ディレクトリ構成一致
        /// </summary>
        private bool m_bMatchDirectoryConfigurationEnable;

        /// <summary>
        /// 指定した世代を超えるログファイルの削除
        /// </summary>
        private bool m_bDeleteFileEnable;

        #region プロパティ

        /// <summary>
        /// 転送を有効とするかを取得／設定します
        /// </summary>
        public bool BTransferEnable
        {
            get { return m_bTransferEnable; }

            set { m_bTransferEnable = value; }
        }

        /// <summary>
        /// タイムアウト値を取得／設定します
        /// </summary>
        public int ITimeOut
        {
            get { return m_iTimeOut; }

            set { m_iTimeOut = value; }
        }

        /// <summary>
        /// リトライ回数を取得／設定します
        /// </summary>
        public int IRetryTime
        {
            get { return m_iRetryTime; }

            set { m_iRetryTime = value; }
        }

        /// <summary>
        /// FTPデータを取得／設定します
        /// </summary>
        public FtpData FtpSetting
        {
            get { return m_FtpSetting; }

            set { m_FtpSetting = value; }
        }

        /// <summary>
        /// ファイル転送の拡張(FTPサーバを使わない)設定を取得／設定します
        /// </summary>
        public byte BExtendForwardSetting
        {
            get { return m_bExtendForwardSetting; }

            set { m_bExtendForwardSetting = value; }
        }

        /// <summary>
        /// [FTPサーバ仕様]   FTPサーバ内ディレクトリ構成一致
        /// </summary>
        public bool BMatchDirectoryConfigurationEnable
        {
            get { return m_bMatchDirectoryConfigurationEnable; }

            set { m_bMatchDirectoryConfigurationEnable = value; }
        }

        /// <summary>
        /// 指定した世代を超えるログファイルの削除
        /// </summary>
        public bool BDeleteFileEnable
        {
            get { return m_bDeleteFileEnable; }

            set { m_bDeleteFileEnable = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingForwardSetting()
        {
            m_bTransferEnable = false;
            m_iTimeOut = 10;

            // Reads the current project through the DataManager singleton, so constructing this
            // object, including through Clone, needs that singleton and its project data to be in
            // place.
            ProjectFileData projectFileData = DataManager.GetInstance().ProjectData.ProjectFileData;

            // R base CPU and FX5 CPU projects default to 1 retry, and all other projects to 30.
            m_iRetryTime = projectFileData.IsRBaseCPU() || projectFileData.IsFX5CPU() ? 1 : 30;
            m_FtpSetting = new FtpData();
            m_bMatchDirectoryConfigurationEnable = true;
            m_bDeleteFileEnable = false;
            m_bExtendForwardSetting = 0;
        }

        /// <summary>
        /// 初期状態と等しいかどうか
        /// </summary>
        /// <returns>
        /// [true]：初期状態と等しい<br/>
        /// [false]：初期状態と等しくない
        /// </returns>
        public bool IsDefault()
        {
            ProjectFileData projectFileData = DataManager.GetInstance().ProjectData.ProjectFileData;
            // Recomputes the default retry count from the project loaded now, not the one present
            // at construction. A count of 30 set under another CPU is therefore not default once
            // an FX5 CPU project is loaded.
            bool retryTimeDefault = projectFileData.IsRBaseCPU() || projectFileData.IsFX5CPU() ? m_iRetryTime == 1 : m_iRetryTime == 30;

            bool bReturn = false;

            //初期状態と同じならTrueを返す
            if (!m_bTransferEnable
                && (m_iTimeOut == 10))
            {
                if (retryTimeDefault
                    && m_bMatchDirectoryConfigurationEnable
                    && !m_bDeleteFileEnable
                    && m_FtpSetting.IsDefault()
                   )
                {
                    bReturn = true;
                }
            }

            return bReturn;
        }

        #region ICloneableメンバ

        /// <summary>
        /// オブジェクトのディープコピー
        /// </summary>
        public object Clone()
        {
            // The new LoggingForwardSetting builds its own FtpData and reads the DataManager, and
            // then every field is overwritten. The FTP setting is cloned so the copy can be edited
            // independently.
            LoggingForwardSetting copy = new LoggingForwardSetting();

            copy.BTransferEnable = m_bTransferEnable;
            copy.ITimeOut = m_iTimeOut;
            copy.IRetryTime = m_iRetryTime;
            copy.FtpSetting = (FtpData)m_FtpSetting.Clone();
            copy.BMatchDirectoryConfigurationEnable = m_bMatchDirectoryConfigurationEnable;
            copy.BDeleteFileEnable = m_bDeleteFileEnable;
            copy.BExtendForwardSetting = m_bExtendForwardSetting;

            return copy;
        }

        public bool Compare(LoggingForwardSetting src)
        {
            // Checks the transfer flag, retry count, timeout, directory matching, deletion and
            // extension byte in that order, stopping at the first difference. Only when all of
            // these match does the result come from FtpData.Compare, which treats a null FTP
            // setting in src as different.
            bool flg = true;

            if (src == null)
            {
                flg = false;
            }
            else if (src.BTransferEnable != m_bTransferEnable)
            {
                flg = false;
            }
            else if (src.IRetryTime != m_iRetryTime)
            {
                flg = false;
            }
            else if (src.ITimeOut != m_iTimeOut)
            {
                flg = false;
            }
            else if (src.BMatchDirectoryConfigurationEnable != m_bMatchDirectoryConfigurationEnable)
            {
                flg = false;
            }
            else if (src.BDeleteFileEnable != m_bDeleteFileEnable)
            {
                flg = false;
            }
            else if (src.BExtendForwardSetting != m_bExtendForwardSetting)
            {
                flg = false;
            }
            else
            {
                flg = m_FtpSetting.Compare(src.FtpSetting);
            }

            return flg;
        }

        #endregion
    }

    /// <summary>
    /// 【ファイル転送設定】
    /// </summary>
    [Serializable]
    public class ExtendLoggingForwardSetting : ICloneable
    {
        /// <summary>
        /// Extension setting for forwarding without an FTP server; it starts at 0, and Clone copies
        /// it as a plain byte.
        /// </summary>
        private byte m_bExtendForwardSetting;

        /// <summary>
        /// ファイル転送の拡張(FTPサーバを使わない)設定を取得／設定します
        /// </summary>
        public byte BExtendForwardSetting
        {
            get { return m_bExtendForwardSetting; }

            set { m_bExtendForwardSetting = value; }
        }

        public ExtendLoggingForwardSetting()
        {
            m_bExtendForwardSetting = 0;
        }

        #region ICloneableメンバ

        public object Clone()
        {
            ExtendLoggingForwardSetting copy = new ExtendLoggingForwardSetting();

            copy.BExtendForwardSetting = m_bExtendForwardSetting;

            return copy;
        }

        #endregion
    }
}
