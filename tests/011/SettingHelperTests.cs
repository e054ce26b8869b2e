/*
 * Tests DataManager's helpers for unique setting and file names, index lookup, save-file examples,
 * point counts and buffer capacity, on logging settings prepared by
 * SettingValidationTests.StartWithSettings. Each test opens a change on the shared DataManager
 * instance, edits slots of LoggingSettingDataArray, asserts on the static helpers, and ends with
 * Rollback. The PlcSimulator collection keeps these tests from running in parallel with the other
 * classes that share that instance.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using Xunit;

namespace Tests.P011
{
    [Collection("PlcSimulator")]
    public class SettingHelperTests
    {
        [Fact]
        public void UniqueNamesExampleTextPointsAndBufferCapacity()
        {
            DataManager dm = SettingValidationTests.StartWithSettings(ProjectPLCSeriesNo.ePLCSeries_RCPU, "A", "A(1)");
            LoggingSettingData setting = dm.SettingData.LoggingSettingDataArray[0];
            // "A" and "A(1)" are both taken, so the next free suffixed name is "A(2)"; an unused
            // name such as "B" comes back unchanged.
            Assert.Equal("A(2)", DataManager.GetSettingNameNotDuplicate(SettingType.Logging, "A"));
            Assert.Equal("B", DataManager.GetSettingNameNotDuplicate(SettingType.Logging, "B"));
            // Slot 0 was given the file name "A_F" by StartWithSettings, so the helper appends
            // "(1)" even though slot 0's own setting is passed in.
            Assert.Equal("A_F(1)", DataManager.GetSaveDataFileNameNotDuplicate(SettingType.Logging, "A_F", setting));
            // "A_F" is slot 0's save file name, so the lookup finds index 0.
            Assert.Equal(0, DataManager.GetSettingIndexForFileName("A_F"));
            Assert.Equal(1, DataManager.GetSettingIndexForLoggingSettingData(dm.SettingData.LoggingSettingDataArray[1]));

            // R series settings save Unicode text files.
            Assert.Equal("00000001.TXT", setting.StrSaveFileExample);
            // With BFileAddName set, the example is prefixed with the configured file name and an
            // underscore.
            setting.LoggingSaveData.BFileAddName = true;
            Assert.Equal("A_F_00000001.TXT", setting.StrSaveFileExample);

            // Points: a word per INT, three for a five-character string; a record takes 2 words a point, 2 more and 40 for the CSV columns.
            setting.DeviceDataArray[0] = new DeviceData { StrDeviceStart = "D100", DataType = DataType.Int };
            setting.DeviceDataArray[1] = new DeviceData { StrDeviceStart = "D200", DataType = DataType.String, ISize = 5 };
            // INT gives 1 point and the five-character string gives 3, for a total of 4.
            Assert.Equal(4, DataManager.GetSettingDataPoints(SettingType.Logging, 0));
            Assert.Equal(4, DataManager.ConvertDataTypeToPoints(DataType.DReal, 0));
            setting.LoggingTypeData.LoggingType = LoggingType.Trigger;
            setting.LoggingLineData.IBeforeTriggerRecordLineValue = 100;
            setting.LoggingLineData.IAfterTriggerRecordLineValue = 2000;
            // A trigger logging of 100 lines before and 2000 lines after the trigger needs a
            // capacity of 103, which is still within the limit.
            Assert.Equal(103, DataManager.GetTotalBufferCapacityValue(SettingType.Logging, 0));
            Assert.False(DataManager.IsBufferCapacityRequiredOver(SettingType.Logging, 0));
            // Raising the after-trigger lines to 3000 makes the required capacity exceed the
            // limit.
            setting.LoggingLineData.IAfterTriggerRecordLineValue = 3000;
            Assert.True(DataManager.IsBufferCapacityRequiredOver(SettingType.Logging, 0));
            dm.Rollback();
        }

        [Fact]
        public void GetSettingIndexForLoggingSettingData_TellsSettingsApartByTheirConditionTriggers()
        {
            // Both settings are named "A", so only their trigger data tells them apart.
            DataManager dm = SettingValidationTests.StartWithSettings(ProjectPLCSeriesNo.ePLCSeries_RCPU, "A", "A");
            LoggingSettingData[] settings = dm.SettingData.LoggingSettingDataArray;
            settings[0].LoggingTriggerDataArray[0] = new LoggingTriggerData();
            settings[1].LoggingTriggerDataArray[0] = new LoggingTriggerData();
            settings[1].LoggingTriggerDataArray[0].EventCodeDataArray[0] = new EventCodeData { UIEventCode1 = 0x10 };
            // A clone of slot 1 is a different object, so the lookup must compare content; only
            // the event code set on slot 1's trigger makes it match index 1 rather than 0.
            Assert.Equal(1, DataManager.GetSettingIndexForLoggingSettingData((LoggingSettingData)settings[1].Clone()));
            dm.Rollback();
        }

        [Fact]
        public void GetUsedProgramFileName_NamesTheProgramsOfLocalComparedValues()
        {
            DataManager dm = SettingValidationTests.StartWithSettings(ProjectPLCSeriesNo.ePLCSeries_FX5CPU, "A");
            LoggingSettingData setting = dm.SettingData.LoggingSettingDataArray[0];
            // Interval: D0 compared with MAIN's local device; trigger: D0 compared with SUB's local device.
            LoggingIntervalData interval = setting.LoggingIntervalData;
            interval.BDetailedSetting = true;
            interval.BLoggingCollectionDevice = true;
            interval.StrExpressionDevice = "D0";
            interval.DataConstant = DataConstant.DeviceName;
            interval.StrConditionValue = "MAIN/#D1";
            LoggingTriggerData trigger = setting.LoggingTriggerData;
            trigger.BDeviceCondition = true;
            trigger.BDeviceChanging = true;
            trigger.StrDeviceName = "D0";
            trigger.StrConditionDevice = "SUB/#D2";
            // The program names are the parts before "/" of the two compared devices, listed with
            // the interval's before the trigger's.
            Assert.Equal(new[] { "MAIN", "SUB" }, setting.GetUsedProgramFileName());
            dm.Rollback();
        }
    }
}
