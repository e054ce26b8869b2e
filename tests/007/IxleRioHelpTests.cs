/*
 * Sets up a help folder and the AppMain registry value the way an installed viewer has them. It
 * then checks how help pages are found by screen, panel and control names, and how help documents
 * in several languages become related to each other. Run writes both help lists, points AppMain at
 * the test program folder, reloads the help document XML and then runs the test body.
 */
using System;
using System.IO;
using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Help;
using Microsoft.Win32;
using Xunit;

namespace Tests.P007
{
    /// <summary>
    /// The viewer's program folder as the installer leaves it: HKLM ...\e-Manual Viewer\AppMain names the
    /// program, and its help folder holds the help document list (HelpDocument.xml) and the help page list.
    /// The registry value is put back when the body has run.
    /// </summary>
    internal static class IxleRioHelpFolder
    {
        public static void Run(Action<string> body)
        {
            string helpFolder = Path.Combine(IxleRioTestFolder.Root, "program", "help");
            Directory.CreateDirectory(helpFolder);
            // Three help documents, one each for ja, en and zh-TW, all titled Help.
            File.WriteAllText(Path.Combine(helpFolder, CommonConstants.HelpDocumentFileName),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<HelpDocuments>\n" +
                "  <HelpDocument DocumentNumber=\"HLPJA\" Title=\"Help\" LanguageCode=\"ja\" />\n" +
                "  <HelpDocument DocumentNumber=\"HLPEN\" Title=\"Help\" LanguageCode=\"en\" />\n" +
                "  <HelpDocument DocumentNumber=\"HLPTW\" Title=\"Help\" LanguageCode=\"zh-TW\" />\n</HelpDocuments>\n");
            // Each tab-separated line holds a serial number followed by three names, matching the
            // arguments of GetHeaderSerialNumber. The asserts show that a blank field matches any
            // name.
            File.WriteAllText(Path.Combine(helpFolder, CommonConstants.HelpPageDataMasterFileName),
                "1-1\tMain\tSearchPanel\tFindButton\n1-2\tMain\tSearchPanel\t\n1-3\t\tTreePanel\t\n1-4\tMain\t\t\n2-1\tLadder\t\t\n");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(CommonConstants.LocalMachineViewerRegistry32))
            {
                // The earlier value is kept so that finally can restore it, or delete the value
                // when there was none.
                object before = key.GetValue(CommonConstants.AppMainKeyName);
                key.SetValue(CommonConstants.AppMainKeyName, Path.Combine(IxleRioTestFolder.Root, "program", "SyriRia.exe"));
                try
                {
                    // The help document XML is reloaded after AppMain changes, so the list is read
                    // again under the new program path.
                    InstanceCommonModule.HelpDocumentStructEditor.ReloadXml();
                    body(helpFolder);
                }
                finally
                {
                    if (before == null) { key.DeleteValue(CommonConstants.AppMainKeyName, false); }
                    else { key.SetValue(CommonConstants.AppMainKeyName, before); }
                }
            }
        }
    }

    [Collection("IxleRio")]
    public class IxleRioHelpTests
    {
        [Fact]
        public void HelpPageListFromTheRegistryFolder_HelpDocumentsGetTheirOtherLanguagesAsRelated()
        {
            IxleRioHelpFolder.Run(helpFolder =>
            {
                var pages = new HelpPageDataMaster();
                Assert.Equal("1-1", pages.GetHeaderSerialNumber("Main", "SearchPanel", "FindButton"));
                // "main" still reaches 1-2, so the screen match ignores case, and OtherButton
                // matches the blank control field.
                Assert.Equal("1-2", pages.GetHeaderSerialNumber("main", "SearchPanel", "OtherButton"));
                Assert.Equal("1-3", pages.GetHeaderSerialNumber("Other", "TreePanel", "Node"));
                Assert.Equal("1-4", pages.GetHeaderSerialNumber("Main", "NoPanel", ""));
                // Other with NoPanel matches no line and gives an empty string, not null.
                Assert.Equal("", pages.GetHeaderSerialNumber("Other", "NoPanel", ""));
                // The ladder serial comes from the line whose screen is Ladder.
                Assert.Equal("2-1", pages.GetLadderHeaderSerialNumber());

                // The help documents are in the index (as the package registration leaves them); each gets the others as related languages.
                IxleRioContentTests.AddDocument("HLPJA", "A", (int)CommonConst.EnumLanguageId.Japanese, "ja");
                IxleRioContentTests.AddDocument("HLPEN", "A", (int)CommonConst.EnumLanguageId.English, "en");
                IxleRioContentTests.AddDocument("HLPTW", "A", (int)CommonConst.EnumLanguageId.ChineseTraditional, "zh-tw");
                new HelpRelatedDocumentRegister().Execute();
                // After a second run, HLPJA still has just two related rows, so repeating the
                // register adds no duplicates.
                new HelpRelatedDocumentRegister().Execute();
                var related = new DatabaseManager().IndexDbSelect("SELECT RTD_MANMODEL, RTD_LANGID FROM TBL_RELATED WHERE RTD_MASMODEL = 'HLPJA' ORDER BY RTD_LANGID", null, CommonConstants.DocumentDBAccessMode.LocalPath)
                    .Select(row => row["RTD_MANMODEL"] + ":" + row["RTD_LANGID"]);
                // The related rows carry language-select ids rather than the language ids given to
                // AddDocument, and HLPJA is not listed as related to itself.
                Assert.Equal(new[] { "HLPEN:" + (int)CommonConst.EnumLanguageSelectId.English, "HLPTW:" + (int)CommonConst.EnumLanguageSelectId.ChineseTraditional }, related);
            });
        }
    }
}
