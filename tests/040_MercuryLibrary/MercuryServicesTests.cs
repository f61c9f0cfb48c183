using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Mercury.Library;
using Xunit;

namespace eldefen.Tests
{
    // Shares the Mercury.Library URL settings and the system proxy: never run beside the other 040 tests.
    [Collection("Mercury.Library")]
    public class MercuryServicesTests
    {
        [Fact]
        public void LogIn_GoodPasswordGivesTheUser_WrongPasswordIsRefused()
        {
            using (new MercuryStandIn())
            {
                var ws = WebServices._MercuryDesktopSvc_Mercury();
                var ok = ws.GetUser("appraiser1", "Secret#1");
                Assert.True(ok.Successful);
                MercUser user = ok.User;
                Assert.Equal("appraiser1", user.UserName);
                Assert.Equal("Ann Appraiser", user.FullName);
                Assert.Equal(100200m, user.CustomerNumber);
                Assert.Equal(42, user.EntityID);
                Assert.True(user.Authenticated);

                var bad = ws.GetUser("appraiser1", "secret#1");
                Assert.False(bad.Successful);
                Assert.Null(bad.User);
                Assert.Contains("Invalid", bad.ErrorMessage);
            }
        }

        [Fact]
        public void OrderCountsAndOrdersOfTheUser()
        {
            using (new MercuryStandIn())
            {
                var ws = WebServices._MercuryDesktopSvc_Mercury();
                var counts = ws.GetOrderCountsAndDefaults("appraiser1", "Secret#1");
                Assert.True(counts.Successful);
                var byStatus = counts.OrderCounts.Rows.Cast<DataRow>().ToDictionary(r => (string)r["Status"], r => (int)r["OrderCount"]);
                Assert.Equal(2, byStatus["Accepted"]);
                Assert.Equal(1, byStatus["New"]);
                Assert.Equal(1, byStatus["Completed"]);

                var orders = ws.GetOrders("appraiser1", "Secret#1", "2026-11-01", "2026-11-30");
                Assert.True(orders.Successful);
                Assert.Equal(2, orders.TotalRecords);
                Assert.Equal(new[] { 5001, 5002 }, orders.Orders.Rows.Cast<DataRow>().Select(r => (int)r["productItemId"]).ToArray());

                var paged = ws.GetOrders("appraiser1", "Secret#1", "2026-01-01", "2026-12-31", 0, 2, 2, 0, "", 0, 1);
                Assert.Equal(4, paged.TotalRecords);
                Assert.Equal(new[] { 5002, 5003 }, paged.Orders.Rows.Cast<DataRow>().Select(r => (int)r["productItemId"]).ToArray());

                Assert.False(ws.GetOrders("appraiser1", "wrong", "2026-01-01", "2026-12-31").Successful);
            }
        }

        [Fact]
        public void AvailablePluginsAndAPluginPackage()
        {
            using (new MercuryStandIn())
            {
                var ws = WebServices._MercuryDesktopSvc_DeliveryPlugins();
                var available = ws.GetAvailablePlugins("appraiser1", "Secret#1");
                Assert.True(available.Successful);
                Assert.Equal(new[] { "SMTP" }, XElement.Parse(available.Xml).Elements("plugin").Select(p => (string)p.Attribute("code")).ToArray());
                Assert.Equal(2, XElement.Parse(ws.GetAvailablePluginsVersioned("appraiser1", "Secret#1", 2).Xml).Elements("plugin").Count());

                var package = ws.GetPluginPackage("appraiser1", "Secret#1", "SMTP_Package");
                Assert.True(package.Successful);
                byte[] zip = new WebClient().DownloadData(package.Url);
                using (var archive = new ZipArchive(new MemoryStream(zip)))
                using (var reader = new StreamReader(archive.GetEntry("plugin.xml").Open()))
                    Assert.Equal("SMTP", (string)XElement.Parse(reader.ReadToEnd()).Attribute("code"));

                Assert.False(ws.GetPluginPackage("appraiser1", "Secret#1", "NoSuchPackage").Successful);
            }
        }

        [Fact]
        public void LegacyReviewScriptReportsTheMissingFields()
        {
            using (new MercuryStandIn())
            {
                var ws = WebServices._LegacyReviewScriptSvc_LegacyReviewScripts();
                string report = "<REPORT><FIELD name='SUBJECT_ADDRESS'>12 Oak St</FIELD><FIELD name='BORROWER'></FIELD></REPORT>";
                var result = ws.RunLegacyReviewScript("appraiser1", "Secret#1", 5001, "1004", report, "<CLIENT/>", "<ORDER/>");
                Assert.True(result.Successful);
                Assert.False(result.Passed);
                var messages = XElement.Parse(result.ReviewResultsXml).Elements("Result").Select(e => e.Value).ToArray();
                Assert.Equal(new[] { "Borrower name is missing.", "Appraised value is missing." }, messages);

                string full = "<REPORT><FIELD name='SUBJECT_ADDRESS'>12 Oak St</FIELD><FIELD name='BORROWER'>J. Doe</FIELD><FIELD name='APPRAISED_VALUE'>250000</FIELD></REPORT>";
                Assert.True(ws.RunLegacyReviewScript("appraiser1", "Secret#1", 5001, "1004", full, "", "").Passed);
                Assert.False(ws.RunLegacyReviewScript("appraiser1", "Secret#1", 5001, "9999", full, "", "").Successful);
            }
        }

        [Fact]
        public void UploadsTheProductLog()
        {
            using (var standIn = new MercuryStandIn())
            {
                string log = Path.Combine(standIn.DataDir, "client.log");
                eldefen.Common.Library.Logging.LogFilePath = log;
                ProductLogger.ErrorLog(new IOException("disk full"), ProductLogger.Context.DeliveryPluginRemoveTempDirectory);
                string[] lines = File.ReadAllLines(log);
                Assert.Contains(lines, l => l.Contains("disk full") && l.Contains("31332") && l.Contains("Mercury"));

                long stored = new Mercury.Library.eLogSvc.Logging().UploadeLogs(lines);
                Assert.Equal(lines.Length, stored);
                Assert.Equal(lines, File.ReadAllLines(Path.Combine(standIn.DataDir, "elog.txt")));
            }
        }
    }
}
