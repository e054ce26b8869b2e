using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.Download;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioDocumentListTests
    {
        [Fact]
        public void RegisteredDocumentIsListedWithCategorySeriesAndRelatedDocuments()
        {
            var queue = new DownloadDocumentQueue { Document = new Manual { Discontinued = "0" } };
            queue.Document.RelatedManuals.RelatedManualList.Add(new RelatedManual { Name = "LS-002", Lang = "17" });
            Assert.True(IxleRioDocumentPackage.Register("LS001", "A", queue));

            var documents = InstanceCommonModule.DocumentManager;
            var document = Assert.Single(documents.GetDocumentInformation(CommonConst.EnumLanguageId.Japanese, CommonConstants.DocumentDBAccessMode.LocalPath), d => d.ManualModel == "LS001");
            Assert.Equal("Manual LS001", document.ManualTitle);
            var category = Assert.Single(documents.GetCategoryEntities("LS001"));
            Assert.Equal(new[] { "ProductA", "SeriesA", "12" }, new[] { category.ProductName, category.SeriesName, category.CategoryType });
            var information = documents.GetDocumentInformation("LS001", CommonConstants.DataAccessMode.LocalPath);
            Assert.Equal("Series1", information.ProjectSeries.SeriesNames);
            Assert.Equal("LS002", Assert.Single(document.GetRelatedDocumentDatas()).RelatedManualModel);
        }
    }
}
