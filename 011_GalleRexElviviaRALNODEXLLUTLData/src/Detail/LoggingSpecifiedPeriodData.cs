/*
 * Holds one transfer condition: a device name, a conditional expression, a number base, a
 * condition value kept as text, a data type and a size. New instances start with no device, no
 * expression, a decimal base, the value "0", no data type and a size of 1. Clone copies the six
 * values into a new instance, and Compare reports whether another instance holds the same six.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    [Serializable]
    public class LoggingSpecifiedPeriodData : ICloneable
    {
        /// <summary>
        /// 転送条件デバイス
        /// </summary>
        private string _strDeviceName;

        /// <summary>
        /// 条件式
        /// </summary>
        private ConditionalExpression _conditionalExpression;

        /// <summary>
        /// 進数
        /// </summary>
        private PointType _cardinalNumber;

        /// <summary>
        /// 条件値
        /// </summary>
        private string _strConditionValue;

        private DataType _dataType;

        /// <summary>
        /// Size defaults to 1, and no range is checked here.
        /// </summary>
        private int _iSize;

        public LoggingSpecifiedPeriodData()
        {
            _strDeviceName = "";
            _conditionalExpression = ConditionalExpression.None;
            _cardinalNumber = PointType.Dec;//PRQA S 0812 D
            // The condition value is stored as text, not as a number, so "0" and "00" are
            // different values for Compare.
            _strConditionValue = "0";
            _dataType = DataType.None;//PRQA S 0812 D
            _iSize = 1;
        }

        public object Clone()
        {
            // All six fields are enums, ints or strings, so assigning them is enough to make an
            // independent copy.
            LoggingSpecifiedPeriodData copy = new LoggingSpecifiedPeriodData();

            copy.StrDeviceName = _strDeviceName;
            copy.DeviceConditionalExpression = _conditionalExpression;
            copy.CardinalNumber = _cardinalNumber;
            copy.StrConditionValue = _strConditionValue;
            copy.DataType = _dataType;
            copy.ISize = _iSize;

            return copy;
        }

        /// <summary>
        /// 転送条件デバイス
        /// </summary>
        public string StrDeviceName
        {
            get { return _strDeviceName; }
            set { _strDeviceName = value; }
        }

        /// <summary>
        /// 条件式
        /// </summary>
        public ConditionalExpression DeviceConditionalExpression
        {
            get { return _conditionalExpression; }
            set { _conditionalExpression = value; }
        }

        /// <summary>
        /// 進数
        /// </summary>
        public PointType CardinalNumber
        {
            get { return _cardinalNumber; }
            set { _cardinalNumber = value; }
        }

        /// <summary>
        /// 条件値
        /// </summary>
        public string StrConditionValue
        {
            get { return _strConditionValue; }
            set { _strConditionValue = value; }
        }

        public DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public int ISize
        {
            get { return _iSize; }
            set { _iSize = value; }
        }

        public bool Compare(LoggingSpecifiedPeriodData src)
        {
            // Assumes equal and turns false at the first differing field. A null src counts as
            // different, and strings compare by exact value, so a device name that differs only in
            // case counts as different.
            bool flg = true;
            if (src == null)
            {
                flg = false;
            }
            else if (src.CardinalNumber != _cardinalNumber)
            {
                flg = false;
            }
            else if (src.DeviceConditionalExpression != _conditionalExpression)
            {
                flg = false;
            }
            else if (src.StrConditionValue != _strConditionValue)
            {
                flg = false;
            }
            else if (src.StrDeviceName != _strDeviceName)
            {
                flg = false;
            }
            else if (src.DataType != _dataType)
            {
                flg = false;
            }
            else if (src.ISize != _iSize)
            {
                flg = false;
            }

            return flg;
        }
    }
}
