/*
 * Holds one named entry, which its summary calls a plugin name, together with its list of
 * PvdAxisType children. Clone and Copy both rebuild the child list from clones of each
 * PvdAxisType, which in turn clone their structs and items. As a result, a copy shares no child
 * objects with its source. Initialize clears the name and the list but keeps the list instance.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    public class PvdData : ICloneable
    {
        private string m_name;
        private List<PvdAxisType> m_axisTypeList;

        /// <summary>プラグイン名</summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>軸種別リスト</summary>
        public List<PvdAxisType> AxisTypeList
        {
            get { return m_axisTypeList; }
            set { m_axisTypeList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PvdData()
        {
            // Only the list is created here; Name stays null until it is set.
            m_axisTypeList = new List<PvdAxisType>();
        }

        /// <summary>
        /// 	初期化を行います。
        /// </summary>
        public void Initialize()
        {
            m_name = null;
            if (m_axisTypeList != null)
            {
                m_axisTypeList.Clear();
            }
        }

        /// <summary>
        /// 	クローンを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public object Clone()
        {
            PvdData cloneObj = new PvdData();

            cloneObj.m_name = this.m_name;

            // Each axis type is cloned deeply, so later edits to the clone's tree do not reach
            // this object.
            foreach (var item in m_axisTypeList)
            {
                cloneObj.m_axisTypeList.Add((PvdAxisType)item.Clone());
            }

            return cloneObj;
        }

        /// <summary>
        /// 	値をコピーします。
        /// </summary>
        /// <param name="data">値をコピー元オブジェクト</param>
        public void Copy(PvdData data)
        {
            this.m_name = data.m_name;

            // Clears in place so the existing list object is kept, and a null source list leaves
            // this one empty.
            this.m_axisTypeList.Clear();

            if (data.m_axisTypeList != null)
            {
                foreach (var item in data.m_axisTypeList)
                {
                    this.m_axisTypeList.Add((PvdAxisType)item.Clone());
                }
            }

        }
    }
}
