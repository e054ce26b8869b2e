/*
 * Holds the settings for data-logging CSV output. These cover which columns and headers are
 * written (date, trigger marker, index, collection interval, program name, step number, device and
 * program comments, file comment, logging settings) and the strings and drives those options use.
 * The constructor takes the program-name and step defaults from the current project through the
 * DataManager singleton, so a project must be loaded before any instance is created, including
 * inside Clone. Clone and Compare both cover all seventeen fields.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// データロギング情報CSVデータクラスです。
    /// </summary>
    [Serializable]
    public class LoggingCsvData : ICloneable
    {
        #region メンバ変数

        /// <summary>
        /// 日時情報を出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bDateOutput;

        /// <summary>
        /// 日時の出力形式のメンバ変数です。
        /// </summary>
        private string _strDateFormat;

        /// <summary>
        /// トリガ発生情報を出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bTriggerOutput;

        /// <summary>
        /// トリガ発生を示す出力文字列のメンバ変数です。
        /// </summary>
        private string _strTriggerOccurrence;

        /// <summary>
        /// データインデックスを出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bIndexOutput;

        /// <summary>
        /// データ収集間隔を出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bDataCollectionIntervalOutput;

        /// <summary>
        /// プログラム名を出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bProgramNameOutput;

        /// <summary>
        /// ステップ番号を出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bStepNoOutput;

        /// <summary>
        /// デバイスコメントを出力するのフラグのメンバ変数です。
        /// </summary>
        private bool _bDeviceCommentOutput;

        /// <summary>
        /// コメントファイルが格納されているドライブのメンバ変数です。
        /// </summary>
        private DeviceCommentDriveNo _deviceCommentDriveNo;

        /// <summary>
        /// コメントファイル名のメンバ変数です。
        /// </summary>
        private string _strDeviceCommentFileName;

        /// <summary>
        /// ファイルヘッダコメントのフラグのメンバ変数です。
        /// </summary>
        private bool _bFileCommentOutput;

        /// <summary>
        /// ファイルヘッダコメントのメンバ変数です。
        /// </summary>
        private string _strFileComment;

        /// <summary>
        /// ロギングデータ設定情報のフラグのメンバ変数です。
        /// </summary>
        private bool _bLoggingSettingOutput;

        /// <summary>
        /// デバイスコメントデータ登録数のメンバ変数です。
        /// </summary>
        private int _iDeviceCommentNumber;

        /// <summary>
        /// プログラムコメント出力情報のフラグのメンバ変数です。
        /// </summary>
        private bool _bProgramDeviceCommentOutput;

        /// <summary>
        /// プログラムコメント出力元プログラムが格納されているドライブのメンバ変数です。
        /// </summary>
        private DeviceCommentDriveNo _programDeviceCommentDriveNo;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Sets the defaults. Most output options are on, comment outputs are off, and both comment
        /// drives point at the memory card.
        /// </summary>
        public LoggingCsvData()
        {
            _bDateOutput = true;
            // The default date format is stored as a plain pattern string; none of these members
            // parse or check it.
            _strDateFormat = "YYYY/MM/DD hh:mm:ss.sss";

            _bTriggerOutput = true;
            // An asterisk is the default text used to mark a trigger occurrence.
            _strTriggerOccurrence = "*";

            _bIndexOutput = true;
            _bDataCollectionIntervalOutput = true;
            // For an FX5CPU project the program-name and step-number columns default to off; for
            // all other projects they default to on.
            if (DataManager.GetInstance().ProjectData.ProjectFileData.IsFX5CPU())
            {
                _bProgramNameOutput = false;
                _bStepNoOutput = false;
            }
            else
            {
                _bProgramNameOutput = true;
                _bStepNoOutput = true;
            }

            _bDeviceCommentOutput = false;
            _deviceCommentDriveNo = DeviceCommentDriveNo.MemoryCard;
            // "COMMENT" is the default device comment file name, and the drive is set on the
            // previous line.
            _strDeviceCommentFileName = "COMMENT";            

            _bFileCommentOutput = true;
            // The file header comment is enabled by default but its text starts empty.
            _strFileComment = string.Empty;
            _bLoggingSettingOutput = false;
            // The default comment count comes from a resource string read as base 10.
            // Convert.ToInt32 throws if that string is not a decimal integer.
            _iDeviceCommentNumber = Convert.ToInt32(Properties.Resources.DEVICECOMMENT_NUMBER_DEFAULT, 10);
            _bProgramDeviceCommentOutput = false;
            _programDeviceCommentDriveNo = DeviceCommentDriveNo.MemoryCard;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 日時情報を出力するのフラグを取得、設定します。
        /// </summary>
        public bool BDateOutput
        {
            get
            {
                return _bDateOutput;
            }

            set
            {
                _bDateOutput = value;
            }
        }

        /// <summary>
        /// 日時の出力形式を取得、設定します。
        /// </summary>
        public string StrDateFormat
        {
            get
            {
                return _strDateFormat;
            }

            // The setter stores any value, including null, without checking the format.
            set
            {
                _strDateFormat = value;
            }
        }

        /// <summary>
        /// トリガ発生情報を出力するのフラグを取得、設定します。
        /// </summary>
        public bool BTriggerOutput
        {
            get
            {
                return _bTriggerOutput;
            }

            set
            {
                _bTriggerOutput = value;
            }
        }

        /// <summary>
        /// トリガ発生を示す出力文字列を取得、設定します。
        /// </summary>
        public string StrTriggerOccurrence
        {
            get
            {
                return _strTriggerOccurrence;
            }

            set
            {
                // The setter stores the trigger marker text as given, with no length or content
                // check.
                _strTriggerOccurrence = value;
            }
        }

        /// <summary>
        /// データインデックスを出力するのフラグを取得、設定します。
        /// </summary>
        public bool BIndexOutput
        {
            get
            {
                return _bIndexOutput;
            }

            set
            {
                _bIndexOutput = value;
            }
        }

        /// <summary>
        /// データ収集間隔を出力するのフラグを取得、設定します。
        /// </summary>
        public bool BDataCollectionIntervalOutput
        {
            get
            {
                return _bDataCollectionIntervalOutput;
            }

            set
            {
                _bDataCollectionIntervalOutput = value;
            }
        }

        /// <summary>
        /// プログラム名を出力するのフラグを取得、設定します。
        /// </summary>
        public bool BProgramNameOutput
        {
            get
            {
                return _bProgramNameOutput;
            }

            set
            {
                _bProgramNameOutput = value;
            }
        }

        /// <summary>
        /// ステップ番号を出力するのフラグを取得、設定します。
        /// </summary>
        public bool BStepNoOutput
        {
            get
            {
                return _bStepNoOutput;
            }

            set
            {
                _bStepNoOutput = value;
            }
        }

        /// <summary>
        /// デバイスコメントを出力するのフラグを取得、設定します。
        /// </summary>
        public bool BDeviceCommentOutput
        {
            get
            {
                return _bDeviceCommentOutput;
            }

            set
            {
                _bDeviceCommentOutput = value;
            }
        }

        /// <summary>
        /// コメントファイルが格納されているドライブを取得、設定します。
        /// </summary>
        public DeviceCommentDriveNo DeviceCommentDriveNo
        {
            get
            {
                return _deviceCommentDriveNo;
            }

            set
            {
                // The setter does not check the drive value against the enum range.
                _deviceCommentDriveNo = value;
            }
        }

        /// <summary>
        /// コメントファイル名を取得、設定します。
        /// </summary>
        public string StrDeviceCommentFileName
        {
            get
            {
                return _strDeviceCommentFileName;
            }

            set
            {
                // The file name is stored as given, with no check for case or extension.
                _strDeviceCommentFileName = value;
            }
        }

        /// <summary>
        /// ファイルヘッダコメントのフラグを取得、設定します。
        /// </summary>
        public bool BFileCommentOutput
        {
            get
            {
                return _bFileCommentOutput;
            }

            set
            {
                _bFileCommentOutput = value;
            }
        }

        /// <summary>
        /// ファイルヘッダコメントを取得、設定します。
        /// </summary>
        public string StrFileComment
        {
            get
            {
                return _strFileComment;
            }

            set
            {
                _strFileComment = value;
            }
        }

        /// <summary>
        /// ロギングデータ設定情報のフラグを取得、設定します。
        /// </summary>
        public bool BLoggingSettingOutput
        {
            get
            {
                return _bLoggingSettingOutput;
            }

            set
            {
                _bLoggingSettingOutput = value;
            }
        }

        /// <summary>
        /// デバイスコメントデータ登録数を取得、設定します。
        /// </summary>
        public int IDeviceCommentNumber
        {
            get
            {
                return _iDeviceCommentNumber;
            }

            set
            {
                // The setter applies no range check, so zero or negative counts are kept as given.
                _iDeviceCommentNumber = value;
            }
        }

        /// <summary>
        /// プログラムコメント出力情報のフラグを取得、設定します。
        /// </summary>
        public bool BProgramDeviceCommentOutput
        {
            get
            {
                return _bProgramDeviceCommentOutput;
            }

            set
            {
                _bProgramDeviceCommentOutput = value;
            }
        }

        /// <summary>
        /// プログラムコメント出力元プログラムが格納されているドライブを取得、設定します。
        /// </summary>
        public DeviceCommentDriveNo ProgramDeviceCommentDriveNo
        {
            get
            {
                return _programDeviceCommentDriveNo;
            }

            set
            {
                _programDeviceCommentDriveNo = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        public object Clone()
        {
            // The constructor runs first and consults the project again. The initializer then
            // overwrites every one of the seventeen fields, so the copy does not depend on the
            // CPU-based defaults. Strings are shared rather than duplicated.
            return new LoggingCsvData()
            {
                BDateOutput = _bDateOutput,
                StrDateFormat = _strDateFormat,
                BTriggerOutput = _bTriggerOutput,
                StrTriggerOccurrence = _strTriggerOccurrence,
                BIndexOutput = _bIndexOutput,
                BDataCollectionIntervalOutput = _bDataCollectionIntervalOutput,

                BProgramNameOutput = _bProgramNameOutput,
                BStepNoOutput = _bStepNoOutput,
                BDeviceCommentOutput = _bDeviceCommentOutput,
                DeviceCommentDriveNo = _deviceCommentDriveNo,
                StrDeviceCommentFileName = _strDeviceCommentFileName,
                BFileCommentOutput = _bFileCommentOutput,
                StrFileComment = _strFileComment,
                BLoggingSettingOutput = _bLoggingSettingOutput,
                IDeviceCommentNumber = _iDeviceCommentNumber,
                BProgramDeviceCommentOutput = _bProgramDeviceCommentOutput,
                ProgramDeviceCommentDriveNo = _programDeviceCommentDriveNo,
            };
        }

        /// <summary>
        /// 自身と引数のデータが同じか比較します。
        /// </summary>
        /// <param name="src">データロギング情報CSVデータクラス</param>
        /// <returns>true:同じ、false:異なる</returns>
        public bool Compare(LoggingCsvData src)
        {
            // Checks stop at the first mismatch. A null argument gives false, and strings are
            // compared with the case-sensitive != operator, so "comment" and "COMMENT" are treated
            // as different.
            bool isSame = true;
            if (src == null)
            {
                isSame = false;
            }
            else if (src.BDataCollectionIntervalOutput != this._bDataCollectionIntervalOutput)
            {
                isSame = false;
            }
            else if (src.BDateOutput != this._bDateOutput)
            {
                isSame = false;
            }
            else if (src.BDeviceCommentOutput != this._bDeviceCommentOutput)
            {
                isSame = false;
            }
            else if (src.BFileCommentOutput != this._bFileCommentOutput)
            {
                isSame = false;
            }
            else if (src.BIndexOutput != this._bIndexOutput)
            {
                isSame = false;
            }
            else if (src.BProgramNameOutput != this._bProgramNameOutput)
            {
                isSame = false;
            }
            else if (src.BStepNoOutput != this._bStepNoOutput)
            {
                isSame = false;
            }
            else if (src.BTriggerOutput != this._bTriggerOutput)
            {
                isSame = false;
            }
            else if (src.DeviceCommentDriveNo != this._deviceCommentDriveNo)             
            {
                isSame = false;
            }
            else if (src.StrDateFormat != this._strDateFormat)
            {
                isSame = false;
            }
            else if (src.StrDeviceCommentFileName != this._strDeviceCommentFileName)
            {
                isSame = false;
            }
            else if (src.StrFileComment != this._strFileComment)
            {
                isSame = false;
            }
            else if (src.StrTriggerOccurrence != this._strTriggerOccurrence)
            {
                isSame = false;
            }
            else if (src.BLoggingSettingOutput != this._bLoggingSettingOutput)
            {
                isSame = false;
            }
            else if (src.IDeviceCommentNumber != this._iDeviceCommentNumber)
            {
                isSame = false;
            }
            else if (src.BProgramDeviceCommentOutput != this._bProgramDeviceCommentOutput)
            {
                isSame = false;
            }
            else if (src.ProgramDeviceCommentDriveNo != this._programDeviceCommentDriveNo)
            {
                // Reaching the end with no mismatch leaves isSame at its initial true, meaning all
                // seventeen fields match.
                isSame = false;
            }

            return isSame;
        }

        #endregion
    }
}
