/*
 * Tests deleting a registered document. Of two registered documents, one is deleted, and its
 * TBL_MANUAL rows, its category rows and its e-Manual folder must all be gone, while the other
 * document keeps its single category.
 */
using System.IO;
using IxleRio.Module.Common;
using IxleRio.Module.FilesAndDirectories;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioDocumentDeleteTests
    {
        [Fact]
        public void DeletedDocumentLosesItsFilesAndIndexRows()
        {
            Assert.True(IxleRioDocumentPackage.Register("DL002", "A"));
            Assert.True(IxleRioDocumentPackage.Register("DL001", "A"));
            // MAN_ID is read before the delete, because the row is gone afterwards and the
            // category check needs the id.
            int id = System.Convert.ToInt32(IxleRioDocumentPackage.Manual("DL001")[0]["MAN_ID"]);
            string folder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.LocalPath), "DL001");

            Assert.True(new EmanualFileDelete().DeleteDocument("DL001", "A", "", CommonConstants.DataAccessMode.LocalPath, false, true));

            Assert.Empty(IxleRioDocumentPackage.Manual("DL001"));
            Assert.Empty(new IxleRio.Module.Db.DatabaseManager().IndexDbSelect("SELECT * FROM TBL_CATEGORY WHERE CAT_MANID = @ID",
                new System.Collections.Generic.Dictionary<string, object> { { "@ID", id } }, CommonConstants.DocumentDBAccessMode.LocalPath));
            Assert.False(Directory.Exists(folder));
            // DL002 was registered from the same kind of package, and it keeps its single category
            // after the other document is deleted.
            Assert.Single(InstanceCommonModule.DocumentManager.GetCategoryEntities("DL002"));
        }
    }
}
