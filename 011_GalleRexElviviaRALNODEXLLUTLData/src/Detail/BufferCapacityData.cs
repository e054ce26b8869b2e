/*
 * Wraps a single buffer capacity value that defaults to 128. It has a copy method and an equality
 * check that compares only that value.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// バッファ容量データ
    /// </summary>
    [Serializable]
    public class BufferCapacityData : ICloneable
    {
        #region フィールド

        /// <summary>
        /// バッファ容量
        /// </summary>
        private int _iBufferCapacity;

        #endregion


        /// <summary>
        /// バッファ容量データ
        /// </summary>
        public BufferCapacityData()
        {
            // New instances start at 128 until the property is set; later values are stored
            // without any range check.
            _iBufferCapacity = 128;
        }


        /// <summary>
        /// バッファ容量
        /// </summary>
        public int iBufferCapacity
        {
            get { return _iBufferCapacity; }
            set { _iBufferCapacity = value; }
        }
        
        /// <summary>
        /// バッファ容量データ
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            BufferCapacityData temporary = new BufferCapacityData();

            temporary.iBufferCapacity = this._iBufferCapacity;

            return temporary;
        }

        /// <summary>
        /// バッファ容量データ比較
        /// </summary>
        /// <param name="src">比較データ</param>
        /// <returns>比較結果</returns>
        public bool Compare(BufferCapacityData src)
        {
            // Starts as equal and clears the flag on the first mismatch. A null argument gives
            // false; 128 against 256 gives false, while 128 against 128 gives true.
            bool rc = true;

            if( src == null )
            {
                rc = false;
            }
            else if(src.iBufferCapacity != _iBufferCapacity)
            {
                rc = false;
            }

            return rc;
        }



    }//クラス

}//名前空間
