/*
 * Holds the logging type, file type, save location, target kind, target program name and a label
 * flag. The constructor picks the default file type from the current project's CPU checks, reached
 * through the DataManager singleton. Clone builds a new object through that same constructor and
 * then overwrites every field, and Compare stops at the first field that differs.
 * IsUsedProgramFileName matches a program name against the target program after normalizing both.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 収集データのタイプ設定データ
    /// </summary>
    [Serializable]
    public class LoggingTypeData : ICloneable
    {
        #region フィールド

        LoggingType _loggingType;                                   // 収集タイプ
        FileType _fileType;                                         // ファイルタイプ
        /// <summary>
        /// Assigned here and again in the constructor, so MemoryType.SDMemoryCard is the default
        /// either way.
        /// </summary>
        MemoryType _memoryType = MemoryType.SDMemoryCard;           // ファイル保存場所
        LoggingTargetType _loggingTargetType;                       // 収集対象
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        string _targetProgramName = string.Empty;                   // 収集対象プログラム
        bool _bSpecifyLabel;                                        // ラベル指定可否
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingTypeData()
        {
            _loggingType = LoggingType.Always;
            // DataManager.GetInstance() must return an instance whose ProjectData and
            // ProjectFileData are set, since they are read without null checks; Clone depends on
            // this too, because it calls this constructor.
            DataManager dataMan = DataManager.GetInstance();
            // The checks run in this order and the first match wins: IsRBaseCPU or IsM2GCPU gives
            // Unicode, otherwise IsFX5CPU gives Binary, otherwise Csv.
            if (dataMan.ProjectData.ProjectFileData.IsRBaseCPU()
                || dataMan.ProjectData.ProjectFileData.IsM2GCPU())
            {
                _fileType = FileType.Unicode;
            }
            else if (dataMan.ProjectData.ProjectFileData.IsFX5CPU())
            {
                _fileType = FileType.Binary;
            }
            else
            {
                _fileType = FileType.Csv;
            }
            _memoryType = MemoryType.SDMemoryCard;
        }

        #region プロパティ

        public LoggingType LoggingType
        {
            get { return _loggingType; }
            set { _loggingType = value; }
        }
        public FileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        public MemoryType MemoryType
        {
            get { return _memoryType; }
            set { _memoryType = value; }
        }

        public LoggingTargetType LoggingTargetType
        {
            get { return _loggingTargetType; }
            set { _loggingTargetType = value; }
        }
        public string TargetProgramName
        {
            get { return _targetProgramName; }
            set { _targetProgramName = value; }
        }
        public bool BSpecifyLabel
        {
            get { return _bSpecifyLabel; }
            set { _bSpecifyLabel = value; }
        }

        #endregion

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローンデータ</returns>
        public object Clone()
        {
            // The file type chosen by the constructor is overwritten right below, so the copy
            // keeps the source's file type even if the project's CPU checks would now give another
            // default.
            LoggingTypeData copyData = new LoggingTypeData();

            copyData.LoggingType = this._loggingType;
            copyData.FileType = this._fileType;
            copyData.MemoryType = this._memoryType;
            copyData.LoggingTargetType = this._loggingTargetType;
            copyData.TargetProgramName = this._targetProgramName;
            copyData.BSpecifyLabel = this._bSpecifyLabel;

            return copyData;
        }
        /// <summary>
        /// デバイス情報の比較
        /// </summary>
        /// <param name="src">比較するデバイス情報</param>
        /// <returns>同一ならtrue、異なるならfalse</returns>
        public bool Compare(LoggingTypeData src)
        {
            bool result = true;
            if (src == null)
            {
                result = false;
            }
            else if (src.LoggingType != this._loggingType)
            {
                result = false;
            }
            else if (src.FileType != this._fileType)
            {
                result = false;
            }
            else if (src.MemoryType != this._memoryType)
            {
                result = false;
            }
            else if (src.LoggingTargetType != this._loggingTargetType)
            {
                result = false;
            }
            else if (src.TargetProgramName != this._targetProgramName)
            {
                result = false;
            }
            else if (src.BSpecifyLabel != this._bSpecifyLabel)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 指定プログラムを使用しているか
        /// </summary>
        /// <param name="programFileName">プログラムファイル名</param>
        /// <returns>使用している場合、true。未使用の場合、false。</returns>
        public bool IsUsedProgramFileName(string programFileName)
        {
            // True only when the two names are equal after DataManager.ToUpperHalfWidthOnly is
            // applied to each.
            return (DataManager.ToUpperHalfWidthOnly(programFileName) == DataManager.ToUpperHalfWidthOnly(this._targetProgramName));
        }
    }
}
