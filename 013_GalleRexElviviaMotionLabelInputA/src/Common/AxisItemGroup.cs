/*
 * Keeps a keyed collection of axis label records and duplicates it deeply: Clone and Copy both
 * clone every AxisItem value, so the source and the result share only the key strings, never the
 * record objects.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// モーション制御データ設定（制御内容）クラス
    /// </summary>
    /// <remarks>
    /// 該当クラスは、登録単位が、モーション制御データ（制御内容）の場合のみ利用する。
    /// </remarks>
    public class AxisItemGroup : ICloneable
    {
        #region "メンバ変数"
        /// <summary>
        /// 『制御データ ↔ 軸ラベル』データリスト
        /// </summary>
        private Dictionary<string, AxisItem> m_axisItemList;
        #endregion

        #region プロパティ

        /// <summary>
        /// 『制御データ ↔ 軸ラベル』データリスト プロパティ
        /// </summary>
        public Dictionary<string, AxisItem> AxisItemList
        {
            get { return m_axisItemList; }
            set { m_axisItemList = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AxisItemGroup()
        {
            // データリストを生成
            m_axisItemList = new Dictionary<string, AxisItem>();
        }

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        public void Initialize()
        {
            if (null != m_axisItemList)
            {
                // Clearing keeps the dictionary instance that AxisItemList hands out, so holders
                // of that reference see it empty.
                m_axisItemList.Clear();
            }
        }

        #region "ICloneableメンバ"

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            AxisItemGroup group = new AxisItemGroup();
            foreach (KeyValuePair<string, AxisItem> pair in this.m_axisItemList)
            {
                // Keys are copied as they are; each value goes through AxisItem.Clone, which gives
                // it its own name list.
                group.m_axisItemList.Add(pair.Key, (AxisItem)pair.Value.Clone());
            }
            return group;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="data"></param>
        public void Copy(AxisItemGroup data)
        {
            // When either dictionary is null nothing changes; otherwise the previous contents are
            // discarded before the source entries are added, so Add never meets a key left over
            // from before.
            if (null != data.m_axisItemList && null != this.m_axisItemList)
            {
                this.m_axisItemList.Clear();
                foreach (KeyValuePair<string, AxisItem> pair in data.m_axisItemList)
                {
                    this.m_axisItemList.Add(pair.Key, (AxisItem)pair.Value.Clone());
                }
            }
        }

        #endregion
    }
}
