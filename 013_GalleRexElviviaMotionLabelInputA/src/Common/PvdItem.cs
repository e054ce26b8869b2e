/*
 * Holds one leaf item of the PVD tree: id, name, path, data type, motion control unit and unit.
 * Clone, Copy and Initialize handle all six fields, while Compare checks all of them except Unit.
 */
using System;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    public class PvdItem : ICloneable
    {
        private ulong m_id;
        private string m_name;
        private string m_path;
        private InputAssistEnums.DataType m_dataType;
        private string m_motionUnit;
        private string m_unit;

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

        /// <summary>データタイプ</summary>
        public InputAssistEnums.DataType DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        /// <summary>モーション制御単位</summary>
        public string MotionUnit
        {
            get { return m_motionUnit; }
            set { m_motionUnit = value; }
        }

        /// <summary>ユニット</summary>
        public string Unit
        {
            get { return m_unit; }
            set { m_unit = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PvdItem()
        {
            // Strings start as empty strings rather than null, unlike PvdStruct and PvdAxisType,
            // so every string field of a new item is non-null.
            Initialize();
        }

        /// <summary>
        /// 	初期化を行います。
        /// </summary>
        public void Initialize()
        {
            m_id = 0;
            m_name = "";
            m_path = "";
            m_dataType = InputAssistEnums.DataType.None;
            m_motionUnit = string.Empty;
            m_unit = string.Empty;
        }

        /// <summary>
        /// 	クローンを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public object Clone()
        {
            // The constructor runs Initialize first, and the object initializer then overwrites
            // every field with this object's values. Because strings are immutable, sharing them
            // behaves the same as copying.
            PvdItem clone = new PvdItem()
                {
                    m_id = m_id,
                    m_name = m_name,
                    m_path = m_path,
                    m_dataType = m_dataType,
                    m_motionUnit = m_motionUnit,
                    m_unit = m_unit
                };

            return clone;
        }

        /// <summary>
        /// 	値をコピーします。
        /// </summary>
        /// <param name="data">値をコピー元オブジェクト</param>
        public void Copy(PvdItem data)
        {
            // Copies all six fields, including Unit, so after Copy the two items also agree on the
            // field that Compare ignores.
            m_id = data.m_id;
            m_name = data.m_name;
            m_path = data.m_path;
            m_dataType = data.m_dataType;
            m_motionUnit = data.m_motionUnit;
            m_unit = data.m_unit;
        }

        /// <summary>
        /// 比較します。
        /// </summary>
        /// <param name="data">比較対象</param>
        /// <returns>比較結果</returns>
        public bool Compare(PvdItem data)
        {
            bool isSame = false;
            // Equality uses id, name, path, data type and motion unit. Unit is not compared, so
            // two items that differ only in Unit count as the same. String == compares contents,
            // so separate string instances with equal text match. data must not be null.
            if (m_id == data.m_id
                && m_name == data.m_name
                && m_path == data.m_path
                && m_dataType == data.m_dataType
                && m_motionUnit == data.m_motionUnit)
            {
                isSame = true;
            }
            return isSame;
        }
    }
}
