/*
 * Holds how many lines to record before and after a trigger, both defaulting to 1. Clone produces
 * a new instance carrying both counts, and Compare reports whether another instance holds the same
 * two counts.
 */
using System;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// ログ記録設定(行)情報を管理するクラスです。
    /// </summary>
    [Serializable]
    public class LoggingLineData : ICloneable
    {
        #region フィールド

        /// <summary>
        ///  フィールド : 記録行数(トリガ前)
        /// </summary>
        private int _iBeforeTriggerRecordLineValue;
        /// <summary>
        ///  フィールド : 記録行数(トリガ後)
        /// </summary>
        private int _iAfterTriggerRecordLineValue;

        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public LoggingLineData()
        {
            // Both counts start at 1, and the setters store any int as given, with no range check.
            _iBeforeTriggerRecordLineValue = 1;
            _iAfterTriggerRecordLineValue = 1;
        }

        /// <summary>
        /// 記録行数(トリガ前)プロパティ
        /// </summary>
        /// <value>記録行数(トリガ前)</value>
        public int IBeforeTriggerRecordLineValue
        {
            get
            {
                return this._iBeforeTriggerRecordLineValue;
            }
            set
            {
                this._iBeforeTriggerRecordLineValue = value;
            }
        }

        /// <summary>
        /// 記録行数(トリガ後)プロパティ
        /// </summary>
        /// <value>記録行数(トリガ後)</value>
        public int IAfterTriggerRecordLineValue
        {
            get
            {
                return this._iAfterTriggerRecordLineValue;
            }
            set
            {
                this._iAfterTriggerRecordLineValue = value;
            }
        }
        #region メソッド
        #region public

        #region ICloneable メンバ

        /// <summary>
        /// コピー(ディープコピー)
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // The fresh instance gets the constructor defaults and then has both counts
            // overwritten, so the copy matches the source; one count is read from the field and
            // the other through the property, which returns the same value.
            LoggingLineData ret = new LoggingLineData();
            ret.IBeforeTriggerRecordLineValue = this._iBeforeTriggerRecordLineValue;
            ret.IAfterTriggerRecordLineValue = this.IAfterTriggerRecordLineValue;

            return ret;
        }
        #endregion
        /// <summary>
        /// 引数の情報と、自身が持つ情報を比較を行います。
        /// </summary>
        /// <param name="src">比較対象のLoggingLineData情報</param>
        /// <returns>true:情報が一致する</returns>
        public bool Compare(LoggingLineData src)
        {
            // Starts as a match. Null is a mismatch; otherwise the after-trigger count is checked
            // before the before-trigger count, and either difference gives false. Example: before
            // 1 and after 1 compared with before 1 and after 2 returns false.
            bool ret = true;
            // 比較対象がnullの場合、情報が不一致
            if (src == null)
            {
            	ret = false;
            }
            // 引数の記録行数(トリガ後)が、自身の記録行数(トリガ後)と不一致
            else if (src.IAfterTriggerRecordLineValue != _iAfterTriggerRecordLineValue)
            {
                ret = false;
            }
            // 引数の記録行数(トリガ前)が、自身の記録行数(トリガ前)と不一致
            else if (src.IBeforeTriggerRecordLineValue != _iBeforeTriggerRecordLineValue)
            {
                ret = false;
            }

            return ret;
        }

        #endregion
        #endregion
    }
}
