using System.Runtime.InteropServices;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using Xunit;
using PF1 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer1;
using PF6 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using PF7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using UF7 = GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.UnitFileVer7;

namespace Tests.P009
{
    public unsafe class LoggingSettingBinaryTests
    {
        static byte* Zeroed(int size)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) p[i] = 0;
            return p;
        }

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
            CSettingBinary._setttingType = SettingType.Logging;
            CSettingBinary.loggingSettingData = s;
            return s;
        }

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
            byte* v1 = Zeroed(4527);
            Module1.COPY_to_LOGGINGSETTINGDATASTRUCT((PF1._LOGGINGSETTINGDATASTRUCT*)v1, src);
            AssertBlocks(src, Module1.COPY_to_LoggingSettingData((PF1._LOGGINGSETTINGDATASTRUCT*)v1));

            byte* v7 = Zeroed(6785);
            Module1.gi((PF7._LOGGINGSETTINGDATASTRUCT_VER7*)v7, src);
            var back = Module1.gj((PF7._LOGGINGSETTINGDATASTRUCT_VER7*)v7);
            AssertBlocks(src, back);
            Assert.True(src.LoggingForwardSetting.Compare(back.LoggingForwardSetting), "forward");

            byte* ext = Zeroed(98);
            Module1.ToNativeTagExtendFunction((UF7.tagExtendFunction*)ext, src.LoggingForwardSetting);
            Assert.True(src.LoggingForwardSetting.Compare(Module1.ToDataTagExtendFunction((UF7.tagExtendFunction*)ext)), "extend function");
        }

        [Fact]
        public void Ver6HoldsCodePageAndNameAtTheirOffsets()
        {
            byte* p = Zeroed(6780);
            Module1.ConvertLOGGINGSETTINGDATASTRUCT((PF6._LOGGINGSETTINGDATASTRUCT_VER6*)p, Sample());
            Assert.Equal(932, *(int*)(p + 6574));
            var name = new byte[6];
            Marshal.Copy((System.IntPtr)(p + 6542), name, 0, 6);
            Assert.Equal("LOG01\0", Encoding.ASCII.GetString(name));

            byte* empty = Zeroed(6780);
            Assert.Equal(932, Module1.ConvertLOGGINGSETTINGDATASTRUCT((PF6._LOGGINGSETTINGDATASTRUCT_VER6*)empty).ICodePage);
        }

        [Fact]
        public void CsvTriggerOutputIsKeptOnlyForTriggerLogging()
        {
            var src = Sample();
            byte* csv = Zeroed(595);
            Module1.fm((PF1._LOGGINGCSVDATASTRUCT*)csv, src.LoggingCsvData);
            Assert.True(Module1.fn((PF1._LOGGINGCSVDATASTRUCT*)csv).BTriggerOutput);
            src.LoggingTypeData.LoggingType = LoggingType.Always;
            Module1.fm((PF1._LOGGINGCSVDATASTRUCT*)csv, src.LoggingCsvData);
            Assert.False(Module1.fn((PF1._LOGGINGCSVDATASTRUCT*)csv).BTriggerOutput);
        }
    }
}
