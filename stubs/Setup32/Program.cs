// Stand-in for the viewer's 32-bit installer (setup32.exe): appends to setup32.log beside itself the arguments it was
// started with, the folder it was started in and the install language handed over in the temp folder's InstallLang.txt.
using System;
using System.IO;
using System.Text;

namespace Setup32
{
    class Program
    {
        static void Main(string[] args)
        {
            string installLangFilePath = Path.Combine(Path.GetTempPath(), "InstallLang.txt");
            string installLang = File.Exists(installLangFilePath)
                ? File.ReadAllText(installLangFilePath, Encoding.GetEncoding(932))
                : "(none)";

            string logFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup32.log");
            File.AppendAllText(logFilePath, "Arguments: [" + string.Join(" ", args) + "]"
                + " Folder: " + Environment.CurrentDirectory
                + " InstallLang: " + installLang + Environment.NewLine);
        }
    }
}
