/*
 * Describes one device replacement row: old device text, new device text, and a point count kept
 * as text along with whether that text is decimal or hexadecimal. IPoint parses the text in the
 * chosen base and yields 0 whenever it cannot. Clone copies the four fields into a new instance.
 */
using System;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// デバイス置換詳細情報
    /// </summary>
    [Serializable]
    public class DeviceReplaceDetailInfo : ICloneable
    {
        #region フィールド

        /// <summary>
        /// 旧デバイス
        /// </summary>
        private string _strDeviceOld;

        /// <summary>
        /// 新デバイス
        /// </summary>
        private string _strDeviceNew;

        /// <summary>
        /// ﾎﾟｲﾝﾄ
        /// </summary>
        private string _strPoint;

        /// <summary>
        /// ﾎﾟｲﾝﾄ種別
        /// </summary>
        private PointType _pointType;

        #endregion


        /// <summary>
        /// デバイス置換詳細情報
        /// </summary>
        public DeviceReplaceDetailInfo()
        {
            _strDeviceOld = "";
            _strDeviceNew = "";
            _strPoint = "";
            // Decimal is the default base for the point text.
            _pointType = PointType.Dec;
        }


        /// <summary>
        /// 旧デバイス
        /// </summary>
        public string StrDeviceOld
        {
            get { return _strDeviceOld; }
            set { _strDeviceOld = value; }
        }

        /// <summary>
        /// 新デバイス
        /// </summary>
        public string StrDeviceNew
        {
            get { return _strDeviceNew; }
            set { _strDeviceNew = value; }
        }

        /// <summary>
        /// ﾎﾟｲﾝﾄ
        /// </summary>
        public int IPoint
        {
            get 
            {
                // A result of 0 stands for unparsable text, for a base other than Dec or Hex, and
                // for a real point count of 0, so callers cannot tell these cases apart.
                int rIPoint = 0;
                try
                {
                    if(_pointType == PointType.Dec)
                    {
                        // Decimal text such as "32" gives 32. Text like "1F" throws, the exception
                        // is caught, and the result stays 0.
                        rIPoint = System.Convert.ToInt32(_strPoint, 10);

                    }
                    else if(_pointType == PointType.Hex)
                    {
                        // Hexadecimal text such as "1F" gives 31. Convert reads base-16 input as
                        // two's complement, so "FFFFFFFF" gives -1.
                        rIPoint = System.Convert.ToInt32(_strPoint, 16);
                    }
                }
                catch(Exception)
                {
                }

                // Any parse exception, such as one from empty text, invalid digits or overflow,
                // ends here with 0; a null string also yields 0.
                return rIPoint;
            }
        }

        /// <summary>
        /// ﾎﾟｲﾝﾄ
        /// </summary>
        public string StrPoint
        {
            get { return _strPoint; }
            set { _strPoint = value; }
        }

        /// <summary>
        /// ﾎﾟｲﾝﾄ種別
        /// </summary>
        public PointType PointType
        {
            get { return _pointType; }
            set { _pointType = value; }
        }

        /// <summary>
        /// デバイス置換詳細情報
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            DeviceReplaceDetailInfo temporary = new DeviceReplaceDetailInfo();

            temporary.StrDeviceOld = this._strDeviceOld;

            temporary.StrDeviceNew = this._strDeviceNew;

            temporary.StrPoint = this._strPoint;

            temporary.PointType = this._pointType;

            return temporary;
        }

    }//クラス

}//名前空間
