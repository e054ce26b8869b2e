/*
 * IxleRioDocumentPackage builds small .sydalix zips in the test folder, registers them into the
 * local index, runs SQL on a database file, and reads a model's TBL_MANUAL rows. The tests give
 * these packages to EmanualRegister. Registering a newer version replaces the row, a print package
 * places its PDF, and packages failing the checks leave neither a row nor a folder. A shared new
 * version whose old PDFs cannot be backed up is refused with the old files kept. A related manual
 * keeps one row across versions and is updated in place.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Db.Iinitialize;
using IxleRio.Module.Download;
using IxleRio.Module.EmanualRegister;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P007
{
    /// <summary>Small document packages (.sydalix: a zip of pelmetor\pelmetor.xml and the document's databases).</summary>
    internal static class IxleRioDocumentPackage
    {
        /// <summary>
        /// Builds the package for a model and version and returns its path, for example
        /// packages\RG001A.sydalix for RG001 version A. The unzipped folder stays beside it.
        /// withTocs false leaves out the -T database, format sets pelmetor.xml's version, and text
        /// becomes the paragraph's find text.
        /// </summary>
        public static string Make(string model, string version, bool withTocs = true, string format = "3.0", string text = "The motor turns")
        {
            _ = IxleRioTestFolder.Root;
            // These static work and download folders are set through reflection. The StartsWith
            // check points each one into the test root only once, and the change lasts for the
            // whole process.
            foreach (string name in new[] { "cnsFolderTempWork", "cnsSoftwareFolderTempWork", "cnsFolderDownload", "cnsFolderTempDownload" })
            {
                var field = typeof(CommonConst).GetField(name);
                if (!((string)field.GetValue(null)).StartsWith(IxleRioTestFolder.Root))
                    field.SetValue(null, Path.Combine(IxleRioTestFolder.Root, "work", name));
            }
            // The local index must exist before any package is registered into it.
            IxleRioTestFolder.CreateLocalIndex();
            string folder = Path.Combine(IxleRioTestFolder.Root, "packages", model + version);
            string database = Path.Combine(folder, "pelmetor", "database");
            Directory.CreateDirectory(database);
            // The model, version and format are put straight into the XML attributes. The language
            // id is 17, and there is one category item.
            File.WriteAllText(Path.Combine(folder, "pelmetor", "pelmetor.xml"),
                "<pelmetor version=\"" + format + "\"><manual manual=\"" + model + "\" version=\"" + version + "\" lcid=\"17\" language=\"jpn\" title=\"Manual " + model +
                "\" update=\"5F000000\"/><category projseries=\"Series1\"><item product=\"ProductA\" series=\"SeriesA\" types=\"12\"/></category></pelmetor>");
            // The contents database holds only an empty tbl_content table.
            Sql(Path.Combine(database, model + "-C.msql"), "CREATE TABLE tbl_content (CON_ID INTEGER PRIMARY KEY, CON_TEXT TEXT)");
            // One chapter "1" with one paragraph "1.1", and one error-code entry for the suggestions.
            Sql(Path.Combine(database, model + "-F.msql"), "CREATE TABLE tbl_find (FND_ID INTEGER PRIMARY KEY, FND_NAVID TEXT, FND_HTML TEXT, FND_HEAD TEXT, FND_FILTER INTEGER, FND_LDR INTEGER, FND_FLCODE TEXT, FND_FLTYPE TEXT, FND_TEXT TEXT);" +
                "INSERT INTO tbl_find VALUES (1, '1', 'p1', '', 0, 0, '', '', 'Motor guide'), (2, '1.1', 'p1', '', 0, 0, '', '', '" + text + "')");
            // The -T database holds one table-of-contents entry and one index entry, E100, for
            // paragraph 1.1.
            if (withTocs) Sql(Path.Combine(database, model + "-T.msql"), "CREATE TABLE tbl_tocs (TOC_ID INTEGER PRIMARY KEY, TOC_LEVEL INTEGER, TOC_TEXT TEXT, TOC_NAVID TEXT, TOC_MURL TEXT, TOC_TOCID TEXT);" +
                "CREATE TABLE tbl_indices (IND_ID INTEGER PRIMARY KEY, IND_LEVEL INTEGER, IND_FILTER INTEGER, IND_TEXT TEXT, IND_FINDS TEXT, IND_NAVID TEXT, IND_TITLE TEXT, IND_SHOW TEXT, IND_DOC TEXT);" +
                "INSERT INTO tbl_tocs VALUES (1, 1, 'Motor guide', '1', 'p1', '1'); INSERT INTO tbl_indices VALUES (1, 2, 1, 'E100', '', '1.1', 'MotorError E100', '', '')");
            string package = folder + ".sydalix";
            // ZipFile.CreateFromDirectory throws if the zip already exists, so an earlier package
            // of the same name is deleted first.
            File.Delete(package);
            ZipFile.CreateFromDirectory(folder, package);
            return package;
        }

        public static bool Register(string model, string version, DownloadDocumentQueue queue = null, string text = "The motor turns")
        {
            // Registers the freshly made package into the local path without the exclusive lock,
            // and returns the register's result.
            return new EmanualRegister().RegistrationEmanualFile(Make(model, version, text: text), EmanualRegister.RegisterType.Include, null, queue: queue,
                dataAccessMode: CommonConstants.DataAccessMode.LocalPath, useExclusiveLock: false);
        }

        public static void Sql(string file, string sql)
        {
            // Opening the connection creates the file if it is missing, so the first statements on
            // a new file also create the database.
            using (var connection = new SQLiteConnection("Data Source=" + file))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                // All the semicolon-separated statements in sql run in this one call.
                command.ExecuteNonQuery();
            }
        }

        public static List<Dictionary<string, object>> Manual(string model)
        {
            // Gives every TBL_MANUAL row for the model, and an empty list when there is none.
            return new DatabaseManager().IndexDbSelect("SELECT * FROM TBL_MANUAL WHERE MAN_MODEL = @MODEL",
                new Dictionary<string, object> { { "@MODEL", model } }, CommonConstants.DocumentDBAccessMode.LocalPath);
        }
    }

    [Collection("IxleRio")]
    public class IxleRioDocumentRegisterTests
    {
        [Fact]
        public void PackageIsCheckedCopiedAndIndexed_NewerVersionUpdatesTheRow_BrokenPackageIsRefused()
        {
            var register = new EmanualRegister();
            Assert.True(register.RegistrationEmanualFile(IxleRioDocumentPackage.Make("RG001", "A"), EmanualRegister.RegisterType.Include, null,
                dataAccessMode: CommonConstants.DataAccessMode.LocalPath, useExclusiveLock: false));
            Assert.Equal("A", Assert.Single(IxleRioDocumentPackage.Manual("RG001"))["MAN_VER"]);
            string documentFolder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.LocalPath), "RG001");
            // The package's RG001-T.msql is stored under the version's name, RG001_A-T.msql, next
            // to an .mxml file for the version.
            Assert.True(File.Exists(Path.Combine(documentFolder, "RG001_A-T.msql")));
            Assert.True(File.Exists(Path.Combine(documentFolder, "RG001_A.mxml")));

            Assert.True(register.RegistrationEmanualFile(IxleRioDocumentPackage.Make("RG001", "B"), EmanualRegister.RegisterType.Include, null,
                dataAccessMode: CommonConstants.DataAccessMode.LocalPath, useExclusiveLock: false));
            // Version B replaces the row instead of adding one, so the model still has exactly one
            // row.
            Assert.Equal("B", Assert.Single(IxleRioDocumentPackage.Manual("RG001"))["MAN_VER"]);
            Assert.True(File.Exists(Path.Combine(documentFolder, "RG001_B-T.msql")));

            // The print package (.empp) of the registered version.
            string print = Path.Combine(IxleRioTestFolder.Root, "packages", "RG001print");
            Directory.CreateDirectory(Path.Combine(print, "pelmetor", "database"));
            Directory.CreateDirectory(Path.Combine(print, "pelmetor", "pdf"));
            File.WriteAllText(Path.Combine(print, "pelmetor", "pelmetor.xml"), "<pelmetor version=\"3.0\"/>");
            File.WriteAllText(Path.Combine(print, "pelmetor", "database", "RG001-T.msql"), "T");
            File.WriteAllText(Path.Combine(print, "pelmetor", "pdf", "RG001.pdf"), "P");
            // The print package holds pelmetor.xml, a -T database and the PDF.
            ZipFile.CreateFromDirectory(print, print + ".empp");
            // The print package's size is passed in next to its path.
            Assert.True(register.RegistrationEmppFile("RG001", "B", print + ".empp", new FileInfo(print + ".empp").Length));
            // The PDF goes under the Print folder, in a folder named after the model.
            Assert.True(File.Exists(Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.Print, CommonConstants.DataAccessMode.LocalPath), "RG001", "RG001.pdf")));
            // After the print package, MAN_PRINT reads 2, as a long.
            Assert.Equal(2L, IxleRioDocumentPackage.Manual("RG001")[0]["MAN_PRINT"]);

            // Without the -T database the package is refused.
            Assert.False(register.RegistrationEmanualFile(IxleRioDocumentPackage.Make("RG002", "A", withTocs: false), EmanualRegister.RegisterType.Include, null,
                dataAccessMode: CommonConstants.DataAccessMode.LocalPath, useExclusiveLock: false));
            Assert.Empty(IxleRioDocumentPackage.Manual("RG002"));
            // The refused package leaves neither an index row nor a document folder.
            Assert.False(Directory.Exists(Path.Combine(Path.GetDirectoryName(documentFolder), "RG002")));
        }

        [Fact]
        public void SharedNewVersionWhoseOldVersionCannotBeBackedUp_IsRefusedAndKeepsTheOldVersionFiles()
        {
            IxleRioTestFolder.CreateLocalIndex();
            // ShareOn turns document sharing on and returns the setting from before, which the
            // outer finally saves back.
            ViewerSetting before = IxleRioShareSyncTests.ShareOn(data => data.IsShareDocument = true);
            try
            {
                // The share's index and the user's sync copy of it, as the data switch makes them.
                string shareIndex = IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.SharePath);
                // The share's index is copied from the template and initialized for the share
                // path.
                File.Copy(Path.Combine(CommonConstants.TemplateDataBaseFolderPath, CommonConstants.EmaindexFileName), shareIndex, true);
                Assert.True(new SydalixIndexInitializer().InitializeSydalixIndexDb(InstanceCommonModule.ViewerSettingEditor.LoadSetting().ShareSetting.SharePath.sharePath));
                Directory.CreateDirectory(IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.ShareLocalPath));
                // The user's copy of the share index goes into the ShareLocalPath database folder.
                File.Copy(shareIndex, IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.ShareLocalPath), true);
                var register = new EmanualRegister();
                // No access mode is passed here, and the .mxml check below shows the document went
                // into the share's folders.
                Assert.True(register.RegistrationEmanualFile(IxleRioDocumentPackage.Make("SH001", "A"), EmanualRegister.RegisterType.Include, null, useExclusiveLock: false));
                string share = IxleRioUtility.SelectDatabaseFolderPath(CommonConstants.DataAccessMode.SharePath);
                string mxml = Path.Combine(share, CommonConstants.EManualFolderName, "SH001", "SH001_A.mxml");
                string pdf = Path.Combine(share, CommonConstants.PdfFolderName, "SH001", "SH001_A.pdf");
                Assert.True(File.Exists(mxml));
                Directory.CreateDirectory(Path.GetDirectoryName(pdf));
                // A PDF for version A is placed by hand, so the update of the registered PDFs has
                // a file to back up.
                File.WriteAllText(pdf, "P");

                // The backup of the registered PDFs cannot be made: a file stands where its folder goes.
                string pdfBackup = CommonConst.cnsFolderTempWork + "\\backup\\pdf\\SH001";
                // A file stands at the path where the backup folder for SH001 would go, so the
                // backup of version A's PDFs cannot be made.
                File.WriteAllText(pdfBackup, "");
                try
                {
                    Assert.False(register.RegistrationEmanualFile(IxleRioDocumentPackage.Make("SH001", "B"), EmanualRegister.RegisterType.Include, null, useExclusiveLock: false));
                }
                finally
                {
                    // The blocking file is removed even if the assertion fails, so later
                    // registrations can back up again.
                    File.Delete(pdfBackup);
                }
                // Both version A files are still in the share after the refusal.
                Assert.True(File.Exists(mxml));
                Assert.True(File.Exists(pdf));
            }
            finally
            {
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void PackagesThatFailTheChecksAreRefused()
        {
            string notZip = Path.Combine(IxleRioTestFolder.Root, "RF001.sydalix");
            // A text file under the .sydalix name, which is not a zip at all.
            File.WriteAllText(notZip, "not a package");
            string extraFile = IxleRioDocumentPackage.Make("RF002", "A");
            // An extra file in pelmetor, which the package folder normally does not have.
            // ChangeExtension with null gives the unzipped folder's path.
            File.WriteAllText(Path.ChangeExtension(extraFile, null) + "/pelmetor/extra.txt", "");
            // The old zip is deleted and the folder zipped again, so the package carries the extra
            // file.
            File.Delete(extraFile);
            ZipFile.CreateFromDirectory(Path.ChangeExtension(extraFile, null), extraFile);
            // Besides the two broken packages, a lower-case model name and a pelmetor format of
            // 2.0 are also refused.
            foreach (string package in new[] { notZip, extraFile, IxleRioDocumentPackage.Make("rf003", "A"), IxleRioDocumentPackage.Make("RF004", "A", format: "2.0") })
            {
                // The package path is the assertion message, so a failure names the package that
                // was accepted.
                Assert.False(new EmanualRegister().RegistrationEmanualFile(package, EmanualRegister.RegisterType.Include, null,
                    dataAccessMode: CommonConstants.DataAccessMode.LocalPath, useExclusiveLock: false), package);
            }
            // SQLite's LIKE ignores case for ASCII letters, so the pattern also catches a row for
            // rf003.
            Assert.Empty(new DatabaseManager().IndexDbSelect("SELECT * FROM TBL_MANUAL WHERE MAN_MODEL LIKE 'RF%'", null, CommonConstants.DocumentDBAccessMode.LocalPath));
        }

        [Fact]
        public void NewerVersionOfADocumentWithARelatedManualRegisters()
        {
            var queue = new DownloadDocumentQueue { Document = new IxleRio.Module.XML.XMLStruct.Manual { Discontinued = "0" } };
            queue.Document.RelatedManuals.RelatedManualList.Add(new IxleRio.Module.XML.XMLStruct.RelatedManual { Name = "RV-002", Lang = "17" });
            Assert.True(IxleRioDocumentPackage.Register("RV001", "A", queue));
            // Version B registers with the same related manual as version A.
            Assert.True(IxleRioDocumentPackage.Register("RV001", "B", queue));
            Assert.Equal("B", Assert.Single(IxleRioDocumentPackage.Manual("RV001"))["MAN_VER"]);
            // After the update there is still exactly one related row, with the model stored
            // without its hyphen.
            Assert.Equal("RV002", Assert.Single(new DatabaseManager().IndexDbSelect("SELECT * FROM TBL_RELATED WHERE RTD_MASMODEL = 'RV001'", null, CommonConstants.DocumentDBAccessMode.LocalPath))["RTD_MANMODEL"]);
        }

        [Fact]
        public void RelatedRowAlreadyInTheIndexGivenIsUpdatedThere()
        {
            IxleRioTestFolder.CreateLocalIndex();
            // A copy of the local index, passed as the index to write into.
            string other = Path.Combine(IxleRioTestFolder.Root, "other-emaindex.msql");
            File.Copy(IxleRioUtility.GetEmaindexFilePath(CommonConstants.DataAccessMode.LocalPath), other, true);
            var insert = new DbDocumentManageInsert();
            // Every related entity built here has master RV010 and language id 17, and only the
            // related model differs.
            System.Func<string, IxleRio.Module.Db.Entity.RelatedEntity> related = model => new IxleRio.Module.Db.Entity.RelatedEntity(
                new Dictionary<string, object> { { "RTD_MASMODEL", "RV010" }, { "RTD_LANGID", 17 }, { "RTD_MANMODEL", model } });
            int id = insert.InsertRelatedDocument(related("RV011"), other);
            // The first insert creates the row and returns a positive id.
            Assert.True(id > 0);
            // A second insert with the same master and language returns the same id, so the
            // existing row is updated.
            Assert.Equal(id, insert.InsertRelatedDocument(related("RV012"), other));
            // The row read back now holds RV012, the value of the second insert.
            Assert.Equal("RV012", new DatabaseManager().GetData(other, "SELECT RTD_MANMODEL FROM TBL_RELATED WHERE RTD_MASMODEL = 'RV010'").Rows[0][0]);
        }
    }
}
