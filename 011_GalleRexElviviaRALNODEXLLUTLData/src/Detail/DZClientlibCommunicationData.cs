/*
 * Gathers the per-slot logging settings, plus buffer and auto-logging flags, that are exchanged
 * with the client library. Every per-slot array is sized by the maximum logging-setting count read
 * from the DataManager singleton's project data, so that project data must be available before an
 * instance is created. Index i of each array describes the same logging slot. IsSettingEnable sums
 * up whether anything is switched on.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// DZClientlib通信用データ
    /// </summary>
    public class DZClientlibCommunicationData
    {
        #region 変数名
        /// <summary>
        /// 停止負荷のドライブ番号
        /// </summary>
        public PLCDriveNo DriveNo;
        /// <summary>
        /// バッファ有効
        /// </summary>
        public bool isBuffer;
        /// <summary>
        /// 自動ロギング開始設定
        /// </summary>
        public bool isAutoLogging;
        /// <summary>
        /// ロギング設定ファイル番号
        /// </summary>
        public int[] loggingSettingFileNum;
        /// <summary>
        /// ロギング設定
        /// </summary>
        public bool[] isLoggingSetting;
        /// <summary>
        /// ロギング設定（ファイル名）
        /// </summary>
        public string[] loggingSettingFilename;
        /// <summary>
        /// ロギング設定（保存名）
        /// </summary>
        public string[] loggingSettingSaveName;
        /// <summary>
        /// ロギング設定（種別）
        /// </summary>
        public string[] loggingSettingKind;
        /// <summary>
        /// ロギング動作中は設定変更できません
        /// </summary>
        public string[] loggingOperationError;
        /// <summary>
        /// エラー内容
        /// </summary>
        public string[] ErrorCode;
        /// <summary>
        /// バッファ容量データ
        /// </summary>
        public BufferCapacityData[] m_bufferCapacityDataArray = new BufferCapacityData[Data.Common.DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount()];
        /// <summary>
        /// ロギング設定データ
        /// </summary>
        public LoggingSettingData[] m_LoggingSettingData = new LoggingSettingData[Data.Common.DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount()];
        /// <summary>
        /// 自動開始設定データ
        /// </summary>
        public AutoStartData m_AutoStartData;
        /// <summary>
        /// 自動開始の設定が有効かどうか
        /// </summary>
        public bool isAutoLoggingEnable;
        /// <summary>
        /// ロギング設定のデータ送信先設定が有効かどうか
        /// </summary>
        public bool[] isLoggingFtpSettingEnable;
        /// <summary>
        /// 設定対象メモリ種別
        /// </summary>
        public Common.MemoryType[] loggingMemoryType;
        /// <summary>
        /// 設定有効
        /// </summary>
        public bool IsSettingEnable
        {
            get 
            {
                // True when buffering or auto-logging is on, or when any slot's logging flag is
                // set. The loop stops at the first true slot and is skipped entirely once one of
                // the first two flags is true.
                bool retval = isBuffer || isAutoLogging;
                if (!retval)
                {
                    foreach (bool b in isLoggingSetting)
                    {
                        if (b)
                        {
                            retval = true;
                            break;
                        }
                    }
                }

                return retval;
            }
        }
        #endregion

        /// <summary>
        /// DZClientlib通信用データ
        /// </summary>
        public DZClientlibCommunicationData()
        {
            // The field initializers for the two object arrays have already run before this body,
            // each calling the singleton for the same count.
            DriveNo = PLCDriveNo.eSTANDARD_ROM;
            // The count is read once here; if it is zero, every array is empty and the loop does
            // nothing.
            int maxcount = Data.Common.DataManager.GetInstance().ProjectData.ProjectFileData.GetLogginSettingMaxCount();
            this.loggingSettingFileNum = new int[maxcount];
            this.isLoggingSetting = new bool[maxcount];
            this.loggingSettingFilename = new string[maxcount];
            this.loggingSettingSaveName = new string[maxcount];
            this.loggingSettingKind = new string[maxcount];
            this.loggingOperationError = new string[maxcount];
            this.ErrorCode = new string[maxcount];
            this.isAutoLoggingEnable = false;
            this.isLoggingFtpSettingEnable = new bool[maxcount];
            this.loggingMemoryType = new Data.Common.MemoryType[maxcount];
            // Each slot starts off with empty strings, file number 0 and SD memory card as its
            // memory type. The buffer capacity and logging setting objects stay null until
            // assigned, and m_AutoStartData is not set here.
            for (int i = 0; i < maxcount; i++)
            {
                loggingSettingFileNum[i] = 0;
                isLoggingSetting[i] = false;
                loggingSettingFilename[i] = String.Empty;
                loggingSettingSaveName[i] = String.Empty;
                loggingSettingKind[i] = String.Empty;
                loggingOperationError[i] = String.Empty;
                ErrorCode[i] = String.Empty;
                isLoggingFtpSettingEnable[i] = false;
                loggingMemoryType[i] = Data.Common.MemoryType.SDMemoryCard;
                m_bufferCapacityDataArray[i] = null;
                m_LoggingSettingData[i] = null;
            }
        }
    }
}
