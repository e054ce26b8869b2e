/*
 * Tests the command-option queue and the error-result files. Two argument sets are saved as queue
 * files, once as an array and once as one quoted string. They must come back oldest first, with
 * the array and the quoted form matching. An eres file is then written and read back in code page
 * 932.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using IxleRio.Module.CommandLine;
using IxleRio.Module.CommandLine.Eres;
using IxleRio.Module.Common;
using Xunit;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioCommandOptionTests
    {
        [Fact]
        public void QueuedArgumentsAreSavedListedOldestFirstAndReadBack_EresFilesAreWritten()
        {
            string queueFolder = IxleRioUtility.GetCommandOptionFileSaveFolderPath();
            Assert.Equal(Path.Combine(IxleRioTestFolder.Root, CommonConstants.CommandOptionFolderName), queueFolder);
            var controller = new CommandOptionFilesController(queueFolder);

            new CommandOptionFile(new[] { "-h:0", "-m:regsubp", "-e:C:\\文書 フォルダ" }).Save(controller.GetSaveDirPath());
            // The 20-millisecond pause gives the second file a later time, so "oldest" picks the
            // first file without ambiguity.
            System.Threading.Thread.Sleep(20);
            new CommandOptionFile("\"-h:0\" \"-m:regsubp\" \"-e:second\"").Save(controller.GetSaveDirPath());

            Assert.Equal(2, controller.GetFiles().Count);
            CommandOptionFile oldest = controller.GetMostOldFile();
            Assert.Equal(new[] { "-h:0", "-m:regsubp", "-e:C:\\文書 フォルダ" }, oldest.GetArgs());
            // GetArguments wraps each argument in quotes and joins them with spaces. A space
            // inside an argument stays within its quotes.
            Assert.Equal("\"-h:0\" \"-m:regsubp\" \"-e:C:\\文書 フォルダ\"", oldest.GetArguments());
            oldest.Delete();
            // After the oldest file is deleted, the second file becomes the oldest, and its third
            // argument comes back unquoted.
            Assert.Equal("-e:second", controller.GetMostOldFile().GetArgs()[2]);

            string userFolder = IxleRioUtility.GetLocalUserFolderPath();
            // The window handle 0x1A2B becomes part of the file name as eight hex digits, giving
            // CR00001A2B.eres.
            IEresFile eres = FactoryClass.EresFileClass(CommandOptionReadValues.ERROR_CODE_OTHER_FORMAT, new IntPtr(0x1A2B), userFolder);
            eres.Add("C:\\docs\\broken.sydalix");
            Assert.True(eres.Save());
            Assert.Equal(new[] { "<ERRORFILES>", "C:\\docs\\broken.sydalix", "<EOF>" },
                File.ReadAllLines(Path.Combine(userFolder, "CR00001A2B.eres"), Encoding.GetEncoding(932)));
            // The lParam packs 'C' into the upper 16 bits and 'R' into the lower 16 bits: 0x43 <<
            // 16 | 0x52 = 0x430052.
            Assert.Equal(('C' << 16) | 'R', eres.GetLParam());
            // The error code 1 produces no eres file object.
            Assert.Null(FactoryClass.EresFileClass(1, IntPtr.Zero, userFolder));
        }
    }
}
