/*
 * Tests how a registered document is listed: its title, category, series and related documents. It
 * then checks the rows built from a listed manual and its related manuals, and moves items in a
 * category tree, which keeps a moved subtree whole and places a moved item before the destination.
 */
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
            // The queue passes the listing's data to the registration, including one related
            // manual named LS-002.
            var queue = new DownloadDocumentQueue { Document = new Manual { Discontinued = "0" } };
            queue.Document.RelatedManuals.RelatedManualList.Add(new RelatedManual { Name = "LS-002", Lang = "17" });
            Assert.True(IxleRioDocumentPackage.Register("LS001", "A", queue));

            var documents = InstanceCommonModule.DocumentManager;
            // Only documents in Japanese are listed, and exactly one of them must be LS001.
            var document = Assert.Single(documents.GetDocumentInformation(CommonConst.EnumLanguageId.Japanese, CommonConstants.DocumentDBAccessMode.LocalPath), d => d.ManualModel == "LS001");
            // The title comes from pelmetor.xml, where Make writes "Manual " followed by the
            // model.
            Assert.Equal("Manual LS001", document.ManualTitle);
            var category = Assert.Single(documents.GetCategoryEntities("LS001"));
            // Product, series and type come from the package's single category item.
            Assert.Equal(new[] { "ProductA", "SeriesA", "12" }, new[] { category.ProductName, category.SeriesName, category.CategoryType });
            var information = documents.GetDocumentInformation("LS001", CommonConstants.DataAccessMode.LocalPath);
            Assert.Equal("Series1", information.ProjectSeries.SeriesNames);
            // The related model is stored as LS002, without the hyphen in the listed name LS-002.
            Assert.Equal("LS002", Assert.Single(document.GetRelatedDocumentDatas()).RelatedManualModel);
        }

        [Fact]
        public void ListedDocumentGivesItsPrintStateAndARelatedRowForEachRelatedManual()
        {
            string package = IxleRioDocumentPackage.Make("LS010", "A");
            // Make leaves the package's unzipped folder next to it, at the package path without
            // its extension, and pelmetor.xml is loaded from there.
            var pelmetor = new PelmetorXmlStructEditor().Load(System.IO.Path.Combine(System.IO.Path.ChangeExtension(package, null), "pelmetor", "pelmetor.xml"));
            var listed = new Manual { Name = "LS-010", Lang = "17" };
            listed.RelatedManuals.RelatedManualList.Add(new RelatedManual { Name = "LS-011", Lang = "9" });
            listed.RelatedManuals.RelatedManualList.Add(new RelatedManual { Name = "LS-012", Lang = "12" });
            // Each related manual gives one row. The row holds the listed model LS010 without its
            // hyphen, the related manual's language id, and its model without the hyphen.
            Assert.Equal(new[] { "LS010 9 LS011", "LS010 12 LS012" },
                pelmetor.GetTblRelatedEntityItems(listed).Select(row => row["RTD_MASMODEL"] + " " + row["RTD_LANGID"] + " " + row["RTD_MANMODEL"]));
            // The manual row takes the listed document's print state.
            listed.PrintDocument.State = 2;
            Assert.Equal(2, new IxleRio.Module.Db.Entity.DocumentEntity(pelmetor.GetTblManualEntityItems(listed)).ManualPrint);
        }

        [Fact]
        public void CategoryTreeMove_KeepsTheMovedSubtree_AndPutsAnItemBeforeTheDestination()
        {
            var tree = new ProductCategoryStruct(CommonConst.EnumLanguageId.Japanese, CommonConst.EnumHierarchyFilter.product);
            var source = new TreeStructSource { Type = CommonConst.EnumDocType.manual, Filter = CommonConst.EnumHierarchyFilter.product };
            // Each path is tab-separated. AddChild creates the missing levels, so the five paths
            // produce Top with PLC, NET, A, B and C under it.
            foreach (string path in new[] { "Top\tPLC\tCPU\tSH-1", "Top\tNET\tETH\tSH-2", "Top\tA", "Top\tB", "Top\tC" })
            {
                tree.AddChild(path, source);
            }
            var top = tree.GetChildByPath("Top");
            var plc = top.GetChildByPath("PLC");
            var net = top.GetChildByPath("NET");

            // PLC is moved onto NET and becomes a child of NET, and its whole subtree moves along
            // with it.
            Assert.True(top.MoveItem(plc.Iid, net.Iid));
            Assert.NotNull(tree.GetChildByPath("Top\tNET\tPLC\tCPU\tSH-1"));
            Assert.Same(net, plc.Parent);

            Assert.True(top.MoveItem(top.GetChildByPath("A").Iid, top.GetChildByPath("C").Iid));
            // Moving A onto C places A just before C. After PLC left, the order was NET, A, B, C,
            // and it becomes NET, B, A, C.
            Assert.Equal(new[] { "NET", "B", "A", "C" }, top.Items.Select(i => i.Name));
        }
    }
}
