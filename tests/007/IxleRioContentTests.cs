/*
 * Tests how document contents are served and cached. AddDocument writes a TBL_MANUAL row into the
 * local index and, when given content rows, a contents database in the document's e-Manual folder.
 * The test reads a page and an image through DocumentManager, checks that the page is returned
 * with style and script references added, and waits for the cache to fill. It then reads built-in
 * resources by name and empties the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Documents;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioContentTests
    {
        /// <summary>
        /// Puts one document into the local index and its contents database (model_ver-C.msql in
        /// database\e-Manual\MODEL), as a registered package leaves them.
        /// </summary>
        internal static void AddDocument(string model, string version, int langId, string lang, params object[] contentRows)
        {
            var db = new DatabaseManager();
            // CreateLocalIndex returns the path of the local index, and the document row is
            // inserted there.
            db.ExecuteNoneQueryWithTransaction(IxleRioTestFolder.CreateLocalIndex(),
                "INSERT INTO TBL_MANUAL (MAN_STAT, MAN_FPATH, MAN_FTIME, MAN_UPDATE, MAN_NMB, MAN_MODEL, MAN_VER, MAN_DISPLAY, MAN_LANG, MAN_LANGID, MAN_TITLE, MAN_BOOK, MAN_HNMB, MAN_MAKED, MAN_GENER, MAN_AUTHER, MAN_DOCCL, MAN_MEDIA, MAN_ISSUEY, MAN_ISSUEM, MAN_ATTVER, MAN_RSVS1) " +
                "VALUES (1, @MODEL, '0', 0, '1', @MODEL, @VER, 1, @LANG, @LANGID, @MODEL, '', '', 0, 'test', 1, 1, 1, 2024, 1, '0', '0')",
                new Dictionary<string, object> { { "@MODEL", model }, { "@VER", version }, { "@LANG", lang }, { "@LANGID", langId } });
            // Without content rows, only the index row is written and no contents database is
            // created.
            if (contentRows.Length == 0) { return; }
            string folder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.LocalPath), model);
            Directory.CreateDirectory(folder);
            // The contents database name is model_version-C.msql. For example, CNT1 version B
            // gives CNT1_B-C.msql.
            string contents = Path.Combine(folder, model + "_" + version + "-C.msql");
            db.ExecuteNoneQueryWithTransaction(contents, "CREATE TABLE TBL_CONTENT (CNT_ID INTEGER PRIMARY KEY, CNT_URL TEXT, CNT_PAGE INTEGER, CNT_LINEAR INTEGER, CNT_STAT INTEGER, CNT_TYPE TEXT, CNT_TEXT TEXT, CNT_DATA BLOB)");
            // contentRows is read as flat triples of URL, type and data. Its length must therefore
            // be a multiple of three, or the indexing runs past the end.
            for (int i = 0; i < contentRows.Length; i += 3)
            {
                // A string as the third value makes a text row (STAT 1, CNT_TEXT). Any other value
                // makes a binary row (STAT 2, CNT_DATA). The png byte array is stored the second
                // way.
                bool text = contentRows[i + 2] is string;
                db.ExecuteNoneQueryWithTransaction(contents, "INSERT INTO TBL_CONTENT (CNT_URL, CNT_PAGE, CNT_LINEAR, CNT_STAT, CNT_TYPE, CNT_TEXT, CNT_DATA) VALUES (@URL, 1, 1, @STAT, @TYPE, @TEXT, @DATA)",
                    new Dictionary<string, object> { { "@URL", contentRows[i] }, { "@TYPE", contentRows[i + 1] }, { "@STAT", text ? 1 : 2 },
                        { "@TEXT", text ? contentRows[i + 2] : null }, { "@DATA", text ? null : contentRows[i + 2] } });
            }
        }

        private static int CacheFileCount()
        {
            // Counts the .cash files in all subfolders, and gives 0 when the cache folder does not
            // exist yet.
            return Directory.Exists(CommonConstants.OutputCashFilePath) ? Directory.GetFiles(CommonConstants.OutputCashFilePath, "*.cash", SearchOption.AllDirectories).Length : 0;
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times, 100 milliseconds apart, which is about 10 seconds. The final
            // assertion fails if the condition never becomes true.
            for (int i = 0; i < 100 && !condition(); i++) { Thread.Sleep(100); }
            Assert.True(condition());
        }

        [Fact]
        public void WebServerGetsPagesImagesAndBuiltInResources_DeleteCashFileEmptiesTheCache()
        {
            _ = IxleRioTestFolder.Root;
            // Seven bytes for the image. Their first four are the same four that the built-in
            // image check below compares.
            byte[] png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
            AddDocument("CNT1", "B", (int)CommonConst.EnumLanguageId.Japanese, "ja",
                "text/page1.html", "text/html", "<html><head><title>P1</title></head><body>Seite1</body></html>",
                "image/pic.png", "image/png", png);

            // http://localhost/CNT1_B/text/page1.html: 015 passes the document number and the path after the folder.
            DocumentManager manager = InstanceCommonModule.DocumentManager;
            string page = Encoding.UTF8.GetString(manager.GetContents("CNT1", "text/page1.html", CommonConstants.DocumentDBAccessMode.LocalPath));
            Assert.Contains("Seite1", page);
            // The stored page has no link or script tags. Their presence shows GetContents adds
            // them, with the CSS name carrying the ja language suffix.
            Assert.Contains("/emanual_document_ja.css", page);
            Assert.Contains("src=\"/emanual.js\"", page);
            // The lower-case model "cnt1" finds the same document, so the model lookup ignores
            // case.
            Assert.Equal(png, manager.GetContents("cnt1", "image/pic.png", CommonConstants.DocumentDBAccessMode.LocalPath));
            // An unknown URL inside a known document gives null.
            Assert.Null(manager.GetContents("CNT1", "image/none.png", CommonConstants.DocumentDBAccessMode.LocalPath));

            // The first request fills the cache with every content of the document; later ones are served from it.
            WaitFor(() => CacheFileCount() == 2);
            Assert.Equal(png, manager.GetContents("CNT1", "image/pic.png", CommonConstants.DocumentDBAccessMode.LocalPath));

            // http://localhost/emanual.css and the memo images come from the library's resources.
            Assert.Equal(IxleRio.Properties.Resources.emanual_css, Encoding.UTF8.GetString(manager.GetContents("emanual.css")));
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, manager.GetContents("memo_arrow1_Red.png").Take(4));
            // A name that is not among the resources gives null.
            Assert.Null(manager.GetContents("unknown.css"));

            DocumentManager.DeleteCashFile(true);
            // The cache is emptied in the background, so the count is polled until it reaches
            // zero.
            WaitFor(() => CacheFileCount() == 0);
        }
    }
}
