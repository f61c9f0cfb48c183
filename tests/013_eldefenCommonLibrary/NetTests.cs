/*
 * Tests the INet transfer helpers, AlertChecker, SnapShotChecker and the redundancy-file online
 * check against a fresh local NetServer for each test. Each test instance also gets its own
 * temporary directory, used both as a download target and as the user-settings store. Dispose
 * stops the server and removes the directory, ignoring an IOException if files are still held.
 * Settings builds a SettingsManager whose user settings live in that directory, with one URL value
 * under the given node. That URL points a checker either at the local server or at a closed port.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using eldefen.Common.Library;
using Xunit;

namespace eldefen.Tests
{
    public class NetTests : IDisposable
    {
        private readonly NetServer m_server = new NetServer();
        /// <summary>
        /// The GUID in "N" format gives 32 hex digits without hyphens, so concurrent runs never
        /// share a directory.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "net013_" + Guid.NewGuid().ToString("N"));

        public NetTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            m_server.Dispose();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private SettingsManager Settings(string node, string url)
        {
            var settingsManager = new SettingsManager(ProductInfo.Applications.DaVinci, new Hashtable());
            settingsManager.UserSettings = new UserSettings("TEST", m_dir);
            settingsManager.UserSettings.SetValue(node, "URL", url);
            return settingsManager;
        }

        [Fact]
        public void GetURLAsFile_DownloadsThePageAndReportsProgress()
        {
            // 5000 bytes cycling through 0..250, so the content is not uniform and a misplaced
            // chunk would show. Requiring at least five progress events means the download must be
            // reported in several steps.
            byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)(i % 251)).ToArray();
            m_server.Pages["/files/data.bin"] = content;
            var inet = new INet();
            var progress = new List<TransferEventArgs>();
            inet.TransferProgress += (s, e) => progress.Add(e);
            string target = Path.Combine(m_dir, "data.bin");

            Assert.True(inet.GetURLAsFile(m_server.BaseUrl + "files/data.bin", target));

            Assert.Equal(content, File.ReadAllBytes(target));
            Assert.True(progress.Count >= 5);
            // The final event must be marked Finished, with all 5000 bytes counted and 100 percent
            // reached to 3 decimal places.
            Assert.True(progress.Last().Finished);
            Assert.Equal(5000, progress.Last().BytesTransfered);
            Assert.Equal(100.0, progress.Last().PercentDownloaded, 3);
        }

        [Fact]
        public void PostURLFromBuffer_SendsTheBytesToTheServer()
        {
            byte[] buffer = Encoding.UTF8.GetBytes("<order id=\"42\"/>");
            var inet = new INet();

            // Any path works here because the server answers every POST without a page lookup.
            inet.PostURLFromBuffer(m_server.BaseUrl + "post", buffer);

            Assert.Equal("POST", m_server.LastMethod);
            Assert.Equal(buffer, m_server.LastBody);
        }

        [Fact]
        public void FailedRequests_GiveFalseOrEmptyAndLeaveNoFile()
        {
            var inet = new INet();
            string target = Path.Combine(m_dir, "missing.bin");
            string buffer = "old";

            // A 404 must yield false and leave no partial file, and GetURLAsBuffer must reset the
            // ref string to empty instead of leaving "old". Port 1 on loopback refuses the
            // connection, and posting there must surface as a WebException rather than a false
            // result.
            Assert.False(inet.GetURLAsFile(m_server.BaseUrl + "nothing-here", target));
            Assert.False(File.Exists(target));
            inet.GetURLAsBuffer(m_server.BaseUrl + "nothing-here", ref buffer);
            Assert.Equal(string.Empty, buffer);
            Assert.Throws<WebException>(() => inet.PostURLFromBuffer("http://127.0.0.1:1/post", new byte[] { 1 }));
        }

        [Theory]
        [InlineData(-1, 1, true)]
        [InlineData(1, 2, false)]
        [InlineData(-3, -2, false)]
        public void AlertChecker_ReadsTheAlertPageFromItsUrlSetting(int startHours, int endHours, bool current)
        {
            DateTimeOffset now = DateTimeOffset.Now;
            // The alert page begins with two timestamps, each followed by <br>, then HTML whose
            // title is the subject. With -1 and 1 hours, now lies inside the window, so an alert
            // exists. The windows 1..2 and -3..-2 lie wholly in the future or the past, so no
            // alert exists.
            m_server.Page("/alerts/alert.htm", now.AddHours(startHours).ToString("yyyy-MM-ddTHH:mm:sszzz") + "<br>"
                + now.AddHours(endHours).ToString("yyyy-MM-ddTHH:mm:sszzz") + "<br><html><head><title>Scheduled maintenance</title></head></html>");

            var checker = new AlertChecker(Settings("ALERTS", m_server.BaseUrl + "alerts/alert.htm"));

            Assert.Equal(current, checker.AlertExists);
            Assert.Equal("Scheduled maintenance", checker.Subject);
            // Times are compared in local time with a one-second tolerance, because the timestamp
            // format drops fractional seconds.
            Assert.Equal(now.AddHours(startHours).LocalDateTime, checker.StartTime, TimeSpan.FromSeconds(1));
            Assert.Equal(now.AddHours(endHours).LocalDateTime, checker.EndTime, TimeSpan.FromSeconds(1));
            // The page's file time must match the Last-Modified header the server sent once
            // converted back to UTC.
            Assert.Equal(m_server.LastModified, checker.URLFileDateTime.ToUniversalTime());
        }

        [Fact]
        public void AlertChecker_PageWithoutTimeWindowOrServer_MeansNoAlert()
        {
            m_server.Page("/alerts/plain.htm", "<html><title>Nothing</title></html>");

            Assert.False(new AlertChecker(Settings("ALERTS", m_server.BaseUrl + "alerts/plain.htm")).AlertExists);
            // A closed port must also read as no alert rather than throw.
            Assert.False(new AlertChecker(Settings("ALERTS", "http://127.0.0.1:1/alerts/alert.htm")).AlertExists);
        }

        [Fact]
        public void SnapShotChecker_AsksForItsProductAndReadsTheWindow()
        {
            DateTimeOffset now = DateTimeOffset.Now;
            m_server.Page("/snapshot/snapshot.htm", now.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:sszzz") + "<br>"
                + now.AddDays(1).ToString("yyyy-MM-ddTHH:mm:sszzz") + "<br><html><body>What is new</body></html>");

            var checker = new SnapShotChecker(Settings("SNAPSHOT", m_server.BaseUrl + "snapshot/snapshot.htm"), new INet(), SnapshotProduct.WINTOTAL_V6);

            Assert.True(checker.SnapShotExists);
            // The checker appends "?product=" and the product name to the configured URL; the
            // server records that query, and URL exposes the full address used.
            Assert.Contains("?product=WINTOTAL_V6", m_server.Queries);
            Assert.Equal(m_server.BaseUrl + "snapshot/snapshot.htm?product=WINTOTAL_V6", checker.URL);
            Assert.Equal(now.AddDays(1).LocalDateTime, checker.EndTime, TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void IsOnline_TriesTheConnectionTestAddressOfTheRedundancyFile()
        {
            m_server.Page("/redundancy/alaredun.ini", "[MISC]");
            string ini = Path.Combine(m_dir, "alaredun.ini");
            // The HTTPConnectionTest key in [MISC] names the address IsOnline tries, and pointing
            // it at a served page makes the check succeed.
            File.WriteAllText(ini, "[MISC]\r\nHTTPConnectionTest=" + m_server.BaseUrl + "redundancy/alaredun.ini\r\n");
            var online = new INet { EldefenINI = ini };

            Assert.True(online.IsOnline());
            // WorkOffline gives the opposite of IsOnline in both halves of this test: false while
            // the server is reachable, true after switching to the closed port.
            Assert.False(online.WorkOffline(true));
            Assert.Equal(Service.RDREDUN.RD_SUCCESS, online.ValidateRedundancyFile());

            File.WriteAllText(ini, "[MISC]\r\nHTTPConnectionTest=http://127.0.0.1:1/redundancy/alaredun.ini\r\n");
            var offline = new INet { EldefenINI = ini };
            Assert.False(offline.IsOnline());
            Assert.True(offline.WorkOffline());

            // A file without a [MISC] section counts as listing no services, while a path that
            // does not exist gives the file-missing code instead.
            File.WriteAllText(ini, "[OTHER]\r\nKey=1\r\n");
            Assert.Equal(Service.RDREDUN.RD_SERVICESNONE, offline.ValidateRedundancyFile());
            Assert.Equal(Service.RDREDUN.RD_SERVICESFILEMISSING, offline.ValidateRedundancyFile(Path.Combine(m_dir, "none.ini")));
        }

        [Fact]
        public void IsIPAddress_AcceptsOnlyDottedIPv4()
        {
            var inet = new INet();

            // Each octet may go up to 255 and exactly four are needed, so hostnames are refused.
            // PingAddress on a hostname gives false, and a dotted address passes through
            // HostNameToIPAddress unchanged.
            Assert.True(inet.IsIPAddress("127.0.0.1"));
            Assert.True(inet.IsIPAddress("255.255.255.255"));
            Assert.False(inet.IsIPAddress("256.1.1.1"));
            Assert.False(inet.IsIPAddress("1.2.3"));
            Assert.False(inet.IsIPAddress("localhost"));
            Assert.False(inet.PingAddress("localhost"));
            Assert.Equal("127.0.0.1", inet.HostNameToIPAddress("127.0.0.1"));
        }
    }
}
