using System.IO;
using IxleRio.Module.Common;
using Xunit;
using static IxleRio.Module.Common.CommonConst;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioUtilityTests
    {
        [Theory]
        [InlineData("ja", EnumLanguageId.Japanese, "0011")]
        [InlineData("zh-CN", EnumLanguageId.ChineseSimplified, "0004")]
        [InlineData("1028", EnumLanguageId.ChineseTraditional, "0404")]
        [InlineData("0010", EnumLanguageId.Italian, "0010")]
        [InlineData("xx", EnumLanguageId.Other, "F009")]
        public void LanguageCountryCodesDbIdsAndCodesMapToOneLanguage(string language, EnumLanguageId id, string code)
        {
            Assert.Equal(id, IxleRioUtility.ConvertLanguageId(language));
            Assert.Equal(code, IxleRioUtility.ConvertLanguageCode(language));
        }

        [Fact]
        public void UncPathsAreEscapedOnceForSqliteAndRestored_TempFilesMeet001()
        {
            Assert.Equal(@"\\\\server\share\emaindex.msql", IxleRioUtility.ConvertUncPath(IxleRioUtility.ConvertUncPath(@"\\server\share\emaindex.msql")));
            Assert.Equal(@"\\server\share", IxleRioUtility.DeleteEscapeUncPath(@"\\\\server\share"));
            Assert.Equal("/data/emaindex.msql", IxleRioUtility.ConvertUncPath("/data/emaindex.msql"));

            string temp = Path.Combine(IxleRioTestFolder.Root, CommonConstants.TempFolderName);
            Assert.Equal(Path.Combine(temp, "incdocs.txt"), IxleRioUtility.GetIncdocsFilePath());
            Assert.Equal(Path.Combine(temp, "mvdatsrv.txt"), IxleRioUtility.GetMvdatsrvTxtFilePath());
        }
    }
}
