/*
 * Device-text checks through DataManager's static helpers on a simulated PLC. Each series case
 * connects with Plc.Connect, then checks one valid and one invalid device string. One RCPU test
 * covers parsing, stepping, end-device and type checks, and replacing devices in a stored logging
 * setting.
 */
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Error;
using Xunit;

namespace Tests.P011
{
    [Collection("PlcSimulator")]
    public class DeviceCheckTests
    {
        [Theory]
        [InlineData(ProjectPLCSeriesNo.ePLCSeries_RCPU, "RCPU", "D100", "QQ1")]
        [InlineData(ProjectPLCSeriesNo.ePLCSeries_FX5CPU, "FX5CPU", "M10", "ZZ5")]
        [InlineData(ProjectPLCSeriesNo.ePLCSeries_LHCPU, "LHCPU", "W1F", "DX")]
        [InlineData(ProjectPLCSeriesNo.ePLCSeries_M2GCPU, "M2GCPU", "K4M0", "M")]
        public void CheckDevice_AcceptsAGoodAndRefusesABadDeviceOfEachSeries(ProjectPLCSeriesNo series, string seriesName, string good, string bad)
        {
            // The check runs against the series just connected; the good string must pass and the
            // bad one must give a DeviceCheckError.
            Plc.Connect(series, seriesName);
            Assert.False(DataManager.CheckDevice(good, DeviceCheckMode.Mid).IsError);
            SettingValidationTests.AssertError<DeviceCheckError>(DataManager.CheckDevice(bad, DeviceCheckMode.Mid));
        }

        [Fact]
        public void DeviceTextHelpers_InfoNextEndTypeAndReplace()
        {
            Plc.Connect(ProjectPLCSeriesNo.ePLCSeries_RCPU, "RCPU");
            DeviceInfo info;
            DataManager.GetDeviceInfo("D100", out info);
            Assert.Equal((DeviceType.Word, 100), (info.DeviceType, info.IDeviceNo));
            Assert.Equal("D102", DataManager.GetNextDevice("D100", 2, DeviceCheckMode.Mid));
            // A DInt spans two words, so a DInt at D100 ends at D101.
            Assert.Equal("D101", DataManager.GetDeviceEnd("D100", DataType.DInt, 0));
            SettingValidationTests.AssertError<DeviceDataTypeCheckBitError>(DataManager.CheckDeviceDataType("M0", DataType.Int));

            DataManager dm = SettingValidationTests.StartWithSettings(ProjectPLCSeriesNo.ePLCSeries_RCPU, "A");
            dm.SettingData.LoggingSettingDataArray[0].DeviceDataArray[0] = new DeviceData { StrDeviceStart = "D105", DataType = DataType.Word };
            DeviceReplaceInfo replace = new DeviceReplaceInfo();
            // D105 lies within the 10 decimal points starting at D100, so it moves by the same
            // offset of 5 to D305; the call returns 1, the count of devices replaced.
            replace.DeviceReplaceDetailInfoArray[0] = new DeviceReplaceDetailInfo { StrDeviceOld = "D100", StrDeviceNew = "D300", StrPoint = "10", PointType = PointType.Dec };
            Assert.Equal(1, DataManager.ReplaceDeviceData(SettingType.Logging, 0, replace));
            Assert.Equal("D305", dm.SettingData.LoggingSettingDataArray[0].DeviceDataArray[0].StrDeviceStart);
            // Rollback drops the edit so the setting is left as it was.
            dm.Rollback();
        }
    }
}
