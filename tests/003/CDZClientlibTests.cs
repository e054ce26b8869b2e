using System;
using System.IO;
using System.Text;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib;
using GalleRex.Elvivia.RALNODEX_LLUTL.DZClientlib.DZStruct;
using Xunit;

namespace Tests.P003
{
    /// <summary>
    /// This collection is shared with the other simulator tests, because each one replaces the
    /// static root directory.
    /// </summary>
    [Collection("PlcSimulator")]
    public class CDZClientlibTests
    {
        private const uint OK = CDZClientlibErr.DZCLILIB_SUCCESS;

        private static CDZClientlib Connect(string projectSeries)
        {
            string root = Path.Combine(Path.GetTempPath(), "plcsim-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            File.WriteAllText(Path.Combine(root, "plc.ini"), "Series=QCPU\nType=Q-TEST\nHost=127.0.0.1\nPort=5570\nCatalog=Q-TEST:QCPU\n");
            PlcSimulator.RootDirectory = root;
            CDZClientlib dz = new CDZClientlib();
            // The route is the UTF-16 bytes of "host:port", matching Host and Port in plc.ini.
            byte[] route = Encoding.Unicode.GetBytes("127.0.0.1:5570");
            Assert.Equal(OK, dz.Initialize(IntPtr.Zero, 932, "test"));
            Assert.Equal(OK, dz.SetConnectionDataReg(ref route));
            Assert.Equal(OK, dz.CreatePLCSeriesSettingProject(projectSeries, "Q-TEST"));
            return dz;
        }

        [Fact]
        public void LegacyClient_ConnectsRunsAndTriggersLogging()
        {
            CDZClientlib dz = Connect("QCPU");
            Assert.Equal(OK, dz.CheckPLCType());
            // A one-byte setting file, written into logging slot 1 below.
            STLOGGINGPARAFILEDUM file = new STLOGGINGPARAFILEDUM { strFileName = "SET.CSV", lpbFileData = new byte[1], lFileDataSize = 1 };
            int progress = 0;
            ushort sts = 0;
            int[] errors = null;
            Assert.Equal(OK, dz.DataLoggingOpen());
            // The call order is open, write, progress, register, run, trigger on.
            Assert.Equal(OK, dz.DataLoggingWrite(0, 0, 1, new[] { file }));
            Assert.Equal(OK, dz.DataLoggingGetProgress(ref progress));
            Assert.Equal(OK, dz.DataLoggingRegist(1, ref sts, ref errors));
            Assert.Equal(OK, dz.DataLoggingRun(1));
            Assert.Equal(OK, dz.DataLoggingTriggerOn(1));
            STWORKDEVICE_NO65 no65 = new STWORKDEVICE_NO65();
            Assert.Equal(OK, dz.WorkDevice065Read(ref no65));
            // Slot 1 is index 0 of acIndividualData.
            Assert.Equal((ushort)PlcLoggingState.Triggered, no65.acIndividualData[0].wLoggingStatus);

            EDeviceName dev = new EDeviceName();
            string text = "";
            Assert.Equal(OK, dz.ConvertToEDevCodeFromString("U3\\G70000", dev));
            Assert.Equal(OK, dz.ConvertToStringFromEDevCode(dev, ref text));
            Assert.Equal("U3\\G70000", text);
            Assert.Equal(OK, dz.Terminate());

            // A second Connect builds a new root; its catalog pairs Q-TEST only with QCPU, so the
            // LCPU project is refused as an unsupported CPU.
            Assert.Equal(CDZClientlibErr.DNaviZERO_NO_SUPPORT_CPU, Connect("LCPU").CheckPLCType());
        }
    }
}
