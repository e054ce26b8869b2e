/*
 * Runs one mvdbconv job at a time for document registration. With no arguments it rebuilds the
 * argument set from an incdocs file. A named mutex decides this process's role. The first instance
 * launches mvdbconv with its own arguments and waits. It then runs each saved argument file oldest
 * first, deleting each one afterwards, and finally removes every .eres file under the local user
 * folder. An instance started while another holds the mutex only saves its arguments to the save
 * folder and exits.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Diagnostics;

using IxleRio.Module.Common;
using IxleRio.Module.IPC;
using IxleRio.Module.CommandLine;
using IxleRio.Module.ProcessControl;

namespace mvdatsrv
{
    /// <summary>
    /// ドキュメント登録専用ツールのメイン処理を含むクラス<BR />
    /// Classes containing main processing of exclusive tools for document registration
    /// </summary>
    class Program
    {
        #region フィールド - Field

        /// <summary>排他制御用のインスタンス - Instance for exclusive control</summary>
        private static Mutex s_mutex;

        #endregion

        #region メインメソッド - Main method

        /// <summary>
        /// ドキュメント登録専用ツールのメインメソッド<BR />
        /// Main method of document registration tool
        /// </summary>
        /// <param name="args">起動時の引数 - Argument at startup</param>
        static void Main(string[] args)
        {
            WriteLog("ツール起動");
            WriteLog("起動時のargs：" + String.Join(" ", args));

            // args が 0 の場合は、従来Viewerからの格納情報を確認する
            if (args.Length == 0)
            {
                // 格納ファイルが存在しない場合は、従来Viewer経由ではない起動のため終了する
                args = CreateRegistDocumentsArgs();
                // An empty result means the incdocs file was missing, had fewer than two fields,
                // or named a folder that does not exist, so nothing is launched or saved.
                if (args.Length == 0)
                {
                    WriteLog("引数なしのため終了します。");
                    // The logger is disposed here because this early return skips the disposal at
                    // the end of Main.
                    InstanceCommonModule.Logger.Dispose();
                    return;
                }
            }

            // 与えられた引数をもとにキューに保存するためのファイルを作成
            CommandOptionFile option_file = new CommandOptionFile(args);
            // The controller only reads and lists the save folder; option_file is written there
            // only in the else branch below.
            CommandOptionFilesController option_file_controller = new CommandOptionFilesController(IxleRioUtility.GetCommandOptionFileSaveFolderPath());
            WriteLog("受け渡すコマンドライン引数：" + option_file.GetArguments());

            // 自身のプロセスのみ起動している場合
            if (IsSingleProcess())
            {
                try
                {
                    // プロセスコントロールのインスタンスを生成
                    ProcessControl process_control = new ProcessControl();

                    // mvdbconv.exeのインスタンスが起動している場合は終了させる
                    if (option_file_controller.GetFiles().Count == 0)
                    {
                        // Running mvdbconv processes are told to close only when the save folder
                        // holds no argument files; if files are waiting, existing instances are
                        // left running.
                        List<Process> processes = process_control.GetProcess(CommonConstants.ProcessType.Mvdbconv);
                        WindowMessageSend window_message_send = new WindowMessageSend();
                        foreach (var process in processes)
                        {
                            // The close message goes to each process's main window handle, with 1
                            // as the message parameter.
                            window_message_send.SendMessage(process.MainWindowHandle, new IntPtr(1), CommonConstants.WM_Type.CloseWithBatchExecute);
                        }
                    }

                    // プロセスを起動
                    Process current_process = process_control.StartUpProcess(CommonConstants.ProcessType.Mvdbconv, false, true, option_file.GetArguments());

                    // 終了を待つ
                    if (current_process != null)
                    {
                        // Waiting keeps the runs serial; a null process from StartUpProcess skips
                        // the wait and moves straight on to the saved files.
                        current_process.WaitForExit();
                    }

                    // 保存されている引数ファイルを古い順に処理する
                    while (true)
                    {
                        // The oldest file is looked up again on every pass, so files saved by
                        // later instances during a run are also picked up; the loop ends only when
                        // none remain.
                        option_file = option_file_controller.GetMostOldFile();
                        if (option_file == null)
                        {
                            break;
                        }

                        // プロセスを起動
                        process_control = new ProcessControl();
                        current_process = process_control.StartUpProcess(CommonConstants.ProcessType.Mvdbconv, false, true, option_file.GetArguments());

                        // プロセスの終了を待つ
                        if (current_process != null)
                        {
                            // The file is deleted after its run; if it were kept, GetMostOldFile
                            // would return it again and the loop would never end.
                            current_process.WaitForExit();
                        }

                        // ファイルの削除
                        option_file.Delete();
                    }

                    // ローカルユーザーフォルダに置かれたファイルを処理終了後に削除する
                    DirectoryInfo directory = new DirectoryInfo(IxleRioUtility.GetLocalUserFolderPath());

                    // 再帰でファイルを探す
                    foreach (FileInfo file in directory.GetFiles("*.eres", SearchOption.AllDirectories))
                    {
                        // AllDirectories makes the search include every subfolder of the local
                        // user folder, not just its top level.
                        file.Delete();
                    }
                }
                catch (Exception e)
                {
                    // The message is logged before the exception is rethrown, so the failure is
                    // recorded even though the process then ends abnormally.
                    WriteLog("例外発生：" + e.Message);
                    throw e;
                }
                
                WriteLog("正常終了します。");
            }
            else
            {
                // 自身のプロセスのみ起動していない場合は既にmvdbconv.exeは起動状態のため保存して終了
                option_file.Save(option_file_controller.GetSaveDirPath());
                // The saved file waits in the save folder until an instance holding the mutex runs
                // its drain loop.
                WriteLog("mvdbconv.exeは既に起動しているため，本プロセスを終了します。");
            }

            // ロガーを解放する
            InstanceCommonModule.Logger.Dispose();
        }

        /// <summary>
        /// 解放とアプリケーション終了処理を行うメソッド<BR />
        /// Methods for performing release and termination processing
        /// </summary>
        private static void FinishApplication()
        {
            // ロガーを解放する
            InstanceCommonModule.Logger.Dispose();

            // 終了
            Environment.Exit(0);
        }

        /// <summary>
        /// 自身のプロセスのみ起動しているか確認するメソッド<BR />
        /// Method to check if only your own processes are running
        /// </summary>
        private static bool IsSingleProcess()
        {
            bool retval;

            // Passing true requests initial ownership, and isNewMutex reports whether this call
            // created the named mutex; keeping it in a static field holds it for the life of the
            // process.
            s_mutex = new Mutex(true, "SyriRiaMvdatsrv", out bool isNewMutex);
            if (isNewMutex == false)
            {
                // アプリケーションは既に起動している場合
                WriteLog("mvdatsrv.exeは既に起動しています。");
                // A later instance did not create the mutex, so it only closes its handle and
                // reports false.
                s_mutex.Close();
                retval = false;
            }
            else
            {
                // アプリケーションは起動していない場合
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// 登録するドキュメントファイル作成用のコマンドライン引数を取得するメソッド
        /// Method to obtain command line arguments for creating document files to register
        /// </summary>
        private static String[] CreateRegistDocumentsArgs()
        {
            List<String> result = new List<string>();

            // MvdatsrvFileパスの取得
            String mvdatsrvFilePath = IxleRioUtility.GetMvdatsrvTxtFilePath();

            // IncdocsFileパスの取得
            String incdocsFilePath = IxleRioUtility.GetIncdocsFilePath();

            // IncdocsFileが存在しない場合は、従来Viewer経由ではないため空返却
            if (!File.Exists(incdocsFilePath))
            {
                return result.ToArray();
            }

            // IncdocsFileの読み込み
            String[] fileData;
            using (StreamReader reader = new StreamReader(incdocsFilePath, System.Text.Encoding.UTF8))
            {
                // CRLF and LF line breaks both become semicolons, so lines and semicolon-separated
                // fields are split alike; "a\r\nC:\docs\\r\n" gives ["a", "C:\docs\", ""].
                fileData = reader.ReadToEnd().Replace("\r\n", ";").Replace("\n", ";").Split(';');
            }

            // 格納ファイル情報数が足りない場合は、空返却
            if (fileData.Length < 2)
            {
                // The document folder is read from the second field, so fewer than two fields
                // means there is no folder to register.
                return result.ToArray();
            }

            // 格納ドキュメントフォルダ取得
            String doc_folder = fileData[1];
            // Trailing backslashes are trimmed so that "C:\docs\" becomes "C:\docs"; otherwise the
            // backslash before the closing quote of the -e option would escape that quote.
            doc_folder = doc_folder.TrimEnd('\\');

            // 格納ドキュメントフォルダが存在しない場合は、空返却
            if (!Directory.Exists(doc_folder))
            {
                return result.ToArray();
            }

            // 格納ドキュメント情報を渡して処理するように追加
            result.Add("\"-h:0\"");
            result.Add("\"-m:regsubp\"");
            result.Add("\"-e:" + doc_folder + "\"");

            // 読み込んだファイルを削除
            if (File.Exists(mvdatsrvFilePath))
            {
                // Both handoff files are deleted after a successful read so that the next start
                // without arguments does not register the same folder again.
                File.Delete(mvdatsrvFilePath);
            }

            File.Delete(incdocsFilePath);

            WriteLog("従来Viewerからのドキュメント格納情報受け付け");
            return result.ToArray();
        }
        
        /// <summary>
        /// ログを出力するメソッド<BR />
        /// Method to output log
        /// </summary>
        /// <param name="message">ログに出力するテキスト - Text to be output to log</param>
        private static void WriteLog(string message)
        {
            // GetCurrentMethod is evaluated inside WriteLog, so every entry records Program and
            // WriteLog rather than the calling method.
            InstanceCommonModule.Logger.Application(
                CommonConstants.EnumLogType.INFO,
                "",
                MethodBase.GetCurrentMethod().DeclaringType.Name,
                MethodBase.GetCurrentMethod().Name,
                "",
                message
                );
        }

        #endregion
    }
}
