/*
 * Holds one structure of the PVD tree: id, name, path and a list of PvdItem children. Clone and
 * Copy duplicate each child item. Initialize resets everything to empty, while Initialize_Md and
 * Initialize_Cd reset to a fixed path and take the name from the Resources class. Compare treats
 * the item list as an unordered collection and matches children through PvdItem.Compare.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalleRex.Elvivia.MotionLabelInputAssist.Properties;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    public class PvdStruct : ICloneable
    {
        private ulong m_id;
        private string m_name;
        private string m_path;
        private List<PvdItem> m_itemList;

        /// <summary>ID</summary>
        public ulong Id
        {
            get { return m_id; }
            set { m_id = value; }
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

        /// <summary>アイテム情報</summary>
        public List<PvdItem> ItemList
        {
            get { return m_itemList; }
            set { m_itemList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PvdStruct()
        {
            // Assigned through the property, so the list exists before any Initialize variant or
            // Copy clears it.
            ItemList = new List<PvdItem>();
        }

        /// <summary>
        /// 	初期化を行います。
        /// </summary>
        public void Initialize()
        {
            m_id = 0;
            m_name = null;
            m_path = null;
            if (ItemList != null)
            {
                ItemList.Clear();
            }
        }

        /// <summary>
        /// Preset for the "Md" structure. The path is a literal, while the name is read from the
        /// Resources class. Any items already present are removed.
        /// </summary>
        public void Initialize_Md()
        {
            m_id = 0;
            m_name = Resources.PVDSTRUCT_MD;
            m_path = "Md";
            if (ItemList != null)
            {
                ItemList.Clear();
            }
        }

        /// <summary>
        /// Same preset as Initialize_Md, for the "Cd" structure.
        /// </summary>
        public void Initialize_Cd()
        {
            m_id = 0;
            m_name = Resources.PVDSTRUCT_CD;
            m_path = "Cd";
            if (ItemList != null)
            {
                ItemList.Clear();
            }
        }

        /// <summary>
        /// 	クローンを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public object Clone()
        {
            PvdStruct cloneObj = new PvdStruct();
            cloneObj.m_id = this.m_id;
            cloneObj.m_name = this.m_name;
            cloneObj.m_path = this.m_path;

            // The null check lets Clone work even after ItemList was assigned null; the clone then
            // simply gets an empty list.
            if (m_itemList != null)
            {
                foreach (var item in m_itemList)
                {
                    cloneObj.m_itemList.Add((PvdItem)item.Clone());
                }
            }

            return cloneObj;
        }

        /// <summary>
        /// 	値をコピーします。
        /// </summary>
        /// <param name="data">値をコピー元オブジェクト</param>
        public void Copy(PvdStruct data)
        {
            this.m_id = data.m_id;
            this.m_name = data.m_name;
            this.m_path = data.m_path;

            this.m_itemList.Clear();

            if (data.m_itemList != null)
            {
                foreach (var item in data.m_itemList)
                {
                    this.m_itemList.Add((PvdItem)item.Clone());
                }
            }
        }

        /// <summary>
        /// 比較します。
        /// </summary>
        /// <param name="data">比較対象</param>
        /// <returns>比較結果</returns>
        public bool Compare(PvdStruct data)
        {
            bool isSame = false;
            // Lists of different lengths are rejected first, before the per-item counting below.
            if (m_id == data.m_id
                && m_name == data.m_name
                && m_path == data.m_path
                && m_itemList.Count == data.m_itemList.Count)
            {
                // For each item in this list, the number of equal items is counted in both lists,
                // and the two counts must match; order is ignored. Example: [A,A,B] vs [A,B,B]
                // have equal length 3, but A counts 2 here and 1 there, so the result is false,
                // while [A,B] vs [B,A] is true. Because the lengths match, an extra kind of item
                // in data cannot go unnoticed. The work grows with the square of the list length.
                isSame = m_itemList.All(item => m_itemList.Count(item2 => item2.Compare(item)) == data.m_itemList.Count(item2 => item2.Compare(item)));

                if (isSame)
                {
                    isSame = true;
                }
            }
            return isSame;
        }
    }
}
