/*
 * Tests the history database. Browse history counts a page once per visit. A suggestion's priority
 * goes up only for the exact key raised. Documents are listed for incremental indexing. Each table
 * then deletes a whole document's rows.
 */
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioDocumentHistoryTests
    {
        [Fact]
        public void BrowsedPagesSuggestionsAndIndexedDocumentsAreRecordedAndReadBack()
        {
            _ = IxleRioTestFolder.Root;
            var history = new DbHistoryManager();
            var brows = history.BrowsHistoryTblManager;
            Assert.True(brows.InsertData("0", "HS001", "HS001-1.1"));
            // Inserting the same page again succeeds and adds a second visit, which gives the
            // count of 2 checked below.
            Assert.True(brows.InsertData("0", "HS001", "HS001-1.1"));
            Assert.True(brows.InsertData("0", "HS001", "HS001-2"));
            Assert.Equal(2, brows.SelectDataList("HS001-1.1").Count);
            // The page list maps each page to its number of visits.
            Assert.Equal(2, brows.GetBrowsDocumentPagesList()["HS001-1.1"]);

            var index = history.IncrementalIndexTblManager;
            Assert.True(index.InsertData("HS001", "0011", CommonConstants.SearchFilter.ALL, "HSKEY"));
            Assert.True(index.UpdateSuggestPriorityPlusOne("HS001", "HSKEY", (int)CommonConstants.SearchFilter.ALL));
            // After one raise the priority is 2, so a new suggestion starts at 1.
            Assert.Equal(2, index.SelectData("HS001", CommonConstants.SearchFilter.ALL, "HSKEY").Priority);

            var documents = history.TblIncrementalDocumentManager;
            Assert.True(documents.InsertData("HS001"));
            Assert.Contains(documents.SelectAll(), row => row["DMG_MANMODEL"].ToString() == "HS001");

            // The && stops at the first failing delete and skips the rest, so all three must
            // succeed for the assertion to pass.
            Assert.True(brows.DeleteDocument("HS001") && index.DeleteDocument("HS001") && documents.DeleteDocument("HS001"));
            Assert.Empty(brows.SelectDataList("HS001-1.1"));
            // A deleted suggestion comes back as null, not as an empty row.
            Assert.Null(index.SelectData("HS001", CommonConstants.SearchFilter.ALL, "HSKEY"));
            Assert.DoesNotContain(documents.SelectAll(), row => row["DMG_MANMODEL"].ToString() == "HS001");
        }

        [Fact]
        public void MostViewedPagesOutrankNewerOnes_SuggestionPriorityRisesForTheExactKeyOnly()
        {
            _ = IxleRioTestFolder.Root;
            var history = new DbHistoryManager();
            var brows = history.BrowsHistoryTblManager;
            var old = System.DateTime.Now.AddDays(-1);
            // The three visits are dated one day earlier, so they are older than all 50 pages
            // visited after them.
            for (int i = 0; i < 3; i++) Assert.True(brows.InsertData("0", "HT001", "HT001-1", old));
            for (int i = 0; i < 50; i++) Assert.True(brows.InsertData("0", "HT001", "HT001-2." + i));
            // HT001-1 stays in the list with its 3 visits, even though 50 newer pages follow it.
            Assert.Equal(3, brows.GetBrowsDocumentPagesList()["HT001-1"]);

            var index = history.IncrementalIndexTblManager;
            Assert.True(index.InsertData("HT001", "0011", CommonConstants.SearchFilter.ALL, "HTKEY"));
            Assert.True(index.InsertData("HT001", "0011", CommonConstants.SearchFilter.ALL, "HTKEY2"));
            Assert.True(index.UpdateSuggestPriorityPlusOne("HT001", "HTKEY", (int)CommonConstants.SearchFilter.ALL));
            // HTKEY2 shares the model and filter with HTKEY but stays at 1, so the raise matches
            // the key exactly.
            Assert.Equal(1, index.SelectData("HT001", CommonConstants.SearchFilter.ALL, "HTKEY2").Priority);
            // The rows are deleted at the end, so the next run starts from empty counts.
            Assert.True(brows.DeleteDocument("HT001") && index.DeleteDocument("HT001"));
        }
    }
}
