using System;
using System.IO;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Common;
using GalleRex.Elvivia.RALNODEX_LLUTL.Data.Detail;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using Xunit;

namespace Tests.P011
{
    /// <summary>A simulated PLC of the given series on 127.0.0.1:5562, connected through DataManager as the tool does.</summary>
    internal static class Plc
    {
        /// <summary>
        /// The client library's success code; each step compared with it must succeed.
        /// </summary>
        internal const uint OK = CDZClientlibErr.DZCLILIB_SUCCESS;

        internal static DataManager Connect(ProjectPLCSeriesNo series, string seriesName)
        {
            // A new folder per call keeps files from earlier connections out of the simulator's
            // root.
            string root = Path.Combine(Path.GetTempPath(), "plc011-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "drive2"));
            File.WriteAllText(Path.Combine(root, "plc.ini"), "Series=" + seriesName + "\nType=T-" + seriesName + "\nTypeCode=0x4801\nUnitFunc=0x5\n" +
                "Host=127.0.0.1\nPort=5562\nCatalog=T-" + seriesName + ":" + seriesName + "\n");
            File.WriteAllText(Path.Combine(root, "devices.txt"), "D100=7\n");
            // RootDirectory is static, so the last Connect decides where later simulator files
            // live; other tests build their paths from it.
            PlcSimulator.RootDirectory = root;

            DataManager dm = DataManager.GetInstance();
            // The series is set on the singleton before InitilizeDZ and ChangePcSeriese run, and
            // the connection information then names the same host and port as plc.ini.
            dm.ProjectData.ProjectFileData.PCSeriesData = series;
            dm.InitilizeDZ(IntPtr.Zero, 932, "test");
            dm.ChangePcSeriese();
            Assert.Equal(OK, dm.SetCnctInfo(0, 0, "127.0.0.1", 0, 1000, 1, 0, 5562, 0, 0, 0, 0, 0));
            Assert.Equal(OK, dm.StartUseDNavi());
            return dm;
        }
    }

    [Collection("PlcSimulator")]
    public class PlcLoggingTests
    {
        [Fact]
        public void WriteRunReadStateListReadStopAndDelete()
        {
            DataManager dm = Plc.Connect(ProjectPLCSeriesNo.ePLCSeries_RCPU, "RCPU");
            Assert.Equal(Plc.OK, DataManager.CheckPLCType());

            // Write logging setting 1 to the card and register it.
            STLOGGINGPARAFILEDUM file = new STLOGGINGPARAFILEDUM { strFileName = "SETTING.CSV", lpbFileData = new byte[] { 1, 2, 3 }, lFileDataSize = 3 };
            Assert.Equal(Plc.OK, dm.SetDriveData(PLCDriveNo.eCARD_ROM_FLASH));
            Assert.Equal(Plc.OK, dm.DataLoggingOpen());
            Assert.Equal(Plc.OK, dm.DataLoggingWrite(0, 0, 1, new[] { file }));
            int progress = 0;
            // Progress is polled at most ten times, and it must reach 100 within those polls.
            for (int i = 0; i < 10 && progress < 100; i++)
            {
                Assert.Equal(Plc.OK, dm.DataLoggingGetProgress(ref progress));
            }
            Assert.Equal(100, progress);
            ushort sts = 0;
            int[] errors = null;
            // sts and errors are passed by ref and filled by each call; only the return codes are
            // checked, not their contents.
            Assert.Equal(Plc.OK, dm.DataLoggingGetWriteResult(ref sts, ref errors));
            Assert.Equal(Plc.OK, dm.DataLoggingRegist(1, ref sts, ref errors));
            Assert.Equal(Plc.OK, dm.DataLoggingRun(1));

            // Its state as the status view reads it.
            STWORKDEVICE_NO85 running = new STWORKDEVICE_NO85();
            Assert.Equal(Plc.OK, dm.WorkDevice085Read("RCPU", ref running));
            DZClientlibCommunicationData view = new DZClientlibCommunicationData();
            // The raw work-device block is converted as the status view converts it; the drive and
            // the first setting name must come out as the card and LOG01.
            DataManager.CnvrtBinToDZClientlibCommunicationData2(running, ref view);
            Assert.Equal(PLCDriveNo.eCARD_ROM_FLASH, view.DriveNo);
            Assert.Equal("LOG01", view.loggingSettingFilename[0]);

            // The card's files: list and read one.
            string logFile = Path.Combine(PlcSimulator.RootDirectory, "drive2", "LOGGING", "LOG01", "00000001.CSV");
            // File.WriteAllText creates no folders, so this relies on drive2/LOGGING/LOG01 already
            // existing after register and run.
            File.WriteAllText(logFile, "a,b\n1,2\n");
            STFILELIST_LLUTIL[] list = null;
            // count goes in as 100 and is passed by ref along with the list.
            int count = 100;
            Assert.Equal(Plc.OK, DataManager.GetAllFileListForLFN("LOGGING/LOG01", ref list, ref count));
            Assert.Contains(list, f => f.szLongFileName == "00000001.CSV");
            // Read prepares the file, GetSize gives its length, and the buffer is sized from that
            // before GetData fills it from offset 0.
            Assert.Equal(Plc.OK, dm.DataLoggingRead("LOGGING/LOG01/00000001.CSV"));
            int size = 0, offset = 0;
            Assert.Equal(Plc.OK, dm.DataLoggingGetSize(ref size));
            byte[] data = new byte[size];
            Assert.Equal(Plc.OK, dm.DataLoggingGetData(ref offset, ref size, ref data));
            Assert.Equal("a,b\n1,2\n", System.Text.Encoding.ASCII.GetString(data));

            // Stop, free and delete.
            Assert.Equal(Plc.OK, dm.DataLoggingStop(1));
            STWORKDEVICE_NO85 stopped = new STWORKDEVICE_NO85();
            dm.WorkDevice085Read("RCPU", ref stopped);
            // Stopping must change the first entry's logging status between the reads before and
            // after.
            Assert.NotEqual(running.acIndividualData[0].wLoggingStatus, stopped.acIndividualData[0].wLoggingStatus);
            Assert.Equal(Plc.OK, dm.DataLoggingFree(0, 1, ref sts, ref errors));
            Assert.Equal(Plc.OK, dm.DataLoggingDeletion(0, 0, 1, new STLOGGINGPARAFILEDUM[0], ref sts, ref errors));
            Assert.Equal(Plc.OK, dm.DataLoggingClose());
            // After deletion, the setting's folder must be gone from the card.
            Assert.False(Directory.Exists(Path.Combine(PlcSimulator.RootDirectory, "drive2", "LOGGING", "LOG01")));
        }
    }
}
