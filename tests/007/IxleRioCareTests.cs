/*
 * Tests the repair of a damaged document index and the file and folder helpers. The first test
 * damages a local index, leaves an old document folder behind, and runs the care routine with a
 * help package present. It expects a valid index, the document folders emptied, the help document
 * registered again, and new documents still registering. The second test makes the template index
 * unreadable and expects the care to stop before deleting anything. The third test runs
 * OperateFolder's copy, move and delete calls on a small tree.
 */
using System.IO;
using IxleRio.Module.Care;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Iinitialize;
using IxleRio.Module.FilesAndDirectories;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioCareTests
    {
        [Fact]
        public void IndexFileCareRestoresADamagedIndexFromTheTemplate_EmptiesTheDocumentFolders_DocumentsRegisterIntoIt()
        {
            string emaindex = IxleRioTestFolder.CreateLocalIndex();
            string database = Path.GetDirectoryName(emaindex);
            // A leftover document database under e-Manual, which the care is expected to remove
            // together with its folder.
            string page = Path.Combine(database, CommonConstants.EManualFolderName, "OLD1", "OLD1_A-C.msql");
            Directory.CreateDirectory(Path.GetDirectoryName(page));
            File.WriteAllText(page, "old");
            byte[] bytes = File.ReadAllBytes(emaindex);
            // Bytes 16 through 119 (104 bytes) are set to 0x5A. This damages the file while
            // leaving its first 16 bytes untouched.
            for (int i = 16; i < 120; i++) bytes[i] = 0x5A;
            File.WriteAllBytes(emaindex, bytes);
            // The damage is confirmed first, so the later check of a valid index shows a real
            // repair.
            Assert.NotEqual(CommonConstants.MsqlFileCorruptedCheckResult.NotCorruptedFile, new MsqlFileChecker().CheckMsqlFileCorrupted(emaindex));

            // The result starts as a failure value, so the Success assertion fails if the callback
            // never runs.
            CommonConstants.ExecSydalixIndexFileCareResult result = CommonConstants.ExecSydalixIndexFileCareResult.Failure_DefaultFileNone;
            IxleRioHelpFolder.Run(helpFolder =>
            {
                // The help documents shipped in the help folder are registered again into the restored index.
                File.Copy(IxleRioDocumentPackage.Make("HLPCR", "A"), Path.Combine(helpFolder, "HLPCR.sydalix"), true);
                // The care runs inside the callback, while the help package is in the help folder.
                result = new SydalixIndexFileCare().ExecSydalixIndexFileCare();
                // The help package is removed again, so it does not reach later tests.
                File.Delete(Path.Combine(helpFolder, "HLPCR.sydalix"));
            });

            Assert.Equal(CommonConstants.ExecSydalixIndexFileCareResult.Success, result);
            Assert.Equal(CommonConstants.MsqlFileCorruptedCheckResult.NotCorruptedFile, new MsqlFileChecker().CheckMsqlFileCorrupted(emaindex));
            // The whole OLD1 folder is gone, not just its file.
            Assert.False(Directory.Exists(Path.GetDirectoryName(page)));
            Assert.Equal("A", Assert.Single(IxleRioDocumentPackage.Manual("HLPCR"))["MAN_VER"]);
            // A package registered after the care goes into the restored index like any other.
            Assert.True(IxleRioDocumentPackage.Register("CR001", "A"));
            Assert.Equal("A", Assert.Single(IxleRioDocumentPackage.Manual("CR001"))["MAN_VER"]);
        }

        [Fact]
        public void IndexFileCareWithADamagedTemplateStopsBeforeDeletingAnything()
        {
            string emaindex = IxleRioTestFolder.CreateLocalIndex();
            string page = Path.Combine(Path.GetDirectoryName(emaindex), CommonConstants.EManualFolderName, "OLD2", "OLD2_A-C.msql");
            Directory.CreateDirectory(Path.GetDirectoryName(page));
            File.WriteAllText(page, "old");
            // The template index is the file the care restores from. It is shared with every other
            // test, so its good bytes are kept for the finally block.
            string template = Path.Combine(CommonConstants.TemplateDataBaseFolderPath, CommonConstants.EmaindexFileName);
            byte[] good = File.ReadAllBytes(template);
            try
            {
                // The template is overwritten with zeros of the same length, which makes it
                // unreadable as an index.
                File.WriteAllBytes(template, new byte[good.Length]);
                Assert.Equal(CommonConstants.ExecSydalixIndexFileCareResult.Failure_DefaultFileCorrupt, new SydalixIndexFileCare().ExecSydalixIndexFileCare());
                // The old page is still there, so the template is checked before any document
                // folder is deleted.
                Assert.True(File.Exists(page));
                // The local index also stays as it was and is not replaced by the bad template.
                Assert.Equal(CommonConstants.MsqlFileCorruptedCheckResult.NotCorruptedFile, new MsqlFileChecker().CheckMsqlFileCorrupted(emaindex));
            }
            finally
            {
                // Restoring the template comes first, because the later tests copy it to build
                // their indexes.
                File.WriteAllBytes(template, good);
                File.Delete(page);
            }
        }

        [Fact]
        public void OperateFolderCopiesIntoFoldersMovesFilesAndEmptiesFoldersItKeeps()
        {
            string root = Path.Combine(IxleRioTestFolder.Root, "operate");
            string source = Path.Combine(root, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "a");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "b");
            string copied = Path.Combine(root, "copied");
            Directory.CreateDirectory(copied);

            // A folder as destination takes the source's file name.
            Assert.True(OperateFolder.CopyFile(Path.Combine(source, "a.txt"), copied));
            Assert.Equal("a", File.ReadAllText(Path.Combine(copied, "a.txt")));
            // The destination's folder "new" does not exist yet, so CopyFile creates it and writes
            // the file under the given name b2.txt.
            Assert.True(OperateFolder.CopyFile(Path.Combine(source, "sub", "b.txt"), Path.Combine(root, "new", "b2.txt")));
            // A missing source file gives false rather than an exception.
            Assert.False(OperateFolder.CopyFile(Path.Combine(source, "none.txt"), copied));
            // A move also creates its missing destination folder, and the source file is gone
            // afterwards.
            Assert.True(OperateFolder.MoveFile(Path.Combine(root, "new", "b2.txt"), Path.Combine(root, "moved", "b3.txt")));
            Assert.False(File.Exists(Path.Combine(root, "new", "b2.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(root, "moved", "b3.txt")));

            // CopyFolder copies the whole tree, including the sub folder.
            Assert.True(OperateFolder.CopyFolder(source, Path.Combine(root, "tree")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(root, "tree", "sub", "b.txt")));
            // A file that cannot be copied (another program holds it) fails the copy though the subfolder after it copies.
            using (new FileStream(Path.Combine(source, "a.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // Opening a.txt with FileShare.None locks it, so its copy fails while the handle
                // is open.
                Assert.False(OperateFolder.CopyFolder(source, Path.Combine(root, "tree2")));
            }
            // The sub folder still reached tree2, so CopyFolder carries on after a failed file and
            // reports false only at the end.
            Assert.Equal("b", File.ReadAllText(Path.Combine(root, "tree2", "sub", "b.txt")));
            // Moving onto a folder that exists fails, and the reason is reported as Existing.
            Assert.False(OperateFolder.MoveFolder(Path.Combine(root, "tree"), source, out CommonConst.EnumReasonId reason));
            Assert.Equal(CommonConst.EnumReasonId.Existing, reason);

            // Deleting the contents keeps the folder itself and leaves it empty.
            Assert.True(OperateFolder.DeleteAllInTheSelectDirectory(source, out reason));
            Assert.True(Directory.Exists(source));
            Assert.Empty(Directory.GetFileSystemEntries(source));
            // A folder that does not exist gives false, with NotExist as the reason.
            Assert.False(OperateFolder.DeleteAllInTheSelectDirectory(Path.Combine(root, "none"), out reason));
            Assert.Equal(CommonConst.EnumReasonId.NotExist, reason);
        }
    }
}
