/*
 * Holds one axis type entry: an id, its LabelAxisTypeID, a name, a path and a list of PvdStruct
 * children. Clone builds a new object and Copy overwrites an existing one. Both copy the scalar
 * fields and fill the struct list with a clone of each child, so the result shares no PvdStruct
 * with its source. Initialize resets every field to its empty value and empties the list while
 * keeping the same list instance.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    public class PvdAxisType : ICloneable
    {
        private ulong m_id;
        private InputAssistEnums.LabelAxisTypeID m_axistypeID;
        private string m_name;
        private string m_path;
        private List<PvdStruct> m_itemList;

        /// <summary>ID</summary>
        public ulong Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>軸種別タイプID</summary>
        public InputAssistEnums.LabelAxisTypeID AxisTypeID
        {
            get { return m_axistypeID; }
            set { m_axistypeID = value; }
        }

        /// <summary>名前</summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>パス</summary>
        public string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }

        /// <summary>構造体情報</summary>
        public List<PvdStruct> StructList
        {
            get { return m_itemList; }
            set { m_itemList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PvdAxisType()
        {
            // The list is created before Initialize runs, so Initialize's null check passes and it
            // clears an empty list. After construction the list stays non-null unless StructList
            // is assigned null.
            m_itemList = new List<PvdStruct>();
            Initialize();
        }

        /// <summary>
        /// 	初期化を行います。
        /// </summary>
        public void Initialize()
        {
            m_id = 0;
            m_axistypeID = InputAssistEnums.LabelAxisTypeID.None;
            m_name = null;
            m_path = null;
            if (m_itemList != null)
            {
                m_itemList.Clear();
            }
        }

        /// <summary>
        /// 	クローンを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public object Clone()
        {
            PvdAxisType cloneObj = new PvdAxisType();
            cloneObj.m_id = this.m_id;
            cloneObj.m_axistypeID = this.m_axistypeID;
            cloneObj.m_name = this.m_name;
            cloneObj.m_path = this.m_path;

            // The new object's constructor already supplies an empty list, so clones of the
            // children are only appended.
            foreach (var item in m_itemList)
            {
                cloneObj.m_itemList.Add((PvdStruct)item.Clone());
            }

            return cloneObj;
        }

        /// <summary>
        /// 	値をコピーします。
        /// </summary>
        /// <param name="data">値をコピー元オブジェクト</param>
        public void Copy(PvdAxisType data)
        {
            this.m_id = data.m_id;
            this.m_axistypeID = data.m_axistypeID;
            this.m_name = data.m_name;
            this.m_path = data.m_path;

            // Clears this object's own list in place instead of replacing it, so any outside
            // reference to StructList sees the new contents. A null source list leaves this list
            // empty.
            this.m_itemList.Clear();

            if (data.m_itemList != null)
            {
                foreach (var item in data.m_itemList)
                {
                    this.m_itemList.Add((PvdStruct)item.Clone());
                }
            }
        }
    }
}
