// Stand-in for the PDF reader program AcroRd32.exe that the viewer starts with "/n /s /o /A "page=N" "<pdf file>"".
// It records each start as one line of its arguments, separated by tabs, in AcroRd32.log beside itself, and stays up until it is
// closed.
using System;
using System.IO;
using System.Threading;

namespace AcroRd32
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AcroRd32.log");
            File.AppendAllText(logPath, string.Join("\t", args) + Environment.NewLine);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
