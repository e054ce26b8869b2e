/*
 * Describes one downloadable document entry through properties for registration state, language,
 * name, size, URL, versions, model and type classification, title, discontinuation, issue and
 * change data, hash, related manuals and print document.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Documents;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Data.SQLite;
using System.Reflection;
using System.Xml.Serialization;
using static IxleRio.Module.Common.CommonConst;

namespace IxleRio.Module.Download
{
    public interface IDocumentClassItem
    {
        EnumRegistrationState State { get; set; }
        string Lang { get; set; }
        /// <summary>
        /// LangCode, LangId, NaviId and IssueDate have only getters, so callers cannot set them
        /// through this interface, unlike Lang.
        /// </summary>
        string LangCode { get; }
        EnumLanguageId LangId { get; }
        string Name { get; set; }
        string NaviId { get; }
        long Size { get; set; }
        string Url { get; set; }
        string Version { get; set; }
        string StoredVersion { get; set; }
        string DisplayDocType { get; set; }
        string Model { get; set; }
        string Series { get; set; }
        string Type1 { get; set; }
        string Type2 { get; set; }
        string Type3 { get; set; }
        string Title { get; set; }
        string Discontinued { get; set; }
        /// <summary>
        /// Discontinued (string) and IsDiscontinued (bool) are separate settable members; nothing
        /// here keeps them consistent.
        /// </summary>
        bool IsDiscontinued { get; set; }
        string Correspond { get; set; }
        string Issue { get; set; }
        DocumentIssueDate IssueDate { get; }
        string ChangeDate { get; set; }
        string ChangeCode { get; set; }
        string Hash { get; set; }
        RelatedManuals RelatedManuals { get; set; }
        PrintDocument PrintDocument { get; set; }
    }
}
