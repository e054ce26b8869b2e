/*
 * Holds assert statistics: a running count, a list of AssertInfo entries for the earliest
 * occurrences and a list for the most recent ones. The properties hand out the fields directly,
 * and Clone builds an independent copy by cloning each AssertInfo in turn. The class keeps no link
 * between the count and the list lengths and caps neither list, so whoever fills it must keep them
 * consistent.
 */
using System;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using System.Collections.Generic;

namespace GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail
{
    /// <summary>
    /// アサートの詳細情報.
    /// </summary>
    [Serializable]
    public class AssertData : ICloneable
    {
        /// <summary>
        /// Total number of asserts; it is set only through IAssertCount and is not derived from
        /// either list.
        /// </summary>
        private int _iAssertCount;

        private List<AssertInfo> _firstAssertInfoList;

        private List<AssertInfo> _lastAssertInfoList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AssertData()
        {
            _iAssertCount = 0;
            _firstAssertInfoList = new List<AssertInfo>();
            _lastAssertInfoList = new List<AssertInfo>();
        }

        /// <summary>
        /// アサート発生回数を取得／設定します
        /// </summary>
        public int IAssertCount
        {
            get { return _iAssertCount; }
            set { _iAssertCount = value; }
        }

        /// <summary>
        /// アサートの最初の10回の情報を取得／設定します
        /// </summary>
        public List<AssertInfo> FirstAssertInfoList
        {
            get { return _firstAssertInfoList; }
            set { _firstAssertInfoList = value; }
        }

        /// <summary>
        /// アサートの最後の10回の情報を取得／設定します
        /// </summary>
        public List<AssertInfo> LastAssertInfoList
        {
            get { return _lastAssertInfoList; }
            set { _lastAssertInfoList = value; }
        }

        #region ICloneableメンバ

        /// <summary>
        /// オブジェクトのディープコピー
        /// </summary>
        /// <returns>オブジェクト</returns>
        public object Clone()
        {
            AssertData copy = new AssertData();

            copy.IAssertCount = _iAssertCount;

            // The constructor already allocated empty lists, but fresh ones are assigned here so
            // the copy never shares a list with the source. Each element is then cloned through
            // AssertInfo.Clone, so editing an entry in the copy leaves the source untouched.
            copy.FirstAssertInfoList = new List<AssertInfo>();
            for (int i = 0; i < _firstAssertInfoList.Count; i++)
            {
                copy.FirstAssertInfoList.Add((AssertInfo)_firstAssertInfoList[i].Clone());
            }

            copy.LastAssertInfoList = new List<AssertInfo>();
            for (int i = 0; i < _lastAssertInfoList.Count; i++)
            {
                copy.LastAssertInfoList.Add((AssertInfo)_lastAssertInfoList[i].Clone());
            }

            return copy;
        }

        #endregion
    }
}
