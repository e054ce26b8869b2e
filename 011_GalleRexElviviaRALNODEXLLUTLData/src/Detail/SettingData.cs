/*
 * Holds a whole settings set: system settings, an array of logging settings in which null slots
 * are unused, a comment and a public PLC series field. The constructor sizes the array by the
 * series and fills the comment from resources. StrSettingCount turns the number of non-null slots
 * into status bar text. Clone copies the system settings and each logging setting through their
 * own Clone methods.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Properties;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 設定データクラス
    /// </summary>
    [Serializable]
    public class SettingData : ICloneable
    {
        #region フィールド

        // 情報データの型
        SystemSettingData _systemSettingData;
        LoggingSettingData[] _loggingSettingDataArray;
        string _strComment;
        /// <summary>
        /// Public field rather than a property; the constructor reads it when sizing the array, and
        /// Clone copies it after construction.
        /// </summary>
        public ProjectPLCSeriesNo projectPLCSeriesNo;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingData()
        {
            this._systemSettingData = new SystemSettingData();
            // Nothing in the constructor assigns projectPLCSeriesNo before this line, so the size
            // follows the value the field holds at that moment; ePLCSeries_FX5CPU gives 4 slots
            // and any other value gives 10.
            this._loggingSettingDataArray = new LoggingSettingData[LoggingSettingMaxCount(projectPLCSeriesNo)];
            this._strComment = string.Format(Resources.ProjectControlTxtCommentDefault);
        }

        #region プロパティ

        public SystemSettingData SystemSettingData
        {
            get { return this._systemSettingData; }
            set { this._systemSettingData = value; }
        }
        public LoggingSettingData[] LoggingSettingDataArray
        {
            get { return this._loggingSettingDataArray; }
            set { this._loggingSettingDataArray = value; }
        }
        public string StrComment
        {
            get { return this._strComment; }
            set { this._strComment = value; }
        }

        public string StrSettingCount
        {
            get
            {
                int count = 0;
                // Null slots are skipped, so with 10 slots and 3 filled the value passed to the
                // format is 3.
                foreach (LoggingSettingData curLoggingSetting in this._loggingSettingDataArray)
                {
                    if (curLoggingSetting == null) { continue; }
                    count++;
                }
                return string.Format(Resources.StatusBarSettingCountFormat, count);
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Only ePLCSeries_FX5CPU is singled out; every other series gets 10.
        /// </summary>
        private int LoggingSettingMaxCount(ProjectPLCSeriesNo projectPLCSeriesNo)
        {
            if (projectPLCSeriesNo == ProjectPLCSeriesNo.ePLCSeries_FX5CPU) { return 4; }
            return 10;
        }
        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローンデータ</returns>
        public object Clone()
        {
            SettingData newSettingData = new SettingData();

            // 各フィールド
            if (this._systemSettingData != null)
            {
                newSettingData.SystemSettingData = (SystemSettingData)this._systemSettingData.Clone();
            }
            else
            {
                newSettingData.SystemSettingData = null;
            }
            // The array made by the constructor is replaced by one of the source's length, so the
            // copy keeps the source's slot count no matter what projectPLCSeriesNo held during
            // construction; reading Length requires a non-null source array.
            newSettingData.LoggingSettingDataArray = new LoggingSettingData[this._loggingSettingDataArray.Length];
            for (int i = 0; i < this._loggingSettingDataArray.Length; i++)
            {
                if (this._loggingSettingDataArray[i] != null)
                {
                    newSettingData.LoggingSettingDataArray[i] = (LoggingSettingData)this._loggingSettingDataArray[i].Clone();
                }
                else
                {
                    newSettingData.LoggingSettingDataArray[i] = null;
                }
            }
            newSettingData.StrComment = this._strComment;
            // Copied after construction, so it has no effect on the copy's array size.
            newSettingData.projectPLCSeriesNo = this.projectPLCSeriesNo;

            return newSettingData;
        }

        #endregion
    }
}
