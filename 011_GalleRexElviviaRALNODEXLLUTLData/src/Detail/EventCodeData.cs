/*
 * Stores an event classification and two unsigned event codes, with a copy method and a
 * field-by-field equality check. Compare is the way to test whether two instances hold the same
 * event; Equals is not overridden.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// イベントコードデータ
    /// </summary>
    [Serializable]
    public class EventCodeData : ICloneable
    {
        #region フィールド

        /// <summary>
        /// イベント分類
        /// </summary>
        private EventClassification _eventClassification;

        /// <summary>
        /// イベントコード１
        /// </summary>
        private uint _uiEventCode1;

        /// <summary>
        /// イベントコード２
        /// </summary>
        private uint _uiEventCode2;

        #endregion


        /// <summary>
        /// イベントコードデータ
        /// </summary>
        public EventCodeData()
        {
            // Defaults to the Individual classification with both codes at 0.
            _eventClassification = EventClassification.Individual;

            _uiEventCode1 = 0;

            _uiEventCode2 = 0;
        }


        /// <summary>
        /// イベント分類
        /// </summary>
        public EventClassification EventClassification
        {
            get { return _eventClassification; }
            set { _eventClassification = value; }
        }

        /// <summary>
        /// イベントコード１
        /// </summary>
        public uint UIEventCode1
        {
            get { return _uiEventCode1; }
            set { _uiEventCode1 = value; }
        }

        /// <summary>
        /// イベントコード２
        /// </summary>
        public uint UIEventCode2
        {
            get { return _uiEventCode2; }
            set { _uiEventCode2 = value; }
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // All three fields are value types, so copying them yields a fully independent
            // instance.
            EventCodeData temporary = new EventCodeData();

            temporary.EventClassification = this._eventClassification;
            temporary.UIEventCode1 = this._uiEventCode1;
            temporary.UIEventCode2 = this._uiEventCode2;

            return temporary;
        }
        /// <summary>
        /// データ比較
        /// </summary>
        /// <param name="src">比較データ</param>
        /// <returns></returns>
        public bool Compare(EventCodeData src)
        {
            // Checks the classification, then code 1, then code 2, and stops at the first
            // difference; a null argument yields false. For example, the same classification with
            // codes 5 and 7 against 5 and 8 passes the first two checks and fails on code 2.
            bool rc = true;

            if (src == null)
            {
                rc = false;
            }
            else if (src.EventClassification != _eventClassification)
            {
                rc = false;
            }
            else if (src.UIEventCode1 != _uiEventCode1)
            {
                rc = false;
            }
            else if (src.UIEventCode2 != _uiEventCode2)
            {
                rc = false;
            }

            return rc;
        }

    }//クラス

}//名前空間
