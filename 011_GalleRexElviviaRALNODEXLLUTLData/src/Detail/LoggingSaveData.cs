/*
 * Holds the settings for logging output files: the file name and prefix, the trigger and limits
 * for changing to a new file, the file count and the action taken when it is exceeded, what is
 * added to file and folder names, and a sampling-trigger device with its condition. The
 * constructor gives every setting a default. Clone builds a copy with its own byte buffer, and
 * Compare checks the settings one by one and stops at the first difference. The last three methods
 * pass the trigger device name to DataManager to find out whether it is a local device and which
 * program name it carries, so callers can ask whether a given program is used as the trigger.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// ロギングファイル情報データ
    /// </summary>
    [System.Serializable]
    public class LoggingSaveData : ICloneable
    {
        /// <summary>ファイル形式設定</summary>
        public SaveFileSettingType BFormatSettingEnable
        {
            // This property and SaveFileSettingType read and write the same field, so setting
            // either one changes the value seen through both.
            get { return _bSaveFileSettingType; }
            set { _bSaveFileSettingType = value; }
        }

        /// <summary>ファイルフォーマット</summary> 
        public string strSaveFileFormat
        {
            get { return _strSaveFileFormat; }
            // The format string is copied by Clone and checked by Compare, just as the mode is.
            set { _strSaveFileFormat = value; }
        }

        #region メンバ定義
        /// <summary>
        /// ファイル名
        /// </summary>
        private string _strFileName;

        /// <summary>
        /// ファイルを変更する契機
        /// </summary>
        private FileChangeType _fileChangeType;

        /// <summary>
        /// ファイルを変更する行数
        /// </summary>
        private int _iLineSize;

        /// <summary>
        /// ファイルを変更するサイズ(キロバイト単位)
        /// </summary>
        private int _iFileSize;

        /// <summary>
        /// ファイル名に名前を付与するか
        /// </summary>
        private bool _bFileAddName;

        /// <summary>
        /// ファイル名に日付を付与するか
        /// </summary>
        private bool _bFileAddDate;

        /// <summary>
        /// ファイル名に時間を付与するか
        /// </summary>
        private bool _bFileAddTime;

        /// <summary>
        /// ファイル名にデバイス値を付与するか
        /// </summary>
        private bool _bFileAddDeviceValue;

        /// <summary>
        /// ファイル名にデバイス値を付与する場合のデバイス名
        /// </summary>
        private string _strFileAddDeviceValue;

        /// <summary>
        /// ファイル名にデバイス値を付与する場合のデータの型
        /// </summary>
        private DataType _FileAddDeviceDataType;

        /// <summary>
        /// ファイル名にデバイス値を付与する場合のデータの桁数
        /// </summary>
        private int _iFileAddDigit;

        /// <summary>
        /// サンプリング契機デバイス名
        /// </summary>
        private string _strDeviceName;

        /// <summary>
        /// サンプリング契機デバイスのデータ型
        /// </summary>
        private DataType _dataType;

        /// <summary>
        /// サンプリング契機デバイス点数
        /// </summary>
        private int _iSize;

        /// <summary>
        /// サンプリング契機デバイス条件式
        /// </summary>
        private ConditionalExpression _conditionalExpression;

        /// <summary>
        /// サンプリング契機デバイス条件式2
        /// </summary>
        private ConditionalExpression2 _conditionalExpression2;

        /// <summary>
        /// サンプリング契機デバイスデータ
        /// </summary>
        private PointType _cardinalNumber;

        /// <summary>
        /// サンプリング契機デバイス条件値
        /// </summary>
        private string _strConditionValue;

        /// <summary>
        /// ファイル数
        /// </summary>
        private int _iFileCount;

        /// <summary>
        /// ファイル数超過のアクション
        /// </summary>
        private FileExcessType _fileExcessType;

        /// <summary>
        /// ファイル形式設定
        /// </summary>
        private SaveFileSettingType _bSaveFileSettingType;

        /// <summary>
        /// ファイルフォーマット
        /// </summary>
        private string _strSaveFileFormat;

        /// <summary>
        /// ファイル名の前につける文字列
        /// </summary>
        private string _strSaveFilePrefix;

        /// <summary>
        /// フォルダ名に日付を付与するか
        /// </summary>
        private bool _bFolderAddDate;

        /// <summary>
        /// フォルダ名に時間を付与するか
        /// </summary>
        private bool _bFolderAddTime;

        /// <summary>
        /// フォルダ名に付与する日時の決め方
        /// </summary>
        private SaveFileNameDateType _saveFileNameDateType;
        #endregion

        #region プロパティ
        /// <summary>
        /// ファイル名
        /// </summary>
        public string StrFileName
        {
            get { return _strFileName; }
            set { _strFileName = value; }
        }

        /// <summary>
        /// ファイルを変更する契機
        /// </summary>
        public FileChangeType FileChangeType
        {
            get { return _fileChangeType; }
            set { _fileChangeType = value; }
        }

        /// <summary>
        /// ファイルを変更する行数
        /// </summary>
        public int ILineSize
        {
            get { return _iLineSize; }
            set { _iLineSize = value; }
        }

        /// <summary>
        /// ファイルを変更するサイズ(キロバイト単位)
        /// </summary>
        public int IFileSize
        {
            // The value is in kilobytes, per the field comment, so the default of 512 means 512
            // KB, not 512 bytes.
            get { return _iFileSize; }
            set { _iFileSize = value; }
        }

        /// <summary>
        /// ファイル名に名前を付与するか
        /// </summary>
        public bool BFileAddName
        {
            get { return _bFileAddName; }
            set { _bFileAddName = value; }
        }

        /// <summary>
        /// ファイル名に日付を付与するか
        /// </summary>
        public bool BFileAddDate
        {
            get { return _bFileAddDate; }
            set { _bFileAddDate = value; }
        }

        /// <summary>
        /// ファイル名に時間を付与するか
        /// </summary>
        public bool BFileAddTime
        {
            get { return _bFileAddTime; }
            set { _bFileAddTime = value; }
        }

        /// <summary>
        /// ファイル名にデバイス値を付与するか
        /// </summary>
        public bool BFileAddDeviceValue
        {
            get { return _bFileAddDeviceValue; }
            set { _bFileAddDeviceValue = value; }
        }

        /// <summary>
        /// ファイル名にデバイス値を付与する場合のデバイス名
        /// </summary>
        public string StrFileAddDeviceValue
        {
            get { return _strFileAddDeviceValue; }
            set { _strFileAddDeviceValue = value; }
        }

        /// <summary>
        /// ファイル名にデバイス値を付与する場合のデータの型
        /// </summary>
        public DataType FileAddDeviceDataType
        {
            get { return _FileAddDeviceDataType; }
            set { _FileAddDeviceDataType = value; }
        }

        /// <summary>
        /// ファイル名にデバイス値を付与する場合のデータの桁数
        /// </summary>
        public int IFileAddDigit
        {
            get { return _iFileAddDigit; }
            set { _iFileAddDigit = value; }
        }

        /// <summary>
        /// サンプリング契機デバイス名
        /// </summary>
        public string StrDeviceName
        {
            get { return _strDeviceName; }
            set { _strDeviceName = value; }
        }

        /// <summary>
        /// サンプリング契機デバイスのデータ型
        /// </summary>
        public DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// サンプリング契機デバイス点数
        /// </summary>
        public int ISize
        {
            get { return _iSize; }
            set { _iSize = value; }
        }

        /// <summary>
        /// サンプリング契機デバイス条件式
        /// </summary>
        public ConditionalExpression DeviceConditionalExpression
        {
            get { return _conditionalExpression; }
            set { _conditionalExpression = value; }
        }

        /// <summary>
        /// サンプリング契機デバイス条件式2
        /// </summary>
        public ConditionalExpression2 DeviceConditionalExpression2
        {
            get { return _conditionalExpression2; }
            set { _conditionalExpression2 = value; }
        }

        /// <summary>
        /// サンプリング契機デバイスデータ
        /// </summary>
        public PointType CardinalNumber
        {
            get { return _cardinalNumber; }
            set { _cardinalNumber = value; }
        }

        /// <summary>
        /// サンプリング契機デバイス条件値
        /// </summary>
        public string StrConditionValue
        {
            get { return _strConditionValue; }
            set { _strConditionValue = value; }
        }

        /// <summary>
        /// ファイル数
        /// </summary>
        public int IFileCount
        {
            get { return _iFileCount; }
            set { _iFileCount = value; }
        }

        /// <summary>
        /// ファイル数超過のアクション
        /// </summary>
        public FileExcessType FileExcessType
        {
            get { return _fileExcessType; }
            set { _fileExcessType = value; }
        }

        /// <summary>
        /// ファイル形式設定
        /// </summary>
        public SaveFileSettingType SaveFileSettingType
        {
            // This is the second property over _bSaveFileSettingType, next to
            // BFormatSettingEnable. Clone and Compare use this one, and this also covers the
            // other.
            get { return _bSaveFileSettingType; }
            set { _bSaveFileSettingType = value; }
        }

        /// <summary>
        /// フォルダ名に日付を付与するか
        /// </summary>
        public bool BFolderAddDate
        {
            get { return _bFolderAddDate; }
            set { _bFolderAddDate = value; }
        }

        /// <summary>
        /// フォルダ名に時間を付与するか
        /// </summary>
        public bool BFolderAddTime
        {
            get { return _bFolderAddTime; }
            set { _bFolderAddTime = value; }
        }

        /// <summary>
        /// フォルダ名に付与する日時の決め方
        /// </summary>
        public SaveFileNameDateType SaveFileNameDateType
        {
            get { return _saveFileNameDateType; }
            set { _saveFileNameDateType = value; }
        }

        /// <summary>ファイル名の前につける文字列</summary>
        public string StrSaveFilePrefix
        {
            get { return _strSaveFilePrefix; }
            // The prefix starts as an empty string, and Compare reads it through the field of src
            // rather than this property.
            set { _strSaveFilePrefix = value; }
        }

        /// <summary>ファイルフォーマット文字</summary>
        public byte[] ucSaveFileName //ファイル名
        {
            get { return _ucSaveFileName; }
            set { _ucSaveFileName = value; }
        }
        /// <summary>
        /// The 64 bytes are only the starting length: the setter stores any array or null, and
        /// Clone keeps null as null instead of allocating.
        /// </summary>
        private byte[] _ucSaveFileName = new byte[64];
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LoggingSaveData()
        {
            // Every string setting starts as an empty string, not null. Compare uses != on
            // strings, so null and "" count as different, and an object whose strings were set to
            // null will not match a freshly built one.
            _strFileName = "";
            // By default a new file is triggered by line count, with a limit of 1000 lines. The
            // 512 KB size limit is still stored and compared, even though it is not the selected
            // trigger.
            _fileChangeType = FileChangeType.Line;
            _iLineSize = 1000;
            _iFileSize = 512;
            _bFileAddName = false;
            _bFileAddDate = false;
            _bFileAddTime = false;
            // The device-value settings get defaults (Word type, 3 digits) even while the flag is
            // false, and Compare checks them whatever the flag says, so two objects that differ
            // only in these unused values still compare as different.
            _bFileAddDeviceValue = false;
            _strFileAddDeviceValue = string.Empty;
            _FileAddDeviceDataType = DataType.Word;
            _iFileAddDigit = 3;
            // The default keeps a file count of 1, with Overwrite as the action when that count is
            // exceeded.
            _iFileCount = 1;
            _fileExcessType = FileExcessType.Overwrite;
            // This sets the field shared by BFormatSettingEnable and SaveFileSettingType, so both
            // properties start at EasySetting.
            _bSaveFileSettingType = SaveFileSettingType.EasySetting;
            _strSaveFileFormat = "";
            _strSaveFilePrefix = "";
            _bFolderAddDate = false;
            _bFolderAddTime = false;
            // The folder date and time flags both start off, with Condition chosen as the way the
            // folder date and time is decided.
            _saveFileNameDateType = SaveFileNameDateType.Condition;

            // The trigger device starts with no name and no condition. HasLocalDevice and the
            // methods after it pass this empty name straight to DataManager.
            _strDeviceName = string.Empty;
            _conditionalExpression = ConditionalExpression.None;
            _cardinalNumber = PointType.Dec;
            // The condition value is kept as the text "0", not a number. Compare checks it with
            // string equality, so "0" and "00" count as different settings.
            _strConditionValue = "0";

            // The trigger device type starts as None with a point count of 1. The file-name device
            // type above starts as Word instead, so the two type settings are independent.
            _dataType = DataType.None;
            _iSize = 1;

            _conditionalExpression2 = ConditionalExpression2.None;
        }

        /// <summary>
        /// このオブジェクトのクローンを作ります。
        /// </summary>
        /// <returns>生成されたインスタンス</returns>
        public object Clone()
        {
            // The object initializer runs after the constructor, so every default set there is
            // overwritten here. The byte buffer is the only member given a new array, and the
            // other members are assigned as they are.
            return new LoggingSaveData
            {
                StrFileName = _strFileName,
                FileChangeType = _fileChangeType,
                ILineSize = _iLineSize,
                IFileSize = _iFileSize,
                BFileAddName = _bFileAddName,
                BFileAddDate = _bFileAddDate,
                BFileAddTime = _bFileAddTime,
                BFileAddDeviceValue = _bFileAddDeviceValue,
                StrFileAddDeviceValue = _strFileAddDeviceValue,
                FileAddDeviceDataType = _FileAddDeviceDataType,
                IFileAddDigit = _iFileAddDigit,
                IFileCount = _iFileCount,
                FileExcessType = _fileExcessType,
                SaveFileSettingType = _bSaveFileSettingType,
                strSaveFileFormat = _strSaveFileFormat,
                StrSaveFilePrefix = _strSaveFilePrefix,
                BFolderAddDate = _bFolderAddDate,
                BFolderAddTime = _bFolderAddTime,
                SaveFileNameDateType = _saveFileNameDateType,

                StrDeviceName = _strDeviceName,
                DeviceConditionalExpression = _conditionalExpression,
                CardinalNumber = _cardinalNumber,
                StrConditionValue = _strConditionValue,
                DataType = _dataType,
                ISize = _iSize,
                DeviceConditionalExpression2 = _conditionalExpression2,
                ucSaveFileName = _ucSaveFileName == null ? null : (byte[])_ucSaveFileName.Clone()
            };
        }

        /// <summary>
        /// このオブジェクトと他方を比較します。
        /// </summary>
        /// <param name="src">比較解のオブジェクト</param>
        /// <returns>比較結果</returns>
        public bool Compare(LoggingSaveData src)
        {
            // isSame starts true, and the else-if chain sets it to false at the first setting that
            // differs and skips the rest. If no branch fires, the objects count as equal.
            bool isSame = true;

            // The null check comes first, so none of the later branches reads a member of a null
            // src.
            if (src == null)
            {
                isSame = false;
            }
            else if (src.BFileAddDate != this._bFileAddDate)
            {
                isSame = false;
            }
            else if (src.BFileAddName != this._bFileAddName)
            {
                isSame = false;
            }
            else if (src.BFileAddTime != this._bFileAddTime)
            {
                isSame = false;
            }
            else if (src.BFileAddDeviceValue != this._bFileAddDeviceValue)
            {
                isSame = false;
            }
            else if (src.StrFileAddDeviceValue != this._strFileAddDeviceValue)
            {
                isSame = false;
            }
            else if (src.FileAddDeviceDataType != this._FileAddDeviceDataType)
            {
                isSame = false;
            }
            else if (src.IFileAddDigit != this._iFileAddDigit)
            {
                isSame = false;
            }
            else if (src._strSaveFilePrefix != _strSaveFilePrefix)
            {
                // Private members can be read across instances of the same class, so src's prefix
                // field is compared directly.
                isSame = false;
            }
            else if (src.SaveFileSettingType != this._bSaveFileSettingType)
            {
                // Comparing SaveFileSettingType also covers BFormatSettingEnable, because both
                // properties use the same field.
                isSame = false;
            }
            else if (src.strSaveFileFormat != this._strSaveFileFormat)
            {
                isSame = false;
            }
            else if (src.FileChangeType != this._fileChangeType)
            {
                isSame = false;
            }
            else if (src.FileExcessType != this._fileExcessType)
            {
                isSame = false;
            }
            else if (src.IFileCount != this._iFileCount)
            {
                isSame = false;
            }
            else if (src.IFileSize != this._iFileSize)
            {
                isSame = false;
            }
            else if (src.ILineSize != this._iLineSize)
            {
                isSame = false;
            }
            else if (src.StrFileName != this._strFileName)
            {
                // File names are compared with string ==, which is case-sensitive, so "Log" and
                // "log" count as different.
                isSame = false;
            }
            else if (src.BFolderAddDate != this._bFolderAddDate)
            {
                isSame = false;
            }
            else if (src.BFolderAddTime != this._bFolderAddTime)
            {
                isSame = false;
            }
            else if (src.SaveFileNameDateType != this._saveFileNameDateType)
            {
                isSame = false;
            }

            else if (src.StrDeviceName != this._strDeviceName)
            {
                // From here on the sampling-trigger device settings are compared: name, condition
                // value, number base, type, point count and both condition expressions.
                isSame = false;
            }
            else if (src.StrConditionValue != this._strConditionValue)
            {
                isSame = false;
            }
            else if (src.CardinalNumber != this._cardinalNumber)
            {
                isSame = false;
            }
            else if (src.DataType != this._dataType)
            {
                isSame = false;
            }
            else if (src.ISize != this._iSize)
            {
                isSame = false;
            }
            else if (src.DeviceConditionalExpression != this._conditionalExpression)
            {
                isSame = false;
            }
            else if (src.DeviceConditionalExpression2 != this._conditionalExpression2)
            {
                isSame = false;
            }
            // The byte buffer is not among the compared settings, so two objects that differ only
            // in ucSaveFileName are reported as the same.
            return isSame;
        }

        /// <summary>
        /// サンプリング契機デバイスにローカルデバイスが設定されているか
        /// 確認を行います。
        /// </summary>
        /// <returns>判定結果</returns>
        public bool HasLocalDevice()
        {
            // The result depends only on the trigger device name, and the local-device check is
            // left entirely to DataManager.IsLocalDevice.
            return DataManager.IsLocalDevice(_strDeviceName);
        }

        /// <summary>
        /// サンプリング契機デバイスにローカルデバイスがプログラム名付きか
        /// 確認を行います。
        /// </summary>
        /// <returns>プログラム名(プログラム名無い場合は空文字列が返却)</returns>
        public string GetLocalDeviceProgramFileName()
        {
            // Program names are looked up only for local devices. Any other device name goes
            // straight to the empty result at the end.
            if (HasLocalDevice() == true)
            {
                // The starting value is replaced through the out argument. It is returned only
                // when GetProgramFileName reports true, and otherwise control falls through to the
                // empty result.
                System.String strProgramFileName = System.String.Empty;
                if (DataManager.GetProgramFileName(_strDeviceName, out strProgramFileName) == true)
                {
                    return strProgramFileName;
                }
            }

            // An empty string means either that the device is not local or that DataManager found
            // no program name for it.
            return System.String.Empty;
        }

        /// <summary>
        /// サンプリング契機としてプログラムが使用されているか確認を行います。
        /// </summary>
        /// <param name="programFileName">プログラムファイル名</param>
        /// <returns>判定結果</returns>
        public bool IsUsedProgramFileName(string programFileName)
        {
            // Both names go through the same DataManager.ToUpperHalfWidthOnly call before ==, so
            // any difference that call removes does not count against a match.
            return DataManager.ToUpperHalfWidthOnly(programFileName) ==
                DataManager.ToUpperHalfWidthOnly(GetLocalDeviceProgramFileName());
        }
    }
}
