/*
 * Entry point that reads an optional single switch, runs the setup from the executable's own
 * folder and shows any failure in a message box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SetupController;

namespace SetupController
{
    class Program
    {
        static void Main(string[] args)
        {
            bool isSet = false;
            bool isSilent = false;

            // Only a lone argument is examined, compared case-insensitively; any other argument or
            // count leaves both flags false.
            if (args.Length == 1)
            {
                if (args[0].ToUpper() == "-SET")
                {
                    isSet = true;
                }

                if (args[0].ToUpper() == "-SILENT")
                {
                    isSilent = true;
                }
            }

            try
            {
                string currentDirectory = Environment.CurrentDirectory;

                // The installer paths are relative to the current directory, so it is pointed at
                // the executable's folder here and put back afterwards.
                Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);

                SetupController setupController = new SetupController();
                setupController.ExecuteInstaller(isSet, isSilent);

                Environment.CurrentDirectory = currentDirectory;
            }
            catch (Exception ex)
            {
                // Failures such as a missing installer file surface here as a message box instead
                // of an unhandled crash.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
    }
}
