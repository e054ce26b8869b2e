/*
 * Defines the XML layout of the unlocking notification settings, which XmlSerializer attributes
 * map to and from these classes. The root element holds one child per feature area, and each child
 * class holds string values under fixed element names. Element names, not property names, decide
 * what a file must contain, and several of them differ from their properties.
 */
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
    /// <summary>
    /// A document with a different root element does not deserialize into this type.
    /// </summary>
    [XmlRoot("UnlockingNotificationSettings")]
    public class UnlockingNotificationSettingsStruct : XmlBase
    {
        [XmlElement("Downloading")]
        public UnlockingNotificationSettings_DownloadingStructItem Downloading { get; set; }
        
        [XmlElement("Including")]
        public UnlockingNotificationSettings_IncludingItem Including { get; set; }
        
        [XmlElement("Deleting")]
        public UnlockingNotificationSettings_DeletingItem Deleting { get; set; }
        
        [XmlElement("CheckListManaging")]
        public UnlockingNotificationSettings_CheckListManagingItem CheckListManaging { get; set; }
        
        /// <summary>
        /// The property is named BookmarkManagingItem but reads the BookmarkManaging element.
        /// Renaming the property leaves files unaffected, while changing the attribute text stops
        /// existing files from filling this section.
        /// </summary>
        [XmlElement("BookmarkManaging")]
        public UnlockingNotificationSettings_BookmarkManagingItem BookmarkManagingItem { get; set; }
        
        [XmlElement("NoteManaging")]
        public UnlockingNotificationSettings_NoteManagingItem NoteManagingItem { get; set; }
        
        /// <summary>
        /// The element name is spelled SetteingsManaging; files hold that exact spelling, so it
        /// must stay as written for this section to load.
        /// </summary>
        [XmlElement("SetteingsManaging")]
        public UnlockingNotificationSettings_SettingsManagingItem SettingsManagingItem { get; set; }
        
        [XmlElement("Exporting")]
        public UnlockingNotificationSettings_ExportingItem ExportingItem { get; set; }
        
        [XmlElement("Importing")]
        public UnlockingNotificationSettings_ImportingItem ImportingItem { get; set; }
        
        /// <summary>
        /// The SyncingItem property reads the Sharing element.
        /// </summary>
        [XmlElement("Sharing")]
        public UnlockingNotificationSettings_SharingItem SyncingItem { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it only runs the XmlBase
        /// constructor.
        /// </summary>
        public UnlockingNotificationSettingsStruct() : base() { }
    }

    /// <summary>
    /// Leaf values are kept as strings. An element missing from the file leaves its property null,
    /// so readers must allow for null in every field.
    /// </summary>
    public class UnlockingNotificationSettings_DownloadingStructItem
    {
        /// <summary>
        /// A child may reuse its parent's element name, since names are matched within their
        /// parent, so this reads Downloading nested inside Downloading.
        /// </summary>
        [XmlElement("Downloading")]
        public string Downloading { get; set; }
        
        [XmlElement("GeneralDownloading")]
        public string GeneralDownloading { get; set; }
    }

    public class UnlockingNotificationSettings_IncludingItem
    {
        [XmlElement("IncludingFromDirectories")]
        public string IncludingFromDirectories { get; set; }
        
        [XmlElement("IncludingFromFiles")]
        public string IncludingFromFiles { get; set; }
        
        [XmlElement("IncludingFromDraggingAndDropping")]
        public string IncludingFromDraggingAndDropping { get; set; }
    }

    public class UnlockingNotificationSettings_DeletingItem
    {
        [XmlElement("Deleting")]
        public string Deleting { get; set; }
    }

    public class UnlockingNotificationSettings_CheckListManagingItem
    {
        [XmlElement("Saving")]
        public string Saving { get; set; }
        
        [XmlElement("Moving")]
        public string Moving { get; set; }

        [XmlElement("Renaming")]
        public string Renaming { get; set; }

        [XmlElement("Deleting")]
        public string Deleting { get; set; }

        [XmlElement("DeletingAll")]
        public string DeletingAll { get; set; }
    }

    /// <summary>
    /// Uses the same five element names as the checklist section; the note section adds Editing and
    /// SelectingAndDeleting.
    /// </summary>
    public class UnlockingNotificationSettings_BookmarkManagingItem
    {
        [XmlElement("Saving")]
        public string Saving { get; set; }
        
        [XmlElement("Moving")]
        public string Moving { get; set; }

        [XmlElement("Renaming")]
        public string Renaming { get; set; }

        [XmlElement("Deleting")]
        public string Deleting { get; set; }

        [XmlElement("DeletingAll")]
        public string DeletingAll { get; set; }
    }

    public class UnlockingNotificationSettings_NoteManagingItem
    {
        [XmlElement("Saving")]
        public string Saving { get; set; }
        
        [XmlElement("Editing")]
        public string Editing { get; set; }

        [XmlElement("Moving")]
        public string Moving { get; set; }

        [XmlElement("Renaming")]
        public string Renaming { get; set; }

        [XmlElement("Deleting")]
        public string Deleting { get; set; }

        [XmlElement("SelectingAndDeleting")]
        public string SelectingAndDeleting { get; set; }

        [XmlElement("DeletingAll")]
        public string DeletingAll { get; set; }
    }

    public class UnlockingNotificationSettings_SettingsManagingItem
    {
        [XmlElement("ColorTheme")]
        public string ColorTheme { get; set; }
        
        [XmlElement("Fonts")]
        public string Fonts { get; set; }
        
        [XmlElement("HomeButtons")]
        public string HomeButtons { get; set; }
        
        [XmlElement("QuickAccess")]
        public string QuickAccess { get; set; }
        
        [XmlElement("InitialScreen")]
        public string InitialScreen { get; set; }
        
        [XmlElement("Messages")]
        public string Messages { get; set; }
        
        /// <summary>
        /// Element and property are both spelled Downloaing, so files must use that exact name.
        /// </summary>
        [XmlElement("Downloaing")]
        public string Downloaing { get; set; }
        
        [XmlElement("SwitchingDrives")]
        public string SwitchingDrives { get; set; }

        [XmlElement("Sharing")]
        public string Sharing { get; set; }
        
        [XmlElement("Languages")]
        public string Languages { get; set; }
        
        [XmlElement("Searching")]
        public string Searching { get; set; }
    }

    public class UnlockingNotificationSettings_ExportingItem
    {
        [XmlElement("SimpleExporting")]
        public string SimpleExporting { get; set; }
        
        [XmlElement("Exporting")]
        public string Exporting { get; set; }
    }

    public class UnlockingNotificationSettings_ImportingItem
    {
        [XmlElement("SimpleImporting")]
        public string SimpleImporting { get; set; }
        
        [XmlElement("Importing")]
        public string Importing { get; set; }
    }

    public class UnlockingNotificationSettings_SharingItem
    {
        /// <summary>
        /// ManualSyncing and AutomaticSyncing read the ManualSharing and AutomaticSharing elements.
        /// </summary>
        [XmlElement("ManualSharing")]
        public string ManualSyncing { get; set; }
        
        [XmlElement("AutomaticSharing")]
        public string AutomaticSyncing { get; set; }
    }
}
