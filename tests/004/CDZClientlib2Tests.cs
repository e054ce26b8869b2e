/*
 * Tests the newer client against the simulated R-series PLC. Connect seeds a fresh root with
 * plc.ini, devices.txt and a drive2 folder, then calls Initialize, SetCnctInfo and CreateProject
 * in that order; every test starts from it. Each test covers one area: connection data and CPU
 * checks, type codes, the logging-slot lifecycle, work-device slot states, file listing and
 * reading, device reads and name conversion, FTP forwarding with CRC and login, and error
 * reporting. Drive maps a PLC path onto the drive2 folder so tests can check files directly, and
 * WriteSetting is the shared setting-file upload.
 */
using System;
using System.IO;
using System.Linq;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using Xunit;

namespace Tests.P004
{
    /// <summary>
    /// Serialised with the other simulator tests because PlcSimulator.RootDirectory is static.
    /// </summary>
    [Collection("PlcSimulator")]
    public class CDZClientlib2Tests
    {
        private const uint OK = CDZClientlibErr.DZCLILIB_SUCCESS;

        // A simulated R-series PLC answering on 127.0.0.1:5562, connected as DataManager does.
        internal static CDZClientlib2 Connect(string series = "RCPU", string extraSettings = "")
        {
            // plc.ini always describes an RCPU, while series chooses the project made by
            // Initialize; extraSettings is appended last so a caller can add keys.
            string root = Path.Combine(Path.GetTempPath(), "plcsim-" + Guid.NewGuid().ToString("N"));
            // drive2 matches SetDriveData(2) and the Drive helper below.
            Directory.CreateDirectory(Path.Combine(root, "drive2"));
            File.WriteAllText(Path.Combine(root, "plc.ini"), "Series=RCPU\nType=R-TEST\nTypeCode=0x4801\nUnitFunc=0x5\nHost=127.0.0.1\nPort=5562\n" +
                "Catalog=R-TEST:RCPU;F-TEST:FX5CPU\nFtpServer=127.0.0.1:21:user:pass\nUser=op:secret:2099-12-31\n" + extraSettings);
            // Only D100 and D101 are seeded; the bulk-read test expects D102 to read as 0.
            File.WriteAllText(Path.Combine(root, "devices.txt"), "D100=7\nD101=-2\n");
            PlcSimulator.RootDirectory = root;
            CDZClientlib2 dz = new CDZClientlib2();
            Assert.Equal(OK, dz.Initialize(IntPtr.Zero, 932, "test", series, ""));
            // Port 5562 matches plc.ini; host, port and timeout 1000 are read back by GetCnctInfo
            // in the first test.
            Assert.Equal(OK, dz.SetCnctInfo(0, 0, "127.0.0.1", 0, 1000, 1, 0, 5562, 0, 0, 0, "", 0, 0, 0, 0));
            Assert.Equal(OK, dz.CreateProject());
            return dz;
        }

        private static string Drive(string path)
        {
            // Forward slashes inside path are accepted by Path.Combine on both Windows and Unix.
            return Path.Combine(PlcSimulator.RootDirectory, "drive2", path);
        }

        [Fact]
        public void Connect_ChecksTheCpuSeriesAndTerminates()
        {
            CDZClientlib2 dz = Connect();
            // Every ref argument must be definitely assigned before the call, hence the zero and
            // null starts.
            int unit = 0, proto = 0, io = 0, timeout = 0, multi = 0, port = 0, baud = 0, dest = 0, sNet = 0, sSta = 0, net = 0, sta = 0;
            ushort retry = 0;
            string host = null;
            Assert.Equal(OK, dz.GetCnctInfo(ref unit, ref proto, ref host, ref io, ref timeout, ref retry, ref multi, ref port, ref baud, ref dest, ref sNet, ref sSta, ref net, ref sta));
            Assert.Equal(("127.0.0.1", 5562, 1000), (host, port, timeout));
            Assert.Equal(1, dz.IsProjectOpened());
            Assert.Equal(OK, dz.CheckPLCType());
            Assert.Equal(OK, dz.Terminate());
            // After Terminate, further calls on the same client fail.
            Assert.NotEqual(OK, dz.CheckPLCType());

            // The simulated PLC is still R-TEST, which the catalog pairs with RCPU, so a project
            // made for FX5CPU is refused.
            CDZClientlib2 fx5 = Connect("FX5CPU");
            Assert.Equal(CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU, fx5.CheckPLCType());
            string message = "";
            // GetErrorMessage returns the last error code rather than OK.
            Assert.Equal(CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU, fx5.GetErrorMessage(ref message));
        }

        [Fact]
        public void PlcType_ReadsSeriesTypeAndFunctionBits()
        {
            CDZClientlib2 dz = Connect();
            string type = "", series = "";
            uint code = 0, func = 0;
            Assert.Equal(OK, dz.GetCnctCPU(ref type));
            Assert.True(dz.GetCpuTypeCode(ref code));
            Assert.Equal(OK, dz.GetUnitFunc(ref func));
            Assert.Equal(OK, dz.GetStrProjectPLCSeriesFromPLCType(type, ref series));
            // Type, type code and unit functions come from plc.ini's Type, TypeCode and UnitFunc;
            // the series comes from the catalog entry R-TEST:RCPU.
            Assert.Equal(("R-TEST", 0x4801u, 5u, "RCPU"), (type, code, func, series));
        }

        /// <summary>
        /// Uploads SETTING.CSV to logging slot id on drive 2, defaulting to three bytes of data. It
        /// then polls progress up to five times and fails unless progress reaches 100.
        /// </summary>
        private static void WriteSetting(CDZClientlib2 dz, ushort id, byte[] data = null)
        {
            data = data ?? new byte[] { 1, 2, 3 };
            STLOGGINGPARAFILEDUM file = new STLOGGINGPARAFILEDUM { strFileName = "SETTING.CSV", lpbFileData = data, lFileDataSize = data.Length };
            Assert.Equal(OK, dz.SetDriveData(2));
            Assert.Equal(OK, dz.DataLoggingOpen());
            // The same file entry is passed twice in the array.
            Assert.Equal(OK, dz.DataLoggingWrite(0, 0, id, new[] { file, file }));
            int progress = 0;
            for (int i = 0; i < 5 && progress < 100; i++)
            {
                Assert.Equal(OK, dz.DataLoggingGetProgress(ref progress));
            }
            Assert.Equal(100, progress);
        }

        [Fact]
        public void LoggingSettings_WriteRegisterRunStopFreeDelete()
        {
            CDZClientlib2 dz = Connect();
            WriteSetting(dz, 2);
            ushort sts = 0;
            int[] errors = null;
            Assert.Equal(OK, dz.DataLoggingGetWriteResult(ref sts, ref errors));
            Assert.Equal(2, sts);
            // The slot number becomes a two-digit folder name: slot 2 lands in
            // drive2/LOGGING/LOG02.
            Assert.True(File.Exists(Drive("LOGGING/LOG02/SETTING.CSV")));
            // Run is refused until the slot is registered; the accepted order is write, register,
            // run, stop, free, delete.
            Assert.NotEqual(OK, dz.DataLoggingRun(2));
            Assert.Equal(OK, dz.DataLoggingRegist(2, ref sts, ref errors));
            Assert.Equal(OK, dz.DataLoggingRun(2));
            // Free is refused while the slot is running.
            Assert.NotEqual(OK, dz.DataLoggingFree(0, 2, ref sts, ref errors));
            Assert.Equal(OK, dz.DataLoggingStop(2));
            Assert.Equal(OK, dz.DataLoggingFree(0, 2, ref sts, ref errors));
            // With an empty file array, the deletion removes the whole LOG02 folder and reports
            // status 0.
            Assert.Equal(OK, dz.DataLoggingDeletion(0, 0, 2, new STLOGGINGPARAFILEDUM[0], ref sts, ref errors));
            Assert.Equal(0, sts);
            Assert.False(Directory.Exists(Drive("LOGGING/LOG02")));
            Assert.Equal(OK, dz.DataLoggingClose());
        }

        [Fact]
        public void MonitorLogging_WorkDevicesReportSlotStates()
        {
            CDZClientlib2 dz = Connect();
            // Logging-setting records (type byte after the header and unit-file information): continuous, then trigger.
            byte[] continuous = new byte[1172], trigger = new byte[1172];
            trigger[68] = 1;
            // Slot 3 is registered and run below; slot 4 is only written.
            WriteSetting(dz, 3, continuous);
            WriteSetting(dz, 4, trigger);
            ushort sts = 0;
            int[] errors = null;
            dz.DataLoggingRegist(3, ref sts, ref errors);
            dz.DataLoggingRun(3);
            STWORKDEVICE_NO85 no85 = new STWORKDEVICE_NO85();
            STWORKDEVICE_NO90 no90 = new STWORKDEVICE_NO90();
            STWORKDEVICE_NO104 no104 = new STWORKDEVICE_NO104();
            Assert.Equal(OK, dz.WorkDevice085Read("RCPU", ref no85));
            Assert.Equal(OK, dz.WorkDevice090Read(ref no90));
            Assert.Equal(OK, dz.WorkDevice104Read(ref no104));
            // Slot n appears at index n − 1: slot 3 is at [2], while slot 1 at [0] holds nothing.
            Assert.Equal((ushort)PlcLoggingState.Running, no85.acIndividualData[2].wLoggingStatus);
            Assert.Equal("LOG03", no85.acIndividualData[2].strFileTitle);
            Assert.Equal((ushort)PlcLoggingState.None, no85.acIndividualData[0].wLoggingStatus);
            // The all-zero record gives type 0 and the record with byte 68 set gives type 1.
            Assert.Equal(((ushort)0, (ushort)1), (no85.acIndividualData[2].wLoggingType, no85.acIndividualData[3].wLoggingType));
            // Drive number 2 is the one chosen by SetDriveData(2) in WriteSetting.
            Assert.Equal((2, 1, 4), (no85.cCommonData.wDriveNo, no90.wState, no104.wDirectStateFlg));
        }

        [Fact]
        public void PlcFiles_ListReadInChunksDeleteAndM2GRead()
        {
            CDZClientlib2 dz = Connect();
            Directory.CreateDirectory(Drive("DATA/OLD"));
            File.WriteAllText(Drive("DATA/LOG1.CSV"), "abcdefghij");
            dz.SetDriveData(2);
            STFILELIST_LLUTIL[] list = null;
            int count = 0;
            Assert.Equal(OK, dz.GetAllFileListForLFN("DATA", ref list, ref count));
            // The listing is expected with the subfolder before the file.
            Assert.Equal(new[] { "OLD", "LOG1.CSV" }, list.Select(f => f.szLongFileName));
            // 10 is the length of "abcdefghij".
            Assert.Equal(10, list[1].lFileSize);

            int size = 0, offset = 0;
            Assert.Equal(OK, dz.DataLoggingRead("DATA/LOG1.CSV"));
            Assert.Equal(OK, dz.DataLoggingGetSize(ref size));
            byte[] chunk = new byte[4];
            string read = "";
            // The call must advance offset for the loop to end; with size 10 and a 4-byte buffer,
            // three calls return 4, 4 and 2 bytes.
            while (offset < size)
            {
                // n is reset on each pass because the call replaces it with the count actually
                // copied.
                int n = chunk.Length;
                Assert.Equal(OK, dz.DataLoggingGetData(ref offset, ref n, chunk));
                read += System.Text.Encoding.ASCII.GetString(chunk, 0, n);
            }
            Assert.Equal("abcdefghij", read);

            Assert.True(dz.M2GOpen());
            Assert.Equal(OK, dz.M2GReadFile("DATA/LOG1.CSV", 1));
            Assert.Equal(OK, dz.M2GGetSize(ref size));
            // The M2G path reads the whole file at once into a buffer sized from M2GGetSize.
            byte[] data = new byte[size];
            offset = 0;
            Assert.Equal(OK, dz.M2GGetDataFile(ref offset, ref size, ref data));
            Assert.Equal("abcdefghij", System.Text.Encoding.ASCII.GetString(data));
            Assert.True(dz.M2GClose());

            Assert.Equal(OK, dz.Delete("DATA/LOG1.CSV"));
            // Deleting the same file again returns file-not-found rather than OK.
            Assert.Equal(CDZClientlibErr.DNaviZERO_FILENOTFOUNDERR, dz.Delete("DATA/LOG1.CSV"));
            // DeleteDirectory also removes the OLD subfolder created above.
            Assert.Equal(OK, dz.DeleteDirectory("DATA"));
            Assert.False(Directory.Exists(Drive("DATA")));
        }

        [Fact]
        public void Devices_ReadInBulkAndConvertNames()
        {
            CDZClientlib2 dz = Connect();
            uint[] values = null;
            // Three consecutive words from D100: 7, then −2 as a 16-bit two's-complement value
            // (0xFFFE), then 0 for D102, which is not in devices.txt.
            Assert.Equal(OK, dz.DeviceAllRead(3, "D100", ref values));
            Assert.Equal(new uint[] { 7, 0xFFFE, 0 }, values);

            EDeviceName2 dev = new EDeviceName2();
            Assert.Equal(OK, dz.ConvertToEDevCodeFromString("RCPU", "", "K4Y1F", dev));
            Assert.Equal((0x11, 0x1Fu, 0x10, 0xC0), (dev.cDevCode, dev.wDevNo, dev.wDevMod, dev.wDevModInfo));
            string text = "";
            Assert.Equal(OK, dz.ConvertToStringFromEDevCode("RCPU", "", dev, ref text));
            Assert.Equal("K4Y1F", text);
            // An unknown device name is refused.
            Assert.NotEqual(OK, dz.ConvertToEDevCodeFromString("RCPU", "", "QQ1", dev));
        }

        [Fact]
        public void ForwardingCrcAndLogin_KeepPlcState()
        {
            CDZClientlib2 dz = Connect();
            // The credentials match the FtpServer entry in plc.ini; a wrong password gives the
            // generic error.
            Assert.Equal(OK, dz.FTPTransferTest(1, 0, "127.0.0.1", "user", "pass", "/", 0, 21));
            Assert.Equal(CDZClientlibErr.DZCLILIB_ERR, dz.FTPTransferTest(1, 0, "127.0.0.1", "user", "wrong", "/", 0, 21));
            STFORDSTATE_LLUTIL[] states = null;
            STFORDHISTORY_LLUTIL[] history = null;
            Assert.Equal(OK, dz.GetForwardState(ref states, false));
            // The first forwarding state counts the one success and the one failure above.
            Assert.Equal((1u, 1u), (states[0].dwCompNum, states[0].dwErrNum));
            Assert.Equal(OK, dz.GetErrHistoryData(ref history));
            // The failed test leaves one history entry, and ClearFTPTransferError empties the
            // list.
            Assert.Single(history);
            Assert.Equal(OK, dz.ClearFTPTransferError());
            dz.GetErrHistoryData(ref history);
            Assert.Empty(history);

            Directory.CreateDirectory(Path.Combine(PlcSimulator.RootDirectory, "drive0"));
            File.WriteAllText(Path.Combine(PlcSimulator.RootDirectory, "drive0", "A.PRG"), "x");
            File.WriteAllText(Path.Combine(PlcSimulator.RootDirectory, "drive0", "MAIN.PRG"), "123456789");
            ushort[] numbers = null;
            Assert.Equal(OK, dz.GetProgramNumber(new[] { "MAIN.PRG" }, ref numbers));
            // fileCount 1 goes with the single program number returned above.
            int req = 0, fileCount = 1, paramCrc = 0;
            ulong gvl = 0;
            ulong[] crcs = null;
            Assert.Equal(OK, dz.GetCRCInformation(ref req, ref fileCount, numbers, ref gvl, ref paramCrc, ref crcs));
            // 0xCBF43926 is the standard CRC-32 check value of the ASCII text "123456789", which
            // is the content of MAIN.PRG.
            Assert.Equal((2, 0xCBF43926ul), (numbers[0], crcs[0]));

            // Starting option at 9 shows that a successful login writes 0.
            ushort option = 9;
            DateTime expiry = DateTime.MinValue;
            Assert.NotEqual(OK, dz.LoginUserAuthenticationForRM2M("op", "bad", ref option, ref expiry));
            Assert.Equal(OK, dz.LoginUserAuthenticationForRM2M("op", "secret", ref option, ref expiry));
            // The expiry year comes from the User entry in plc.ini.
            Assert.Equal((0, 2099), (option, expiry.Year));
            Assert.Equal(OK, dz.LogoutUserAuthenticationForRM2M());
        }

        [Fact]
        public void Errors_FailedCallGivesCodeAndMessageLookupFallsBack()
        {
            CDZClientlib2 dz = Connect();
            // The simulator's next call fails with this code; the client reports it as a
            // communication error, and GetNaviErrorCode returns the raw code.
            PlcSimulator.FailNextCall(0x0180840B);
            Assert.Equal(CDZClientlibErr.DNaviZERO_COMMUNICATIONERROR, dz.DataLoggingOpen());
            Assert.Equal(0x0180840Bu, dz.GetNaviErrorCode());
            string message = "";
            Assert.Equal(OK, dz.GetErrorMessage(ref message));
            // No text is known for this code, so the message is empty and the lookup by code
            // returns the generic error.
            Assert.Equal("", message);
            Assert.Equal(CDZClientlibErr.DZCLILIB_ERR, dz.GetErrorMessageFromErrCode(dz.GetNaviErrorCode(), ref message));

            // 5563 differs from the simulator's configured port 5562, so the next check cannot
            // connect.
            dz.SetCnctInfo(0, 0, "127.0.0.1", 0, 1000, 1, 0, 5563, 0, 0, 0, "", 0, 0, 0, 0);
            Assert.Equal(CDZClientlibErr.DNaviZERO_COMMUNICATIONERROR, dz.CheckPLCType());
        }
    }
}
