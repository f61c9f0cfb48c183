/*
 * Posts a delivery through HttpDelivery to a local upload server and checks what arrived on disk.
 * Each test instance starts its own server in the constructor, and Dispose stops it and removes
 * its temporary folder. Form parameters, named files and a SOAPAction field must all appear in the
 * upload folder, and progress events must report written bytes. A second post with no files must
 * fail because the response lacks an acknowledgment.
 */
extern alias corelib;
using System;
using System.IO;
using corelib::eldefen.Mercury.DeliveryPlugin.CoreLibrary;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Xunit;

namespace eldefen.Tests
{
    public class HttpDeliveryTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "http043_" + Guid.NewGuid().ToString("N"));
        readonly UploadServer.Server m_server;

        public HttpDeliveryTests()
        {
            // Port 0 lets the system choose a free port, and uploads are written under m_dir/out.
            m_server = new UploadServer.Server(0, Path.Combine(m_dir, "out"));
            m_server.Start();
        }

        public void Dispose()
        {
            m_server.Dispose();
            // Deleting the folder can throw IOException while files are still held open. It is
            // swallowed so that cleanup never fails a test.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void Deliver_PostsTheFormAndItsFilesAndNeedsTheAcknowledgment()
        {
            string xml = Path.Combine(m_dir, "MISMORpt.xml");
            File.WriteAllText(xml, "<VALUATION_RESPONSE>12 Elm Street</VALUATION_RESPONSE>");
            AvailablePlugin plugin = AvailablePluginConfiguration.LoadXml(
                "<AvailablePluginConfiguration><AvailablePlugins><AvailablePlugin Code=\"HTTP\" Name=\"Lender portal\" PackageName=\"Portal\" Type=\"Destination\"/>" +
                "</AvailablePlugins></AvailablePluginConfiguration>").Plugins[0];
            var delivery = new HttpDelivery(plugin, xml, new DeliveryInitiateReturn { GUID = "g-1" }) { Url = m_server.Url + "upload" };
            delivery.Parameters["ORDERID"] = "77";
            delivery.Files["XMLRESPONSE"] = xml;
            // the last part: a file that ends with a line break keeps it
            string notes = Path.Combine(m_dir, "NOTES.txt");
            File.WriteAllText(notes, "Inspected 3 May\r\n");
            delivery.Files["NOTES"] = notes;
            long progress = 0;
            // Sums BytesWritten over every progress event, so any bytes written make the total
            // positive.
            delivery.HttpPostProgress += (s, e) => progress += e.BytesWritten;

            delivery.Deliver();

            // The first upload this server receives goes into folder "1". Each file part is saved
            // under its form name, and the remaining fields go into fields.txt.
            string upload = Path.Combine(m_dir, "out", "1");
            Assert.Equal("<VALUATION_RESPONSE>12 Elm Street</VALUATION_RESPONSE>", File.ReadAllText(Path.Combine(upload, "XMLRESPONSE")));
            // The text is compared exactly, so a trailing CRLF lost in transport would fail the
            // test.
            Assert.Equal("Inspected 3 May\r\n", File.ReadAllText(Path.Combine(upload, "NOTES")));
            Assert.Contains("ORDERID=77", File.ReadAllText(Path.Combine(upload, "fields.txt")));
            Assert.Contains("SOAPAction=urn:UploadServices#DTUPLOADORDEREX.DLL", File.ReadAllText(Path.Combine(upload, "fields.txt")));
            Assert.True(progress > 0);

            // Without a file the server answers no acknowledgment, and the delivery fails.
            var empty = new HttpDelivery(plugin, xml, new DeliveryInitiateReturn { GUID = "g-2" }) { Url = m_server.Url + "upload" };
            empty.Parameters["ORDERID"] = "78";
            // The exception is an ApplicationException whose message names the missing
            // ACKNOWLEDGMENT tag.
            Assert.Contains("ACKNOWLEDGMENT tag was missing", Assert.Throws<ApplicationException>(() => empty.Deliver()).Message);
        }
    }
}
