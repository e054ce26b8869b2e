/*
 * Round-trip tests for Module1's logging-setting converters. Each test builds a
 * LoggingSettingData, writes it into a zero-filled unmanaged buffer cast to one version's record
 * type, and reads it back. It then compares the result block by block or checks raw bytes. Sample
 * builds the shared setting and also stores it in CSettingBinary's static fields, so the
 * converters run with that setting published there. AssertBlocks is the common check for the
 * project-file versions. The unit-file test instead compares the whole setting, after first
 * setting up the DataManager singleton for an LCPU series.
 */
using System.Runtime.InteropServices;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using Xunit;
using PF1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using PF6 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using PF7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using UF1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer1;
using UF4 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer4;
using UF7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;
using UF8 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer8;

namespace Tests.P009
{
    public unsafe class LoggingSettingBinaryTests
    {
        /// <summary>
        /// Allocates size bytes of unmanaged memory and clears them one by one, since AllocHGlobal
        /// leaves the contents undefined; any field a converter does not write reads back as zero.
        /// </summary>
        static byte* Zeroed(int size)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) p[i] = 0;
            return p;
        }

        /// <summary>
        /// Builds one trigger-type setting with a single word device in slot 0 and non-default
        /// values in every block, so a converter that drops or swaps a field makes a comparison
        /// fail.
        /// </summary>
        static LoggingSettingData Sample()
        {
            var s = new LoggingSettingData { StrLoggingName = "LOG01", ICodePage = 932 };
            s.LoggingTypeData.LoggingType = LoggingType.Trigger;
            s.DeviceDataArray[0] = new DeviceData { StrDeviceStart = "D100", DataType = DataType.Word };
            s.IDeviceDataIndexArray[0] = 0;
            var i = s.LoggingIntervalData;
            i.LoggingIntervalType = LoggingIntervalType.Normal; i.IMilliSecond = 100; i.ISecond = 2; i.BContinuous = true;
            i.StrExpressionDevice = "M10"; i.StrConditionValue = "5"; i.StrProgram = "MAIN"; i.IStepNumber = 7; i.ExecutionCondition = CollectionCondition.On;
            var t = s.LoggingTriggerData;
            t.BDeviceCondition = true; t.StrDeviceName = "X1"; t.StrConditionValue = "12"; t.ExecutionCondition = CollectionCondition.Off;
            s.LoggingLineData.IBeforeTriggerRecordLineValue = 100; s.LoggingLineData.IAfterTriggerRecordLineValue = 50;
            var c = s.LoggingCsvData;
            c.BDateOutput = true; c.StrDateFormat = "YYYY/MM/DD"; c.BTriggerOutput = true; c.StrTriggerOccurrence = "TRG"; c.StrFileComment = "note";
            var v = s.LoggingSaveData;
            v.StrFileName = "DATA"; v.FileChangeType = FileChangeType.Line; v.ILineSize = 500; v.IFileCount = 3;
            var f = s.LoggingForwardSetting;
            f.BTransferEnable = true; f.ITimeOut = 30; f.IRetryTime = 2;
            f.FtpSetting = new FtpData { StrFtpServerName = "srv", StrLoginUserName = "user", StrLoginPassword = "pw", StrDirectry = "/log" };
            // The setting becomes the current Logging setting in CSettingBinary's static fields,
            // which stay set after the test; the CSV test below changes the logging type on this
            // same object.
            CSettingBinary._setttingType = SettingType.Logging;
            CSettingBinary.loggingSettingData = s;
            return s;
        }

        /// <summary>
        /// Compares the interval, trigger, line, CSV and save blocks, device slot 0 and the name;
        /// the forward setting is not compared here, and only the Ver7 part of the first test
        /// checks it separately.
        /// </summary>
        static void AssertBlocks(LoggingSettingData src, LoggingSettingData back)
        {
            Assert.True(src.LoggingIntervalData.Compare(back.LoggingIntervalData), "interval");
            Assert.True(src.LoggingTriggerData.Compare(back.LoggingTriggerData), "trigger");
            Assert.True(src.LoggingLineData.Compare(back.LoggingLineData), "line");
            Assert.True(src.LoggingCsvData.Compare(back.LoggingCsvData), "csv");
            Assert.True(src.LoggingSaveData.Compare(back.LoggingSaveData), "save");
            Assert.True(src.DeviceDataArray[0].Compare(back.DeviceDataArray[0]), "device");
            Assert.Equal(src.StrLoggingName, back.StrLoggingName);
        }

        [Fact]
        public void EachBlockReadsBackEqualFromVer1AndVer7()
        {
            var src = Sample();
            // Ver1 project record: written into 4527 zeroed bytes and read straight back from the
            // same buffer.
            byte* v1 = Zeroed(4527);
            Module1.COPY_to_LOGGINGSETTINGDATASTRUCT((PF1._LOGGINGSETTINGDATASTRUCT*)v1, src);
            AssertBlocks(src, Module1.COPY_to_LoggingSettingData((PF1._LOGGINGSETTINGDATASTRUCT*)v1));

            // Ver7 holds the forward setting as well, so after the shared block checks it is
            // compared on its own.
            byte* v7 = Zeroed(6785);
            Module1.SetLoggingSettingStructVer7((PF7._LOGGINGSETTINGDATASTRUCT_VER7*)v7, src);
            var back = Module1.GetLoggingSettingDataVer7((PF7._LOGGINGSETTINGDATASTRUCT_VER7*)v7);
            AssertBlocks(src, back);
            Assert.True(src.LoggingForwardSetting.Compare(back.LoggingForwardSetting), "forward");

            // The extend-function record carries just the forward setting and is round-tripped
            // through its own pair of converters.
            byte* ext = Zeroed(98);
            Module1.ToNativeTagExtendFunction((UF7.tagExtendFunction*)ext, src.LoggingForwardSetting);
            Assert.True(src.LoggingForwardSetting.Compare(Module1.ToDataTagExtendFunction((UF7.tagExtendFunction*)ext)), "extend function");
        }

        [Fact]
        public void EachUnitFileVersionGivesBackTheSettingItWasGiven()
        {
            // The unit-file records name devices through the communication library of an LCPU project.
            DataManager dm = DataManager.GetInstance();
            dm.ProjectData.ProjectFileData.PCSeriesData = ProjectPLCSeriesNo.ePLCSeries_LCPU;
            dm.ChangePcSeriese();
            dm.InitilizeDZ(System.IntPtr.Zero, 932, "test");
            // Four devices of different types fill slots 0 to 3, each listed in the index array;
            // two of them carry hex output or digit counts, so these formatting fields are part of
            // every comparison.
            var s = new LoggingSettingData { StrLoggingName = "UNIT01", ICodePage = 932 };
            s.LoggingTypeData.LoggingType = LoggingType.Always;
            s.DeviceDataArray[0] = new DeviceData { StrDeviceStart = "D100", DataType = DataType.Word };
            s.DeviceDataArray[0].OutputTypeData.NumberCsvOutputType = NumberCsvOutputType.Hex;
            s.DeviceDataArray[0].OutputTypeData.IDigit = 4;
            s.DeviceDataArray[1] = new DeviceData { StrDeviceStart = "M20", DataType = DataType.Bit };
            s.DeviceDataArray[2] = new DeviceData { StrDeviceStart = "D200", DataType = DataType.String, ISize = 10 };
            s.DeviceDataArray[3] = new DeviceData { StrDeviceStart = "D300", DataType = DataType.DInt };
            s.DeviceDataArray[3].OutputTypeData.IDigit = 7;
            for (int i = 0; i < 4; i++) s.IDeviceDataIndexArray[i] = i;
            s.LoggingIntervalData.IMilliSecond = 250; s.LoggingIntervalData.ISecond = 3; s.LoggingIntervalData.BloggingIntervalStart = true;
            var t = s.LoggingTriggerData;
            t.BDeviceCondition = true; t.StrDeviceName = "X5"; t.DeviceConditionalExpression = ConditionalExpression.OffOn;
            s.LoggingLineData.IBeforeTriggerRecordLineValue = 30; s.LoggingLineData.IAfterTriggerRecordLineValue = 40;
            var c = s.LoggingCsvData;
            c.StrDateFormat = "YYYY/MM/DD"; c.BTriggerOutput = false; c.BDeviceCommentOutput = true; c.StrDeviceCommentFileName = "CMT"; c.StrFileComment = "unit";
            var v = s.LoggingSaveData;
            v.StrFileName = "UNITLOG"; v.ILineSize = 700; v.IFileCount = 5; v.BFileAddDate = true; v.FileExcessType = FileExcessType.Stop;

            byte* v1 = Zeroed(1172);
            // Ver1 is checked before any forward setting is filled in, so it compares with the
            // forward block at its defaults.
            Module1.ToNativeTagLoggingSettingDataStruct((UF1.tagLoggingSettingDataStruct*)v1, s);
            Assert.True(s.Compare(Module1.ToDataTagLoggingSettingDataStruct((UF1.tagLoggingSettingDataStruct*)v1)), "Ver1");

            // Forward settings are added from here on; the Ver7 record is written once and read
            // back through both the Ver7-or-Ver4 reader and the Ver4 reader over the same bytes,
            // so both readers must agree.
            var f = s.LoggingForwardSetting;
            f.BTransferEnable = true; f.ITimeOut = 30; f.FtpSetting.StrFtpServerName = "srv"; f.FtpSetting.StrDirectry = "/log";
            byte* v7 = Zeroed(1270);
            Module1.ToNativeTagLoggingSettingDataForWrapperStructVer7((UF7.tagLoggingSettingDataStructVer4*)v7, s);
            Assert.True(s.Compare(Module1.ToDataTagLoggingSettingDataForWrapperStructVer7OrVer4((UF7.tagLoggingSettingDataStructVer4*)v7)), "Ver7");
            Assert.True(s.Compare(Module1.ToDataTagLoggingSettingDataForWrapperStructVer4((UF4.tagLoggingSettingDataStructVer4*)v7)), "Ver4");

            // Ver8 adds a user save-file format and the extended-forward flag; the format string
            // is checked by value as well as through Compare.
            v.BFormatSettingEnable = SaveFileSettingType.UserSetting; v.strSaveFileFormat = "LOGYYMMDD"; f.BExtendForwardSetting = 1;
            byte* v8 = Zeroed(1270);
            Module1.ToNativeTagLoggingSettingDataStructVer8((UF8.tagLoggingSettingDataStructVer8*)v8, s);
            LoggingSettingData back = Module1.ToDataTagLoggingSettingDataStructVer8((UF8.tagLoggingSettingDataStructVer8*)v8);
            Assert.True(s.Compare(back), "Ver8");
            Assert.Equal("LOGYYMMDD", back.LoggingSaveData.strSaveFileFormat);
            // The other parts' tests connect through a client of the newer series.
            dm.ProjectData.ProjectFileData.PCSeriesData = ProjectPLCSeriesNo.ePLCSeries_RCPU;
            dm.ChangePcSeriese();
        }

        [Fact]
        public void Ver6HoldsCodePageAndNameAtTheirOffsets()
        {
            // The Ver6 record is written from a fresh Sample, then read as raw bytes: the 4-byte
            // int at offset 6574 must hold the code page, and the 6 bytes at 6542 must hold LOG01
            // with a terminating zero.
            byte* p = Zeroed(6780);
            Module1.ConvertLOGGINGSETTINGDATASTRUCT((PF6._LOGGINGSETTINGDATASTRUCT_VER6*)p, Sample());
            Assert.Equal(932, *(int*)(p + 6574));
            var name = new byte[6];
            Marshal.Copy((System.IntPtr)(p + 6542), name, 0, 6);
            Assert.Equal("LOG01\0", Encoding.ASCII.GetString(name));

            // The single-argument overload reads an all-zero Ver6 record and must still give code
            // page 932 when the record holds none.
            byte* empty = Zeroed(6780);
            Assert.Equal(932, Module1.ConvertLOGGINGSETTINGDATASTRUCT((PF6._LOGGINGSETTINGDATASTRUCT_VER6*)empty).ICodePage);
        }

        [Fact]
        public void CsvTriggerOutputIsKeptOnlyForTriggerLogging()
        {
            var src = Sample();
            // With trigger logging, the flag written as true reads back as true.
            byte* csv = Zeroed(595);
            Module1.SetLoggingCsvDataStructVer1((PF1._LOGGINGCSVDATASTRUCT*)csv, src.LoggingCsvData);
            Assert.True(Module1.GetLoggingCsvDataVer1((PF1._LOGGINGCSVDATASTRUCT*)csv).BTriggerOutput);
            // Only LoggingType changes between the two writes, on the object Sample stored in
            // CSettingBinary.loggingSettingData; the CSV block passed in is the same, yet with
            // Always logging the trigger flag reads back as off.
            src.LoggingTypeData.LoggingType = LoggingType.Always;
            Module1.SetLoggingCsvDataStructVer1((PF1._LOGGINGCSVDATASTRUCT*)csv, src.LoggingCsvData);
            Assert.False(Module1.GetLoggingCsvDataVer1((PF1._LOGGINGCSVDATASTRUCT*)csv).BTriggerOutput);
        }
    }
}
