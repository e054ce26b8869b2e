/*
 * Registers small test documents through IxleRioDocumentPackage. It then checks the search side of
 * the library against the databases that registration leaves behind: the document's own find
 * database, the suggestions, the find-all table, the all-documents search database and the
 * validator's read checks. Each search builds a SearchCondition, lets a creator produce the SQL
 * and its parameters, and runs both through DatabaseManager.DbSelect against the database type
 * that the search targets. All the classes share the "IxleRio" xUnit collection, so their tests
 * run one after another and never in parallel.
 */
using System;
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
            // Registration builds the suggestions in the background.
            string fx2 = Path.Combine(IxleRioUtility.GetFindsFolderPath(CommonConstants.DataAccessMode.LocalPath, "SR001"), "SR001_A-FX2.msql");
            var suggest = new SuggestManager();
            // Polls up to 100 times at 100 ms, about ten seconds in all, until the find database
            // exists and the suggestions for the prefix E10 include E100. If that never happens,
            // the loop just ends and the asserts below fail.
            for (int i = 0; i < 100 && !(File.Exists(fx2) && suggest.GetSuggestList("E10", CommonConstants.SearchFilter.ALL).Contains("E100")); i++) Thread.Sleep(100);
            Assert.True(File.Exists(fx2));
            // The validator is built from the document entity that the document manager holds for
            // SR001. Its messages are joined into the failure text, so a failing run shows the
            // reasons.
            var validator = new eManualDataValidator(InstanceCommonModule.DocumentManager.GetDocumentEntityFromDocNum("SR001"));
            validator.Run();
            Assert.True(validator.IsValid, string.Join(" ", validator.ValidMessages));
            Assert.Contains("E100", suggest.GetSuggestList("E10", CommonConstants.SearchFilter.ALL));

            Assert.True(new DbFindAllManager().RegistDocument("SR001"));
            // RegistDocument fills the find-all table. Exactly two rows must carry SR001 as
            // FNA_MANMODEL, and the model is passed as the @M parameter rather than written into
            // the SQL.
            Assert.Equal(2, new DatabaseManager().DbSelect("SELECT * FROM TBL_FINDALL WHERE FNA_MANMODEL = @M", new Dictionary<string, object> { { "@M", "SR001" } }, "", "", DbType.FINDALL).Count);
        }

        [Fact]
        public void ValidatorReportsEachDatabaseThatCannotBeRead()
        {
            Assert.True(IxleRioDocumentPackage.Register("VD001", "A"));
            // The document's databases are the .msql files in its own folder, named by document
            // number, under the eManual contents folder.
            string folder = Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.LocalPath), "VD001");
            foreach (string db in Directory.GetFiles(folder, "*.msql"))
            {
                // A folder in its place: the suggestion registration that runs on after Register cannot create it again,
                // though it may do so between the delete and the folder, so that is tried again.
                for (int i = 0; i < 50 && !Directory.Exists(db); i++)
                {
                    // Deleting the file and making a directory of the same name leaves a path that
                    // cannot be opened as a database. An IOException waits 100 ms before the next
                    // try, and the loop stops once the directory exists or after 50 tries.
                    try { File.Delete(db); Directory.CreateDirectory(db); }
                    catch (IOException) { Thread.Sleep(100); }
                }
            }
            var validator = new eManualDataValidator(InstanceCommonModule.DocumentManager.GetDocumentEntityFromDocNum("VD001"));
            validator.Run();
            // Each message ending with the read-failure suffix is split on colons and spaces, and
            // its fifth piece is taken as the database name. Exactly CONTENTS, TOCS and FIND are
            // expected, in that order.
            Assert.Equal(new[] { "CONTENTS", "TOCS", "FIND" }, validator.ValidMessages.Where(m => m.EndsWith(" データベースの読み込みに失敗")).Select(m => m.Split(':', ' ')[4]));
        }

        [Fact]
        public void AllDocumentsSearchRightAfterRegisteringFindsThePagesOfEachDocumentThatHoldTheWord()
        {
            // The text argument sets the page text. Both documents hold the word gearbox, but only
            // SA001 holds clockwise.
            Assert.True(IxleRioDocumentPackage.Register("SA001", "A", text: "The gearbox turns clockwise"));
            Assert.True(IxleRioDocumentPackage.Register("SB001", "A", text: "The gearbox stops"));
            // SearchAllDocuments returns sorted "model navid" strings, so the expectation does not
            // depend on the order of rows in the database.
            Assert.Equal(new[] { "SA001 1.1", "SB001 1.1" }, SearchAllDocuments("gearbox"));
            Assert.Equal(new[] { "SA001 1.1" }, SearchAllDocuments("clockwise"));
            // The catch-up registration of documents missing from the all-documents database fills it the same way.
            new DbFindFx2AllManager().DeleteDocumentFx2Data("SA001");
            // After SA001's rows are removed from the all-documents database, this call with null
            // puts them back, so clockwise finds SA001 again.
            new DbFindFx2AllManager().DiffRegistDocument2Fx2AllDatabase(null);
            Assert.Equal(new[] { "SA001 1.1" }, SearchAllDocuments("clockwise"));
        }

        [Fact]
        public void SearchLimitedToChosenDocumentsFindsOnlyTheirPages()
        {
            Assert.True(IxleRioDocumentPackage.Register("SC001", "A", text: "The brake holds"));
            Assert.True(IxleRioDocumentPackage.Register("SD001", "A", text: "The brake holds"));
            // The range names the chosen documents by their index row id.
            Assert.Equal(new[] { "SD001 1.1" }, SearchAllDocuments("brake", IxleRioDocumentPackage.Manual("SD001")[0]["MAN_ID"].ToString()));
        }

        [Fact]
        public void MatchPositionColumnsTellWhereTheKeywordStands()
        {
            Assert.True(IxleRioDocumentPackage.Register("SP001", "A", text: "The FAN stops"));
            // A code entry and a command entry of the document, in the all-documents database and in its own.
            const string row = "'', 2, ',1AH,', 'The FAN stops', ',1AH,', ''";
            IxleRioDocumentPackage.Sql(IxleRioUtility.GetSydalixFx2AllDbFilePath(),
                "INSERT INTO TBL_ALLCODE (FND_MANMODEL, FND_NAVID, FND_HEAD, FND_FILTER, FND_FLCODE, FND_TEXT, FND_VWCODE, FND_OMDOCS, FND_LANGCODE) VALUES ('SP001', '1.2', " + row + ", '0011');" +
                "INSERT INTO TBL_ALLCMD (IND_MANMODEL, IND_LEVEL, IND_FILTER, IND_TEXT, IND_FINDS, IND_NAVID, IND_LANGCODE) VALUES ('SP001', 2, 2, 'X1', 'The FAN stops', '1.3', '0011')");
            IxleRioDocumentPackage.Sql(Path.Combine(IxleRioUtility.GetFindsFolderPath(CommonConstants.DataAccessMode.LocalPath, "SP001"), "SP001_A-FX2.msql"),
                "INSERT INTO TBL_FIND (FND_NAVID, FND_HEAD, FND_FILTER, FND_FLCODE, FND_TEXT, FND_VWCODE, FND_OMDOCS) VALUES ('1.2', " + row + ")");
            // The document's table-of-contents database gets an indices row with the same text, so
            // the command search has a row in the document's own database. The values are inserted
            // by position, not by column name.
            IxleRioDocumentPackage.Sql(Path.Combine(IxleRioUtility.GetDatabaseContensFolderPath(CommonConstants.eManualDataType.eManual, CommonConstants.DataAccessMode.LocalPath), "SP001", "SP001_A-T.msql"),
                "INSERT INTO tbl_indices VALUES (2, 2, 2, 'X1', 'The FAN stops', '1.3', 'X1', '', '')");

            // One keyword: INSTR00 is its place in the heading, INSTR01 in the text, in each row found.
            var creators = new Dictionary<CommonConstants.SearchFilter, Func<SearchCondition, ICreatorSearchSql>>
            {
                { CommonConstants.SearchFilter.ERR, condition => new CreatorSearchSqlFromFilterCode(condition) },
                { CommonConstants.SearchFilter.ALL, condition => new CreatorSearchSqlFromFilterAll(condition) },
                { CommonConstants.SearchFilter.CMD, condition => new CreatorSearchSqlFromFilterCmd(condition) },
            };
            // Each creator yields three SQL texts: one for the all-documents database and two that
            // take the document number.
            var searches = new Func<ICreatorSearchSql, string>[] { c => c.CreateSearchSqlFromFx2All(), c => c.CreateSearchSqlFromFx2("SP001"), c => c.CreateSearchSqlFromFind("SP001") };
            foreach (var create in creators)
            {
                // A document's own command entries are in its table-of-contents database.
                DbType documentDb = create.Key == CommonConstants.SearchFilter.CMD ? DbType.TOCS : DbType.FINDFX2;
                for (int i = 0; i < searches.Length; i++)
                {
                    // A fresh creator is made for every search, so no SQL text or parameters carry
                    // over from the previous one.
                    ICreatorSearchSql creator = create.Value(Condition("FAN", create.Key));
                    // The first search (i == 0) runs on the all-documents database with no
                    // document number. The other two run on SP001's own database: TOCS for
                    // commands and FINDFX2 otherwise.
                    var rows = new DatabaseManager().DbSelect(searches[i](creator), creator.GetParameters(), i == 0 ? "" : "SP001", i == 0 ? DbType.FINDALLFX2 : documentDb);
                    Assert.NotEmpty(rows);
                    // INSTR01 is 5 in every row because FAN starts at the fifth character of "The
                    // FAN stops", counting from 1. The value comes back as a long.
                    Assert.All(rows, found => Assert.Equal(5L, found["INSTR01"]));
                }
            }
        }

        private static SearchCondition Condition(string words, CommonConstants.SearchFilter filter)
        {
            // Makes an AND search for the words and filter, with an empty range, false passed as
            // it stands, and Japanese as the language.
            return new SearchCondition(words, filter, CommonConstants.SearchType.AND, false, new List<string>(), CommonConst.EnumLanguageId.Japanese);
        }

        private static IEnumerable<string> SearchAllDocuments(string words, params string[] range)
        {
            // The range list carries index row ids. With no range given, the gearbox search finds
            // pages of both documents.
            var condition = new SearchCondition(words, CommonConstants.SearchFilter.ALL, CommonConstants.SearchType.AND, false, range.ToList(), CommonConst.EnumLanguageId.Japanese);
            var creator = new CreatorSearchSqlFromFilterAll(condition);
            // Each row's model and navid are joined with a space, as in "SA001 1.1", and the
            // results are sorted.
            return new DatabaseManager().DbSelect(creator.CreateSearchSqlFromFx2All(), creator.GetParameters(), "", "", DbType.FINDALLFX2)
                .Select(row => row["model"] + " " + row["navid"]).OrderBy(page => page);
        }
    }
}
