/*
 * Tests regeneration. A registered document is rebuilt into a package from its registered data.
 * The document is then deleted and the rebuilt package registered again. The files must match byte
 * for byte, and the TBL_MANUAL row must match except for its id and registration times.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.Documents;
using IxleRio.Module.EmanualRegister;
using IxleRio.Module.FilesAndDirectories;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioDocumentRegeneratTests
    {
        [Fact]
        public void RegeneratedPackageRegistersTheSameDocumentAgain()
        {
            Assert.True(IxleRioDocumentPackage.Register("RR001", "A"));
            string documentFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.LocalPath), "RR001");
            // A snapshot of the document's files, mapping each file name to its bytes, for
            // comparison after the registration again.
            var files = Directory.GetFiles(documentFolder).ToDictionary(Path.GetFileName, File.ReadAllBytes);
            var row = IxleRioDocumentPackage.Manual("RR001")[0];
            string output = Path.Combine(IxleRioTestFolder.Root, "regenerat");
            // The data root as the data switch passes it: <root>\e-Manual Database\<document database>.
            string sourceRoot = Path.GetDirectoryName(Path.GetDirectoryName(IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.LocalPath)));

            // RR404 was never registered, so it gets false while RR001 gets true.
            var result = new DocumentRegenerat().ExecDocumentRegenerat(new List<string> { "RR001", "RR404" }, output, CommonConstants.DocumentRegeneratMode.SelectRootPath, sourceRoot);
            Assert.True(result["RR001"]);
            Assert.False(result["RR404"]);
            // The document is deleted, so the rebuilt package registers into an index without the
            // old row.
            Assert.True(new EmanualFileDelete().DeleteDocument("RR001", "A", "", CommonConstants.DataAccessMode.LocalPath, false, true));
            var packages = Directory.GetFiles(output, "*", SearchOption.TopDirectoryOnly).ToList();
            // Exactly one package is written, named model_version.sydalix.
            Assert.Equal("RR001_A.sydalix", Path.GetFileName(Assert.Single(packages)));
            // The list-taking registration returns one result per package, here a single true.
            Assert.Equal(new List<bool> { true }, new EmanualRegister().RegistrationEmanualFile(packages, EmanualRegister.RegisterType.Include, null,
                CommonConst.EnumRegistrationState.unregistered, null, CommonConstants.DataAccessMode.LocalPath, true, false));

            // The same file names with the same bytes show that the rebuilt package carries the
            // document's databases unchanged.
            Assert.Equal(files, Directory.GetFiles(documentFolder).ToDictionary(Path.GetFileName, File.ReadAllBytes));
            var again = IxleRioDocumentPackage.Manual("RR001")[0];
            // The row's id and registration times are new; the rest comes from the package.
            string[] renewed = { "MAN_ID", "MAN_FTIME", "MAN_UPDATE" };
            Assert.Equal(row.Where(column => !renewed.Contains(column.Key)), again.Where(column => !renewed.Contains(column.Key)));
        }
    }
}
