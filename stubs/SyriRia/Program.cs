// Stand-in for the viewer program SyriRia.exe. It records each start as one line of its arguments, separated by tabs,
// in SyriRia.log beside itself, and stays up until it is closed.
using System;
using System.IO;
using System.Threading;

namespace SyriRia
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SyriRia.log");
            File.AppendAllText(logPath, string.Join("\t", args) + Environment.NewLine);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
