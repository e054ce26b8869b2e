/*
 * Runs the download and news code against local files. A loopback TcpListener is made the default
 * web proxy, and each proxied GET is answered from site/<host><path> in the test folder, or with
 * 404 when that file is missing. The constructor builds the local index, moves the download folder
 * into the test folder by reflection, turns secure download off and starts the accept loop;
 * Dispose restores the proxy and the secure-download flag. Tests publish list XML and documents
 * with Publish, then drive SimpleFaSiteXmlDonwloader, DownloadListManager, ViewerWebClient and
 * DiffNewsController, and check the download folder and the news table.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IxleRio.Module.Common;
using IxleRio.Module.Db;
using IxleRio.Module.Download;
using IxleRio.Module.News;
using IxleRio.Module.Web;
using IxleRio.Module.XML.XMLStruct;
using Xunit;

namespace Tests.P007
{
    /// <summary>
    /// The vendor sites are files under site/&lt;host&gt;/&lt;path&gt; of the test folder, served by a small HTTP proxy on
    /// 127.0.0.1 that WebClient is pointed at (as http_proxy does for a run); lists go over http, the user's setting.
    /// </summary>
    [Collection("IxleRio")]
    public class IxleRioNetworkTests : IDisposable
    {
        /// <summary>
        /// Six list paths, each published as en.xml, which matches the download count of 6 expected
        /// for English.
        /// </summary>
        private static readonly string[] s_englishLists = { "list/v121/catalog", "list/v121", "list/v121/techdata", "list_empf/v121/catalog", "list_empf/v121", "list_empf/v121/techdata" };
        private readonly string _site;
        /// <summary>
        /// Port 0 lets the operating system pick a free port; the constructor reads the real port
        /// from LocalEndpoint after Start.
        /// </summary>
        private readonly TcpListener _proxy = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Captured at construction so that Dispose can put back the process-wide default proxy.
        /// </summary>
        private readonly IWebProxy _savedProxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// The user's secure-download flag from before the constructor cleared it; Dispose saves it
        /// back.
        /// </summary>
        private readonly bool _savedSecure;

        public IxleRioNetworkTests()
        {
            IxleRioTestFolder.CreateLocalIndex();
            _site = Path.Combine(IxleRioTestFolder.Root, "site");
            // The download folder lies under CommonApplicationData (/usr/share here): into the test folder with it.
            typeof(CommonConst).GetField(nameof(CommonConst.cnsFolderDownload)).SetValue(null, Path.Combine(IxleRioTestFolder.Root, "download"));
            // Read before SetSecureDownload changes the stored setting, so the original value
            // survives for Dispose.
            _savedSecure = InstanceCommonModule.ViewerSettingEditor.LoadSetting("", false).DownloadSetting.ProtocolSecure.IsSecure;
            SetSecureDownload(false);
            _proxy.Start();
            // A background thread, so an accept that is still blocked does not keep the test
            // process alive.
            new Thread(Serve) { IsBackground = true }.Start();
            // Follows Start because LocalEndpoint only holds the assigned port once the listener
            // is bound.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_proxy.LocalEndpoint).Port);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _savedProxy;
            // Stopping the listener makes the blocked AcceptTcpClient in Serve throw, which ends
            // that loop.
            _proxy.Stop();
            SetSecureDownload(_savedSecure);
        }

        /// <summary>
        /// Changes one flag on a clone of the current setting and saves the whole clone, so all
        /// other settings stay as they were.
        /// </summary>
        private static void SetSecureDownload(bool isSecure)
        {
            ViewerSetting setting = InstanceCommonModule.ViewerSettingEditor.CloneViewerSetting();
            setting.DownloadSetting.ProtocolSecure.IsSecure = isSecure;
            InstanceCommonModule.ViewerSettingEditor.SaveSetting(setting);
        }

        /// <summary>
        /// One thread per connection, so a kept-alive connection does not hold up new ones.
        /// </summary>
        private void Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _proxy.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // Reached once Dispose stops the listener.
                    return;
                }
                new Thread(() => Answer(client)) { IsBackground = true }.Start();
            }
        }

        // Answers the requests of one kept-alive connection until the client closes it.
        private void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string line;
                // An empty line or the end of the stream (null) ends the loop and closes the
                // connection.
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    // A request to a proxy carries the absolute URI, so "GET <absolute url>
                    // HTTP/1.1" splits into method, full URL and version.
                    string[] request = line.Split(' ');
                    // Skips the remaining headers up to the blank line; no request body is read.
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    // Only GET is served; any other method gets an empty body and therefore a 404.
                    Uri uri = request[0] == "GET" ? new Uri(request[1]) : null;
                    // Host and path map to a file; for example, host h with path /fa/x.xml becomes
                    // site/h/fa/x.xml.
                    string file = uri == null ? null : Path.Combine(_site, uri.Host + uri.AbsolutePath);
                    byte[] body = file != null && File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                    // The status depends on body length, so an existing but empty file is also
                    // answered with 404; Content-Length lets the client reuse the connection.
                    byte[] head = Encoding.ASCII.GetBytes((body.Length > 0 ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found")
                        + "\r\nContent-Length: " + body.Length + "\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }

        /// <summary>
        /// hostPath is relative to the site folder and starts with the host, the same layout that
        /// Answer looks up.
        /// </summary>
        private void Publish(string hostPath, string text)
        {
            string path = Path.Combine(_site, hostPath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// Every manual built here points at the same document file, sh080001.ema, whatever its
        /// name; more goes inside the element, for example an isDiscontinued mark.
        /// </summary>
        private static string ManualElement(string name, string revision, string more = "")
        {
            return "<manual lang=\"en\" name=\"" + name + "\" ver=\"" + revision + "\" url=\"http://www.fa-vendor.example/dl/sh080001.ema\">"
                + "<model>" + name + "</model><title>Manual A</title><issueDate>2026/11</issueDate>" + more + "</manual>";
        }

        /// <summary>Publishes the English lists with one manual in the given revision, then the further manuals given.</summary>
        private void PublishEnglishLists(string revision, string moreManuals = "")
        {
            // All six lists get identical content: SH-080001 in the given revision, followed by
            // moreManuals.
            string list = "<download update=\"2026/12/01\">" + ManualElement("SH-080001", revision) + moreManuals + "</download>";
            foreach (string listPath in s_englishLists)
            {
                Publish("www.fa-vendor.example/fa/" + listPath + "/en.xml", list);
            }
        }

        [Fact]
        public void DownloadListAndDocumentAreFetched_MissingListIsReported()
        {
            PublishEnglishLists("B");
            Publish("www.fa-vendor.example/dl/sh080001.ema", "document B");

            var downloader = new SimpleFaSiteXmlDonwloader();
            downloader.SetDownloadList(CommonConst.EnumLanguageId.English);
            // SetDownloadList only selects the six English list files; nothing is fetched until
            // ExcecDownload.
            Assert.Equal(6, downloader.GetDownloadCount());
            downloader.ExcecDownload();

            var manager = new DownloadListManager();
            // The downloaded English list is read back from the download folder and holds the
            // single manual, which is not yet registered.
            Assert.True(manager.SetDownloadList(Path.Combine(CommonConst.cnsFolderDownload, "manual_sydalix_en.xml")));
            Manual manual = Assert.Single(manager.Manuals);
            Assert.Equal(CommonConst.EnumRegistrationState.unregistered, manual.State);

            var queue = new DownloadDocumentQueue { Document = manual, Url = manual.Url, FilePath = Path.Combine(CommonConst.cnsFolderDownload, "temp", "sh080001.ema") };
            Directory.CreateDirectory(Path.GetDirectoryName(queue.FilePath));
            // The document goes through ViewerWebClient, and therefore through the same proxy as
            // the lists.
            using (var client = new ViewerWebClient())
            {
                client.DownloadFile(queue.Url, queue.FilePath);
            }
            Assert.Equal("document B", File.ReadAllText(queue.FilePath));

            // No Korean lists on the site.
            var korean = new SimpleFaSiteXmlDonwloader();
            // No Korean files are published, so the proxy answers 404; the download fails on
            // catalog_sydalix_ko.xml with the WebException wrapped inside.
            korean.SetDownloadList(CommonConst.EnumLanguageId.Korea);
            Exception failed = Assert.ThrowsAny<Exception>(() => korean.ExcecDownload());
            Assert.Equal("お知らせ情報用XMLのダウンロードで例外が発生:" + Path.Combine(CommonConst.cnsFolderDownload, "catalog_sydalix_ko.xml"), failed.Message);
            Assert.IsType<WebException>(failed.InnerException);
        }

        [Fact]
        public void InstallerStateIsThatOfTheLoadedVersionList()
        {
            string verlist = Path.Combine(IxleRioTestFolder.Root, "eManualViewerVerlist-new.xml");
            // The setup file name carries a fresh GUID, so no file of that name can exist from an
            // earlier run.
            File.WriteAllText(verlist, "<ver-list><software-version>2.08A</software-version><file-path>update/setup208A-" + Guid.NewGuid().ToString("N") + ".zip</file-path><file-size>3</file-size></ver-list>");

            Assert.Equal(CommonConst.EnumInstallerDeployState.notDownloaded, new DownloadListManager().LoadSoftwareVersionXml(verlist).State);
        }

        [Fact]
        public void ChangedListsBecomeNews_DiscontinuedMarkIsRead_NewInstallerVersionIsReportedOnce()
        {
            var controller = new DiffNewsController();
            // Yesterday's lists, then today's: the manual is in revision C, SH-080002 is marked discontinued
            // (SH-080003 marked 0 is not) and installer 2.07A is out.
            PublishEnglishLists("B", ManualElement("SH-080002", "A") + ManualElement("SH-080003", "A"));
            var downloader = new SimpleFaSiteXmlDonwloader();
            // The first download goes to the controller's old-list folder and the later ones to
            // its new-list folder, which gives the controller two sets of lists to compare.
            downloader.SetDownloadList(CommonConst.EnumLanguageId.English, controller.OldDownloadXmlFolderPath);
            downloader.ExcecDownload();
            PublishEnglishLists("C", ManualElement("SH-080002", "A", "<isDiscontinued>1</isDiscontinued>") + ManualElement("SH-080003", "A", "<isDiscontinued>0</isDiscontinued>"));
            Publish("www.fa-vendor.example/dl/fa/software/update/eManualViewerVerlist.xml",
                "<ver-list><software-version>2.07A</software-version><file-path>update/setup207A.zip</file-path><file-size>3</file-size></ver-list>");
            // The same download and comparison run twice. The installer version must come back
            // only on the first run, and no second news row may be added for it.
            for (int run = 0; run < 2; run++)
            {
                downloader = new SimpleFaSiteXmlDonwloader();
                downloader.SetDownloadList(CommonConst.EnumLanguageId.English, controller.NewDownloadXmlFolderPath);
                downloader.SetSoftwearList(controller.NewDownloadXmlFolderPath);
                downloader.SetSoftwearList();
                downloader.ExcecDownload();
                controller.DiffStart();
                // Reported the first time only.
                Assert.Equal(run == 0 ? "2.07A" : "", controller.InstVersionResult);
            }

            // Read after both runs. SH-080001 shows up as an update in revision C, and SH-080002
            // as discontinued. SH-080003, marked 0, gets no row.
            var news = new DbNewsManager().SelectAllEntityList();
            Assert.Single(news, entry => entry.InstallerVersion == "2.07A");
            Assert.Contains(news, entry => entry.DocumentNumber == "SH-080001" && entry.DocumentVersion == "C" && entry.NewsClass == (int)CommonConst.EnumNewsType.UpdateDocument);
            Assert.Contains(news, entry => entry.DocumentNumber == "SH-080002" && entry.DocumentVersion == "A" && entry.NewsClass == (int)CommonConst.EnumNewsType.DiscontinuedDocument);
            Assert.DoesNotContain(news, entry => entry.DocumentNumber == "SH-080003");
            Assert.Empty(Directory.GetFiles(controller.NewDownloadXmlFolderPath));
        }
    }
}
