/*
 * Round-trip tests for the StructureDefin converter classes of versions 5, 6 and 7, reached
 * through the LCPULBinOut2 extern alias so their types stay apart from same-named ones in the
 * default references. Each test allocates a zero-filled record sized to the unmanaged struct,
 * writes a setting or block into it with a ToC method, and reads it back with the matching
 * ToCSharp method. It then compares the result and frees the record. Setting builds the shared
 * fixture and publishes it in CSettingBinary2's static fields. The Ver7 tests convert single
 * device and interval records and check how empty slots and an unset condition read back.
 */
extern alias LCPULBinOut2;
using System;
using System.Runtime.InteropServices;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using LCPULBinOut2::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine;
using LCPULBinOut2::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer5;
using LCPULBinOut2::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer6;
using LCPULBinOut2::GalleRex.Elvivia.RALNODEX_LLUTL.StructureDefine.ProjectFileVer7;
using LCPULBinOut2::StructureDefinVer5;
using LCPULBinOut2::StructureDefinVer6;
using LCPULBinOut2::StructureDefinVer7;
using Xunit;

namespace Tests.P010
{
    public unsafe class StructureDefinConverterTests
    {
        // A zero-filled record buffer, as the native side hands it over.
        static T* Record<T>() where T : unmanaged
        {
            // sizeof(T) is the struct's unmanaged size, so the buffer fits the record exactly; it
            // is cleared byte by byte because AllocHGlobal leaves memory uninitialised, and
            // callers free it with FreeHGlobal.
            byte* p = (byte*)Marshal.AllocHGlobal(sizeof(T));
            for (int i = 0; i < sizeof(T); i++) p[i] = 0;
            return (T*)p;
        }

        static LoggingSettingData Setting()
        {
            // The name has non-ASCII characters under code page 932, so string encoding is part of
            // each round trip; a word device and a 10-point string device fill slots 0 and 1, and
            // slots from 2 on stay empty.
            var s = new LoggingSettingData { ICodePage = 932, StrLoggingName = "ライン1" };
            s.DeviceDataArray[0] = new DeviceData { StrDeviceStart = "D100", DataType = DataType.Word };
            s.DeviceDataArray[1] = new DeviceData { StrDeviceStart = "D200", DataType = DataType.String, ISize = 10 };
            s.IDeviceDataIndexArray[0] = 0;
            s.IDeviceDataIndexArray[1] = 1;
            s.LoggingTypeData.LoggingType = LoggingType.Trigger;
            s.LoggingIntervalData.IMilliSecond = 250;
            s.LoggingTriggerData.StrDeviceName = "M0"; s.LoggingTriggerData.DataType = DataType.Bit;
            s.LoggingLineData.IBeforeTriggerRecordLineValue = 7;
            s.LoggingCsvData.BDateOutput = true;
            s.LoggingCsvData.StrDateFormat = "YYYY/MM/DD";
            s.LoggingCsvData.BTriggerOutput = true;
            s.LoggingSaveData.StrFileName = "LOG";
            s.LoggingForwardSetting.BTransferEnable = true;
            s.LoggingForwardSetting.FtpSetting.StrFtpServerName = "localhost";
            s.LoggingForwardSetting.ITimeOut = 30;
            // Stored as the current Logging setting in CSettingBinary2's static fields, which stay
            // set after each test.
            CSettingBinary2._setttingType = SettingType.Logging;
            CSettingBinary2.loggingSettingData = s;
            return s;
        }

        [Fact]
        public void Ver5RecordRoundTripsTheSetting()
        {
            var src = Setting();
            var r = Record<_LOGGINGSETTINGDATASTRUCT_VER5>();
            // The whole setting is compared, so any field the Ver5 record loses fails this test.
            CConvStructureDefinVer5_SetLoggingSet.ToCLoggingSetting(r, src);
            Assert.True(src.Compare(CConvStructureDefinVer5_SetLoggingSet.ToCSharpLoggingSetting(r)));
            Marshal.FreeHGlobal((IntPtr)r);
        }

        [Fact]
        public void Ver6RecordRoundTripsDevicesAndSetting()
        {
            var src = Setting();
            var r = Record<_LOGGINGSETTINGDATASTRUCT_VER6>();
            CConvStructureDefinVer6_SetLoggingSet.ToCLoggingSetting(r, src);
            var back = CConvStructureDefinVer6_SetLoggingSet.ToCSharpLoggingSetting(r);
            Assert.True(src.Compare(back));
            // Besides Compare, three things are checked directly: the string device's size, the
            // unused slot 2 reading back as null, and the code page.
            Assert.Equal(10, back.DeviceDataArray[1].ISize);
            Assert.Null(back.DeviceDataArray[2]);
            Assert.Equal(932, back.ICodePage);
            Marshal.FreeHGlobal((IntPtr)r);
        }

        [Fact]
        public void Ver7DeviceAndIntervalRoundTrip()
        {
            var device = new DeviceData { StrDeviceStart = "W1F", DataType = DataType.Word };
            var d = Record<_DEVICEDATASTRUCT_7>();
            CConvStructureDefinVer7_SetDevice.ToCDevice(d, device);
            Assert.True(device.Compare(CConvStructureDefinVer7_SetDevice.ToCSharp(d)));

            // Every field of an expression condition is set, including a word data type and size
            // 2, so the Ver7 interval record must carry all of them.
            var interval = new LoggingIntervalData { ISecond = 3, BContinuous = true, StrExpressionDevice = "X10", StrConditionValue = "5", StrProgram = "MAIN", IStepNumber = 12, DataType = DataType.Word, ISize = 2 };
            var i = Record<_LOGGINGINTERVALDATASTRUCT_7>();
            CConvStructureDefinVer7_SetLoggingInterval.ToCLoggingIntervalData(i, interval);
            Assert.True(interval.Compare(CConvStructureDefinVer7_SetLoggingInterval.ToCSharpLoggingIntervalData(i)));
            Marshal.FreeHGlobal((IntPtr)d);
            Marshal.FreeHGlobal((IntPtr)i);
        }

        [Fact]
        public void EmptySlotsAndOffConditionFollowTheRecordRules()
        {
            var d = Record<_DEVICEDATASTRUCT_7>();
            // Writing a null device and reading it back gives null, so an empty device slot
            // survives the round trip as empty.
            CConvStructureDefinVer7_SetDevice.ToCDevice(d, null);
            Assert.Null(CConvStructureDefinVer7_SetDevice.ToCSharp(d));

            // A zero-filled record has no condition and reads as Always; a saved OFF reads back as OFF.
            var i = Record<_LOGGINGINTERVALDATASTRUCT_7>();
            Assert.Equal(CollectionCondition.Always, CConvStructureDefinVer7_SetLoggingInterval.ToCSharpLoggingIntervalData(i).ExecutionCondition);
            CConvStructureDefinVer7_SetLoggingInterval.ToCLoggingIntervalData(i, new LoggingIntervalData { ExecutionCondition = CollectionCondition.Off });
            Assert.Equal(CollectionCondition.Off, CConvStructureDefinVer7_SetLoggingInterval.ToCSharpLoggingIntervalData(i).ExecutionCondition);
            Marshal.FreeHGlobal((IntPtr)d);
            Marshal.FreeHGlobal((IntPtr)i);
        }
    }
}
