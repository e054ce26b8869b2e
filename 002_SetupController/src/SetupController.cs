/*
 * Prepares and launches the setup executable for the viewer. It reads the Install and InstallLang
 * values from the registry key matching the process bitness and forces silent mode when an
 * installation exists. When run from the update folder of an existing install, it copies the
 * installer folder into the temp directory and works from there. For silent runs it writes the
 * recorded language to InstallLang.txt in the temp path. It then starts the installer without
 * waiting for it.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.Win32;

namespace SetupController
{
    class SetupController
    {
        /// <summary>
        /// Relative paths, so they resolve against whatever the current directory is when
        /// RunInstaller builds its FileInfo.
        /// </summary>
        private string _installer64Path = Path.Combine(".", "64bit", "setup64.exe");
        private string _installer32Path = Path.Combine(".", "32bit", "setup32.exe");
        private string _installer64DirName = @"64bit";
        private string _installer32DirName = @"32bit";
        /// <summary>
        /// Full paths with the hive prefix, as Registry.GetValue requires; the 64-bit entry reads
        /// the WOW6432Node view.
        /// </summary>
        private string _localMachineViewerRegistry32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\MELVIRIX\e-Manual Viewer";
        private string _localMachineViewerRegistry64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\MELVIRIX\e-Manual Viewer";
        private string _valueNameInstallLang = "InstallLang";
        private string _valueNameInstall = "Install";

        /// <summary>
        /// Registry values are read before any files are touched, and InstallLang.txt is deleted
        /// before the silent check so a stale file never outlives a non-silent run.
        /// </summary>
        public void ExecuteInstaller(bool isSet, bool isSilent)
        {
            string installer = _installer64Path;
            string syriRiaRegistory = _localMachineViewerRegistry64;
            string syriRiaSpath = _installer64DirName;

            installer = _installer32Path;
            syriRiaSpath = _installer32DirName;

            // The check uses the process pointer size, so a 32-bit process on 64-bit Windows still
            // reads the 32-bit registry key.
            if (!IsX64OprationSystem())
            {
                installer = _installer32Path;
                syriRiaRegistory = _localMachineViewerRegistry32;
                syriRiaSpath = _installer32DirName;
            }


            // An Install value beginning with "1" counts as installed; a missing key or value
            // gives "" and so false.
            bool installed = GetSyriRiaRegkeyInstall(syriRiaRegistory).StartsWith("1");
            string currentDir = AppDomain.CurrentDomain.BaseDirectory;
            bool updating = currentDir.StartsWith(@"C:\ProgramData\ELVIVIA\e-Manual Viewer\update");

            // An existing installation turns on silent mode even without the -SILENT switch.
            if (!isSilent)
            {
                // Silent Mode - plug it up!
                if (installed)
                    isSilent = true;
            }

            if (installed & updating)
            {
                string tempFolder = Environment.GetEnvironmentVariable("TMP"); // C:\Users\%user%\AppData\Local\Temp
                // The destination is TMP plus the installer folder name; it is cleared first
                // because File.Copy in CopyFolder does not overwrite and would throw on leftover
                // files.
                string destDirPath = Path.Combine(tempFolder, syriRiaSpath);
                //Clear destination folder
                if (Directory.Exists(destDirPath))                
                    Directory.Delete(destDirPath,true);

                //Need to copy whole inner update folder files content with subfolders to work from
                string sourDirPath = Path.Combine(currentDir, syriRiaSpath);                
                CopyFolder(sourDirPath, destDirPath);
                // With the temp folder as current directory, the relative installer path later
                // resolves to the copy, for example TMP\32bit\setup32.exe.
                Directory.SetCurrentDirectory(tempFolder);
            }

            string language = GetSyriRiaRegkeyInstallLang(syriRiaRegistory);

            // Without a recorded language there is nothing to feed the installer, so it falls back
            // to an interactive run.
            if (language == "")
            {
                isSilent = false;
            }

            string installLangFileName = @"InstallLang.txt";
            DeleteFile( installLangFileName);

            if (isSilent)
            {
                // Silent Mode
                CreateInstallLangFile(installLangFileName, language);
            }

            RunInstaller(installer, isSet);
        }

        /// <summary>
        /// True only when pointers are 8 bytes, meaning the process itself runs as 64-bit.
        /// </summary>
        private bool IsX64OprationSystem()
        {
            if (IntPtr.Size == 8)
                return true;

            return false;
        }

        /// <summary>
        /// Returns "" when the key or value is missing; a value that is not a string makes the cast
        /// throw, which Main reports.
        /// </summary>
        private string GetSyriRiaRegkeyInstall(string localMachineViewerRegistry)
        {
            string value = "";
            var getValue = Registry.GetValue(localMachineViewerRegistry, _valueNameInstall, null);
            if (getValue == null)
                return value;

            value = (string)getValue;
            return value;
        }

        private string GetSyriRiaRegkeyInstallLang(string localMachineViewerRegistry)
        {
            string value = "";
            var getValue = Registry.GetValue(localMachineViewerRegistry, _valueNameInstallLang, null);
            if (getValue == null)
                return value;

            value = (string)getValue;
            return value;
        }

        private void CreateInstallLangFile(string installerPath, string fileName, string lang)
        {
            FileInfo file = new FileInfo(installerPath);

            string installLangFilePath = Path.Combine(file.DirectoryName, fileName);

            using (StreamWriter writer = new StreamWriter(installLangFilePath, false, System.Text.Encoding.GetEncoding(932)))
            {
                writer.Write(lang);
            }
        }

        /// <summary>
        /// Overwrites the file in the temp path with the bare language text, without a newline,
        /// using code page 932.
        /// </summary>
        private void CreateInstallLangFile(string fileName, string lang)
        {            
            string tempFilePath = Path.Combine(Path.GetTempPath(), fileName);

            using (StreamWriter writer = new StreamWriter(tempFilePath, false, System.Text.Encoding.GetEncoding(932)))
            {
                writer.Write(lang);
            }
        }

        private void DeleteFile(string installerPath, string fileName)
        {
            FileInfo file = new FileInfo(installerPath);

            string installLangFilePath = Path.Combine(file.DirectoryName, fileName);
            if (File.Exists(installLangFilePath))
            {
                File.Delete(installLangFilePath);
            }
        }

        private void DeleteFile(string fileName)
        {

            string tempFilePath = Path.Combine(Path.GetTempPath(), fileName);
            if (File.Exists(tempFilePath))
            {
                File.Delete(tempFilePath);
            }
        }

        /// <summary>
        /// Throws when the installer is absent, otherwise starts it and returns at once. The
        /// current directory is set to the installer's folder first, and the child process starts
        /// there because no working directory is given.
        /// </summary>
        private void RunInstaller(string installerPath, bool isSet)
        {
            FileInfo file = new FileInfo(installerPath);

            if (!file.Exists)
            {
                throw new Exception("Not found installer file. (" + file.Name + ")");
            }

            Process process = new Process
            {
                StartInfo = { FileName = file.FullName }
            };

            string argument = CreateArgument(isSet);
            process.StartInfo.Arguments = argument;

            Directory.SetCurrentDirectory(file.DirectoryName);

            process.Start();
        }

        /// <summary>
        /// Yields "-SET" when requested, otherwise an empty argument string.
        /// </summary>
        private string CreateArgument(bool isSet)
        {
            List<string> targetParams = new List<string>();

            if (isSet)
                targetParams.Add("-SET");

            if (targetParams.Count == 0)
                return "";

            if (targetParams.Count == 1)
                return targetParams[0];

            return string.Join(" ", targetParams.ToArray());
        }
        /// <summary>
        /// Recursively copies all files and subfolders, e.g. src\a.txt and src\res\b.dll become
        /// dest\a.txt and dest\res\b.dll. Destination folders are created as needed, but existing
        /// files make File.Copy throw.
        /// </summary>
        void CopyFolder(string sourceFolder, string destinationFolder)
        {
            if (!Directory.Exists(destinationFolder))
                Directory.CreateDirectory(destinationFolder);

            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destinationFolder, name);
                File.Copy(file, dest);
            }
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destinationFolder, name);
                CopyFolder(folder, dest);
            }
        }
    }
}
