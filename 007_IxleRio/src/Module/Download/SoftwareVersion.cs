/*
 * Describes one entry of a version-list XML document whose root element is ver-list, mapping the
 * software-version, file-path, shiryou-no, file-size and file-hash elements to properties for
 * XmlSerializer. State carries no XML attribute, so the serializer handles it as an element named
 * State.
 */
#pragma warning disable 1591

namespace IxleRio.Module.Download
{
    using System;
    using System.Xml.Serialization;
    using IxleRio.Module.Common;
    using IxleRio.Module.XML;

    /// <summary>
    /// The document's root element name has to match exactly, including case, or deserialization
    /// rejects the document.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("ver-list")]
    /// <summary>
    /// SoftwareVersion
    /// </summary>
    public class SoftwareVersion: XmlBase
    {
#pragma warning restore 1591

        /// <summary>
        /// SoftStates
        /// </summary>
        public CommonConst.EnumInstallerDeployState State { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("software-version")]
        /// <summary>
        /// Version
        /// </summary>
        public string Version { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("file-path")]
        /// <summary>
        /// FilePath
        /// </summary>
        public string FilePath { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("shiryou-no")]
        /// <summary>
        /// ShiryouNo(未使用)
        /// </summary>
        public string ShiryouNo { get; set; }

        /// <summary>
        /// FileSize is an int, so a file-size value that is not an integer within Int32 range makes
        /// deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("file-size")]
        /// <summary>
        /// FileSize
        /// </summary>
        public int FileSize { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("file-hash")]
        /// <summary>
        /// FileHash
        /// </summary>
        public string FileHash { get; set; }
    }
}
