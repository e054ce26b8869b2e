/*
 * Holds the numeric output settings for logged data: a CSV number format, a digit count to align
 * to, and a DataType for binary output. The constructor defaults these to Decimal, 0 and Int.
 * Clone copies the three values into a new object and Compare reports whether all three match.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// データの出力タイプ設定データ
    /// </summary>
    [Serializable]
    public class OutputTypeData : ICloneable
    {
        #region フィールド

        NumberCsvOutputType _numberCsvOutputType;                  // 数値出力方法
        int _iDigit;                                       // 揃える桁数
        DataType _numberBinOutputType;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OutputTypeData()
        {
            _numberCsvOutputType = NumberCsvOutputType.Decimal;
            _numberBinOutputType = DataType.Int;
            _iDigit = 0;
        }

        #region プロパティ

        public NumberCsvOutputType NumberCsvOutputType
        {
            get { return this._numberCsvOutputType; }
            set { this._numberCsvOutputType = value; }
        }
        public int IDigit
        {
            get { return this._iDigit; }
            set { this._iDigit = value; }
        }
        public DataType NumberBinOutputType
        {
            get { return _numberBinOutputType; }
            set { _numberBinOutputType = value; }
        }

        #endregion

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローンデータ</returns>
        public object Clone()
        {
            OutputTypeData copyData = new OutputTypeData();

            // Both sides go through properties that are plain field reads and writes, so the copy
            // ends up with the same three values.
            copyData.NumberCsvOutputType = this.NumberCsvOutputType;
            copyData.IDigit = this.IDigit;
            copyData.NumberBinOutputType = this.NumberBinOutputType;

            return copyData;
        }
        /// <summary>
        /// デバイス情報の比較
        /// </summary>
        /// <param name="src">比較するデバイス情報</param>
        /// <returns>同一ならtrue、異なるならfalse</returns>
        public bool Compare(OutputTypeData src)
        {
            // A null argument gives false; otherwise the digit count, CSV format and binary type
            // are checked in that order, stopping at the first difference.
            bool result = true;
            if (src == null)
            {
                result = false;
            }
            else if (src.IDigit != this._iDigit)
            {
                result = false;
            }
            else if (src.NumberCsvOutputType != this._numberCsvOutputType)
            {
                result = false;
            }
            else if (src.NumberBinOutputType != this._numberBinOutputType)
            {
                result = false;
            }
            return result;
        }
    }
}
