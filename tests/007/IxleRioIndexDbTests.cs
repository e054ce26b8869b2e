/*
 * Checks the local index database. A new index made from the template has the expected columns and
 * version row. A second initialisation fails but leaves the file in place. The file checker tells
 * an intact file from a copy with overwritten bytes and from a missing path. A second test checks
 * that a failed update does not block the next one on the same DatabaseManager.
 */
using System.IO;
using System.Linq;
using IxleRio.Module.Care;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Iinitialize;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioIndexDbTests
    {
        [Fact]
        public void NewIndexComesFromTheTemplate_InitializerAddsColumns_CheckerTellsGoodFromDamaged()
        {
            string emaindex = IxleRioTestFolder.CreateLocalIndex();

            Assert.True(File.Exists(emaindex));
            var columns = new DatabaseManager().IndexDbSelect("PRAGMA table_info (TBL_MANUAL)", null, CommonConstants.DocumentDBAccessMode.LocalPath)
                .Select(row => row["name"].ToString()).ToList();
            Assert.Contains("MAN_MODEL", columns);
            Assert.Contains("MAN_VISIBLED", columns);
            Assert.Contains("MAN_PRINT", columns);
            // Exactly one TBL_VERSION row has VERSION 5 after creation.
            Assert.Single(new DatabaseManager().IndexDbSelect("SELECT VERSION FROM TBL_VERSION WHERE VERSION = 5", null, CommonConstants.DocumentDBAccessMode.LocalPath));
            // A second run finds the columns in place, fails and rolls back to the backup.
            Assert.False(new SydalixIndexInitializer().InitializeSydalixIndexDb());
            Assert.True(File.Exists(emaindex));

            var checker = new MsqlFileChecker();
            Assert.Equal(CommonConstants.MsqlFileCorruptedCheckResult.NotCorruptedFile, checker.CheckMsqlFileCorrupted(emaindex));
            string damaged = Path.Combine(IxleRioTestFolder.Root, "damaged.msql");
            byte[] bytes = File.ReadAllBytes(emaindex);
            // Bytes 16 to 119 of a copy are set to 0x5A, so the index itself stays intact for the
            // checks above.
            for (int i = 16; i < 120; i++) bytes[i] = 0x5A;
            File.WriteAllBytes(damaged, bytes);
            // The damaged copy only has to give a result other than NotCorruptedFile, while a path
            // that does not exist must give FileNotExist.
            Assert.NotEqual(CommonConstants.MsqlFileCorruptedCheckResult.NotCorruptedFile, checker.CheckMsqlFileCorrupted(damaged));
            Assert.Equal(CommonConstants.MsqlFileCorruptedCheckResult.FileNotExist, checker.CheckMsqlFileCorrupted(damaged + ".none"));
        }

        [Fact]
        public void AFailedIndexUpdateLeavesTheNextUpdateWorking()
        {
            IxleRioTestFolder.CreateLocalIndex();
            var db = new DatabaseManager();
            // The update names a column that does not exist, so it must throw. The next update on
            // the same instance, which sets a column to itself, must still succeed.
            Assert.ThrowsAny<System.Exception>(() => db.IndexDbUpdate("UPDATE TBL_VERSION SET NO_SUCH_COLUMN = 1", null, CommonConstants.DocumentDBAccessMode.LocalPath));
            Assert.True(db.IndexDbUpdate("UPDATE TBL_VERSION SET VER_RSVS2 = VER_RSVS2", null, CommonConstants.DocumentDBAccessMode.LocalPath));
        }
    }
}
