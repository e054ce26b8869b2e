using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Documents.Validate;
using IxleRio.Module.SearchSystem;
using IxleRio.Module.SearchSystem.CreateSearchSql;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioDocumentSearchTests
    {
        [Fact]
        public void SearchDatabasesComeFromTheRegisteredDocument_KeywordFindsThePage_SuggestionsOfferTheEntry()
        {
            Assert.True(IxleRioDocumentPackage.Register("SR001", "A"));
            // Registration builds the document's FX2 database and the suggestions in the background.
            string fx2 = Path.Combine(IxleRioUtility.GetFindsFolderPath(CommonConstants.DataAccessMode.LocalPath, "SR001"), "SR001_A-FX2.msql");
            var suggest = new SuggestManager();
            for (int i = 0; i < 100 && !(File.Exists(fx2) && suggest.GetSuggestList("E10", CommonConstants.SearchFilter.ALL).Contains("E100")); i++) Thread.Sleep(100);
            Assert.True(File.Exists(fx2));
            var validator = new eManualDataValidator(InstanceCommonModule.DocumentManager.GetDocumentEntityFromDocNum("SR001"));
            validator.Run();
            Assert.True(validator.IsValid, string.Join(" ", validator.ValidMessages));
            Assert.Contains("E100", suggest.GetSuggestList("E10", CommonConstants.SearchFilter.ALL));

            var fx2All = new DbFindFx2AllManager();
            fx2All.DeleteDocumentFx2Data("SR001");
            fx2All.RegisterDocumentFx2Data("SR001", IxleRioUtility.ConvertLanguageCode(CommonConst.EnumLanguageId.Japanese));
            var condition = new SearchCondition("motor turns", CommonConstants.SearchFilter.ALL, CommonConstants.SearchType.AND, false, new List<string>(), CommonConst.EnumLanguageId.Japanese);
            var creator = new CreatorSearchSqlFromFilterAll(condition);
            var pages = new DatabaseManager().DbSelect(creator.CreateSearchSqlFromFx2All(), creator.GetParameters(), "", "", DbType.FINDALLFX2);
            Assert.Equal("1.1", Assert.Single(pages, row => (string)row["model"] == "SR001")["navid"]);

            Assert.True(new DbFindAllManager().RegistDocument("SR001"));
            Assert.Equal(2, new DatabaseManager().DbSelect("SELECT * FROM TBL_FINDALL WHERE FNA_MANMODEL = @M", new Dictionary<string, object> { { "@M", "SR001" } }, "", "", DbType.FINDALL).Count);
        }
    }
}
