/*
 * Maps one memo element ("memoelm") and its child elements to objects that XmlSerializer reads and
 * writes, and gives each class a NewStruct factory. MemoItemStruct.NewStruct builds a complete
 * default memo by calling the NewStruct of every child class, so each child element property is
 * non-null and each string inside them is empty rather than null. The root memo gets a fresh id
 * from IxleRioUtility.CreateFid, zero geometry and yellow as its colour. Each NewStruct ignores
 * the values of the instance it is called on and returns a new object, so it is used like a static
 * factory.
 */
using IxleRio.Module.Common;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct {
    /// <summary>
    /// Root of one memo. The attributes hold its identity, placement values and colour, and the
    /// child elements hold the marked text, the marked and navigation elements and the neighbouring
    /// ids.
    /// </summary>
    [XmlRoot("memoelm")]
    public class MemoItemStruct : XmlBase {
        [XmlAttribute("fid")]
        public string Fid { get; set; }             // この構造体の識別ID
        [XmlAttribute("width")]
        public float Width { get; set; }            // (リンク先で使用)
        [XmlAttribute("cenx")]
        public float Cenx { get; set; }             // (リンク先で使用)
        [XmlAttribute("topy")]
        public float Topy { get; set; }             // (リンク先で使用)
        /// <summary>
        /// XmlSerializer writes an enum attribute as the name of its member, so a value read from a
        /// file must match a MemoColor member name or deserialization fails.
        /// </summary>
        [XmlAttribute("color")]
        public CommonConstants.MemoColor Color { get; set; }    // 指定のメモの色
        [XmlAttribute("open")]
        public string Open { get; set; }            // (リンク先で使用)
        [XmlElement("markup")]
        public Markup Markup { get; set; }
        [XmlElement("wrange")]
        public Wrange Wrange { get; set; }          // (リンク先で使用)
        [XmlElement("markelm")]
        public Markelm Markelm { get; set; }
        [XmlElement("navielm")]
        public Navielm Navielm { get; set; }
        [XmlElement("enum")]
        public MemoEnum Enum { get; set; }              // メモの位置を決める対象がdocumentElementのときだけ有効
        [XmlElement("prtid")]
        public Prtid Prtid { get; set; }
        [XmlElement("hedid")]
        public Hedid Hedid { get; set; }
        [XmlElement("prvid")]
        public Prvid Prvid { get; set; }
        [XmlElement("nexid")]
        public Nexid Nexid { get; set; }

        /// <summary>
        /// Marked XmlIgnore, so the path is never written to or read from the XML and has to be set
        /// again after each load; it starts empty rather than null.
        /// </summary>
        [XmlIgnore]
        public string FilePath = "";

        /// <summary>
        /// Open is the only attribute left unset, so it stays null and XmlSerializer leaves the
        /// open attribute out when the new memo is written. Every other element gets a child object
        /// with empty strings, which MemoManagementStruct.AddItem depends on when it reads
        /// Markelm.Id and the two Markup values.
        /// </summary>
        public MemoItemStruct NewStruct() {
            var newStruct = new MemoItemStruct() {
                Fid = IxleRioUtility.CreateFid(),
                Width = 0,
                Cenx = 0,
                Topy = 0,
                Color = CommonConstants.MemoColor.Yellow,
                Markup = new Markup().NewStruct(),
                Wrange = new Wrange().NewStruct(),
                Markelm = new Markelm().NewStruct(),
                Navielm = new Navielm().NewStruct(),
                Prtid = new Prtid().NewStruct(),
                Enum = new MemoEnum().NewStruct(),
                Hedid = new Hedid().NewStruct(),
                Prvid = new Prvid().NewStruct(),
                Nexid = new Nexid().NewStruct()
            };

            return newStruct;
        }
    }

    /// <summary>
    /// Offset attribute plus text content. AddItem copies Offset into the management item's Off and
    /// Value into its Mark.
    /// </summary>
    public class Markup {
        [XmlAttribute("offset")]
        public int Offset { get; set; }
        [XmlText]
        public string Value { get; set; }

        public Markup NewStruct() {
            var newStruct = new Markup() {
                Offset = 0,
                Value = ""
            };

            return newStruct;
        }
    }

    /// <summary>
    /// Same shape as Markup: an offset attribute and text content, both defaulting to zero and
    /// empty.
    /// </summary>
    public class Wrange {
        [XmlAttribute("offset")]
        public int Offset { get; set; }
        [XmlText]
        public string Value { get; set; }

        public Wrange NewStruct() {
            var newStruct = new Wrange() {
                Offset = 0,
                Value = ""
            };

            return newStruct;
        }
    }

    /// <summary>
    /// Name, class and id attributes plus text. AddItem copies Id into the management item's Did.
    /// </summary>
    public class Markelm {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("class")]
        public string Class { get; set; }
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlText]
        public string Value { get; set; }

        public Markelm NewStruct() {
            var newStruct = new Markelm() {
                Name = "",
                Class = "",
                Id = "",
                Value = ""
            };

            return newStruct;
        }
    }

    /// <summary>
    /// Same attribute layout as Markelm, kept as a separate element for the navigation target.
    /// </summary>
    public class Navielm {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("class")]
        public string Class { get; set; }
        [XmlAttribute("id")]
        public string Id { get; set; }
        [XmlText]
        public string Value { get; set; }

        public Navielm NewStruct() {
            var newStruct = new Navielm() {
                Name = "",
                Class = "",
                Id = "",
                Value = ""
            };

            return newStruct;
        }
    }

    /// <summary>
    /// Type attribute plus text. It is serialized under the element name "enum".
    /// </summary>
    public class MemoEnum {
        [XmlAttribute("type")]
        public string Type { get; set; }
        [XmlText]
        public string Value { get; set; }

        public MemoEnum NewStruct() {
            var newStruct = new MemoEnum() {
                Type = "",
                Value = ""
            };

            return newStruct;
        }
    }

    /// <summary>
    /// Prtid, Hedid, Prvid and Nexid each carry only text content and each defaults to an empty
    /// string, which serializes as an empty element rather than being omitted.
    /// </summary>
    public class Prtid {
        [XmlText]
        public string Value { get; set; }

        public Prtid NewStruct() {
            var newStruct = new Prtid() {
                Value = ""
            };

            return newStruct;
        }
    }
    public class Hedid {
        [XmlText]
        public string Value { get; set; }

        public Hedid NewStruct() {
            var newStruct = new Hedid() {
                Value = ""
            };

            return newStruct;
        }
    }

    public class Prvid {
        [XmlText]
        public string Value { get; set; }

        public Prvid NewStruct() {
            var newStruct = new Prvid() {
                Value = ""
            };

            return newStruct;
        }
    }

    public class Nexid {
        [XmlText]
        public string Value { get; set; }

        public Nexid NewStruct() {
            var newStruct = new Nexid() {
                Value = ""
            };

            return newStruct;
        }
    }
}
