/*
 * Checks the SQL that the keyword-search creators build from a SearchCondition: search words must
 * appear as parameters and never in the statement text. It also checks that an Other-language
 * search includes documents in unlisted languages and leaves out listed ones. A last check covers
 * how a hexadecimal error code widens into zero-padded keyword forms.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxleRio.Module.Common;
using IxleRio.Module.SearchSystem;
using IxleRio.Module.SearchSystem.CreateSearchSql;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioSearchSqlTests
    {
        [Fact]
        public void KeywordSearchWithTwoWordsAndWithAFilterGivesParameterizedSql()
        {
            IxleRioTestFolder.CreateLocalIndex();
            // Full-width ｍｏｔｏｒ and half-width ﾃﾞｰﾀ come back as the parameters %motor% and %データ%,
            // so both widths are normalized before use.
            var twoWords = new SearchCondition("ｍｏｔｏｒ ﾃﾞｰﾀ", CommonConstants.SearchFilter.ALL, CommonConstants.SearchType.AND, false, new List<string>(), CommonConst.EnumLanguageId.English);
            var all = new CreatorSearchSqlFromFilterAll(twoWords);
            string sql = all.CreateSearchSqlFromFx2All();

            Assert.Contains("FROM TBL_ALLTEXT", sql);
            // Two words under AND give two bracketed conditions joined by AND.
            Assert.Contains(") AND (", sql);
            Assert.Contains("%motor%", all.GetParameters().Values);
            Assert.Contains("%データ%", all.GetParameters().Values);
            Assert.Contains("0009", all.GetParameters().Values);
            // The word exists only in the parameters and is never written into the SQL text.
            Assert.DoesNotContain("motor", sql);

            var command = new SearchCondition("X100", CommonConstants.SearchFilter.CMD, CommonConstants.SearchType.AND, false, new List<string>(), CommonConst.EnumLanguageId.English);
            var cmd = new CreatorSearchSqlFromFilterCmd(command);
            string cmdSql = cmd.CreateSearchSqlFromFx2All();
            Assert.Contains("FROM TBL_ALLCMD", cmdSql);
            Assert.Contains("IND_FILTER >= 2", cmdSql);
            // The command filter reads TBL_ALLCMD, and its keyword is also passed only as a
            // parameter.
            Assert.Contains(cmd.GetParameters().Values.OfType<string>(), v => v.Contains("X100"));
        }

        [Fact]
        public void OtherLanguageSearchLeavesOutTheListedLanguages_HexErrorCodeGetsZeroPaddedForms()
        {
            // A Japanese document and a 0x0c document are added to the local index so the Other
            // search has one of each to sort.
            IxleRioContentTests.AddDocument("LANGJA", "A", (int)CommonConst.EnumLanguageId.Japanese, "jpn");
            IxleRioContentTests.AddDocument("LANGFR", "A", 0x0c, "fra");
            var other = new SearchCondition("motor", CommonConstants.SearchFilter.ALL, CommonConstants.SearchType.AND, false, new List<string>(), CommonConst.EnumLanguageId.Other);
            // The search range lists manual models; only the document outside the listed languages
            // is kept.
            List<string> models = other.GetSearchRangeDataTblManual().Rows.Cast<DataRow>().Select(row => row["MAN_MODEL"].ToString()).ToList();
            Assert.Contains("LANGFR", models);
            Assert.DoesNotContain("LANGJA", models);

            var error = new SearchCondition("1A", CommonConstants.SearchFilter.ERR, CommonConstants.SearchType.AND, false, new List<string>(), CommonConst.EnumLanguageId.English);
            // Error code 1A gives comma-bounded forms padded with zeros and ending in H, for
            // example ,001AH, and ,01AH,.
            Assert.Contains(",001AH,", error.GetSearchKeywordAllList());
            Assert.Contains(",01AH,", error.GetSearchKeywordAllList());
        }
    }
}
