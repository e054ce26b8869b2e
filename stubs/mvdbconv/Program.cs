// Stand-in for the document converter program mvdbconv.exe, which mvdatsrv starts once for each document
// registration (-h:<window> -m:<mode> -e:<document path>) and waits for. It records each run as one line of its
// arguments, separated by tabs, in mvdbconv.log beside itself, and ends.
using System;
using System.IO;

namespace mvdbconv
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mvdbconv.log");
            File.AppendAllText(logPath, string.Join("\t", args) + Environment.NewLine);
        }
    }
}
