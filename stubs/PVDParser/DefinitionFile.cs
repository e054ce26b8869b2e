// Stand-in for the native PVD parser's analysis of plugin definition files. The real definition-file
// format is not available; this parser reads a plain XML format of its own, one file per plugin at
// <plugin folder>/<plugin name>.xml:
//
//   <plugin name="AxisParameter">
//     <decl name="AXIS_REAL" title="Real axis" icon="" fileType="0" hidden="false">   (root type)
//       <title locale="ja-JP">...</title>                      (title for a locale set by SetLocale)
//       <item name="Md" type="STRUCT" typeName="AXIS_MD">       (items nest; nest level 1 = top)
//         <item name="FeedCurrentValue" type="LREAL" size="8" unit="mm" init="0" dims="" hidden="false" invalid="false">
//           <attr key="LOGGING_MOTIONUNIT" value="POSITION"/>   (attributes answered by GetData)
//
// type is one of BOOL WORD DWORD INT DINT REAL LREAL TIME STRING WSTRING ENUM STRUCT DETAIL TEMPLATE DUMMY.
// Item paths start at "*" (the variable of the root type): "*.Md.FeedCurrentValue". The path ID of an item
// is the 1-based position of its root type in the file, the data ID its 1-based position within the root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Linq;

internal enum PvdResult
{
    Success = 0,
    Argument = 5,
    NotInitialized = 7,
    NotCreated = 8,
    NotAnalyzed = 9,
    NotRegistered = 10,
    FileNotFound = 18,
    FileCorruption = 19,
    DataNotFound = 23,
}

internal sealed class PvdNode
{
    public XElement Element;
    public uint PathId;
    public uint DataId;
    public uint RowNo;
    public uint Nest;
    public string Path;

    public string Name => (string)Element.Attribute("name") ?? "";
    public bool IsParent => Element.Elements("item").Any();
    public bool Flag(string name) => (bool?)Element.Attribute(name) ?? false;
}

internal sealed unsafe class PvdAnalyzer
{
    static readonly string[] TypeNames =
    {
        "NA", "BOOL", "WORD", "DWORD", "INT", "DINT", "REAL", "LREAL", "TIME", "STRING", "WSTRING",
    };

    public string Plugin;
    public string PluginDirPath;
    public uint UnitTypeCode;
    public int WindowType;
    public string Locale = "";
    public XElement Definition;
    public bool EventAnalyzed;
    public List<XElement> Roots;
    public List<PvdNode> Tree;
    readonly List<IntPtr> m_buffers = new List<IntPtr>();

    public PvdResult LoadPlugin()
    {
        string path = Path.Combine(PluginDirPath ?? "", Plugin + ".xml");
        if (!File.Exists(path))
            return PvdResult.FileNotFound;
        try
        {
            Definition = XDocument.Load(path, LoadOptions.SetLineInfo).Root;
        }
        catch (XmlException)
        {
            return PvdResult.FileCorruption;
        }
        EventAnalyzed = false;
        Roots = null;
        Tree = null;
        return PvdResult.Success;
    }

    public string Title(XElement decl)
    {
        XElement local = decl.Elements("title").FirstOrDefault(t => string.Equals((string)t.Attribute("locale"), Locale, StringComparison.OrdinalIgnoreCase));
        return local != null ? local.Value : (string)decl.Attribute("title") ?? "";
    }

    public PvdResult AnalyzeTree(string rootTypeName, byte level)
    {
        int index = Roots.FindIndex(d => (string)d.Attribute("name") == rootTypeName);
        if (index < 0)
            return PvdResult.DataNotFound;
        Tree = new List<PvdNode>();
        AddNodes(Roots[index], (uint)index + 1, 1, "*", level);
        return PvdResult.Success;
    }

    void AddNodes(XElement parent, uint pathId, uint nest, string path, byte level)
    {
        if (nest > level)
            return;
        foreach (XElement e in parent.Elements("item"))
        {
            PvdNode node = new PvdNode { Element = e, PathId = pathId, DataId = (uint)Tree.Count + 1, RowNo = (uint)((IXmlLineInfo)e).LineNumber, Nest = nest };
            node.Path = path + "." + node.Name;
            Tree.Add(node);
            AddNodes(e, pathId, nest + 1, node.Path, level);
        }
    }

    public PvdNode Find(uint pathId, uint dataId)
    {
        return Tree?.FirstOrDefault(n => n.PathId == pathId && n.DataId == dataId);
    }

    public static byte TypeCode(XElement item)
    {
        string type = ((string)item.Attribute("type") ?? "").ToUpperInvariant();
        switch (type)
        {
            case "ENUM": return 0x20;
            case "STRUCT": return 0x21;
            case "DETAIL": return 0x30;
            case "TEMPLATE": return 0x40;
            case "DUMMY": return 0x50;
        }
        int code = Array.IndexOf(TypeNames, type);
        return (byte)(code < 0 ? 0 : code);
    }

    public static string InitValue(XElement item)
    {
        XElement withInit = item.DescendantsAndSelf("item").FirstOrDefault(e => e.Attribute("init") != null);
        return withInit == null ? "" : (string)withInit.Attribute("init");
    }

    // Answers handed to the wrapper stay valid until the next call on the same analyzer.
    public void FreeBuffers()
    {
        foreach (IntPtr p in m_buffers)
            Marshal.FreeHGlobal(p);
        m_buffers.Clear();
    }

    public char* Text(string s)
    {
        IntPtr p = Marshal.StringToHGlobalUni(s ?? "");
        m_buffers.Add(p);
        return (char*)p;
    }

    public void* Alloc(int size)
    {
        IntPtr p = Marshal.AllocHGlobal(Math.Max(size, 1));
        m_buffers.Add(p);
        return (void*)p;
    }
}
