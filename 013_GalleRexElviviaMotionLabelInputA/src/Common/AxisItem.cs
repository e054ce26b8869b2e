/*
 * Holds one axis label record, a TreeView path plus a list of axis label names, and lets callers
 * reset it, duplicate it and compare two records. Clone and Copy put the source names into this
 * object's own list instance, so later changes to one record's list do not show in the other.
 * Compare treats the name list as an unordered collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// 制御データ ↔ 軸ラベルデータクラス
    /// </summary>
    public class AxisItem : ICloneable
    {
        #region "メンバ変数"

        /// <summary>
        /// 軸ラベルのパス（TreeView配下）
        /// </summary>
        private string m_path;

        /// <summary>
        /// 軸ラベル名称リスト
        /// </summary>
        /// <remarks>
        /// 本クラスが、タスク制御の制御データの場合：制御先１軸～制御先８軸の軸ラベル名リスト
        /// 本クラスが、タスク制御の軸ラベルの場合：使用軸数分の軸ラベル名が格納
        /// </remarks>
        private List<string> m_axisNameList;
        #endregion

        #region プロパティ

        /// <summary>
        /// 軸ラベルのパス（TreeView配下）
        /// </summary>
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>
        /// 軸ラベル名称リスト
        /// </summary>
        /// <remarks>
        /// 本クラスが、タスク制御の制御データの場合：制御先１軸～制御先８軸の軸ラベル名リスト
        /// 本クラスが、タスク制御の軸ラベルの場合：使用軸数分の軸ラベル名が格納
        /// </remarks>
        public List<string> AxisNames
        {
            get { return m_axisNameList; }
            set { m_axisNameList = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AxisItem()
        {
            // The list is created here so Clone, Copy and Compare can use it on a new object; the
            // AxisNames setter can still replace it with null, which Initialize and Copy check
            // for.
            m_axisNameList = new List<string>();
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public void Initialize()
        {
            m_path = null;
            if (null != m_axisNameList)
            {
                // Clear keeps the same list instance, so any caller that took the list through
                // AxisNames sees it emptied too.
                m_axisNameList.Clear();
            }
        }

        #region "ICloneableメンバ"

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            AxisItem obj = new AxisItem();

            obj.m_path = this.m_path;
            // The new object's own list receives the elements; only the string references are
            // shared, and strings cannot change.
            obj.m_axisNameList.AddRange(this.m_axisNameList);

            return obj;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="data"></param>
        public void Copy(AxisItem data)
        {
            this.m_path = data.m_path;

            // When either list is null, only the path is copied and this object's names are left
            // as they were.
            if (null != data.m_axisNameList && null != this.m_axisNameList)
            {
                this.m_axisNameList.Clear();
                this.m_axisNameList.AddRange(data.m_axisNameList);
            }
        }

        /// <summary>
        /// 比較用メソッド
        /// </summary>
        /// <param name="data">比較対象のオブジェクト</param>
        /// <returns>比較結果。(true = 一致 false = 不一致)</returns>
        /// <remarks>比較対象オブジェクトのリストの順番は考慮しない。</remarks>
        public bool Compare(AxisItem data)
        {
            bool rtn = false;
            if (null != data && null != data.m_axisNameList)
            {
                // Paths compare with string equality, so two null paths count as equal; lists of
                // different length fail here before any sorting.
                if (data.m_path == this.m_path && this.m_axisNameList.Count == data.m_axisNameList.Count)
                {
                    // Both lists are sorted ordinally before SequenceEqual, so order is ignored
                    // but duplicates count: ["X","Y"] matches ["Y","X"], while ["X","X","Y"] does
                    // not match ["X","Y","Y"] although both hold three names.
                    rtn = this.m_axisNameList.OrderBy(s => s, StringComparer.Ordinal).SequenceEqual(data.m_axisNameList.OrderBy(s => s, StringComparer.Ordinal));
                    if (rtn)
                    {
                        rtn = true;
                    }
                }
            }
            return rtn;
        }
        #endregion
    }
}
