/*
 * Exercises the exclusive lock on the shared folder with share mode turned on by
 * IxleRioShareSyncTests.ShareOn; each test restores the earlier setting in finally. Another user
 * on another PC is simulated with files only: an increment file whose UpdateTime shows when that
 * viewer was last alive, a lock file naming its MAC address and user, and an order file in the
 * lock queue folder. The tests cover taking and releasing the lock, waiting behind a live holder
 * who is first in line, turn order when this user's order file is gone or timestamps tie, and
 * taking over the lock of a holder idle for over ten minutes.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using IxleRio.Module.Common;
using IxleRio.Module.SydalixShareExclusiveLock;
using IxleRio.Module.XML.XMLStruct;
using Xunit;
using static IxleRio.Module.Common.CommonConstants;

namespace Tests.P007
{
    [Collection("IxleRio")]
    public class IxleRioShareLockTests
    {
        /// <summary>
        /// The other user's file names are built from this value followed by _other.
        /// </summary>
        internal const string OtherMac = "0A0B0C0D0E0F";

        /// <summary>Another user on another PC: the increment file its viewer keeps fresh and its lock file.</summary>
        internal static void OtherUserHoldsLock(LockType lockType, int minutesSinceAlive)
        {
            // UpdateTime is set that many minutes in the past, in seconds; for example, 11 gives
            // now minus 660.
            new IncrementStruct { UpdateTime = IxleRioUtility.GetUnixTimeNow(TimeScale.Seconds) - minutesSinceAlive * 60 }
                .SerializeToFile(Path.Combine(IxleRioUtility.GetExctrlFolderPath(), OtherMac + "_other.icf"));
            ExclusiveLockStruct other = new ExclusiveLockStruct();
            other.exclusiveLockStruct_Writer.MacAddress = OtherMac;
            other.exclusiveLockStruct_Writer.User = "other";
            // Written at the path this user's own lock would use, so the lock counts as taken.
            other.SerializeToFile(InstanceCommonModule.ExclusiveLockStructEditor.GetExclusiveLockFilePath(lockType));
        }

        [Fact]
        public async Task ShareLockIsTaken_SecondTakerWaitsInOrderForLiveHolder_ReleaseFreesIt()
        {
            ViewerSetting before = IxleRioShareSyncTests.ShareOn(data => { });
            try
            {
                ExclusiveLockStructEditor locks = InstanceCommonModule.ExclusiveLockStructEditor;
                ExclusiveLockCheck check = new ExclusiveLockCheck();
                string orderFolder = InstanceCommonModule.SydalixShareExclusiveLockOrderEditor.GetFolderPath();

                // With no other user present, the lock is taken at once and no order file stays
                // behind.
                Assert.Equal(ExecExclusiveLockResult.Success, check.ExecExclusiveLock(LockType.Fuzzy, ExecShareExclusiveLockMode.BackgroundTask));
                Assert.True(locks.CheckCreatedMyExclusiveLock(LockType.Fuzzy));
                Assert.Empty(Directory.GetFiles(orderFolder));
                check.ExclusiveLockForcedRelease(LockType.Fuzzy);
                Assert.False(locks.ExclusiveLockStructExists(LockType.Fuzzy));

                // Another live user holds the lock and stands first in line.
                OtherUserHoldsLock(LockType.Fuzzy, 0);
                // The order file name joins lock type, MAC and user, so this one sorts as another
                // user's entry in the Fuzzy queue.
                string otherOrder = Path.Combine(orderFolder, "Fuzzy_" + OtherMac + "_other.ord");
                File.Create(otherOrder).Close();
                // A short pause, so the other order file is older than the one the waiting request
                // creates.
                Thread.Sleep(50);
                Task<ExecExclusiveLockResult> second = Task.Run(() => new ExclusiveLockCheck().ExecExclusiveLock(LockType.Fuzzy, ExecShareExclusiveLockMode.BackgroundTask));
                // After 2.5 seconds the waiting request has queued, and the other user's order
                // still comes first.
                await Task.Delay(2500);
                Assert.False(InstanceCommonModule.SydalixShareExclusiveLockOrderEditor.IsMyTurnOrder(ExclusiveLockOrderType.Fuzzy));
                // With the other order gone, the other user's live lock alone still keeps the
                // second request waiting.
                File.Delete(otherOrder);
                await Task.Delay(2500);
                Assert.False(second.IsCompleted);
                Assert.False(locks.CheckCreatedMyExclusiveLock(LockType.Fuzzy));

                // Removing the lock file lets the waiting request take the lock.
                check.ExclusiveLockForcedRelease(LockType.Fuzzy);
                Assert.Equal(ExecExclusiveLockResult.Success, await second);
                Assert.True(locks.CheckCreatedMyExclusiveLock(LockType.Fuzzy));
                check.ExclusiveLockForcedRelease(LockType.Fuzzy);
            }
            finally
            {
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void TurnOrder_OwnOrderFileGoneQueuesAgainBehindLiveUser_SameTimeStampsDoNotFail()
        {
            ViewerSetting before = IxleRioShareSyncTests.ShareOn(data => { });
            var orders = InstanceCommonModule.SydalixShareExclusiveLockOrderEditor;
            string mine = orders.GetFilePath(ExclusiveLockOrderType.Fuzzy);
            string other = Path.Combine(orders.GetFolderPath(), "Fuzzy_" + OtherMac + "_other.ord");
            string otherAlive = Path.Combine(IxleRioUtility.GetExctrlFolderPath(), OtherMac + "_other.icf");
            try
            {
                // Another live user stands in line; this user's order file has been removed.
                new IncrementStruct { UpdateTime = IxleRioUtility.GetUnixTimeNow(TimeScale.Seconds) }.SerializeToFile(otherAlive);
                File.Create(other).Close();
                // While another live user is in line and this user's order file is missing, it is
                // not this user's turn, and the order file is created again.
                Assert.False(orders.IsMyTurnOrder(ExclusiveLockOrderType.Fuzzy));
                Assert.True(File.Exists(mine));

                // Two order files of the same time; the other user has stopped.
                File.Delete(otherAlive);
                // Both order files get the same time, one minute back. With the other user no
                // longer alive, the tie resolves to this user's turn instead of failing.
                System.DateTime time = System.DateTime.Now.AddMinutes(-1);
                File.SetLastWriteTime(mine, time);
                File.SetLastWriteTime(other, time);
                Assert.True(orders.IsMyTurnOrder(ExclusiveLockOrderType.Fuzzy));
            }
            finally
            {
                File.Delete(mine);
                File.Delete(other);
                File.Delete(otherAlive);
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }

        [Fact]
        public void LockOfUserWhoseViewerStoppedOverTenMinutesAgoIsTakenOver()
        {
            ViewerSetting before = IxleRioShareSyncTests.ShareOn(data => { });
            try
            {
                OtherUserHoldsLock(LockType.Chklist, 11);
                // Eleven minutes without a sign of life is past the ten-minute limit, so the lock
                // is taken over at once.
                Assert.Equal(ExecExclusiveLockResult.Success, new ExclusiveLockCheck().ExecExclusiveLock(LockType.Chklist, ExecShareExclusiveLockMode.BackgroundTask));
                Assert.True(InstanceCommonModule.ExclusiveLockStructEditor.CheckCreatedMyExclusiveLock(LockType.Chklist));
                new ExclusiveLockCheck().ExclusiveLockForcedRelease(LockType.Chklist);

                // Its viewer stopped while saving its increment file: the file stands under its temporary name.
                OtherUserHoldsLock(LockType.Chklist, 11);
                string icf = Path.Combine(IxleRioUtility.GetExctrlFolderPath(), OtherMac + "_other.icf");
                // The increment file is renamed to .xml, as if saving had stopped halfway; the
                // takeover must still finish within 30 seconds.
                File.Move(icf, Path.ChangeExtension(icf, ".xml"));
                Task<ExecExclusiveLockResult> take = Task.Run(() => new ExclusiveLockCheck().ExecExclusiveLock(LockType.Chklist, ExecShareExclusiveLockMode.BackgroundTask));
                Assert.True(take.Wait(30000));
                Assert.Equal(ExecExclusiveLockResult.Success, take.Result);
                new ExclusiveLockCheck().ExclusiveLockForcedRelease(LockType.Chklist);
            }
            finally
            {
                // Removes the renamed file, which no other cleanup in this test covers.
                File.Delete(Path.Combine(IxleRioUtility.GetExctrlFolderPath(), OtherMac + "_other.xml"));
                InstanceCommonModule.ViewerSettingEditor.SaveSetting(before);
            }
        }
    }
}
