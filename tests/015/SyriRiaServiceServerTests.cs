/*
 * Tests the SyriRiaServiceServer HttpServer: how it picks and registers its port, what it serves,
 * and how the standalone server program stops when its terminal hangs up. SetTestPort writes a
 * random port and host URL through RegistryManager, which the server reads when it starts. Get
 * sends a request with no proxy and 5-second timeouts, and returns status, content type and body,
 * also for error statuses. The constructor runs before every test and points the output cache path
 * into the shared test folder; the IxleRio collection keeps these tests from running in parallel
 * with the other classes that use that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using IxleRio.Module.Common;
using IxleRio.Module.Registry;
using SyriRiaServiceServer.ServiceServer;
using Tests.P007;
using Xunit;

namespace Tests.P015
{
    [Collection("IxleRio")]
    public class SyriRiaServiceServerTests
    {
        public SyriRiaServiceServerTests()
        {
            CommonConstants.OutputCashFilePath = Path.Combine(IxleRioTestFolder.Root, "cash");
        }

        // A test port in the server's own range; the server reads it from its registry setting.
        private static int SetTestPort()
        {
            // Random.Next excludes its upper bound, so the port lies between 56000 and 63999.
            int port = new Random().Next(56000, 64000);
            RegistryManager.SetServerHost("http://127.0.0.1:" + port + "/");
            RegistryManager.SetServerPort(port);
            return port;
        }

        private static bool Listening(int port)
        {
            // The connect succeeds only if something is accepting on the port.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        private static (int Status, string Type, string Body) Get(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Proxy = null;
            request.Timeout = request.ReadWriteTimeout = 5000;
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return ((int)response.StatusCode, response.ContentType, reader.ReadToEnd());
        }

        [Fact]
        public void StartsOnTheRegisteredPortOrTheNextFreeOneAndRegistersIt()
        {
            int port = SetTestPort();
            // Occupies the registered port, so the server must move to port + 1 and write that
            // port back to the registry.
            var busy = new TcpListener(IPAddress.Loopback, port);
            busy.Start();
            var server = new HttpServer();
            try
            {
                server.Start();

                Assert.Equal(port + 1, server.ServerPort);
                Assert.Equal(port + 1, RegistryManager.GetServerPort());
                // The registered host URI reaches the running server.
                Assert.Equal(200, Get(RegistryManager.GetServerHostUri()).Status);
            }
            finally
            {
                server.Stop();
                busy.Stop();
            }
        }

        [Fact]
        public void ServesTheEmptyPageBuiltInResourcesDocumentPagesAndNotFound()
        {
            IxleRioContentTests.AddDocument("SRV1", "A", (int)CommonConst.EnumLanguageId.Japanese, "ja",
                "text/page1.html", "text/html", "<html><head><title>P1</title></head><body>Seite1</body></html>");
            int port = SetTestPort();
            var server = new HttpServer();
            server.Start();
            try
            {
                string uri = "http://127.0.0.1:" + port + "/";
                // The root URL returns an empty HTML page.
                Assert.Equal((200, "text/html", ""), Get(uri));
                string css = Encoding.UTF8.GetString(InstanceCommonModule.DocumentManager.GetContents("emanual.css"));
                // The stylesheet is served from DocumentManager's built-in contents, byte for
                // byte, as read back in UTF-8.
                Assert.Equal((200, "text/css", css), Get(uri + "emanual.css"));
                // A page of a document is reached under the "SRV1_A" folder built from the two
                // names passed to AddDocument.
                var page = Get(uri + "SRV1_A/text/page1.html");
                Assert.Equal((200, "text/html"), (page.Status, page.Type));
                Assert.Contains("Seite1", page.Body);
                Assert.Equal(404, Get(uri + "SRV1_A/text/none.html").Status);
                // A folder URL maps to no file; its response is still closed.
                Assert.Equal(200, Get(uri + "NODOC/").Status);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ServesADocumentPageWhoseFolderIsInLowerCase()
        {
            IxleRioContentTests.AddDocument("SRV2", "A", (int)CommonConst.EnumLanguageId.Japanese, "ja",
                "text/page1.html", "text/html", "<html><body>Seite2</body></html>");
            int port = SetTestPort();
            var server = new HttpServer();
            server.Start();
            try
            {
                // The lower-case folder "srv2_a" still finds the document added as SRV2 and A, so
                // folder names match regardless of case.
                Assert.Contains("Seite2", Get("http://127.0.0.1:" + port + "/srv2_a/text/page1.html").Body);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void ClosingTheConsoleStopsTheServer()
        {
            int port = SetTestPort();
            // Mono keeps registry writes in memory for a while; the server process reads the stored ones.
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(CommonConstants.WebServerRegistry, true))
                key.Flush();
            // Starts this process's own executable with the server assembly's path as its
            // argument; together with the Mono note above, this runs the server as a separate
            // program.
            string program = Assembly.Load("SyriRiaServiceServer").Location;
            var start = new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, "\"" + program + "\"")
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process server = Process.Start(start))
            {
                string uri = "http://127.0.0.1:" + port + "/";
                // Polls up to 50 times, 200 ms apart (10 seconds in all), until the server accepts
                // connections.
                for (int i = 0; i < 50 && !Listening(port); i++)
                    System.Threading.Thread.Sleep(200);
                Assert.Equal(200, Get(uri).Status);

                // The console closing reaches a program outside Windows as the terminal hanging up.
                Process.Start("kill", "-HUP " + server.Id).WaitForExit();

                // The server must end within 10 seconds with exit code 0 and must no longer hold
                // its port.
                Assert.True(server.WaitForExit(10000));
                Assert.Equal(0, server.ExitCode);
                Assert.False(Listening(port));
            }
        }
    }
}
