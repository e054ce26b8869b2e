/*
 * Holds FTP connection settings for file transfer: server name, login user and password,
 * directory, port, connection mode, server type and a PLC series. The constructor sets the
 * defaults that IsDefault later tests against, so changing one default means changing both places.
 * Clone copies every field into a new instance, and Compare checks the connection fields one at a
 * time, stopping at the first difference. GetIpAry splits the server name on dots into a fixed
 * four-slot array.
 */
using System;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 【ＦＴＰデータ】         
    /// </summary>
    [Serializable]
    public class FtpData : ICloneable
    {
        /// <summary>
        /// FTPサーバ名
        /// </summary>
        private string m_strFtpServerName;

        /// <summary>
        /// ログイン名
        /// </summary>
        private string m_strLoginUserName;

        /// <summary>
        /// ログインパスワード
        /// </summary>
        private string m_strLoginPassword;

        /// <summary>
        /// ディレクトリ
        /// </summary>
        private string m_strDirectry;

        /// <summary>
        /// [FTPサーバ仕様]   接続形式
        /// </summary>
        private FtpModeType m_ftpModeType;

        /// <summary>
        /// ポート番号:[1-65535]
        /// </summary>
        private int m_iPortNumber;

        /// <summary>
        /// [FTPサーバ仕様]   FTPサーバ種別
        /// </summary>
        private FtpServerType m_ftpServerType;

        #region プロパティ

        /// <summary>
        /// FTPサーバ名
        /// </summary>
        public string StrFtpServerName
        {
            get { return m_strFtpServerName; }
            set { m_strFtpServerName = value; }
        }

        /// <summary>
        /// ログイン名
        /// </summary>
        public string StrLoginUserName
        {
            get { return m_strLoginUserName; }
            set { m_strLoginUserName = value; }
        }

        /// <summary>
        /// ログインパスワード
        /// </summary>
        public string StrLoginPassword
        {
            get { return m_strLoginPassword; }
            set { m_strLoginPassword = value; }
        }

        /// <summary>
        /// ディレクトリ
        /// </summary>
        public string StrDirectry
        {
            get { return m_strDirectry; }
            set { m_strDirectry = value; }
        }

        /// <summary>
        /// [FTPサーバ仕様]   接続形式
        /// </summary>
        public FtpModeType FtpModeType
        {
            get { return m_ftpModeType; }
            set { m_ftpModeType = value; }
        }

        /// <summary>
        /// ポート番号
        /// </summary>
        public int IPortNumber
        {
            get { return m_iPortNumber; }
            set { m_iPortNumber = value; }
        }

        /// <summary>
        /// [FTPサーバ仕様]   FTPサーバ種別
        /// </summary>
        public FtpServerType FtpServerType
        {
            get { return m_ftpServerType; }
            set { m_ftpServerType = value; }
        }

        /// <summary>
        /// 対象PLCシリーズ
        /// </summary>
        public ProjectPLCSeriesNo PLCSeries
        {
            get { return m_plcSeries; }
            set { m_plcSeries = value; }
        }
        #endregion
        #region フィールド
        /// <summary>
        /// Defaults to ePLCSeries_NONE, and Clone copies it to the new instance.
        /// </summary>
        private ProjectPLCSeriesNo m_plcSeries = ProjectPLCSeriesNo.ePLCSeries_NONE;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FtpData()
        {
            // These values are the defaults IsDefault compares against: IP address type, port 21,
            // empty server name, user and password, directory "/" and Port mode.
            m_ftpServerType = FtpServerType.IPAddress;
            m_iPortNumber = 21;
            m_strFtpServerName = "";
            m_strLoginUserName = "";
            m_strLoginPassword = "";
            m_strDirectry = "/";
            m_ftpModeType = FtpModeType.Port;

            m_plcSeries = ProjectPLCSeriesNo.ePLCSeries_NONE;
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
            bool bReturn = false;

            //初期状態と同じならTrueを返す
            if ((m_ftpServerType == FtpServerType.IPAddress)
                && (m_iPortNumber == 21)
                && (string.IsNullOrEmpty(m_strFtpServerName))
                && (string.IsNullOrEmpty(m_strLoginUserName))
                && (string.IsNullOrEmpty(m_strLoginPassword))
                && (m_strDirectry == "/")
                && (m_ftpModeType == FtpModeType.Port)
                )
            {
                bReturn = true;
            }

            return bReturn;
        }

        /// <summary>
        /// IPアドレスを配列にして返す(ドット区切りで0～4個の文字列配列)
        /// </summary>
        /// <returns>文字列配列</returns>
        public string[] GetIpAry()
        {
            string strIp = m_strFtpServerName;
            string[] strAry = new string[4];
            for (int i = 0; i < strAry.Length; i++)
            {
                int iDotIndex = strIp.IndexOf('.');

                if (0 <= iDotIndex)
                {
                    strAry[i] = strIp.Substring(0, iDotIndex);
                    strIp = strIp.Substring(strAry[i].Length + 1);
                }
                else
                {
                    strAry[i] = strIp;
                    break;
                }
            }
            return strAry;
        }

        #region ICloneableメンバ

        /// <summary>
        /// オブジェクトのディープコピー
        /// </summary>
        /// <returns>オブジェクト</returns>
        public object Clone()
        {
            // Starts from a fresh instance and overwrites every field; all of them are value types
            // or strings, so nothing is shared with the source.
            FtpData copy = new FtpData();

            copy.IPortNumber = m_iPortNumber;
            copy.FtpServerType = m_ftpServerType;
            copy.StrFtpServerName = m_strFtpServerName;
            copy.StrLoginUserName = m_strLoginUserName;
            copy.StrLoginPassword = m_strLoginPassword;
            copy.StrDirectry = m_strDirectry;
            copy.FtpModeType = m_ftpModeType;
            copy.PLCSeries = m_plcSeries;

            return copy;
        }

        /// <summary>
        /// FTPデータを比較する
        /// </summary>
        /// <param name="src">比較元FTPデータ</param>
        /// <returns>[true]：同じ<br/>
        /// [false]：異なる</returns>
        public bool Compare(FtpData src)
        {
            // Assumes equal and turns false at the first field that differs, checking port, server
            // type, mode, directory, server name, password and user name in that order. A null src
            // counts as different, and strings compare by value.
            bool flg = true;
            if (src == null)
            {
                flg = false;
            }
            else if (src.IPortNumber != m_iPortNumber)
            {
                flg = false;
            }
            else if (src.FtpServerType != m_ftpServerType)
            {
                flg = false;
            }
            else if (src.FtpModeType != m_ftpModeType)
            {
                flg = false;
            }
            else if (src.StrDirectry != m_strDirectry)
            {
                flg = false;
            }
            else if (src.StrFtpServerName != m_strFtpServerName)
            {
                flg = false;
            }
            else if (src.StrLoginPassword != m_strLoginPassword)
            {
                flg = false;
            }
            else if (src.StrLoginUserName != m_strLoginUserName)
            {
                flg = false;
            }

            return flg;
        }

        #endregion
    }
}
