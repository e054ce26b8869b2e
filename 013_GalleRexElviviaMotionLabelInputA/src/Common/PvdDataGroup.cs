/*
 * Top of the PVD data tree: a dictionary from plugin name to PvdData. Clone and Copy copy every
 * key and store a clone of each PvdData, so the whole tree below is duplicated rather than shared.
 * Initialize only empties the dictionary and keeps its instance.
 */
using System;
using System.Collections.Generic;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    public class PvdDataGroup : ICloneable
    {
        private Dictionary<string, PvdData> m_pluginList;

        /// <summary>プラグインリスト(PluginName)</summary>
        public Dictionary<string, PvdData> PluginList
        {
            get { return m_pluginList; }
            set { m_pluginList = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PvdDataGroup()
        {
            m_pluginList = new Dictionary<string, PvdData>();
        }

        /// <summary>
        /// 	初期化を行います。
        /// </summary>
        public void Initialize()
        {
            if (m_pluginList != null)
            {
                m_pluginList.Clear();
            }
        }

        /// <summary>
        /// 	クローンを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public object Clone()
        {
            PvdDataGroup cloneObj = new PvdDataGroup();

            foreach (KeyValuePair<string, PvdData> kv in this.m_pluginList)
            {
                // Keys come from an existing dictionary and are therefore distinct, so Add never
                // meets a duplicate here.
                cloneObj.m_pluginList.Add(kv.Key, (PvdData)kv.Value.Clone());
            }

            return cloneObj;
        }

        /// <summary>
        /// 	値をコピーします。
        /// </summary>
        /// <param name="data">値をコピー元オブジェクト</param>
        public void Copy(PvdDataGroup data)
        {
            // Unlike the other Copy methods, this one recreates the dictionary when PluginList was
            // set to null, so a null own collection does not stop the copy.
            if (m_pluginList == null)
            {
                m_pluginList = new Dictionary<string, PvdData>();
            }
            m_pluginList.Clear();

            if (data.m_pluginList != null)
            {
                foreach (KeyValuePair<string, PvdData> kv in data.m_pluginList)
                {
                    // Each value is stored as a deep clone, so the two groups hold separate
                    // PvdData trees under identical keys.
                    m_pluginList.Add(kv.Key, (PvdData)kv.Value.Clone());
                }
            }
        }
    }
}
