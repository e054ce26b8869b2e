/*
 * Holds the automatic start settings: a flag to start at a given time, two flags to stop data
 * logging or the timer while running, and a time value. New instances start with all flags false
 * and a time of 3600. Clone copies the four values into a new instance, and Compare reports
 * whether another instance holds the same four values.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// 【自動起動】
    /// </summary>
    [Serializable]
    public class AutoStartData : ICloneable
    {
        private bool _bAutoStart;

        private bool _bLoggingStop;

        private bool _bTimerStop;

        /// <summary>
        /// Time value for the automatic start; it starts at 3600 and is copied and compared as a
        /// plain int with no range check here.
        /// </summary>
        private int _iTime;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoStartData()
        {
            _bAutoStart = false;
            _bLoggingStop = false;
            _bTimerStop = false;
            _iTime = 3600;
        }

        /// <summary>
        /// 指定した時間に起動を取得／設定します
        /// </summary>
        public bool BAutoStart
        {
            get { return _bAutoStart; }
            set { _bAutoStart = value; }
        }

        /// <summary>
        /// データロギングを起動中に停止するを取得／設定します
        /// </summary>
        public bool BLoggingStop
        {
            get { return _bLoggingStop; }
            set { _bLoggingStop = value; }
        }

        /// <summary>
        /// タイマを起動中に停止するを取得／設定します
        /// </summary>
        public bool BTimerStop
        {
            get { return _bTimerStop; }
            set { _bTimerStop = value; }
        }

        /// <summary>
        /// 時間を取得／設定します
        /// </summary>
        public int ITime
        {
            get { return _iTime; }
            set { _iTime = value; }
        }

        #region  メンバ

        /// <summary>
        /// ディープコピーを行います。
        /// </summary>
        /// <returns>ディープコピーしたオブジェクト</returns>
        public object Clone()
        {
            AutoStartData copy = new AutoStartData();

            copy.BAutoStart = _bAutoStart;
            copy.BLoggingStop = _bLoggingStop;
            copy.BTimerStop = _bTimerStop;
            copy.ITime = _iTime;

            return copy;
        }

        /// <summary>
        /// 自動起動設定を自動起動完了時の動作を比較する
        /// </summary>
        /// <param name="src">比較元</param>
        /// <returns>[true]：同じ<br/>
        /// [false]：異なる</returns>
        public bool Compare(AutoStartData src)
        {
            // The result starts as equal, and the else-if chain turns it false at the first
            // differing field, so later fields are not checked once one differs. A null src counts
            // as different rather than throwing.
            bool flg = true;
            if (src == null)
            {
                flg = false;
            }
            else if (src.BAutoStart != _bAutoStart)
            {
                flg = false;
            }
            else if (src.BLoggingStop != _bLoggingStop)
            {
                flg = false;
            }
            else if (src.BTimerStop != _bTimerStop)
            {
                flg = false;
            }
            else if (src.ITime != _iTime)
            {
                flg = false;
            }

            return flg;
        }

        #endregion
    }
}
