/*
 * Holds pending operations on memos, bookmarks and checklists as an XML document, rooted at a
 * "task" element that keeps one list per operation kind: new, rename, move and delete for all
 * three item types, and edit for memos only. Every operation record carries a completed flag, a
 * time value and an id that defaults to a fresh GUID from SetTaskId. New and delete records point
 * at an item by Iid, and move records use a moving Iid, a destination Iid and an insert type.
 * AddTask merges another instance's lists into this one.
 */
using IxleRio.Module.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxleRio.Module.XML.XMLStruct
{
  [XmlRoot("task")]
  public class TaskStruct : XmlBase
  {
    /// <summary>
    /// XmlElement on a list writes each entry as a repeated sibling element directly under the
    /// root, with no wrapping container; an empty list writes nothing. The initializer means a new
    /// instance, or one read from XML that lacks this element, has an empty list rather than null.
    /// </summary>
    [XmlElement("newMemo")]
    public List<TaskStruct_NewMemo> taskStruct_NewMemo { get; set; } = new List<TaskStruct_NewMemo>();
    [XmlElement("newBookmark")]
    public List<TaskStruct_NewBookmark> taskStruct_NewBookmark { get; set; } = new List<TaskStruct_NewBookmark>();
    [XmlElement("newChklist")]
    public List<TaskStruct_NewChklist> taskStruct_NewChklist { get; set; } = new List<TaskStruct_NewChklist>();
    [XmlElement("renMemo")]
    public List<TaskStruct_RenMemo> taskStruct_RenMemo { get; set; } = new List<TaskStruct_RenMemo>();
    [XmlElement("renBookmark")]
    public List<TaskStruct_RenBookmark> taskStruct_RenBookmark { get; set; } = new List<TaskStruct_RenBookmark>();
    [XmlElement("renChklist")]
    public List<TaskStruct_RenChklist> taskStruct_RenChklist { get; set; } = new List<TaskStruct_RenChklist>();
    [XmlElement("movMemo")]
    public List<TaskStruct_MovMemo> taskStruct_MovMemo { get; set; } = new List<TaskStruct_MovMemo>();
    [XmlElement("movBookmark")]
    public List<TaskStruct_MovBookmark> taskStruct_MovBookmark { get; set; } = new List<TaskStruct_MovBookmark>();
    [XmlElement("movChklist")]
    public List<TaskStruct_MovChklist> taskStruct_MovChklist { get; set; } = new List<TaskStruct_MovChklist>();
    [XmlElement("delMemo")]
    public List<TaskStruct_DelMemo> taskStruct_DelMemo { get; set; } = new List<TaskStruct_DelMemo>();
    [XmlElement("delBookmark")]
    public List<TaskStruct_DelBookmark> taskStruct_DelBookmark { get; set; } = new List<TaskStruct_DelBookmark>();
    [XmlElement("delChklist")]
    public List<TaskStruct_DelChklist> taskStruct_DelChklist { get; set; } = new List<TaskStruct_DelChklist>();
    [XmlElement("edtMemo")]
    public List<TaskStruct_EdtMemo> taskStruct_EdtMemo { get; set; } = new List<TaskStruct_EdtMemo>();

    /// <summary>
    /// Appends every list of the argument onto the matching list here, after the existing entries,
    /// keeping their order; the record objects are shared, not cloned. Nothing is deduplicated, so
    /// merging the same records twice leaves two entries with the same Id. A null argument, or a
    /// list on it set to null, makes this throw.
    /// </summary>
    public void AddTask(TaskStruct addTaskStruct)
    {
      taskStruct_NewMemo.AddRange(addTaskStruct.taskStruct_NewMemo);
      taskStruct_RenMemo.AddRange(addTaskStruct.taskStruct_RenMemo);
      taskStruct_MovMemo.AddRange(addTaskStruct.taskStruct_MovMemo);
      taskStruct_DelMemo.AddRange(addTaskStruct.taskStruct_DelMemo);
      taskStruct_EdtMemo.AddRange(addTaskStruct.taskStruct_EdtMemo);
      taskStruct_NewBookmark.AddRange(addTaskStruct.taskStruct_NewBookmark);
      taskStruct_RenBookmark.AddRange(addTaskStruct.taskStruct_RenBookmark);
      taskStruct_MovBookmark.AddRange(addTaskStruct.taskStruct_MovBookmark);
      taskStruct_DelBookmark.AddRange(addTaskStruct.taskStruct_DelBookmark);
      taskStruct_NewChklist.AddRange(addTaskStruct.taskStruct_NewChklist);
      taskStruct_RenChklist.AddRange(addTaskStruct.taskStruct_RenChklist);
      taskStruct_MovChklist.AddRange(addTaskStruct.taskStruct_MovChklist);
      taskStruct_DelChklist.AddRange(addTaskStruct.taskStruct_DelChklist);
    }

    /// <summary>
    /// Format "D" gives 36 characters: 32 hex digits in hyphen-separated groups of 8-4-4-4-12. Each
    /// record's constructor calls this. When a record is read from XML, the constructed id is then
    /// replaced by the id attribute if one is present.
    /// </summary>
    public static string SetTaskId()
    {
      return System.Guid.NewGuid().ToString("D");
    }
  }

  /// <summary>
  /// The parameterless constructor is what XmlSerializer uses. The path constructor exists for code
  /// building lists by hand.
  /// </summary>
  public class RelatedFile
  {
    [XmlAttribute("file")]
    public string File { get; set; } = "";

    public RelatedFile()
    {
    }

    public RelatedFile(string path)
    {
      File = path;
    }
  }


  /// <summary>
  /// Item is written as a child element and each related file as a repeated "relatedfile" element.
  /// Completed and Time are value types, so they are always written, as false and 0 when unset.
  /// </summary>
  public class TaskStruct_NewMemo
  {
    [XmlAttribute("completed")]
    public Boolean Completed { get; set; }
    [XmlAttribute("id")]
    public String Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("iid")]
    public string Iid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlElement("item")]
    public MemoManagementItem Item { get; set; } = new MemoManagementItem();
    [XmlElement("relatedfile")]
    public List<RelatedFile> relatedFileList { get; set; } = new List<RelatedFile>();
  }

  /// <summary>
  /// Carries a single FilePath attribute instead of a related file list like the memo and checklist
  /// creation records.
  /// </summary>
  public class TaskStruct_NewBookmark
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public String Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("iid")]
    public string Iid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlAttribute("filePath")]
    public string FilePath { get; set; } = "";
    [XmlElement("item")]
    public BookmarkItem Item { get; set; } = new BookmarkItem();
  }

  /// <summary>
  /// Same shape as the memo creation record, with a checklist item in place of a memo item.
  /// </summary>
  public class TaskStruct_NewChklist
  {
    [XmlAttribute("completed")]
    public Boolean Completed { get; set; }
    [XmlAttribute("id")]
    public String Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("iid")]
    public string Iid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlElement("item")]
    public ChecklistManagementItem Item { get; set; } = new ChecklistManagementItem();
    [XmlElement("relatedfile")]
    public List<RelatedFile> relatedFileList { get; set; } = new List<RelatedFile>();
  }

  /// <summary>
  /// Rename records have no Iid attribute of their own; the renamed item is given only through the
  /// item element.
  /// </summary>
  public class TaskStruct_RenMemo
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlElement("item")]
    public MemoManagementItem Item { get; set; } = new MemoManagementItem();
  }

  public class TaskStruct_RenBookmark
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlElement("item")]
    public BookmarkItem Item { get; set; } = new BookmarkItem();
  }

  public class TaskStruct_RenChklist
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlElement("item")]
    public ChecklistManagementItem Item { get; set; } = new ChecklistManagementItem();
  }

  /// <summary>
  /// XmlSerializer writes ItemInsertType as the enum member's name. An unset value is the enum's
  /// zero member, so it still appears in the XML.
  /// </summary>
  public class TaskStruct_MovMemo
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public String Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("movingIid")]
    public String MovingIid { get; set; } = "";
    [XmlAttribute("destinationIid")]
    public String DestinationIid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlAttribute("itemInsertType")]
    public CommonConstants.ItemInsertType ItemInsertType { get; set; }
  }

  /// <summary>
  /// Same attributes as the memo move record: moving Iid, destination Iid, time and insert type.
  /// </summary>
  public class TaskStruct_MovBookmark
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("movingIid")]
    public String MovingIid { get; set; } = "";
    [XmlAttribute("destinationIid")]
    public String DestinationIid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlAttribute("itemInsertType")]
    public CommonConstants.ItemInsertType ItemInsertType { get; set; }
  }

  public class TaskStruct_MovChklist
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("movingIid")]
    public String MovingIid { get; set; } = "";
    [XmlAttribute("destinationIid")]
    public String DestinationIid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
    [XmlAttribute("itemInsertType")]
    public CommonConstants.ItemInsertType ItemInsertType { get; set; }
  }

  /// <summary>
  /// The attribute is named "Iid" with a capital I, unlike "iid" on the creation records. XML names
  /// are case-sensitive, so documents must use each spelling where it belongs.
  /// </summary>
  public class TaskStruct_DelMemo
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("Iid")]
    public string Iid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
  }

  /// <summary>
  /// Same shape as the memo delete record, including the capitalised "Iid" attribute name.
  /// </summary>
  public class TaskStruct_DelBookmark
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("Iid")]
    public string Iid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
  }

  public class TaskStruct_DelChklist
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("Iid")]
    public string Iid { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
  }

  /// <summary>
  /// Edit records identify their target only by FilePath; they have no Iid or item element.
  /// </summary>
  public class TaskStruct_EdtMemo
  {
    [XmlAttribute("completed")]
    public bool Completed { get; set; }
    [XmlAttribute("id")]
    public string Id { get; set; } = TaskStruct.SetTaskId();
    [XmlAttribute("filePath")]
    public string FilePath { get; set; } = "";
    [XmlAttribute("time")]
    public long Time { get; set; }
  }
}
