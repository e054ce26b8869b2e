/*
 * Fills the news table with four rows built by News plus one installer-version row. It then checks
 * each query of NewsSearchManager and the installer-version lookup of DbNewsManager against them.
 * The rows differ in class, language, model and issue month, so each search should return a known
 * subset.
 */
using System.Collections.Generic;
using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Entity;
using IxleRio.Module.News;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioNewsTests
    {
        /// <summary>
        /// Every row shares version A, document class manual, year 2031, day 1 and series SER; only
        /// class, language, number, model and month vary.
        /// </summary>
        private static NewsEntity News(int newsClass, CommonConst.EnumLanguageId lang, string docNo, string model, string month)
        {
            return new NewsEntity { NewsClass = newsClass, Language = (int)lang, DocumentNumber = docNo, DocumentVersion = "A", DocumentClass = (int)CommonConst.EnumDocType.manual,
                NewsTitle = docNo + " title", IssueY = "2031", IssueM = month, IssueD = "1", Model = model, Series = "SER", InstallerVersion = "", Update = 1 };
        }

        [Fact]
        public void StoredNewsRowsAreFoundByLanguageDateModelAndDownloadedModels()
        {
            // Read only for the side effect of the Root getter, before the database manager is
            // used.
            _ = IxleRioTestFolder.Root;
            var stored = new DbNewsManager().InsertAllEntityListBulk(new List<NewsEntity>
            {
                News(1, CommonConst.EnumLanguageId.Japanese, "NWS-1", "MOD1", "3"),
                News(2, CommonConst.EnumLanguageId.Japanese, "NWS-2", "MOD2", "3"),
                News(3, CommonConst.EnumLanguageId.English, "NWS-3", "MOD1", "3"),
                News(1, CommonConst.EnumLanguageId.Japanese, "NWS-4", "MOD1", "4"),
                new NewsEntity { NewsClass = 10, Language = -1, DocumentClass = 99, InstallerVersion = "9.9.9", DocumentNumber = "", DocumentVersion = "", NewsTitle = "", IssueY = "", Model = "", Series = "", Update = 1 },
            });
            Assert.True(stored);

            var search = new NewsSearchManager();
            // Japanese manuals from March 2031 across all models: NWS-1 and NWS-2. NWS-3 is
            // English and NWS-4 is from April.
            Assert.Equal(new[] { "NWS-1", "NWS-2" },
                search.SearchNewsFromAllModels(CommonConst.EnumDocType.manual, "2031", "3", CommonConst.EnumLanguageId.Japanese).Select(n => n.DocumentNumber));
            // Document type none and an empty month for MOD1 in Japanese return both the March and
            // April rows, NWS-1 and NWS-4, but not the English NWS-3.
            var fromModel = search.SearchNewsFromModel(CommonConst.EnumDocType.none, "2031", "", CommonConst.EnumLanguageId.Japanese, "MOD1");
            Assert.Equal(new[] { "NWS-1", "NWS-4" }, fromModel.Select(n => n.DocumentNumber));
            Assert.Equal(new[] { 1, 1 }, fromModel.Select(n => n.NewsClass));
            // Only models in the given list count, so MOD2 leaves only NWS-2.
            Assert.Equal(new[] { "NWS-2" }, search.SearchNewsFromDownloadModels(CommonConst.EnumDocType.manual, "2031", "3", CommonConst.EnumLanguageId.Japanese,
                new List<NewsModel> { new NewsModel { Name = "MOD2" } }).Select(n => n.DocumentNumber));
            Assert.Contains(search.GetNewsAllList(), n => n.DocumentNumber == "NWS-3" && n.Language == (int)CommonConst.EnumLanguageId.English);
            Assert.True(new DbNewsManager().ExistInstallerVersion("9.9.9"));
            Assert.False(new DbNewsManager().ExistInstallerVersion("9.9.8"));
        }
    }
}
