/*
 * Holds the device replacement rows in an array of 32 slots, where an empty slot is null. Clone
 * deep-copies the array: it clones each filled slot and keeps empty slots null, so edits to the
 * copy's rows do not reach the original.
 */
using System;

using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// デバイス置換情報
    /// </summary>
    [Serializable]
    public class DeviceReplaceInfo : ICloneable
    {
        #region フィールド

        /// <summary>
        /// デバイス置換詳細情報配列
        /// </summary>
        private DeviceReplaceDetailInfo[] _deviceReplaceDetailInfoArray;

        #endregion


        /// <summary>
        /// デバイス置換情報
        /// </summary>
        public DeviceReplaceInfo()
        {
            // Slots start as null; callers create the rows and store them.
            _deviceReplaceDetailInfoArray = new DeviceReplaceDetailInfo[32];
        }


        /// <summary>
        /// デバイス指定行データ配列
        /// </summary>
        public DeviceReplaceDetailInfo[] DeviceReplaceDetailInfoArray
        {
            get { return _deviceReplaceDetailInfoArray; }
            set { _deviceReplaceDetailInfoArray = value; }
        }

        /// <summary>
        /// デバイス置換情報
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            DeviceReplaceInfo temporary = new DeviceReplaceInfo();

            // The copy's length follows the current array, not the constructor's 32, so a replaced
            // array of another size keeps its size. Length is read here, so the array must not be
            // null when Clone is called.
            temporary.DeviceReplaceDetailInfoArray = new DeviceReplaceDetailInfo[_deviceReplaceDetailInfoArray.Length];
            for (int i = 0; i < _deviceReplaceDetailInfoArray.Length; i++)
            {
                if(_deviceReplaceDetailInfoArray[i] != null )
                {
                    temporary.DeviceReplaceDetailInfoArray[i] = (DeviceReplaceDetailInfo)(_deviceReplaceDetailInfoArray[i]).Clone();
                }
                else
                {
                    temporary.DeviceReplaceDetailInfoArray[i] = null;
                }
            }

            return temporary;
        }

    }//クラス

}//名前空間
