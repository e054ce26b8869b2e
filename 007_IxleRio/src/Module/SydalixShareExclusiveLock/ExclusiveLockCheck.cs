/*
 * Acquires shared exclusive locks for one or more lock types by creating lock files, after a
 * waiting step that depends on the mode. In OpenTask mode it shows a modal standby dialog, but
 * only when a lock file already exists. In BackgroundTask mode it creates order files, polls until
 * this user is first in every queue, then polls until each lock is gone or held by a user who is
 * no longer working. Lock files are created only when the standby result is neither Cancel nor
 * Failure, and the order files recorded in the result are deleted afterwards in every case. Stale
 * locks are removed by ExclusiveLockForcedRelease, which confirms each deletion by checking for
 * the file again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IxleRio.Dialog.EmanualDataShare;
using IxleRio.Module.Common;
using IxleRio.Module.XML.XMLStruct;
using static IxleRio.Module.Common.CommonConstants;
using static IxleRio.Module.Common.IxleRioUtility;
using static IxleRio.Module.Common.InstanceCommonModule;

namespace IxleRio.Module.SydalixShareExclusiveLock
{
    /// <summary>
    /// Holds no fields; all lock state lives in the files read and written through the editors it
    /// calls.
    /// </summary>
    public class ExclusiveLockCheck
    {
        /// <summary>
        /// 排他ロック実行（1件用）
        /// </summary>
        /// <param name="shareExclusiveLockType">排他ロック種別</param>
        /// <param name="execExclusiveLockMode">ロック実行モード</param>
        /// <returns>排他ロック実行結果</returns>
        public ExecExclusiveLockResult ExecExclusiveLock(LockType shareExclusiveLockType, ExecShareExclusiveLockMode execExclusiveLockMode = ExecShareExclusiveLockMode.OpenTask)
        {
            // Wraps the single type in a list so it follows exactly the same standby, create and
            // cleanup path as the list overload.
            List<LockType> shareExclusiveLockTypeList = new List<LockType>() { shareExclusiveLockType };
            return ExecExclusiveLock(shareExclusiveLockTypeList, execExclusiveLockMode);
        }


        /// <summary>
        /// 排他ロック実行
        /// </summary>
        /// <param name="shareExclusiveLockTypeList">排他ロック種別リスト</param>
        /// <param name="execExclusiveLockMode">ロック実行モード</param>
        /// <returns>排他ロック実行結果</returns>
        public ExecExclusiveLockResult ExecExclusiveLock(List<LockType> shareExclusiveLockTypeList, ExecShareExclusiveLockMode execExclusiveLockMode = ExecShareExclusiveLockMode.OpenTask)
        {
            // In OpenTask mode with no existing lock the standby step returns a fresh result, so
            // the outcome is the enum's default value and the order list is empty.
            ExclusiveLockStandbyResult _ExclusiveLockStandbyResult = ExclusiveLockStandby(shareExclusiveLockTypeList, execExclusiveLockMode);

            // Lock files are written for every requested type only when waiting ended without
            // Cancel or Failure; in OpenTask mode this also covers the case where no lock existed
            // and no dialog was shown.
            if (_ExclusiveLockStandbyResult.ExecExclusiveLockResult != ExecExclusiveLockResult.Cancel && _ExclusiveLockStandbyResult.ExecExclusiveLockResult != ExecExclusiveLockResult.Failure)
            {
                foreach (LockType _LockType in shareExclusiveLockTypeList)
                {
                    InstanceCommonModule.ExclusiveLockStructEditor.CraeteExclusiveLockFile(_LockType);
                }
            }

            // Order files are removed whatever the outcome, so a cancelled or failed attempt does
            // not leave this user queued ahead of others; the list holds exactly the order types
            // recorded by the standby step.
            foreach (ExclusiveLockOrderType _ExclusiveLockOrderType in _ExclusiveLockStandbyResult.CreateExclusiveLockOrderTypeList)
            {
                SydalixShareExclusiveLockOrderEditor.DeleteOrderFile(_ExclusiveLockOrderType);
            }


            return _ExclusiveLockStandbyResult.ExecExclusiveLockResult;
        }


        /// <summary>
        /// Chooses the waiting strategy by mode, and turns any exception from reading lock files,
        /// the dialog or the background wait into Failure rather than throwing.
        /// </summary>
        private ExclusiveLockStandbyResult ExclusiveLockStandby(List<LockType> shareExclusiveLockTypeList, ExecShareExclusiveLockMode execExclusiveLockMode)
        {
            ExclusiveLockStandbyResult _ExclusiveLockStandbyResult = new ExclusiveLockStandbyResult();

            try
            {
                switch (execExclusiveLockMode)
                {
                    case ExecShareExclusiveLockMode.OpenTask:
                        // IsLocked yields one flag per type, and a single true is enough to show
                        // the dialog. Example: [Document, Memo] with only the Memo lock file
                        // present gives [false, true], count 1, so the dialog opens.
                        if (IsLocked(shareExclusiveLockTypeList).Count(n => n) > 0 && execExclusiveLockMode == ExecShareExclusiveLockMode.OpenTask)
                        {
                            // ロックファイルの読込
                            ExclusiveLockStruct _ExclusiveLockStruct = shareExclusiveLockTypeList.Select(t => InstanceCommonModule.ExclusiveLockStructEditor.LoadExclusiveLockFile(t)).FirstOrDefault(s => s != null);

                            // The first lock file that loads supplies the writer host and user
                            // shown in the dialog. If the files disappeared between the two reads,
                            // no dialog appears and the default result stands.
                            if (_ExclusiveLockStruct != null)
                            {
                                _ExclusiveLockStandbyResult = ShowExclusiveLockStandByDialog(shareExclusiveLockTypeList, _ExclusiveLockStruct);
                            }
                        }
                        break;

                    case ExecShareExclusiveLockMode.BackgroundTask:
                        // Background mode never touches WPF and waits on the order-file queue
                        // instead of asking the user.
                        _ExclusiveLockStandbyResult = ExecExclusiveLockStandby(shareExclusiveLockTypeList);
                        break;
                }
            }
            catch (System.Exception)
            {
                // Only the result code is set here; the order list stays as it is on the result
                // object.
                _ExclusiveLockStandbyResult.ExecExclusiveLockResult = ExecExclusiveLockResult.Failure;
            }

            return _ExclusiveLockStandbyResult;
        }


        /// <summary>
        /// 排他ロック待機ダイアログ表示（WPFを使う処理はこのメソッドだけに置き、BackgroundTask モードではWPFを読み込まない）
        /// </summary>
        private ExclusiveLockStandbyResult ShowExclusiveLockStandByDialog(List<LockType> shareExclusiveLockTypeList, ExclusiveLockStruct _ExclusiveLockStruct)
        {
            // Dispatcher.Invoke runs the dialog synchronously on the UI thread, so a caller on a
            // worker thread still gets the dialog's result back.
            return Application.Current.Dispatcher.Invoke(() =>
            {
                ExclusiveLockStandByDialog _ExclusiveLockStandByDialog = new ExclusiveLockStandByDialog(ExclusiveLockStandByDialogType.Reference, shareExclusiveLockTypeList, _ExclusiveLockStruct.exclusiveLockStruct_Writer.Host, _ExclusiveLockStruct.exclusiveLockStruct_Writer.User);

                _ExclusiveLockStandByDialog.Owner = Application.Current.MainWindow;
                _ExclusiveLockStandByDialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                // ShowDialog blocks until the dialog closes, so its ExclusiveLockStandbyResult is
                // read only after the wait has ended.
                _ExclusiveLockStandByDialog.ShowDialog();

                return _ExclusiveLockStandByDialog.ExclusiveLockStandbyResult;
            });
        }


        /// <summary>
        /// Two-stage background wait: queue position first, then the lock itself. The order list is
        /// stored before the try, so ExecExclusiveLock can still delete those order files when
        /// waiting throws and the result becomes Failure.
        /// </summary>
        private ExclusiveLockStandbyResult ExecExclusiveLockStandby(List<LockType> shareExclusiveLockTypeList)
        {
            ExclusiveLockStandbyResult _ExclusiveLockStandbyResult = new ExclusiveLockStandbyResult();

            //  オーダーファイル作成
            _ExclusiveLockStandbyResult.CreateExclusiveLockOrderTypeList = CreateOrderFiles(shareExclusiveLockTypeList);

            try
            {
                //  オーダーファイル待機
                _ExclusiveLockStandbyResult.ExecExclusiveLockResult = WaitForExclusiveLockFilePermission(_ExclusiveLockStandbyResult.CreateExclusiveLockOrderTypeList);

                // The lock wait is skipped when the queue wait reports Cancel; otherwise its
                // result replaces the queue result.
                if (_ExclusiveLockStandbyResult.ExecExclusiveLockResult != ExecExclusiveLockResult.Cancel)
                {
                    //  ロック待機
                    _ExclusiveLockStandbyResult.ExecExclusiveLockResult = WaitForExclusiveLock(shareExclusiveLockTypeList);
                }
            }
            catch (System.Exception)
            {
                _ExclusiveLockStandbyResult.ExecExclusiveLockResult = ExecExclusiveLockResult.Failure;
            }

            return _ExclusiveLockStandbyResult;
        }


        /// <summary>
        /// 排他ロックチェック
        /// </summary>
        /// <param name="shareExclusiveLockTypeList">排他ロック種別リスト</param>
        /// <returns>ロック状態リスト</returns>
        private List<bool> IsLocked(List<LockType> shareExclusiveLockTypeList)
        {
            // The result is positional: entry i matches shareExclusiveLockTypeList[i], and an
            // empty input gives an empty list.
            List<bool> _IsLocked = new List<bool>();

            foreach (LockType _LockType in shareExclusiveLockTypeList)
            {
                // ロックファイルの読込
                ExclusiveLockStruct _ExclusiveLockStruct = InstanceCommonModule.ExclusiveLockStructEditor.LoadExclusiveLockFile(_LockType);

                // A lock counts as held exactly when its lock file loads as a non-null struct; no
                // owner check is made here.
                if (_ExclusiveLockStruct != null)
                {
                    _IsLocked.Add(true);
                }
                else
                {
                    _IsLocked.Add(false);
                }
            }

            return _IsLocked;
        }


        /// <summary>
        /// 排他ロック許可待機
        /// </summary>
        /// <param name="createExclusiveLockOrderTypeList">ロック種別選択リスト</param>
        /// <returns>排他ロック実行結果</returns>
        public ExecExclusiveLockResult WaitForExclusiveLockFilePermission(List<ExclusiveLockOrderType> createExclusiveLockOrderTypeList)
        {
            // Polls once a second, with no timeout, until every order type reports IsMyTurnOrder
            // true in the same pass; each call may recreate this user's missing order file or
            // delete idle ones.
            ExecExclusiveLockResult _ExecExclusiveLockResult = ExecExclusiveLockResult.Success;

            bool IsNotMyTurnOrder = true;
            while (IsNotMyTurnOrder)
            {
                System.Threading.Thread.Sleep(1000);

                // Flags are rebuilt each pass. Example: Document true and SydalixTask false gives
                // 1 of 2, so the loop sleeps again. An empty list matches 0 of 0 and ends after
                // one second.
                bool[] _IsMyTurnOrderList = new bool[createExclusiveLockOrderTypeList.Count];

                for (int i = 0; i < createExclusiveLockOrderTypeList.Count; i++)
                {
                    _IsMyTurnOrderList[i] = SydalixShareExclusiveLockOrderEditor.IsMyTurnOrder(createExclusiveLockOrderTypeList[i]);
                }

                if (_IsMyTurnOrderList.Count(item => item) == _IsMyTurnOrderList.Count())
                {
                    IsNotMyTurnOrder = false;
                }
            }

            return _ExecExclusiveLockResult;
        }


        /// <summary>
        /// 排他ロック待機
        /// </summary>
        /// <param name="shareExclusiveLockTypeList">排他ロック種別リスト</param>
        /// <returns>排他ロック実行結果</returns>
        public ExecExclusiveLockResult WaitForExclusiveLock(List<LockType> shareExclusiveLockTypeList)
        {
            ExecExclusiveLockResult _ExecExclusiveLockResult = ExecExclusiveLockResult.Success;

            // IsWorking starts true, assuming the holder is alive, and NeedToCheck starts false. A
            // type is done once NeedToCheck is true (its lock file was not found) and can be
            // released while IsWorking is false.
            List<bool> IsWorkingList = BoolListSetup(shareExclusiveLockTypeList.Count, true);
            List<bool> NeedToCheckList = BoolListSetup(shareExclusiveLockTypeList.Count, false);

            bool loopFlg = true;
            while (loopFlg)
            {
                System.Threading.Thread.Sleep(1000);

                for (int i = 0; i < shareExclusiveLockTypeList.Count; i++)
                {
                    // 吐き出しファイルがないか IncrementInfo に登録されているユーザーが稼働中であるか
                    ExclusiveLockUserIncrementIsWorkingResult _ExclusiveLockUserIncrementIsWorkingResult =
                        InstanceCommonModule.ExclusiveLockStructEditor.ExclusiveLockUserIncrementIsWorking(shareExclusiveLockTypeList[i]);

                    // A type whose holder was judged dead changes only when its lock file
                    // disappears; it is then marked done and alive, so it no longer counts as
                    // releasable.
                    if (!IsWorkingList[i])
                    {
                        if (_ExclusiveLockUserIncrementIsWorkingResult == ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockNotFound)
                        {
                            NeedToCheckList[i] = true;
                            IsWorkingList[i] = true;
                            continue;
                        }
                    }
                    else
                    {
                        // Once a type is marked done its flags are frozen, although the status
                        // call above is still made for it each pass.
                        if (!NeedToCheckList[i])
                        {
                            // Alive keeps waiting. Dead marks the lock as releasable, and a later
                            // pass can still move it to done if the file goes away.
                            switch (_ExclusiveLockUserIncrementIsWorkingResult)
                            {
                                case ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockNotFound:
                                    NeedToCheckList[i] = true;
                                    break;

                                case ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockUserAlive:
                                    IsWorkingList[i] = true;
                                    break;

                                case ExclusiveLockUserIncrementIsWorkingResult.ExclusiveLockUserDead:
                                    IsWorkingList[i] = false;
                                    break;
                            }
                        }
                    }
                }

                // Example with two types: Document reports ExclusiveLockNotFound and Memo reports
                // ExclusiveLockUserDead, so NeedToCheck is 1 and IsWorking-false is 1. The sum 2
                // equals the count, so the whole list is force-released; Document has no lock file
                // and is skipped. If Memo were Alive the sum would be 1 and polling would
                // continue.
                int NeedToCheckCountTrue = NeedToCheckList.Count(n => n);
                int IsWorkingCountFalse = IsWorkingList.Count(n => !n);

                // One live holder keeps every type waiting, because release happens only when no
                // holder is still counted as working.
                if (NeedToCheckCountTrue == shareExclusiveLockTypeList.Count)
                {
                    // チェック対象のロックが無いので終了
                    loopFlg = false;
                }
                else if (NeedToCheckCountTrue + IsWorkingCountFalse == shareExclusiveLockTypeList.Count)
                {
                    // チェック対象が（ロック無し）と（使用者としてチェック対象だがクラッシュ等により使用されていないロック)で揃っているのでロックを解除し終了

                    if (!ExclusiveLockForcedRelease(shareExclusiveLockTypeList))
                    {
                        // Failure here means at least one stale lock file could still be found
                        // after its deletion.
                        _ExecExclusiveLockResult = ExecExclusiveLockResult.Failure;
                    }

                    loopFlg = false;
                }
            }

            return _ExecExclusiveLockResult;
        }


        /// <summary>
        /// オーダーファイル作成
        /// </summary>
        /// <param name="shareExclusiveLockTypeList">排他ロック種別リスト</param>
        /// <returns>作成したオーダー種別リスト</returns>
        public List<ExclusiveLockOrderType> CreateOrderFiles(List<LockType> shareExclusiveLockTypeList)
        {
            // Chklist, Bookmark and Memo share the SydalixTask queue, and duplicates are skipped.
            // Example: [Document, Memo, Bookmark] gives [Document, SydalixTask], so two order
            // files are created.
            List<ExclusiveLockOrderType> _CreateExclusiveLockOrderTypeList = new List<ExclusiveLockOrderType>();

            foreach (LockType _LockType in shareExclusiveLockTypeList)
            {
                // Lock types not listed below add no order, so they take no part in the queue
                // wait.
                switch (_LockType)
                {
                    case LockType.Document:
                        if (_CreateExclusiveLockOrderTypeList.Count(item => item == ExclusiveLockOrderType.Document) == 0)
                        {
                            _CreateExclusiveLockOrderTypeList.Add(ExclusiveLockOrderType.Document);
                        }
                        break;

                    case LockType.Fuzzy:
                        if (_CreateExclusiveLockOrderTypeList.Count(item => item == ExclusiveLockOrderType.Fuzzy) == 0)
                        {
                            _CreateExclusiveLockOrderTypeList.Add(ExclusiveLockOrderType.Fuzzy);
                        }
                        break;

                    case LockType.Chklist:
                    case LockType.Bookmark:
                    case LockType.Memo:
                        if (_CreateExclusiveLockOrderTypeList.Count(item => item == ExclusiveLockOrderType.SydalixTask) == 0)
                        {
                            _CreateExclusiveLockOrderTypeList.Add(ExclusiveLockOrderType.SydalixTask);
                        }
                        break;
                }
            }


            // One order file is created per distinct order type; the returned list is what
            // ExecExclusiveLock deletes afterwards.
            foreach (ExclusiveLockOrderType _ExclusiveLockOrderType in _CreateExclusiveLockOrderTypeList)
            {
                SydalixShareExclusiveLockOrderEditor.CreateOrderFile(_ExclusiveLockOrderType);
            }

            return _CreateExclusiveLockOrderTypeList;
        }


        /// <summary>
        /// 排他ロック解除
        /// </summary>
        /// <param name="lockType">排他ロック種別</param>
        /// <returns>排他ロック解除結果</returns>
        public bool ExclusiveLockForcedRelease(LockType lockType)
        {
            List<LockType> ShareExclusiveLockTypeList = new List<LockType>() { lockType };

            return ExclusiveLockForcedRelease(ShareExclusiveLockTypeList);
        }

        /// <summary>
        /// 排他ロック解除
        /// </summary>
        /// <param name="shareExclusiveLockTypeList">排他ロック種別リスト</param>
        /// <returns>排他ロック解除結果</returns>
        public bool ExclusiveLockForcedRelease(List<LockType> shareExclusiveLockTypeList)
        {
            // Starts true, so an empty list, or one with no existing lock files, reports success.
            bool _ReturnValue = true;

            ExclusiveLockStructEditor _ExclusiveLockStructEditor = new ExclusiveLockStructEditor();

            // Each type is handled on its own: a failed deletion sets the result to false, but the
            // remaining types are still processed.
            foreach (LockType _LockType in shareExclusiveLockTypeList)
            {
                // ロックファイルの読込
                ExclusiveLockStruct _ExclusiveLockStruct = InstanceCommonModule.ExclusiveLockStructEditor.LoadExclusiveLockFile(_LockType);

                if (_ExclusiveLockStruct != null)
                {
                    // The writer's MAC address and user identify the holder recorded in the lock
                    // file and are passed along with the deletion.
                    string _MacAddress = _ExclusiveLockStruct.exclusiveLockStruct_Writer.MacAddress;
                    string _OperateWindowsUser = _ExclusiveLockStruct.exclusiveLockStruct_Writer.User;

                    IncrementFileSearchInfo _IncrementFileSearchInfo = new IncrementFileSearchInfo(_MacAddress, _OperateWindowsUser);

                    if (!ExclusiveLockFileDelete(_LockType, _IncrementFileSearchInfo))
                    {
                        _ReturnValue = false;
                    }
                }
            }

            return _ReturnValue;
        }


        /// <summary>
        /// 排他ロックファイル削除
        /// </summary>
        /// <param name="shareExclusiveLockType">排他ロック種別</param>
        /// <param name="incrementFileSearchInfo">増分ファイル検索情報</param>
        /// <returns>実行結果</returns>
        public bool ExclusiveLockFileDelete(LockType shareExclusiveLockType, IncrementFileSearchInfo incrementFileSearchInfo)
        {
            // Success depends on whether the lock file still exists after the delete call, so a
            // delete that leaves the file in place reports false.
            bool result = true;

            ExclusiveLockStructEditor _ExclusiveLockStructEditor = new ExclusiveLockStructEditor();

            //  LockFile 削除
            try
            {
                _ExclusiveLockStructEditor.DeleteExclusiveLockFile(shareExclusiveLockType);

                // 削除できずに残っていれば失敗
                result = !_ExclusiveLockStructEditor.ExclusiveLockStructExists(shareExclusiveLockType);
            }
            catch
            {
                // Any exception from the deletion or the existence check counts as failure instead
                // of propagating.
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Carries the outcome of the standby step together with the order types whose files
        /// ExecExclusiveLock must delete afterwards.
        /// </summary>
        public class ExclusiveLockStandbyResult
        {
            public ExecExclusiveLockResult ExecExclusiveLockResult;
            /// <summary>
            /// Initialized empty, so the cleanup loop in ExecExclusiveLock has nothing to delete
            /// when no orders were created.
            /// </summary>
            public List<ExclusiveLockOrderType> CreateExclusiveLockOrderTypeList = new List<ExclusiveLockOrderType>();
        }
    }
}
