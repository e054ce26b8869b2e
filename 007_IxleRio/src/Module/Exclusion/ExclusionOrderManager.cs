/*
 * Decides which of several waiting processes may go next, using waiting-action files whose order
 * is read through InstanceCommonModule.ExclusionFilesAndDirectoriesManager. IsOldestWaitingAction
 * takes the process IDs from those files, drops any that do not belong to a running process of
 * ProcessType.SyriRia, and reports whether the given ID heads what remains. MakeWaitingActionFile
 * and DeleteWaitingActionFile add and remove entries through the same manager the order is read
 * from.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using IxleRio.Module.Common;
using IxleRio.Module.ProcessControl;
using IxleRio.Properties;

namespace IxleRio.Module.Exclusion
{
    public class ExclusionOrderManager
    {
        /// <summary>
        /// Created lazily by GetInstance and reused on every later call.
        /// </summary>
        private static ExclusionOrderManager s_exclusionOrderManager = null;

        private ExclusionOrderManager()
        {
            // none
        }

        public static ExclusionOrderManager GetInstance()
        {
            if (s_exclusionOrderManager == null)
            {
                s_exclusionOrderManager = new ExclusionOrderManager();
            }

            return s_exclusionOrderManager;
        }

        /// <summary>
        /// 最も待機が古い処理かどうか判定
        /// 待機中の処理相互の排他を可能とする
        /// </summary>
        public bool IsOldestWaitingAction(string processId)
        {
            bool boolActionResult;

            // Example: if the files give ["4120", "3308", "5012"] and only 3308 and 5012 are
            // running, the active list is ["3308", "5012"]. Then "3308" gets true and "5012" gets
            // false. An empty list gives false for any ID.
            List<string> processIdListOfActiveWaitingAction = GetProcessIdListOfActiveWaitingAction();

            // 0件はあり得ないが、0件の場合は防御する
            if (0 < processIdListOfActiveWaitingAction.Count)
            {
                // 待機中の処理が有るならば
                if (processIdListOfActiveWaitingAction[0] == processId)
                {
                    // 待機時発行ファイルの最も古いファイルに紐づいているプロセスIDなら
                    boolActionResult = true;
                }
                else
                {
                    // 待機時発行ファイルの最も古いファイルに紐づいているプロセスIDでないなら
                    boolActionResult = false;
                }
            }
            else
            {
                // 待機中の処理なし
                boolActionResult = false;
            }

            return boolActionResult;
        }

        /// <summary>
        /// 実在する実行中プロセスに紐付く待機中処理の取得
        /// 待機時発行ファイルの順序を取得する。また、実行中プロセスのリストと照合し、実在するプロセスに紐付く待機処理のリストを返却する。
        /// 起動したてでは、生成された待機時発行ファイルの順序が保証されないので、実在するかどうかの確認を行ったリストを使わなければならない。
        /// </summary>
        private List<string> GetProcessIdListOfActiveWaitingAction()
        {
            List<string> strlProcessIdOfActiveWaitingAction = new List<string>();

            List<string> strlProcessIdOfActiveSyriRia = GetProcessIdListOfActiveSyriRia();

            List<string> writingOrderFileList = GetProcessIdListFromWaitingActionFiles();

            foreach (string currentProcessId in writingOrderFileList)
            {
                // Filtering keeps the file order but drops IDs of processes that are no longer
                // running, so a leftover file from an ended process cannot hold the first place.
                if (strlProcessIdOfActiveSyriRia.Contains(currentProcessId))
                {
                    // プロセスIDが実行中のものならば
                    strlProcessIdOfActiveWaitingAction.Add(currentProcessId);
                }
            }

            return strlProcessIdOfActiveWaitingAction;
        }

        /// <summary>
        /// 実行中のSyriRiaプロセスのIDをリストで取得
        /// </summary>
        private List<string> GetProcessIdListOfActiveSyriRia()
        {
            List<string> strlProcessIdOfActiveSyriRia = new List<string>();

            ProcessControl.ProcessControl processControl = new ProcessControl.ProcessControl();
            List<Process> processList = processControl.GetProcess(CommonConstants.ProcessType.SyriRia).ToList();

            Process[] processes = processList.ToArray();

            foreach (Process currentProcess in processes)
            {
                // 実行中プロセスのProcessIdを文字列に変換する
                //  → 待機時発行ファイルに書かれているProcessIdが10進数の文字列であるため、合わせる
                string strProcessId = currentProcess.Id.ToString();

                strlProcessIdOfActiveSyriRia.Add(strProcessId);
            }

            return strlProcessIdOfActiveSyriRia;
        }

        private List<string> GetProcessIdListFromWaitingActionFiles()
        {
            return InstanceCommonModule.ExclusionFilesAndDirectoriesManager.GetProcessIdListFromWaitingActionFiles();
        }

        /// <summary>
        /// 待機時実行ファイルの発行を行う
        /// </summary>
        public void MakeWaitingActionFile(string processId)
        {
            InstanceCommonModule.ExclusionFilesAndDirectoriesManager.MakeWaitingActionFile(processId);
        }

        /// <summary>
        /// 待機時実行ファイルの削除を行う
        /// </summary>
        public void DeleteWaitingActionFile(string processId)
        {
            InstanceCommonModule.ExclusionFilesAndDirectoriesManager.DeleteWaitingActionFile(processId);
        }

    }
}
