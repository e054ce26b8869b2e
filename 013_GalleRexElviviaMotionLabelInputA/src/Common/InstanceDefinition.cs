/*
 * Data contracts for an instance list file: an InstanceListFile holds one InstanceList header and
 * a list of Instance entries. Each class sets its defaults through Initilize from its constructor
 * and has an ErrCheck that returns true when valid. InstanceListFile.ErrCheck combines the header
 * check with a check of every entry and stops at the first bad one. These classes have no
 * deserialization hook, so DataContractSerializer does not run their constructors, and fields
 * without an XML element keep runtime defaults such as null strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GalleRex.Elvivia.MotionLabelInputAssist.Common
{
    /// <summary>
    /// インスタンスリストの情報
    /// </summary>
    [DataContract(Namespace = "")]
    public class InstanceList
    {
        private string m_type;
        private int m_size;
        private int m_version;

        [DataMember(Order = 0)]
        public string type
        {
            set
            {
                m_type = value;
            }
            get
            {
                return m_type;
            }
        }
        [DataMember(Order = 1)]
        public int size
        {
            set
            {
                m_size = value;
            }
            get
            {
                return m_size;
            }
        }
        /// <summary>
        /// With no Order, this member is written before the ordered ones, following the
        /// DataContract ordering rule.
        /// </summary>
        [DataMember ]
        public int version
        {
            set
            {
                m_version = value;
            }
            get
            {
                return m_version;
            }
        }

        public InstanceList()
        {
            Initilize();
        }

        public void Initilize()
        {
            m_type = "";
            m_size = 0;
            m_version = 0;
        }

        /// <summary>
        /// Valid when size is non-zero and type is non-empty; version is not checked. For example,
        /// size 3 with type "AXIS" passes and size 0 fails.
        /// </summary>
        public bool ErrCheck()
        {
            bool result = false;

            if (m_size != 0 && !string.IsNullOrEmpty(this.type))
            {
                result = true;
            }

            return result;
        }

    }


    /// <summary>
    /// インスタンスの情報
    /// </summary>
    [DataContract(Namespace = "")]
    public class Instance
    {
        private string m_name;
        private int m_no;
        private int m_type;
        private int m_share;
        private long m_address;
        private long m_privateAddress;
        private long m_publicAddress;

        [DataMember(Order = 0)]
        public string name
        {
            set
            {
                m_name = value;
            }
            get
            {
                return m_name;
            }
        }
        [DataMember(Order = 1)]
        public int no
        {
            set
            {
                m_no = value;
            }
            get
            {
                return m_no;
            }
        }
        [DataMember(Order = 2)]
        public int type
        {
            set
            {
                m_type = value;
            }
            get
            {
                return m_type;
            }
        }
        [DataMember(Order = 3)]
        public int share
        {
            set
            {
                m_share = value;
            }
            get
            {
                return m_share;
            }
        }
        [DataMember(Order = 4)]
        public long address
        {
            set
            {
                m_address = value;
            }
            get
            {
                return m_address;
            }
        }
        /// <summary>
        /// privateAddress and publicAddress have no Order, so in XML they come before name and the
        /// other ordered members.
        /// </summary>
        [DataMember]
        public long privateAddress
        {
            set
            {
                m_privateAddress = value;
            }
            get
            {
                return m_privateAddress;
            }
        }
        [DataMember]
        public long publicAddress
        {
            set
            {
                m_publicAddress = value;
            }
            get
            {
                return m_publicAddress;
            }
        }

        public Instance()
        {
            Initilize();
        }

        public void Initilize()
        {
            m_name = "";
            m_no = 0;
            m_type = 0;
            m_share = 0;
            m_address = 0;
            m_privateAddress = 0;
            m_publicAddress = 0;
        }

        /// <summary>
        /// Requires a non-empty name of at most 128 characters, share 0 or 1, and no in 1 to 65535.
        /// type and the three addresses are not checked.
        /// </summary>
        public bool ErrCheck()
        {
            bool result = false;

            if (!string.IsNullOrEmpty(m_name))
            {
                if (0 == m_share || 1 == m_share)
                {
                    // Example: name "Axis1", share 1 and no 65535 pass; no 0 or 65536 fails.
                    if (128 >= m_name.Length && 1 <= m_no && 65535 >= m_no)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }
    }

    /// <summary>
    /// インスタンスリストファイル情報
    /// xmlのクラスに対応するクラス
    /// </summary>
    [DataContract(Namespace = "")]
    public class InstanceListFile
    {
        private InstanceList m_instancelist;
        private List<Instance> m_instance;

        [DataMember(Order = 0)]
        public InstanceList InstanceList
        {
            set
            {
                m_instancelist = value;
            }
            get
            {
                return m_instancelist;
            }
        }

        [DataMember(Order = 1)]
        public List<Instance> Instance
        {
            set
            {
                m_instance = value;
            }
            get
            {
                return m_instance;
            }
        }

        public InstanceListFile()
        {
            Initilize();
        }

        /// <summary>
        /// Existing objects are reset in place rather than replaced, so references to the header or
        /// list held elsewhere see the cleared state.
        /// </summary>
        public void Initilize()
        {
            if (m_instancelist == null)
            {
                m_instancelist = new InstanceList();
            }
            else
            {
                m_instancelist.Initilize();
            }

            if (m_instance == null)
            {
                m_instance = new List<Instance>();
            }
            else
            {
                m_instance.Clear();
            }
        }

        /// <summary>
        /// A null-tolerant reset that clears whichever parts exist and creates nothing.
        /// </summary>
        public void Clear()
        {
            if (m_instance != null)
            {
                m_instance.Clear();
            }

            if (m_instancelist != null)
            {
                m_instancelist.Initilize();
            }
        }

        /// <summary>
        /// エラーチェック
        /// </summary>
        /// <returns>結果</returns>
        public bool ErrCheck()
        {
            bool result = false;

            if (m_instancelist.ErrCheck())
            {
                bool ret = true;

                // An empty instance list passes as long as the header is valid.
                foreach (var item in m_instance)
                {
                    if (!item.ErrCheck())
                    {
                        ret = false;
                        break;
                    }
                }

                if (ret)
                {
                    result = true;
                }
            }

            return result;
        }
    }
}
