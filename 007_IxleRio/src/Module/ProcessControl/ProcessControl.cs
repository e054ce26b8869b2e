/*
 * Starts, finds and closes the application's helper processes, each identified by a ProcessType
 * that ProcessNameDict maps to an executable name. StartUpProcess launches one after
 * IsProcessStartup consults MultipleStartupPermissionDict and the running instances. The close
 * methods pass matching processes to ExecProcessClose, re-check by name and fall back to a
 * WM_CLOSE message through WindowMessageSend. RestartApplication chains these steps: it closes
 * sibling instances and the server service, starts a fresh copy with the same arguments, then
 * closes the given process. Lookup helpers list processes by type, moving the current process to
 * the end when it is among them, and report how many are running.
 */
using IxleRio.Module.Common;
using IxleRio.Module.IPC;
using IxleRio.Module.XML.XMLStruct;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using static IxleRio.Module.Common.CommonConstants;

namespace IxleRio.Module.ProcessControl
{
    /// <summary>
    /// プロセス制御オブジェクト
    /// </summary>
    public class ProcessControl
    {
        #region プロセス起動制御

        /// <summary>
        /// Returns the started Process, or null when the type may run only once and is already
        /// running, or when starting throws; every outcome is logged. Exited fires only when
        /// enableRaisingEvents is true, because Process raises that event only then.
        /// </summary>
        public Process StartUpProcess(ProcessType processType, bool createNoWindow = false, bool useShellExecute = true, string arguments = "", bool enableRaisingEvents = false, EventHandler ExitedEventHandler = null)
        {
            Process process = new Process();

            string message = "";

            if (this.IsProcessStartup(processType))
            {
                message = string.Format("プロセス {0} を起動します。", processType.ToString());
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);

                //起動プロセス
                string exeFilePath = IxleRioUtility.SelectExeFilePath(processType);

                // With UseShellExecute true the file is started through the shell, and
                // CreateNoWindow only takes effect when UseShellExecute is false.
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    FileName = exeFilePath,
                    CreateNoWindow = createNoWindow,    // コマンドラインウィンドウを表示しない
                    UseShellExecute = useShellExecute,
                    Arguments = arguments,
                };

                message = string.Format("arguments {0} \r\nprocessStartInfo.Arguments{1}", arguments, processStartInfo.Arguments);
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);

                try
                {
                    process.StartInfo = processStartInfo;
                    process.EnableRaisingEvents = enableRaisingEvents;

                    if (ExitedEventHandler != null)
                    {
                        // The handler is attached before Start, so an exit right after launch is
                        // not missed.
                        process.Exited += ExitedEventHandler;
                    }

                    process.Start();
                }
                catch (Exception ex)
                {
                    string error = string.Format("プロセス {0} の起動に失敗: {1}({2})", processType.ToString(), ex.Message, exeFilePath);
                    InstanceCommonModule.Logger.Application(EnumLogType.ERROR, "", "ProcessControl.cs", "StartUpProcess", "", error, "", null);
                    // Null tells the caller that the start failed; the exception is logged and not
                    // rethrown.
                    process = null;
                }
            }
            else
            {
                // A refused start is logged at error level, and the method returns null without
                // launching anything.
                string error = string.Format(
                     "プロセス {0} は，複数起動が許可されておらず，起動メソッド実行前には既に該当プロセスが立ち上がっていたため今回の起動メソッドは実行されませんでした。",
                     processType.ToString()
                );

                InstanceCommonModule.Logger.Application(EnumLogType.ERROR, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", error, "", null);
                process = null;
            }

            if (process != null)
            {
                message = string.Format("プロセス {0} の起動に成功。", processType.ToString());
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);
            }

            return process;
        }

        #endregion

        #region プロセス終了制御

        /// <summary>
        /// 指定したプロセスを閉じる
        /// </summary>
        /// <param name="processType"></param>
        /// <returns></returns>
        public bool CloseALLSetTypeProcess(ProcessType processType, ProcessCloseMode processCloseMode = ProcessCloseMode.ProcessClose)
        {
            // The result is true when the closing loop and the re-check finish without an
            // exception; it does not confirm that every process has exited.
            bool result;

            string message = "";

            message = string.Format("プロセスタイプ {0} のプロセスを全て閉じます。", processType.ToString());
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);

            // ProcessNameDict is indexed directly, so processType must have an entry.
            string processName = ProcessNameDict[processType];
            // GetProcess lists the current process last when it shares the type's name, so other
            // instances are handled before it.
            var processAry = GetProcess(processType);

            try
            {
                foreach (var process in processAry)
                {
                    ExecProcessClose(process, processCloseMode);
                }

                //再度チェック
                var processActive = Process.GetProcessesByName(processName).ToList();
                // The re-check ignores the current process, so a caller of this type does not
                // trigger the WM_CLOSE fallback just by running.
                if (processActive.Count(p => p.Id != Process.GetCurrentProcess().Id) > 0)
                {
                    // The fallback sends WM_CLOSE through WindowMessageSend when instances remain,
                    // e.g. because CloseMainWindow only asks a window to close and does not wait
                    // for the exit.
                    WindowMessageSend windowMessageSend = new WindowMessageSend();
                    windowMessageSend.SendMessage(WM_Type.WM_CLOSE);
                }

                result = true;
            }
            catch (Exception ex)
            {
                string error = string.Format(
                    "プロセスタイプ {0} のプロセスを全て閉じる処理の実行に失敗。 → {1}：{2}",
                    processType.ToString(),
                     ex.GetType().Name,
                     ex.Message
                );

                InstanceCommonModule.Logger.Application(EnumLogType.ERROR, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", error, "", null);

                // Besides the log entry, the message goes to the console, and false is returned
                // instead of rethrowing.
                Console.WriteLine(ex.Message);
                result = false;
            }

            if (result == true)
            {
                message = string.Format("プロセスタイプ {0} のプロセスを全て閉じることに成功しました。", processType.ToString());
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);
            }
            else
            {
                string error = string.Format("プロセスタイプ {0} のプロセスを全て閉じる処理の実行に失敗しました。", processType.ToString());
                InstanceCommonModule.Logger.Application(EnumLogType.ERROR, "", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", error, "", null);
            }


            return result;
        }


        /// <summary>
        /// 指定したプロセス1つを残して，同型の他のプロセスを全て閉じる
        /// </summary>
        /// <param name="leaveProcess"></param>
        /// <returns></returns>
        public bool CloseOtherProcess(Process leaveProcess, ProcessCloseMode processCloseMode = ProcessCloseMode.ProcessClose)
        {
            // Returns true unless an exception occurs while closing or re-checking. leaveProcess
            // must not be null, because its name is read before the try block.
            bool result = false;

            string message = string.Format("プロセス {0} について1つを除き同型の全てのプロセスを閉じます。", leaveProcess.ProcessName);
            InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);

            //指定したプロセス名のプロセスユーザーのIDリストを作成
            List<Process> processList = new List<Process>();
            // Processes are found by leaveProcess's name, so only instances of the same executable
            // are considered.
            processList.AddRange(Process.GetProcessesByName(leaveProcess.ProcessName).ToList());

            try
            {
                foreach (var process in processList)
                {
                    // Matching by Id keeps leaveProcess itself running.
                    if (process.Id != leaveProcess.Id)
                    {
                        ExecProcessClose(process, processCloseMode);
                    }
                }

                //再度チェック
                var process_active = Process.GetProcessesByName(leaveProcess.ProcessName).ToList();
                // leaveProcess still counts here, so more than one entry means others survived;
                // e.g. a count of 2 triggers the WM_CLOSE fallback.
                if (process_active.Count > 1)
                {
                    WindowMessageSend windowMessageSend = new WindowMessageSend();
                    windowMessageSend.SendMessage(WM_Type.WM_CLOSE);
                }

                result = true;
            }
            catch (Exception ex)
            {
                string error = string.Format(
                    "プロセス {0} を閉じる処理の実行に失敗。 → {1}：{2}",
                    leaveProcess.ProcessName,
                    ex.GetType().Name,
                    ex.Message
                );

                InstanceCommonModule.Logger.Application(EnumLogType.ERROR, "", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", error, "", null);

                Console.WriteLine(ex.Message);
                result = false;
            }

            if (result == true)
            {
                message = string.Format("プロセス {0} について1つを除き同型の全てのプロセスを閉じることに成功しました。", leaveProcess.ProcessName);
                InstanceCommonModule.Logger.Application(EnumLogType.LOG, "", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", message, "", null);
            }
            else
            {
                string error = string.Format("プロセス {0} について1つを除き同型の全てのプロセスを閉じる処理の実行に失敗しました。", leaveProcess.ProcessName);
                InstanceCommonModule.Logger.Application(EnumLogType.ERROR, "", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, System.Reflection.MethodBase.GetCurrentMethod().Name, "", error, "", null);
            }

            return result;
        }

        /// <summary>
        /// プロセス終了処理
        /// </summary>
        /// <param name="process"></param>
        private static void ExecProcessClose(Process process, ProcessCloseMode processCloseMode = ProcessCloseMode.ProcessClose)
        {
            // Maps the process name back to its ProcessType; when no entry matches, FirstOrDefault
            // yields a default pair whose Key is default(ProcessType).
            var processType = ProcessNameDict.FirstOrDefault(item => item.Value == process.ProcessName).Key;
            switch (processType)
            {
                // SyriRia and PrisaVel honour the close mode: ProcessClose asks the main window to
                // close and then releases the Process object without waiting, while ProcessKill
                // ends the process at once.
                case ProcessType.SyriRia:
                    switch (processCloseMode)
                    {
                        case ProcessCloseMode.ProcessClose:
                            process.CloseMainWindow();
                            process.Dispose();
                            break;
                        case ProcessCloseMode.ProcessKill:
                            process.Kill();
                            break;
                    }
                    break;
                case ProcessType.PrisaVel:
                    switch (processCloseMode)
                    {
                        case ProcessCloseMode.ProcessClose:
                            process.CloseMainWindow();
                            process.Dispose();
                            break;
                        case ProcessCloseMode.ProcessKill:
                            process.Kill();
                            break;
                    }
                    break;
                // These two types are killed whatever close mode is passed.
                case ProcessType.SyriRiaServiceServer:
                case ProcessType.SydalixTask:
                    process.Kill();
                    break;
                // Any other type is left running.
                default:
                    break;
            }
        }

        #endregion

        #region プロセス情報取得関連メソッド

        /// <summary>
        /// プロセスのリストを取得する
        /// </summary>
        /// <param name="processType"></param>
        /// <returns></returns>
        public List<Process> GetProcess(ProcessType processType)
        {
            List<Process> processList = new List<Process>();
            processList = Process.GetProcessesByName(ProcessNameDict[processType]).ToList();
            int thisProcessId = Process.GetCurrentProcess().Id;
            // Moves the current process, if listed, to the end: e.g. ids [5, 7 (self), 9] become
            // [5, 9, 7]. The loop breaks after the move, so the shifted item is not visited again.
            for (int i = 0; i < processList.Count; i++)
            {
                if (processList[i].Id == thisProcessId)
                {
                    var item = processList[i];
                    processList.RemoveAt(i);
                    processList.Add(item);
                    break;
                }
            }

            return processList;
        }

        /// <summary>
        /// The ids follow GetProcess's order, so the current process id, when present, comes last.
        /// </summary>
        public List<int> GetProcessIDList_int(ProcessType processType)
        {
            List<int> resultList = new List<int>();

            var processList = GetProcess(processType);
            foreach (var process in processList)
            {
                resultList.Add(process.Id);
            }

            return resultList;
        }

        /// <summary>
        /// Gives the same ids as GetProcessIDList_int, as decimal strings in the same order.
        /// </summary>
        public List<string> GetProcessIDList_string(ProcessType processType)
        {
            List<string> resultList = new List<string>();

            foreach (var processId in GetProcessIDList_int(processType))
            {
                resultList.Add(processId.ToString());
            }

            return resultList;
        }

        /// <summary>
        /// プロセスIDを取得する
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentProcessID()
        {
            // The result is the current process id, or -1 when any exception occurs while reading
            // it.
            int result = 0;
            try
            {
                Process mainProcess = Process.GetCurrentProcess();
                // Refresh drops any cached process information before Id is read.
                mainProcess.Refresh();
                result = mainProcess.Id;
            }
            catch
            {
                result = -1;
            }

            return result;
        }

        #endregion

        #region プロセス再起動

        /// <summary>
        /// アプリケーションの再起動
        /// </summary>
        /// <param name="process"></param>
        /// <param name="CommandLineArgs"></param>
        public void RestartApplication(Process process, string[] CommandLineArgs, ProcessCloseMode processCloseMode = ProcessCloseMode.ProcessClose)
        {
            //プロセスチェック
            this.CloseOtherProcess(process, processCloseMode);

            //SyriRiaServerServiceのプロセスを終了する
            this.CloseALLSetTypeProcess(ProcessType.SyriRiaServiceServer, ProcessCloseMode.ProcessClose);


            // Errors from argument building, the relaunch or closing the old process are caught
            // and written to the application error log, not rethrown.
            try
            {
                //引数の文字列生成
                string arguments = "";
                // Each argument has its surrounding double quotes trimmed, then is re-quoted and
                // joined with spaces; e.g. [a b, "c"] gives "a b" "c". The trimmed value is also
                // written back into CommandLineArgs.
                for (int i = 0; i < CommandLineArgs.Length; i++)
                {
                    if (0 < i)
                    {
                        arguments += " ";
                    }

                    CommandLineArgs[i] = CommandLineArgs[i].Trim(new char[] { '"' });
                    arguments += "\"" + CommandLineArgs[i] + "\"";
                }

                //プロセスの操作
                var viewerProcessType = ProcessNameDict.FirstOrDefault(item => item.Value == process.ProcessName).Key;
                // The new instance is started through the shell, with a window and no exit
                // handler, before the old process is closed.
                StartUpProcess(viewerProcessType, false, true, arguments, false, null);
                ExecProcessClose(process, processCloseMode);
            }
            catch (Exception se)
            {
                IxleRioUtility.WriteApplicationErrorLog("アプリケーションの再起動でトライ失敗。" + se.Message);
            }
        }

        #endregion

        #region 高速起動モード判定

        /// <summary>
        /// Returns true when the current process is the earliest started among processes with its
        /// own name, and false for any later instance.
        /// </summary>
        public bool IsFastStartProcess()
        {
            bool result = true;

            //v1.10追加プロセス名と日時の取得
            Process currentProcess = Process.GetCurrentProcess();
            // The current process is always in this list, so index 0 exists; sorting by StartTime
            // puts the oldest first.
            var processAry = Process.GetProcessesByName(currentProcess.ProcessName).OrderBy(o => o.StartTime).ToList();
            if (currentProcess.Id == processAry[0].Id)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        #endregion

        #region プロセスの立ち上がり状況を取得

        /// <summary>
        /// プロセス立ち上がり状況を取得する
        /// </summary>
        /// <param name="processType"></param>
        /// <returns></returns>
        public GetProcessStartupStatusResult GetProcessStartupStatus(ProcessType processType)
        {
            GetProcessStartupStatusResult result = GetProcessStartupStatusResult.None;

            // Counts via GetProcess, which includes the current process when it has this type's
            // name, so a caller of that type running alone yields SingleProcess.
            switch (GetProcess(processType).Count)
            {
                case 0:
                    result = GetProcessStartupStatusResult.NoneProcess;
                    break;
                case 1:
                    result = GetProcessStartupStatusResult.SingleProcess;
                    break;
                default:
                    result = GetProcessStartupStatusResult.MultipleProcess;
                    break;
            }

            return result;
        }




        /// <summary>
        /// 複数起動が許可されているかどうか，既に立ち上がっていないかどうかをチェックする．
        /// チェックに入るとすぐに自プロセスの起動情報がプロセス管理情報に格納されるため，立ち上がっているかどうかは，
        /// 2回目以降の起動処理においてチェックできる。
        /// </summary>
        /// <param name="processType"></param>
        /// <returns></returns>
        private bool IsProcessStartup(ProcessType processType)
        {
            bool isSuccess = false;

            // Types allowed to run multiple times always pass; any other type passes only when no
            // process with its name is running.
            if (MultipleStartupPermissionDict[processType])
            {
                isSuccess = true;
            }
            else
            {
                List<Process> processList = new List<Process>();
                // The count includes the current process, so a process checking its own type finds
                // at least itself and gets false.
                processList.AddRange(Process.GetProcessesByName(ProcessNameDict[processType]).ToList());

                if (processList.Count == 0)
                {
                    isSuccess = true;
                }
                else
                {
                    isSuccess = false;
                }
            }

            return isSuccess;
        }

        #endregion
    }
}
