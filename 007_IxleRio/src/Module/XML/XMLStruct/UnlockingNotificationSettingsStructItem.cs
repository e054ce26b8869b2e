using System.Xml.Serialization;
using IxleRio.Module.Common;

namespace IxleRio.Module.XML.XMLStruct
{
#region 構造体
    /*
     * 構造体
     * 
     *  ●UnlockingNotificationSettings_DownloadingStructItem
     *     Item : UnlockingNotificationSettings_Downloading
     *     Downloading 属性
     *     GeneralDownloading 属性
     *     
     *  ●UnlockingNotificationSettings_IncludingItem 
     *     Item : UnlockingNotificationSettings_Including
     *     IncludingFromDirectories 属性
     *     IncludingFromFiles 属性
     *     IncludingFromDraggingAndDropping 属性
     *  
     *   ●UnlockingNotificationSettings_DeletingItem 
     *     Item : UnlockingNotificationSettings_Deleting
     *     Deleting 属性
     *     
     *   ●UnlockingNotificationSettings_CheckListManagingItem 
     *     Item : UnlockingNotificationSettings_CheckListManaging
     *     Saving 属性
     *     Moving 属性
     *     Renaming 属性
     *     Deleting 属性
     *     DeletingAll 属性
     *
     *  ●UnlockingNotificationSettings_BookmarkManagingItem 
     *     Item : UnlockingNotificationSettings_BookmarkManaging
     *     Saving 属性
     *     Moving 属性
     *     Renaming 属性
     *     Deleting 属性
     *     DeletingAll 属性
     *     
     *   ●UnlockingNotificationSettings_NoteManagingItem 
     *     Item : UnlockingNotificationSettings_NoteManaging
     *     Saving 属性
     *     Editing 属性
     *     Moving 属性
     *     Renaming 属性
     *     Deleting 属性
     *     SelectingAndDeleting 属性
     *     DeletingAll 属性
     *     
     *  ●UnlockingNotificationSettings_SettingsManagingItem 
     *     Item : UnlockingNotificationSettings_SettingsManaging
     *     ColorTheme 属性
     *     Fonts 属性
     *     HomeButtons 属性
     *     QuickAccess 属性
     *     InitialScreen 属性
     *     Messages 属性
     *     Downloaing 属性
     *     SwitchingDrives 属性
     *     Sharing 属性
     *     Languages 属性
     *     Searching 属性
     *
     *  ●UnlockingNotificationSettings_ExportingItem 
     *     Item : UnlockingNotificationSettings_Exporting
     *     SimpleExporting 属性
     *     Exporting 属性
     *
     *  ●UnlockingNotificationSettings_ImportingItem 
     *     Item : UnlockingNotificationSettings_Importing
     *     SimpleImporting 属性
     *     Importing 属性
     *   
     *   ●UnlockingNotificationSettings_SharingItem 
     *     Item : UnlockingNotificationSettings_Sharing
     *     ManualSyncing 属性
     *     AutomaticSyncing 属性
     */
    #endregion 構造体
}
