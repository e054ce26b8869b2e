/*
 * The parser calls of PVDParserWrapper. Initialize loads the native parser module from the folder of
 * this assembly; each method then passes its arguments to the module's function of the same name,
 * with the analyzer ID that CreateAnalyzer issued, and copies what the module reports into the
 * managed records. Memory the module hands back stays the module's; it is read before the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mileria.ZALDETIX.Utility.Managed.PVD;

namespace Mileria.ZALDETIX.Utility.Managed.PVD.Parser
{
    public partial class PVDParserWrapper
    {
        // <summary>
        // パーサーモジュールのファイル名
        // </summary>
        private const string PARSER_MODULE_NAME = "PVDParser.dll";

        // <summary>
        // パーサーモジュールを読込み、初期化する
        // </summary>
        unsafe public Result Initialize()
        {
            // The module is loaded only on the first call; a later call skips loading and runs
            // PVDParser_Initialize again on the handle already held.
            if (null == m_hParser)
            {
                // The path is built from this assembly's location, so the module must sit in the
                // same folder, whatever the working directory is.
                string path = Path.Combine(Path.GetDirectoryName(typeof(PVDParserWrapper).Assembly.Location), PARSER_MODULE_NAME);
                // Pinning the string gives LoadLibraryW a NUL-terminated UTF-16 path that cannot
                // move during the call.
                fixed (char* lpPath = path)
                {
                    m_hParser = Module1.LoadLibraryW(lpPath);
                }
                // Any load failure is reported as FileNotFound, whatever reason Windows had.
                if (null == m_hParser)
                {
                    return Result.Result_Error_FileNotFound;
                }
            }
            // The module's int status is cast straight to Result, as in every call below.
            return (Result)Module1.PVDParser_Initialize(m_hParser);
        }

        // <summary>
        // パーサーの終了処理（全アナライザを破棄する）
        // </summary>
        unsafe private void Terminate()
        {
            // With no module loaded there is nothing to end; the handle itself is left as it is.
            if (null != m_hParser)
            {
                Module1.PVDParser_Terminate(m_hParser);
            }
        }

        // <summary>
        // アナライザを作成する
        // </summary>
        unsafe public Result CreateAnalyzer(string plugin, string pluginDirPath, uint unitTypeCode, Window_Type windowType, ref uint analyzerId)
        {
            // Each public call starts with this check, so a call made before a successful
            // Initialize returns NotInitialized and never passes a null handle to the module.
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            // The module writes the ID into this local, whose address can be taken. analyzerId is
            // then set even when the result is an error, so check the result before using the ID.
            uint id = 0;
            int ret;
            // Both strings stay pinned for the length of this one call only.
            fixed (char* szPlugin = plugin, szDir = pluginDirPath)
            {
                ret = Module1.PVDParser_CreateAnalyzer(m_hParser, szPlugin, szDir, unitTypeCode, (int)windowType, &id);
            }
            analyzerId = id;
            return (Result)ret;
        }

        // <summary>
        // アナライザを破棄する
        // </summary>
        unsafe public Result TerminateAnalyzer(uint analyzerId)
        {
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            return (Result)Module1.PVDParser_TerminateAnalyzer(m_hParser, analyzerId);
        }

        // <summary>
        // アドオン機能を解析する
        // </summary>
        unsafe public Result ActivateAddons(uint analyzerId, string addons, out bool updateParser)
        {
            // Set before the handle check so that the out value is false on every early return.
            updateParser = false;
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            int updated = 0;
            int ret;
            fixed (char* szAddons = addons)
            {
                ret = Module1.PVDParser_ActivateAddons(m_hParser, analyzerId, szAddons, &updated);
            }
            // Any nonzero flag from the module counts as an update.
            updateParser = (0 != updated);
            return (Result)ret;
        }

        // <summary>
        // プラグインの定義ファイルを読込む
        // </summary>
        unsafe public Result LoadPlugin(uint analyzerId)
        {
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            return (Result)Module1.PVDParser_LoadPlugin(m_hParser, analyzerId);
        }

        // <summary>
        // パーサーの言語を切り替える
        // </summary>
        unsafe public Result SetLocale(uint analyzerId, string locale)
        {
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            fixed (char* szLocale = locale)
            {
                // Returning inside fixed keeps the locale pinned until the module call has
                // returned.
                return (Result)Module1.PVDParser_SetLocale(m_hParser, analyzerId, szLocale);
            }
        }

        // <summary>
        // ルートの宣言名一覧を取得する
        // </summary>
        unsafe public Result GetRootDeclNameList(uint analyzerId, bool forcedAll, out List<DECL_NAME_INFO> list)
        {
            // The list is made first, so the caller always gets one, which is empty when the call
            // fails.
            list = new List<DECL_NAME_INFO>();
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            // The module fills in a pointer to its own array and the entry count; each entry's
            // fields are copied out below into a new managed record.
            _PVD_DECL_NAME_INFO* items = null;
            uint count = 0;
            Result ret = (Result)Module1.PVDParser_GetRootDeclNameList(m_hParser, analyzerId, forcedAll ? 1 : 0, &items, &count);
            // Testing ret in the loop condition means nothing is read from items when the call
            // failed, whatever count holds.
            for (uint i = 0; Result.Result_Error_Success == ret && i < count; i++)
            {
                DECL_NAME_INFO info = new DECL_NAME_INFO();
                info.szDecalName = ToManaged(items[i].szDeclName);
                info.szTitle = ToManaged(items[i].szTitle);
                info.szIconPath = ToManaged(items[i].szIconPath);
                info.ucFileType = items[i].ucFileType;
                list.Add(info);
            }
            return ret;
        }

        // <summary>
        // イベント情報からツリー構造を解析する
        // </summary>
        unsafe public Result AnalyzeEvent(uint analyzerId)
        {
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            return (Result)Module1.PVDParser_AnalyzeEvent(m_hParser, analyzerId);
        }

        // <summary>
        // ルートオブジェクトの一覧を作成する
        // </summary>
        unsafe public Result AnalyzeRoot(uint analyzerId, byte outLevel)
        {
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            return (Result)Module1.PVDParser_AnalyzeRoot(m_hParser, analyzerId, outLevel);
        }

        // <summary>
        // ルートノードの一覧を取得する
        // </summary>
        unsafe public Result GetRootTreeList(uint analyzerId, ref List<ROOT_TREE_INFO> list)
        {
            // The ref argument is replaced by a new list, so any entries already in the caller's
            // list are dropped, not added to.
            list = new List<ROOT_TREE_INFO>();
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            _PVD_ROOT_TREE_INFO* items = null;
            uint count = 0;
            Result ret = (Result)Module1.PVDParser_GetRootTreeList(m_hParser, analyzerId, &items, &count);
            // Rows are kept in the module's order, and each nonzero native flag below becomes
            // true.
            for (uint i = 0; Result.Result_Error_Success == ret && i < count; i++)
            {
                ROOT_TREE_INFO info = new ROOT_TREE_INFO();
                info.szDeclName = ToManaged(items[i].szDeclName);
                info.szItemName = ToManaged(items[i].szItemName);
                info.ucFileType = items[i].ucFileType;
                info.dwRowNo = items[i].dwRowNo;
                info.dwNest = items[i].dwNest;
                info.bIsHidden = (0 != items[i].bIsHidden);
                info.bIsInvalid = (0 != items[i].bIsInvalid);
                info.szIconPath = ToManaged(items[i].szIconPath);
                list.Add(info);
            }
            return ret;
        }

        // <summary>
        // 指定したルートのツリーを解析する
        // </summary>
        unsafe public Result AnalyzeTree(uint analyzerId, string rootTypeName, byte outLevel)
        {
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            // Pinned for the call, as with the locale above.
            fixed (char* szRoot = rootTypeName)
            {
                return (Result)Module1.PVDParser_AnalyzeTree(m_hParser, analyzerId, szRoot, outLevel);
            }
        }

        // <summary>
        // 解析したツリーの行一覧を取得する
        // </summary>
        unsafe public Result GetTreeList(uint analyzerId, out List<TREE_INFO> list)
        {
            list = new List<TREE_INFO>();
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            _PVD_TREE_INFO* items = null;
            uint count = 0;
            // As with the root list, the module keeps the array, and only the copies in list
            // outlive the call.
            Result ret = (Result)Module1.PVDParser_GetTreeList(m_hParser, analyzerId, &items, &count);
            for (uint i = 0; Result.Result_Error_Success == ret && i < count; i++)
            {
                TREE_INFO info = new TREE_INFO();
                info.szItemName = ToManaged(items[i].szItemName);
                info.dwRowNo = items[i].dwRowNo;
                info.dwNest = items[i].dwNest;
                // Each flag is a native integer, so it is compared with zero rather than cast to
                // bool.
                info.bIsHidden = (0 != items[i].bIsHidden);
                info.bIsInvalid = (0 != items[i].bIsInvalid);
                info.bIsParent = (0 != items[i].bIsParent);
                info.bCollapsed = (0 != items[i].bCollapsed);
                info.bIsDetail = (0 != items[i].bIsDetail);
                list.Add(info);
            }
            return ret;
        }

        // <summary>
        // 解析したツリーの項目一覧を取得する
        // </summary>
        unsafe public Result GetItemList(uint analyzerId, string option, bool treemode, out List<ITEM_INFO> list)
        {
            list = new List<ITEM_INFO>();
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            _PVD_ITEM_INFO* items = null;
            uint count = 0;
            Result ret;
            fixed (char* szOption = option)
            {
                // treemode goes to the module as 1 or 0, and option is pinned only while the
                // module runs. The items are read after the pin ends, since they are the module's
                // memory and not the option string.
                ret = (Result)Module1.PVDParser_GetItemList(m_hParser, analyzerId, szOption, treemode ? 1 : 0, &items, &count);
            }
            for (uint i = 0; Result.Result_Error_Success == ret && i < count; i++)
            {
                ITEM_INFO info = new ITEM_INFO();
                info.dwPathId = items[i].dwPathId;
                info.dwDataId = items[i].dwDataId;
                info.dwRowNo = items[i].dwRowNo;
                info.dwNest = items[i].dwNest;
                // The data type byte is cast to Data_Type with no range check, so a value that the
                // enum does not name is kept as that number.
                info.ucDataType = (Data_Type)items[i].ucDataType;
                info.bIsParent = (0 != items[i].bIsParent);
                info.bIsHidden = (0 != items[i].bIsHidden);
                info.bIsInvalid = (0 != items[i].bIsInvalid);
                info.szItemName = ToManaged(items[i].szItemName);
                info.szItemPath = ToManaged(items[i].szItemPath);
                info.szDataTypeName = ToManaged(items[i].szDataTypeName);
                info.szInitValue = ToManaged(items[i].szInitValue);
                list.Add(info);
            }
            return ret;
        }

        // <summary>
        // 項目のデータ型、バイト長、宣言名、要素数を取得する
        // </summary>
        unsafe public Result GetDataType(uint analyzerId, uint pathId, uint dataId,
            out byte dataType, out int dataLength, out string declName, out List<int> list)
        {
            // Every out value is set first, so a failed call leaves 0, 0, an empty string and an
            // empty list.
            dataType = 0;
            dataLength = 0;
            declName = "";
            list = new List<int>();
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            byte type = 0;
            int length = 0;
            char* szDecl = null;
            int* elements = null;
            uint count = 0;
            // The module returns the declaration name and an array of count element values, both
            // in its own memory.
            Result ret = (Result)Module1.PVDParser_GetDataType(m_hParser, analyzerId, pathId, dataId, &type, &length, &szDecl, &elements, &count);
            if (Result.Result_Error_Success == ret)
            {
                dataType = type;
                dataLength = length;
                declName = ToManaged(szDecl);
                // The element values are read only on success, in the module's order.
                for (uint i = 0; i < count; i++)
                {
                    list.Add(elements[i]);
                }
            }
            return ret;
        }

        // <summary>
        // 項目の「キー→文字列情報」を取得する
        // </summary>
        unsafe public Result GetData(uint analyzerId, uint pathId, uint dataId, string enumValue, out Dictionary<string, string> map)
        {
            // The map is made first, so the caller gets an empty one on any failure.
            map = new Dictionary<string, string>();
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            char** keys = null;
            char** values = null;
            uint count = 0;
            Result ret;
            fixed (char* szEnumValue = enumValue)
            {
                // keys and values come back as two parallel arrays of count strings.
                ret = (Result)Module1.PVDParser_GetData(m_hParser, analyzerId, pathId, dataId, szEnumValue, &keys, &values, &count);
            }
            for (uint i = 0; Result.Result_Error_Success == ret && i < count; i++)
            {
                // Assigning through the indexer means a repeated key keeps its last value instead
                // of throwing, and a null key or value pointer is stored as an empty string.
                map[ToManaged(keys[i])] = ToManaged(values[i]);
            }
            return ret;
        }

        // <summary>
        // 項目の単位文字列を取得する
        // </summary>
        unsafe public Result GetUnitString(uint analyzerId, uint pathId, uint dataId, out string unitstring)
        {
            // Defaults to an empty string, so a failed call still gives a usable value.
            unitstring = "";
            if (null == m_hParser)
            {
                return Result.Result_Error_NotInitialized;
            }
            char* szUnit = null;
            Result ret = (Result)Module1.PVDParser_GetUnitString(m_hParser, analyzerId, pathId, dataId, &szUnit);
            if (Result.Result_Error_Success == ret)
            {
                // A null unit pointer on success also yields an empty string.
                unitstring = ToManaged(szUnit);
            }
            return ret;
        }

        // <summary>
        // パーサーの文字列をマネージ文字列にする（NULLは空文字列）
        // </summary>
        unsafe private static string ToManaged(char* sz)
        {
            // new string(char*) reads up to the first NUL. Mapping null to an empty string keeps
            // every string in the managed records non-null.
            return (null == sz) ? "" : new string(sz);
        }
    }
}
