// Stand-in for the native functions that the PVD parser wrapper calls: kernel32's LoadLibraryW and
// FreeLibrary for the parser module, and the parser module's exported functions. Each loaded module
// handle holds its own parser state (its analyzers); the analyzers read the definition files described
// in DefinitionFile.cs. Every function returns a PVD result code (0 = success).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Mileria.ZALDETIX.Utility.Managed.PVD")]

/// <summary>
/// Only a name whose file part is PVDParser.dll, compared without regard to case, gets a handle,
/// and the folder part is ignored, whereas Windows loads any library it finds. Each successful call
/// here allocates a fresh handle with its own empty parser state, while Windows hands back the same
/// handle for a module that is already loaded and counts the reference. A refused name returns null
/// without setting the thread's last error, which Windows sets on failure.
/// </summary>
internal static unsafe class Module1
{
    /// <summary>File name under which this stand-in answers LoadLibraryW.</summary>
    public const string ParserModuleFileName = "PVDParser.dll";

    sealed class ParserModule
    {
        public bool Initialized;
        public uint LastAnalyzerId;
        public readonly Dictionary<uint, PvdAnalyzer> Analyzers = new Dictionary<uint, PvdAnalyzer>();
    }

    static readonly object s_lock = new object();
    static readonly Dictionary<IntPtr, ParserModule> s_modules = new Dictionary<IntPtr, ParserModule>();

    public static HINSTANCE__* LoadLibraryW(char* lpLibFileName)
    {
        if (lpLibFileName == null || !string.Equals(Path.GetFileName(new string(lpLibFileName)), ParserModuleFileName, StringComparison.OrdinalIgnoreCase))
            return null;
        lock (s_lock)
        {
            IntPtr handle = Marshal.AllocHGlobal(sizeof(HINSTANCE__));
            s_modules.Add(handle, new ParserModule());
            return (HINSTANCE__*)handle;
        }
    }

    /// <summary>
    /// There is no reference count, unlike Windows. A known handle at once loses all its analyzers'
    /// buffers and its state, and the handle itself is released. An unknown handle returns 0, as
    /// the real call does on failure.
    /// </summary>
    public static int FreeLibrary(HINSTANCE__* hLibModule)
    {
        lock (s_lock)
        {
            ParserModule module;
            if (!s_modules.TryGetValue((IntPtr)hLibModule, out module))
                return 0;
            foreach (PvdAnalyzer analyzer in module.Analyzers.Values)
                analyzer.FreeBuffers();
            s_modules.Remove((IntPtr)hLibModule);
            Marshal.FreeHGlobal((IntPtr)hLibModule);
            return 1;
        }
    }

    public static int PVDParser_Initialize(HINSTANCE__* hParser)
    {
        lock (s_lock)
        {
            ParserModule module;
            if (!s_modules.TryGetValue((IntPtr)hParser, out module))
                return (int)PvdResult.NotInitialized;
            module.Initialized = true;
            return 0;
        }
    }

    public static int PVDParser_Terminate(HINSTANCE__* hParser)
    {
        lock (s_lock)
        {
            ParserModule module;
            if (!s_modules.TryGetValue((IntPtr)hParser, out module) || !module.Initialized)
                return (int)PvdResult.NotInitialized;
            foreach (PvdAnalyzer analyzer in module.Analyzers.Values)
                analyzer.FreeBuffers();
            module.Analyzers.Clear();
            module.Initialized = false;
            return 0;
        }
    }

    public static int PVDParser_CreateAnalyzer(HINSTANCE__* hParser, char* szPlugin, char* szPluginDirPath, uint dwUnitTypeCode, int iWindowType, uint* pdwAnalyzerId)
    {
        lock (s_lock)
        {
            ParserModule module;
            if (!s_modules.TryGetValue((IntPtr)hParser, out module) || !module.Initialized)
                return (int)PvdResult.NotInitialized;
            if (szPlugin == null || *szPlugin == '\0' || pdwAnalyzerId == null)
                return (int)PvdResult.Argument;
            uint id = ++module.LastAnalyzerId;
            module.Analyzers.Add(id, new PvdAnalyzer
            {
                Plugin = new string(szPlugin),
                PluginDirPath = szPluginDirPath == null ? "" : new string(szPluginDirPath),
                UnitTypeCode = dwUnitTypeCode,
                WindowType = iWindowType,
            });
            *pdwAnalyzerId = id;
            return 0;
        }
    }

    public static int PVDParser_TerminateAnalyzer(HINSTANCE__* hParser, uint dwAnalyzerId)
    {
        return Call(hParser, dwAnalyzerId, false, (module, a) =>
        {
            a.FreeBuffers();
            module.Analyzers.Remove(dwAnalyzerId);
            return PvdResult.Success;
        });
    }

    public static int PVDParser_ActivateAddons(HINSTANCE__* hParser, uint dwAnalyzerId, char* szAddons, int* pbUpdateParser)
    {
        // The definition format of this parser has no add-ons, so the analysis instructions never change.
        return Call(hParser, dwAnalyzerId, false, (module, a) =>
        {
            *pbUpdateParser = 0;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_LoadPlugin(HINSTANCE__* hParser, uint dwAnalyzerId)
    {
        return Call(hParser, dwAnalyzerId, false, (module, a) => a.LoadPlugin());
    }

    public static int PVDParser_SetLocale(HINSTANCE__* hParser, uint dwAnalyzerId, char* szLocale)
    {
        string locale = szLocale == null ? "" : new string(szLocale);
        return Call(hParser, dwAnalyzerId, false, (module, a) =>
        {
            a.Locale = locale;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_GetRootDeclNameList(HINSTANCE__* hParser, uint dwAnalyzerId, int bForcedAll, _PVD_DECL_NAME_INFO** ppList, uint* pdwCount)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            List<XElement> decls = a.Definition.Elements("decl").Where(d => bForcedAll != 0 || !((bool?)d.Attribute("hidden") ?? false)).ToList();
            _PVD_DECL_NAME_INFO* list = (_PVD_DECL_NAME_INFO*)a.Alloc(sizeof(_PVD_DECL_NAME_INFO) * decls.Count);
            for (int i = 0; i < decls.Count; i++)
            {
                list[i].szDeclName = a.Text((string)decls[i].Attribute("name"));
                list[i].szTitle = a.Text(a.Title(decls[i]));
                list[i].szIconPath = a.Text((string)decls[i].Attribute("icon"));
                list[i].ucFileType = (byte)((int?)decls[i].Attribute("fileType") ?? 0);
            }
            *ppList = list;
            *pdwCount = (uint)decls.Count;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_AnalyzeEvent(HINSTANCE__* hParser, uint dwAnalyzerId)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            a.EventAnalyzed = true;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_AnalyzeRoot(HINSTANCE__* hParser, uint dwAnalyzerId, byte ucOutLevel)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            if (!a.EventAnalyzed)
                return PvdResult.NotAnalyzed;
            a.Roots = a.Definition.Elements("decl").ToList();
            a.Tree = null;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_GetRootTreeList(HINSTANCE__* hParser, uint dwAnalyzerId, _PVD_ROOT_TREE_INFO** ppList, uint* pdwCount)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            if (a.Roots == null)
                return PvdResult.NotAnalyzed;
            _PVD_ROOT_TREE_INFO* list = (_PVD_ROOT_TREE_INFO*)a.Alloc(sizeof(_PVD_ROOT_TREE_INFO) * a.Roots.Count);
            for (int i = 0; i < a.Roots.Count; i++)
            {
                XElement decl = a.Roots[i];
                list[i].szDeclName = a.Text((string)decl.Attribute("name"));
                list[i].szItemName = a.Text((string)decl.Element("item")?.Attribute("name"));
                list[i].ucFileType = (byte)((int?)decl.Attribute("fileType") ?? 0);
                list[i].dwRowNo = (uint)((System.Xml.IXmlLineInfo)decl).LineNumber;
                list[i].dwNest = 0;
                list[i].bIsHidden = (byte)(((bool?)decl.Attribute("hidden") ?? false) ? 1 : 0);
                list[i].bIsInvalid = (byte)(((bool?)decl.Attribute("invalid") ?? false) ? 1 : 0);
                list[i].szIconPath = a.Text((string)decl.Attribute("icon"));
            }
            *ppList = list;
            *pdwCount = (uint)a.Roots.Count;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_AnalyzeTree(HINSTANCE__* hParser, uint dwAnalyzerId, char* szRootTypeName, byte ucOutLevel)
    {
        string root = szRootTypeName == null ? "" : new string(szRootTypeName);
        return Call(hParser, dwAnalyzerId, true, (module, a) => a.Roots == null ? PvdResult.NotAnalyzed : a.AnalyzeTree(root, ucOutLevel));
    }

    public static int PVDParser_GetTreeList(HINSTANCE__* hParser, uint dwAnalyzerId, _PVD_TREE_INFO** ppList, uint* pdwCount)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            if (a.Tree == null)
                return PvdResult.NotAnalyzed;
            _PVD_TREE_INFO* list = (_PVD_TREE_INFO*)a.Alloc(sizeof(_PVD_TREE_INFO) * a.Tree.Count);
            for (int i = 0; i < a.Tree.Count; i++)
            {
                PvdNode node = a.Tree[i];
                list[i].szItemName = a.Text(node.Name);
                list[i].dwRowNo = node.RowNo;
                list[i].dwNest = node.Nest;
                list[i].bIsHidden = (byte)(node.Flag("hidden") ? 1 : 0);
                list[i].bIsInvalid = (byte)(node.Flag("invalid") ? 1 : 0);
                list[i].bIsParent = (byte)(node.IsParent ? 1 : 0);
            }
            *ppList = list;
            *pdwCount = (uint)a.Tree.Count;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_GetItemList(HINSTANCE__* hParser, uint dwAnalyzerId, char* szOption, int bTree, _PVD_ITEM_INFO** ppList, uint* pdwCount)
    {
        // Parent items are listed in tree form or when the option asks for more than the final types ("m1", "m2").
        bool parents = bTree != 0 || (szOption != null && new string(szOption).Contains("m"));
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            if (a.Tree == null)
                return PvdResult.NotAnalyzed;
            List<PvdNode> nodes = a.Tree.Where(n => parents || !n.IsParent).ToList();
            _PVD_ITEM_INFO* list = (_PVD_ITEM_INFO*)a.Alloc(sizeof(_PVD_ITEM_INFO) * nodes.Count);
            for (int i = 0; i < nodes.Count; i++)
            {
                PvdNode node = nodes[i];
                list[i].dwPathId = node.PathId;
                list[i].dwDataId = node.DataId;
                list[i].dwRowNo = node.RowNo;
                list[i].dwNest = node.Nest;
                list[i].ucDataType = PvdAnalyzer.TypeCode(node.Element);
                list[i].bIsParent = (byte)(node.IsParent ? 1 : 0);
                list[i].bIsHidden = (byte)(node.Flag("hidden") ? 1 : 0);
                list[i].bIsInvalid = (byte)(node.Flag("invalid") ? 1 : 0);
                list[i].szItemName = a.Text(node.Name);
                list[i].szItemPath = a.Text(node.Path);
                list[i].szDataTypeName = a.Text((string)node.Element.Attribute("typeName") ?? (string)node.Element.Attribute("type"));
                list[i].szInitValue = a.Text(PvdAnalyzer.InitValue(node.Element));
            }
            *ppList = list;
            *pdwCount = (uint)nodes.Count;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_GetDataType(HINSTANCE__* hParser, uint dwAnalyzerId, uint dwPathId, uint dwDataId, byte* pucDataType, int* piDataLength, char** pszDeclName, int** ppiElements, uint* pdwElementCount)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            PvdNode node = a.Find(dwPathId, dwDataId);
            if (node == null)
                return PvdResult.DataNotFound;
            int[] dims = ((string)node.Element.Attribute("dims") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
            int* elements = (int*)a.Alloc(sizeof(int) * dims.Length);
            for (int i = 0; i < dims.Length; i++)
                elements[i] = dims[i];
            *pucDataType = PvdAnalyzer.TypeCode(node.Element);
            *piDataLength = (int?)node.Element.Attribute("size") ?? 0;
            *pszDeclName = a.Text((string)node.Element.Attribute("typeName"));
            *ppiElements = elements;
            *pdwElementCount = (uint)dims.Length;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_GetData(HINSTANCE__* hParser, uint dwAnalyzerId, uint dwPathId, uint dwDataId, char* szEnumValue, char*** ppszKeys, char*** ppszValues, uint* pdwCount)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            PvdNode node = a.Find(dwPathId, dwDataId);
            if (node == null)
                return PvdResult.DataNotFound;
            List<XElement> attrs = node.Element.Elements("attr").ToList();
            char** keys = (char**)a.Alloc(sizeof(char*) * attrs.Count);
            char** values = (char**)a.Alloc(sizeof(char*) * attrs.Count);
            for (int i = 0; i < attrs.Count; i++)
            {
                keys[i] = a.Text((string)attrs[i].Attribute("key"));
                values[i] = a.Text((string)attrs[i].Attribute("value"));
            }
            *ppszKeys = keys;
            *ppszValues = values;
            *pdwCount = (uint)attrs.Count;
            return PvdResult.Success;
        });
    }

    public static int PVDParser_GetUnitString(HINSTANCE__* hParser, uint dwAnalyzerId, uint dwPathId, uint dwDataId, char** pszUnit)
    {
        return Call(hParser, dwAnalyzerId, true, (module, a) =>
        {
            PvdNode node = a.Find(dwPathId, dwDataId);
            if (node == null)
                return PvdResult.DataNotFound;
            *pszUnit = a.Text((string)node.Element.Attribute("unit"));
            return PvdResult.Success;
        });
    }

    static int Call(HINSTANCE__* hParser, uint dwAnalyzerId, bool needsPlugin, Func<ParserModule, PvdAnalyzer, PvdResult> body)
    {
        lock (s_lock)
        {
            ParserModule module;
            PvdAnalyzer analyzer;
            if (!s_modules.TryGetValue((IntPtr)hParser, out module) || !module.Initialized)
                return (int)PvdResult.NotInitialized;
            if (!module.Analyzers.TryGetValue(dwAnalyzerId, out analyzer))
                return (int)PvdResult.NotCreated;
            if (needsPlugin && analyzer.Definition == null)
                return (int)PvdResult.NotRegistered;
            analyzer.FreeBuffers();
            return (int)body(module, analyzer);
        }
    }
}
