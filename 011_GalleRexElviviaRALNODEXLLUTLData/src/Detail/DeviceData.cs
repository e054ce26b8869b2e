/*
 * Holds one logging entry, which is either a device address or a label name, together with its
 * data type, size, output format (an OutputTypeData) and digit count, plus motion-unit and
 * position/velocity display fields. GetStringFromDeviceData writes the entry as one tab-separated
 * row of five columns in ParamOrder order. SetDeviceDataFromString and
 * SetDeviceDataFromString_M2GCPU read such a row back. The two readers differ only in how they
 * decide between label and device: the first takes a flag from the caller, the second asks
 * DataManager.CheckDevice. A label whose name holds a "/" is a local label, and the text before
 * the first "/" is looked up in the project's ProgramBlockDic to find its program file. Clone
 * copies every field, while Compare checks only the type, size, device, label and output format.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// デバイスデータクラスです。
    /// </summary>
    [Serializable]
    public class DeviceData : ICloneable
    {
        #region パラメータ名

        /// <summary>
        /// CSVで扱うパラメータ名。
        /// </summary>
        private enum ParamOrder
        {
            /// <summary>
            /// Each member's value is the column index of that field in a row: Device_Label 0,
            /// DataType 1, Size 2, OutputTypeData 3, Digit 4. Both readers require at least Digit +
            /// 1 = 5 columns.
            /// </summary>
            Device_Label,
            DataType ,
            Size,
            OutputTypeData,
            Digit,
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// エラーデータフラグ
        /// </summary>
        private bool _errorDataFlg;

        /// <summary>
        /// 出力形式データのメンバ変数です。
        /// </summary>
        private OutputTypeData _outputTypeData;

        /// <summary>
        /// デバイスのメンバ変数です。
        /// </summary>
        private string _strDeviceStart;

        /// <summary>
        /// データ型のメンバ変数です。
        /// </summary>
        private DataType _dataType;

        /// <summary>
        /// Bit以外の桁数です。
        /// </summary>
        private int _iSize;

        /// <summary>
        /// ラベル名のメンバ変数です。
        /// </summary>
        private string _strLabelName;

        /// <summary> モーション制御実数を使用しているか(本来はbool値だが、下位互換性を考慮しIntで保持している) </summary>
        private int _iMotionUnit;

        /// <summary> 位置表示用のラベル </summary>
        private string _strPositionDisplayLabel;

        /// <summary> 速度表示用のラベル </summary>
        private string _strVelocityDisplayLabel;

        /// <summary> 位置表示用のデバイス値(制御実数型の場合のみ使用する) </summary>
        private string _strPositionDisplay;

        /// <summary> 速度表示用のデバイス値(制御実数型の場合のみ使用する) </summary>
        private string _strVelocityDisplay;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DeviceData()
        {
            this._outputTypeData = new OutputTypeData();
            this._strDeviceStart = "";
            this._dataType = DataType.None;
            // Size starts at 1. It is written out only for String and Binary types; for every
            // other type the size column is left empty.
            this._iSize = 1;
            this._strLabelName = string.Empty;
            this._errorDataFlg = false;
            this._iMotionUnit = 0;
            this._strPositionDisplayLabel = string.Empty;
            this._strVelocityDisplayLabel = string.Empty;
            this._strPositionDisplay = string.Empty;
            this._strVelocityDisplay = string.Empty;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 出力形式クラスを取得、設定します。
        /// </summary>
        public OutputTypeData OutputTypeData
        {
            get
            {
                return this._outputTypeData;
            }

            set
            {
                this._outputTypeData = value;
            }
        }

        /// <summary>
        /// デバイスを取得、設定します。
        /// </summary>
        public string StrDeviceStart
        {
            get
            {
                return this._strDeviceStart;
            }

            set
            {
                this._strDeviceStart = value;
            }
        }

        /// <summary>
        /// データ型を取得、設定します。
        /// </summary>
        public DataType DataType
        {
            get
            {
                return this._dataType;
            }

            set
            {
                this._dataType = value;
            }
        }

        /// <summary>
        /// Bit以外の桁数を取得、設定します。
        /// </summary>
        public int ISize
        {
            get
            {
                return this._iSize;
            }

            set
            {
                this._iSize = value;
            }
        }

        /// <summary>
        /// ラベル名を取得、設定します。
        /// </summary>
        public string StrLabelName
        {
            get
            {
                return this._strLabelName;
            }

            set
            {
                this._strLabelName = value;
            }
        }

        /// <summary>
        /// エラーデータフラグを取得、設定します。
        /// </summary>
        public bool ErrorDataFlg
        {
            get
            {
                return this._errorDataFlg;
            }

            set
            {
                this._errorDataFlg = value;
            }
        }

        /// <summary>
        /// モーション制御実数を使用しているかを取得、設定します。
        /// </summary>
        /// <remarks>本来はbool値だが、下位互換性を考慮しIntで保持している</remarks>
        public int IMotionUnit
        {
            get
            {
                return this._iMotionUnit;
            }

            set
            {
                this._iMotionUnit = value;
            }
        }

        /// <summary>
        /// 位置表示用のラベルを取得、設定します。
        /// </summary>
        public string StrPositionDisplayLabel
        {
            get
            {
                return this._strPositionDisplayLabel;
            }

            set
            {
                this._strPositionDisplayLabel = value;
            }
        }

        /// <summary>
        /// 速度表示用のラベルを取得、設定します。
        /// </summary>
        public string StrVelocityDisplayLabel
        {
            get
            {
                return this._strVelocityDisplayLabel;
            }

            set
            {
                this._strVelocityDisplayLabel = value;
            }
        }

        /// <summary>
        /// 位置表示用のデバイス値を取得、設定します。
        /// </summary>
        /// <remarks>制御実数型の場合のみ使用する</remarks>
        public string StrPositionDisplay
        {
            get
            {
                return this._strPositionDisplay;
            }

            set
            {
                this._strPositionDisplay = value;
            }
        }

        /// <summary>
        /// 速度表示用のデバイス値を取得、設定します。
        /// </summary>
        /// <remarks>制御実数型の場合のみ使用する</remarks>
        public string StrVelocityDisplay
        {
            get
            {
                return this._strVelocityDisplay;
            }

            set
            {
                this._strVelocityDisplay = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製したオブジェクト</returns>
        public object Clone()
        {
            DeviceData cln = new DeviceData();
            // The output format is copied through its own Clone instead of by assignment, and a
            // null stays null. The other fields are value types or strings and are assigned
            // directly.
            cln.OutputTypeData = this._outputTypeData != null ? (OutputTypeData)this._outputTypeData.Clone() : null;
            cln.StrDeviceStart = this._strDeviceStart;
            cln.DataType = this._dataType;
            cln.ISize = this._iSize;
            cln.StrLabelName = this._strLabelName;
            cln.ErrorDataFlg = this._errorDataFlg;
            cln.IMotionUnit = this._iMotionUnit;
            cln.StrPositionDisplayLabel = this._strPositionDisplayLabel;
            cln.StrVelocityDisplayLabel = this._strVelocityDisplayLabel;
            cln.StrPositionDisplay = this._strPositionDisplay;
            cln.StrVelocityDisplay = this._strVelocityDisplay;
            return cln;
        }

        /// <summary>
        /// 引数のデバイスデータクラスと自身が同じかどうかを比較します。
        /// </summary>
        /// <param name="src">比較するデバイスデータクラス</param>
        /// <returns>同じ：true、違う：false</returns>
        public bool Compare(DeviceData src)
        {
            // Checks stop at the first difference. ErrorDataFlg, IMotionUnit and the four display
            // fields are not compared, so two entries that differ only there count as the same.
            bool isSame = true;
            if (src == null)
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
            else if (src.StrDeviceStart != this._strDeviceStart)
            {
                isSame = false;
            }
            else if (src.StrLabelName != this._strLabelName)
            {
                isSame = false;
            }
            else
            {
                // Reached only when the type, size, device and label all match. It calls Compare
                // on this instance's OutputTypeData, which the constructor creates and the readers
                // replace with a new object.
                isSame = this._outputTypeData.Compare(src.OutputTypeData);
            }

            return isSame;
        }

        /// <summary>
        /// グローバルラベルか判定する
        /// </summary>
        public bool IsGlobalLabel()
        {
            // A global label has a non-empty name with no "/". For example, "Count" is global,
            // "Main/Count" is local, and an empty name is neither.
            return !(string.IsNullOrEmpty(this._strLabelName) || this._strLabelName.Contains("/"));
        }

        /// <summary>
        /// ラベルか判定する
        /// </summary>
        public bool IsLabel()
        {
            // Label mode is decided only by a non-empty label name. GetStringFromDeviceData uses
            // this to choose between writing the label and writing the device string.
            return !string.IsNullOrEmpty(this._strLabelName);
        }

        /// <summary>
        /// ローカルデバイスか判定する
        /// </summary>
        public bool IsLocalDevice()
        {
            // Whether a device is local is decided entirely by DataManager.IsLocalDevice on the
            // stored device string.
            return DataManager.IsLocalDevice(this._strDeviceStart);
        }

        /// <summary>
        /// 自動振分け機能割付デバイスか判定する
        /// </summary>
        public bool IsAutoAssignmentDevice()
        {
            // True when the device string is non-empty and contains a ":". The null/empty check
            // comes first, so Contains is never called on null.
            return !string.IsNullOrEmpty(this._strDeviceStart) && StrDeviceStart.Contains(":");
        }

        /// <summary>
        /// ローカルラベルから参照元プログラムファイル名を取得する
        /// </summary>
        /// <param name="isExtention">拡張子の有無</param>
        public string GetLocalLabelProgramFileName(bool isExtention)
        {
            // Applies only to local labels. For a global label, an unlabelled entry or a block
            // name not found in the project, the result is an empty string.
            if (this.IsLabel() && !this.IsGlobalLabel())
            {
                string key = GetLocalLabelProgramBlock();
       
                // ProgramBlockDic is read through the DataManager singleton, so a project must be
                // loaded before this is called.
                if (DataManager.GetInstance().ProjectData.GXW3ProjectData.ProgramBlockDic.ContainsKey(key))
                {
                    string retFileName = DataManager.GetInstance().ProjectData.GXW3ProjectData.ProgramBlockDic[key].Name;

                    if (isExtention)
                    {
                        // With isExtention set, ".PRG" is appended to the block's Name; for
                        // example, "MAIN" becomes "MAIN.PRG".
                        retFileName += ".PRG";
                    }

                    return retFileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// ローカルラベルから参照元プログラムブロック名を取得する
        /// </summary>
        private string GetLocalLabelProgramBlock()
        {
            if (this.IsLabel() && !this.IsGlobalLabel())
            {
                // Only the text before the first "/" is used. For "main/Count" the key is built
                // from "main" after DataManager.ToUpperHalfWidthOnly normalises it, so the
                // dictionary keys must follow the same normalisation.
                string[] separateName = _strLabelName.Split(new char[] { '/' });
                if (separateName != null && 1 <= separateName.Length)
                {
                    return DataManager.ToUpperHalfWidthOnly(separateName[0]);   //プログラムブロック名
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// ローカルデバイスから参照元プログラムファイル名を取得する
        /// </summary>
        /// <param name="isExtention">拡張子の有無</param>
        public string GetLocalDeviceProgramFileName(bool isExtention)
        {
            if (this.IsLocalDevice())
            {
                string retFileName = string.Empty;
                // DataManager.GetProgramFileName resolves the file name and reports success. On
                // failure, or for a non-local device, an empty string is returned.
                if (DataManager.GetProgramFileName(this._strDeviceStart, out retFileName))
                {
                    if (isExtention)
                    {
                        retFileName += ".PRG";
                    }

                    return retFileName;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// ローカルデバイスが該当プログラムファイル名を含むかどうか
        /// </summary>
        /// <param name="programFileName">プログラムファイル名</param>
        public bool IsUsedProgramFileName(string programFileName)
        {
            // Both sides pass through ToUpperHalfWidthOnly, and the local side is taken without an
            // extension, so programFileName must be given without ".PRG" to match.
            return (DataManager.ToUpperHalfWidthOnly(programFileName) == DataManager.ToUpperHalfWidthOnly(GetLocalDeviceProgramFileName(false)));
        }

        /// <summary>
        /// デバイスデータを文字列に変換する
        /// </summary>
        /// <param name="fileType">ファイル形式</param>
        public string GetStringFromDeviceData(FileType fileType)
        {
            // The row always has five columns: name, type keyword, size, output format and digit
            // count. For an unlabelled Int device with CSV Decimal output the row is the device
            // string, "INT", an empty column, "DECIMAL" and "0", joined by tabs.
            List<string> devicedataStrings = new List<string>();

            // A non-empty label name takes priority, and the device string is written only when
            // there is no label.
            if (this.IsLabel())
            {
                devicedataStrings.Add(this._strLabelName);
            }
            else
            {
                devicedataStrings.Add(this._strDeviceStart);
            }

            devicedataStrings.Add(GetStringFromDataType(this._dataType));

            if (DataType.String == this._dataType || DataType.Binary == this._dataType)
            {
                devicedataStrings.Add(this._iSize.ToString());
            }
            else
            {
                devicedataStrings.Add(string.Empty);
            }

            // This column is empty for Bit, String, Binary and Time types, and also when the
            // format enum has no keyword.
            devicedataStrings.Add(GetStringFromOutputTypeData(fileType));

            // IDigit is written only when the format column is non-empty, the file type is not
            // Binary, and the CSV format is RealDecimal or Index; every other case writes "0". For
            // example, RealDecimal with IDigit 3 gives "3", while Hex gives "0".
            if (!string.IsNullOrEmpty(devicedataStrings[devicedataStrings.Count - 1]) && FileType.Binary != fileType)
            {
                if (NumberCsvOutputType.RealDecimal == _outputTypeData.NumberCsvOutputType || NumberCsvOutputType.Index == _outputTypeData.NumberCsvOutputType)
                {
                    devicedataStrings.Add(this._outputTypeData.IDigit.ToString());
                }
                else
                {
                    devicedataStrings.Add("0");
                }
            }
            else
            {
                devicedataStrings.Add("0");
            }

            return string.Join("\t", devicedataStrings.ToArray());
        }

        /// <summary>
        /// 文字列からデバイスデータを設定する
        /// </summary>
        /// <param name="strings">文字列</param>
        /// <param name="isLabel">ラベルディスプレイ登録であるか</param>
        public void SetDeviceDataFromString(List<string> strings, bool isLabel)
        {
            // A row with fewer than five columns is ignored and leaves every field unchanged.
            if (strings.Count < (int)ParamOrder.Digit + 1)
            {
                return;
            }
            
            // In label mode only the label name, output format and digit are set. The DataType and
            // Size columns are not read, so those fields keep their earlier values.
            if (isLabel)
            {
                this._strLabelName = strings[(int)ParamOrder.Device_Label];

                // The output format is rebuilt as a new object from its keyword, so the digit must
                // be assigned after this call or it would be lost.
                this._outputTypeData = GetOutputTypeDataFromString(strings[(int)ParamOrder.OutputTypeData]);
                int digit;
                if (int.TryParse(strings[(int)ParamOrder.Digit], out digit))
                {
                    this._outputTypeData.IDigit = digit;
                }
                else
                {
                    // An unparsable digit column is stored as -1 rather than rejected.
                    this._outputTypeData.IDigit = -1;
                }
            }
            else
            {
                // The device string is normalised with DataManager.ToUpperDevice before it is
                // stored. The label name above is stored exactly as read.
                this._strDeviceStart = DataManager.ToUpperDevice(strings[(int)ParamOrder.Device_Label]);
                this._dataType = GetDataTypeFromString(strings[(int)ParamOrder.DataType]);

                int size;
                if (int.TryParse(strings[(int)ParamOrder.Size], out size))
                {
                    this._iSize = size;
                }
                else
                {
                    // An unparsable size column is stored as -1; an empty size column, as written
                    // for non-String/Binary types, also ends up as -1.
                    this._iSize = -1;
                }

                this._outputTypeData = GetOutputTypeDataFromString(strings[(int)ParamOrder.OutputTypeData]);

                int digit;
                if (int.TryParse(strings[(int)ParamOrder.Digit], out digit))
                {
                    this._outputTypeData.IDigit = digit;
                }
                else
                {
                    this._outputTypeData.IDigit = -1;
                }
            }
        }

        /// <summary>
        /// 文字列からデバイスデータを設定する(M2GCPU用)
        /// </summary>
        /// <param name="strings">文字列</param>
        public void SetDeviceDataFromString_M2GCPU(List<string> strings)
        {
            if (strings.Count < (int)ParamOrder.Digit + 1)
            {
                return;
            }

            // ラベルかどうか判定する
            DataManagerCheckResult checkResult = DataManager.CheckDevice(strings[(int)ParamOrder.Device_Label], DeviceCheckMode.Mid);

            // A value that fails the device check in Mid mode is taken to be a label. Anything
            // that passes is parsed as a device, with the same field handling as
            // SetDeviceDataFromString.
            if (checkResult.IsError)
            {
                this._strLabelName = strings[(int)ParamOrder.Device_Label];

                this._outputTypeData = GetOutputTypeDataFromString(strings[(int)ParamOrder.OutputTypeData]);
                int digit;
                if (int.TryParse(strings[(int)ParamOrder.Digit], out digit))
                {
                    this._outputTypeData.IDigit = digit;
                }
                else
                {
                    this._outputTypeData.IDigit = -1;
                }
            }
            else
            {
                this._strDeviceStart = DataManager.ToUpperDevice(strings[(int)ParamOrder.Device_Label]);
                this._dataType = GetDataTypeFromString(strings[(int)ParamOrder.DataType]);

                int size;
                if (int.TryParse(strings[(int)ParamOrder.Size], out size))
                {
                    this._iSize = size;
                }
                else
                {
                    this._iSize = -1;
                }

                this._outputTypeData = GetOutputTypeDataFromString(strings[(int)ParamOrder.OutputTypeData]);

                int digit;
                if (int.TryParse(strings[(int)ParamOrder.Digit], out digit))
                {
                    this._outputTypeData.IDigit = digit;
                }
                else
                {
                    this._outputTypeData.IDigit = -1;
                }
            }
        }

        /// <summary>
        /// デバイスデータタイプを文字列に変換する
        /// </summary>
        /// <param name="dataType">デバイスデータタイプ</param>
        private string GetStringFromDataType(DataType dataType)
        {
            // Maps a type to the upper-case keyword read back by GetDataTypeFromString. None and
            // any unlisted value produce an empty string.
            string retDevicedataStrings = string.Empty;
            switch (dataType)
            {
                case DataType.Bit:
                    retDevicedataStrings = "BIT";
                    break;

                case DataType.Int:
                    retDevicedataStrings = "INT";
                    break;

                case DataType.DInt:
                    retDevicedataStrings = "DINT";
                    break;

                case DataType.Word:
                    retDevicedataStrings = "WORD";
                    break;

                case DataType.DWord:
                    retDevicedataStrings = "DWORD";
                    break;

                case DataType.Real:
                    retDevicedataStrings = "REAL";
                    break;

                case DataType.DReal:
                    retDevicedataStrings = "DREAL";
                    break;

                case DataType.String:
                    retDevicedataStrings = "STRING";
                    break;

                case DataType.Binary:
                    retDevicedataStrings = "BINARY";
                    break;
                    
                case DataType.Time:
                    retDevicedataStrings = "TIME";
                    break;

                case DataType.None:
                default:
                    break;
            }

            return retDevicedataStrings;
        }

        /// <summary>
        /// 文字列からデバイスデータタイプを取得する
        /// </summary>
        /// <param name="strDataType">文字列</param>
        private DataType GetDataTypeFromString(string strDataType)
        {
            // The match is case-insensitive because the input is upper-cased first, so "dint"
            // gives DInt. Any unknown text gives None.
            strDataType = strDataType.ToUpper();
            DataType retDataType = DataType.None;

            if ("BIT" == strDataType)
            {
                retDataType = DataType.Bit;
            }
            else if ("INT" == strDataType)
            {
                retDataType = DataType.Int;
            }
            else if ("DINT" == strDataType)
            {
                retDataType = DataType.DInt;
            }
            else if ("WORD" == strDataType)
            {
                retDataType = DataType.Word;
            }
            else if ("DWORD" == strDataType)
            {
                retDataType = DataType.DWord;
            }
            else if ("REAL" == strDataType)
            {
                retDataType = DataType.Real;
            }
            else if ("DREAL" == strDataType)
            {
                retDataType = DataType.DReal;
            }
            else if ("STRING" == strDataType)
            {
                retDataType = DataType.String;
            }
            else if ("BINARY" == strDataType)
            {
                retDataType = DataType.Binary;
            }
            else if ("TIME" == strDataType)
            {
                retDataType = DataType.Time;
            }

            return retDataType;
        }

        /// <summary>
        /// 出力形式クラスを文字列に変換する
        /// </summary>
        /// <param name="fileType">ファイル形式</param>
        private string GetStringFromOutputTypeData(FileType fileType)
        {
            string retOutputTypeData = string.Empty;
            // Bit, String, Binary and Time carry no numeric format, so their format column is
            // always empty whatever the file type.
            if (DataType.Bit == _dataType || DataType.String == _dataType || DataType.Binary == _dataType || DataType.Time == _dataType)
            {
                retOutputTypeData = "";
            }
            else if (FileType.Binary == fileType)
            {
                // For Binary files the column holds a data type keyword such as "REAL", taken from
                // NumberBinOutputType, instead of a CSV format name.
                retOutputTypeData = GetStringFromDataType(this._outputTypeData.NumberBinOutputType);
            }
            else
            {
                switch (this._outputTypeData.NumberCsvOutputType)
                {
                    case NumberCsvOutputType.Decimal:
                        retOutputTypeData = "DECIMAL";
                        break;

                    case NumberCsvOutputType.Hex:
                        retOutputTypeData = "HEX";
                        break;

                    case NumberCsvOutputType.RealDecimal:
                        retOutputTypeData = "REALDECIMAL";
                        break;

                    case NumberCsvOutputType.Index:
                        retOutputTypeData = "INDEX";
                        break;

                    default:
                        retOutputTypeData = "";
                        break;
                }
            }
            return retOutputTypeData;
        }

        /// <summary>
        /// 文字列から出力形式クラスを取得する
        /// </summary>
        /// <param name="strOutputTypeData">文字列</param>
        private OutputTypeData GetOutputTypeDataFromString(string strOutputTypeData)
        {
            // A single column can hold either kind of format. A data type keyword sets
            // NumberBinOutputType, and otherwise the CSV keywords set NumberCsvOutputType. For
            // example, "real" gives a Bin format of Real and leaves the CSV format at
            // OutputTypeData's default, while "hex" gives CSV Hex.
            strOutputTypeData = strOutputTypeData.ToUpper();
            OutputTypeData retOutputTypeData = new OutputTypeData();
            DataType retDataType = GetDataTypeFromString(strOutputTypeData);

            if (DataType.None == retDataType)
            {
                if ("DECIMAL" == strOutputTypeData)
                {
                    retOutputTypeData.NumberCsvOutputType = NumberCsvOutputType.Decimal;
                }
                else if ("HEX" == strOutputTypeData)
                {
                    retOutputTypeData.NumberCsvOutputType = NumberCsvOutputType.Hex;
                }
                else if ("REALDECIMAL" == strOutputTypeData)
                {
                    retOutputTypeData.NumberCsvOutputType = NumberCsvOutputType.RealDecimal;
                }
                else if ("INDEX" == strOutputTypeData)
                {
                    retOutputTypeData.NumberCsvOutputType = NumberCsvOutputType.Index;
                }
                else
                {
                    // Unrecognised text, including an empty column, sets the Bin format to None
                    // and leaves the CSV format at its default.
                    retOutputTypeData.NumberBinOutputType = DataType.None;
                }
            }
            else
            {
                retOutputTypeData.NumberBinOutputType = retDataType;
            }

            return retOutputTypeData;
        }

        /// <summary>
        /// モーション制御実数を使用しているかを判定する
        /// </summary>
        /// <remarks>本当はbool値だが、下位互換性を考慮しIntで保持している</remarks>
        public bool IsMotionLabel()
        {
            // Any non-zero value counts as true, not only 1.
            return (this.IMotionUnit != 0);
        }

        #endregion
    }
}
