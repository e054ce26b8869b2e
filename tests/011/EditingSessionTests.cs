/*
 * Checks DataManager's editing session. StartChange opens a step, Rollback returns one step and
 * Commit confirms the setting. Thirty nested steps are undone one at a time, and an assert counter
 * is expected to move only on commit.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using Xunit;

namespace Tests.P011
{
    [Collection("PlcSimulator")]
    public class EditingSessionTests
    {
        [Fact]
        public void StartChange_CommitKeepsAndRollbackDropsTheChange()
        {
            DataManager dm = SettingValidationTests.StartWithSettings(ProjectPLCSeriesNo.ePLCSeries_RCPU);
            dm.Rollback();
            Assert.Same(dm, DataManager.GetInstance());

            dm.StartChange();
            Assert.Equal(DataManagerStatusType.Changing, dm.Status);
            dm.SettingData.StrComment = "kept";
            // A second StartChange inside the session starts a new step, so the Rollback below
            // undoes only the change to dropped.
            dm.StartChange();
            dm.SettingData.StrComment = "dropped";
            dm.Rollback();
            Assert.Equal("kept", dm.SettingData.StrComment);
            dm.Commit();
            Assert.Equal(DataManagerStatusType.Confirmed, dm.Status);
            Assert.Equal("kept", dm.SettingData.StrComment);

            // A confirmed setting is a copy: changing it outside a session changes nothing.
            dm.SettingData.StrComment = "outside";
            Assert.Equal("kept", dm.SettingData.StrComment);

            // Up to 30 steps back; each rollback returns one step.
            for (int i = 1; i <= 30; i++)
            {
                dm.StartChange();
                dm.SettingData.StrComment = "step" + i;
            }
            // The assert counter is read before the rollbacks; undoing all 30 steps must leave it
            // unchanged, and the final Commit raises it by exactly one.
            int asserts = dm.AttachedData.AssertData.IAssertCount;
            dm.Rollback();
            Assert.Equal("step29", dm.SettingData.StrComment);
            for (int i = 1; i < 30; i++)
            {
                dm.Rollback();
            }
            Assert.Equal(DataManagerStatusType.Confirmed, dm.Status);
            Assert.Equal("kept", dm.SettingData.StrComment);
            Assert.Equal(asserts, dm.AttachedData.AssertData.IAssertCount);
            dm.Commit();
            Assert.Equal(asserts + 1, dm.AttachedData.AssertData.IAssertCount);
        }
    }
}
