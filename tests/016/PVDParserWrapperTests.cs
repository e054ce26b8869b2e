/*
 * Runs a PVD parser wrapper against plugin files kept in a WorkWindowPlugin folder next to this
 * source file. Open takes the wrapper through a fixed sequence of calls from Initialize to
 * AnalyzeRoot, asserting success at each step, and returns the analyzer id and the root
 * declarations. Items then analyzes one declaration's tree and reads its flattened item list. The
 * tests check titles, item paths, nest levels, attributes and data lookups, and the error codes
 * returned for a missing plugin file, an unknown declaration, or calls made after teardown.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Mileria.ZALDETIX.Utility.Managed.PVD;
using Mileria.ZALDETIX.Utility.Managed.PVD.Parser;
using Xunit;

namespace Tests.P016
{
    public class PVDParserWrapperTests
    {
        /// <summary>
        /// CallerFilePath is filled in at compile time with this file's path, so the folder
        /// resolves beside the test source whatever the working directory is. Callers must leave
        /// the argument out.
        /// </summary>
        static string PluginDir([CallerFilePath] string source = "") => Path.Combine(Path.GetDirectoryName(source), "WorkWindowPlugin");

        // The calls PVDManager makes before it reads the trees of a plugin.
        static PVDParserWrapper Open(string plugin, out uint id, out List<DECL_NAME_INFO> decls)
        {
            var parser = new PVDParserWrapper();
            // id must be definitely assigned before it is passed by ref to CreateAnalyzer, which
            // sets the analyzer id that every later call takes.
            id = 0;
            decls = null;
            Assert.Equal(Result.Result_Error_Success, parser.Initialize());
            Assert.Equal(Result.Result_Error_Success, parser.CreateAnalyzer(plugin, PluginDir(), 4100, Window_Type.Window_Type_Property, ref id));
            Assert.Equal(Result.Result_Error_Success, parser.ActivateAddons(id, null, out bool update));
            Assert.Equal(Result.Result_Error_Success, parser.LoadPlugin(id));
            Assert.Equal(Result.Result_Error_Success, parser.SetLocale(id, "ja-JP"));
            Assert.Equal(Result.Result_Error_Success, parser.GetRootDeclNameList(id, true, out decls));
            Assert.Equal(Result.Result_Error_Success, parser.AnalyzeEvent(id));
            Assert.Equal(Result.Result_Error_Success, parser.AnalyzeRoot(id, 12));
            return parser;
        }

        /// <summary>
        /// AnalyzeTree has to run for the declaration before GetItemList; without it GetItemList
        /// returns NotAnalyzed, as the last test shows.
        /// </summary>
        static List<ITEM_INFO> Items(PVDParserWrapper parser, uint id, string decl)
        {
            Assert.Equal(Result.Result_Error_Success, parser.AnalyzeTree(id, decl, 12));
            Assert.Equal(Result.Result_Error_Success, parser.GetItemList(id, "m2", true, out List<ITEM_INFO> items));
            return items;
        }

        [Fact]
        public void LoadsAndAnalysesPlugin()
        {
            using (var parser = Open("AxisParameter", out uint id, out var decls))
            {
                // After SetLocale("ja-JP"), the AXIS_REAL title comes back in Japanese while
                // AXIS_VIRTUAL keeps its English title.
                Assert.Equal(new[] { "AXIS_REAL|実軸", "AXIS_VIRTUAL|Virtual axis" }, decls.Select(d => d.szDecalName + "|" + d.szTitle));
                List<ROOT_TREE_INFO> roots = null;
                Assert.Equal(Result.Result_Error_Success, parser.GetRootTreeList(id, ref roots));
                Assert.Equal(new[] { "AXIS_REAL", "AXIS_VIRTUAL" }, roots.Select(r => r.szDeclName));
                Assert.Equal("Md", roots[0].szItemName);
            }
        }

        [Fact]
        public void ListsItemsWithAttributesAndNestLevels()
        {
            using (var parser = Open("AxisParameter", out uint id, out _))
            {
                var items = Items(parser, id, "AXIS_REAL");
                // Each entry is path|nest|type, with P for parents. Nest counts the segments after
                // "*", so "*.Cd.Limit.Upper" has nest 3.
                Assert.Equal(new[] { "*.Md|1|P", "*.Md.FeedCurrentValue|2|Data_Type_LREAL", "*.Md.FeedVelocity|2|Data_Type_REAL",
                    "*.Md.TorqueValue|2|Data_Type_REAL", "*.Md.ServoReady|2|Data_Type_BOOL", "*.Md.ServiceCode|2|Data_Type_DWORD",
                    "*.Cd|1|P", "*.Cd.OperationMode|2|Data_Type_ENUM", "*.Cd.Limit|2|P", "*.Cd.Limit.Upper|3|Data_Type_DINT" },
                    items.Select(i => i.szItemPath + "|" + i.dwNest + "|" + (i.bIsParent ? "P" : i.ucDataType.ToString())));
                // A hidden item is still returned in the list; only its flag marks it.
                Assert.True(items.Single(i => i.szItemName == "ServiceCode").bIsHidden);
                ITEM_INFO torque = items.Single(i => i.szItemName == "TorqueValue");
                // An empty key argument yields a map of attribute names to values.
                Assert.Equal(Result.Result_Error_Success, parser.GetData(id, torque.dwPathId, torque.dwDataId, "", out var map));
                Assert.Equal("TORQUE", map["LOGGING_MOTIONUNIT"]);
                Assert.Equal(Result.Result_Error_Success, parser.GetUnitString(id, torque.dwPathId, torque.dwDataId, out string unit));
                Assert.Equal("%", unit);
                ITEM_INFO upper = items.Last();
                // Upper is the last item listed. It reports DINT with length 4 and a single
                // dimension of 2.
                Assert.Equal(Result.Result_Error_Success, parser.GetDataType(id, upper.dwPathId, upper.dwDataId, out byte type, out int length, out _, out var dims));
                Assert.Equal(new object[] { Data_Type.Data_Type_DINT, 4, 2 }, new object[] { (Data_Type)type, length, dims.Single() });
            }
        }

        [Fact]
        public void ListsAxisTypesWithMdAndCdItems()
        {
            using (var parser = Open("AxisParameter", out uint id, out var decls))
            {
                // Items re-analyzes each declaration before listing it. The filter keeps visible
                // leaves under Md or Cd and prefixes only the group, so "*.Cd.Limit.Upper" becomes
                // "Cd.Upper" and the hidden ServiceCode is dropped.
                var axisTypes = decls.Select(d => d.szDecalName + ": " + string.Join(" ", Items(parser, id, d.szDecalName)
                    .Where(i => !i.bIsParent && !i.bIsHidden && (i.szItemPath.Contains(".Md.") || i.szItemPath.Contains(".Cd.")))
                    .Select(i => i.szItemPath.Contains(".Md.") ? "Md." + i.szItemName : "Cd." + i.szItemName)));
                Assert.Equal(new[] { "AXIS_REAL: Md.FeedCurrentValue Md.FeedVelocity Md.TorqueValue Md.ServoReady Cd.OperationMode Cd.Upper",
                    "AXIS_VIRTUAL: Md.FeedCurrentValue Cd.Override" }, axisTypes);
            }
        }

        [Fact]
        public void MissingPluginFileGivesFileNotFound()
        {
            // Open is skipped here because LoadPlugin is expected to fail.
            using (var parser = new PVDParserWrapper())
            {
                uint id = 0;
                Assert.Equal(Result.Result_Error_Success, parser.Initialize());
                Assert.Equal(Result.Result_Error_Success, parser.CreateAnalyzer("AdvInputParameter", PluginDir(), 7690, Window_Type.Window_Type_Property, ref id));
                Assert.Equal(Result.Result_Error_FileNotFound, parser.LoadPlugin(id));
                // A failed load leaves nothing registered, so the declaration list is refused.
                Assert.Equal(Result.Result_Error_NotRegistered, parser.GetRootDeclNameList(id, true, out _));
            }
        }

        [Fact]
        public void CallsOutsideAnAnalysisAreRefused()
        {
            // No using block: Dispose is called mid-test so the code returned after disposal can
            // be checked.
            var parser = Open("AxisParameter", out uint id, out _);
            Assert.Equal(Result.Result_Error_DataNotFound, parser.AnalyzeTree(id, "AXIS_UNKNOWN", 12));
            // The unknown declaration analyzed nothing, so the item list is refused.
            Assert.Equal(Result.Result_Error_NotAnalyzed, parser.GetItemList(id, "m2", true, out _));
            Assert.Equal(Result.Result_Error_Success, parser.TerminateAnalyzer(id));
            // Once terminated, the id no longer names an analyzer.
            Assert.Equal(Result.Result_Error_NotCreated, parser.LoadPlugin(id));
            parser.Dispose();
            // After Dispose, the wrapper reports that it is not initialized.
            Assert.Equal(Result.Result_Error_NotInitialized, parser.LoadPlugin(id));
        }
    }
}
