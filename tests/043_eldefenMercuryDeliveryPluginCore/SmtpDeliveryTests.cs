/*
 * Sends mail through SmtpDelivery to a local SMTP server that writes each received message to a
 * file under m_dir/out. The constructor starts the server, points APPDATA at the temporary folder
 * and writes the host list the delivery reads. Dispose restores APPDATA, stops the server and
 * removes the folder. Delivery builds one configured plug-in whose settings add a cc address and a
 * user with an encrypted password. The tests cover a normal send, empty recipients, a refusing
 * server, failover to a second host and an empty host list.
 */
extern alias corelib;
using System;
using System.IO;
using System.Linq;
using corelib::eldefen.Mercury.DeliveryPlugin.CoreLibrary;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Xunit;

namespace eldefen.Tests
{
    // Sets APPDATA for the process while it runs (the SMTP servers file lies under it).
    [Collection("APPDATA")]
    public class SmtpDeliveryTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "smtp043_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured when the instance is created, before the constructor changes APPDATA, so
        /// Dispose can put the process-wide value back.
        /// </summary>
        readonly string m_oldAppData = Environment.GetEnvironmentVariable("APPDATA");
        readonly SmtpServer.Server m_server;
        /// <summary>
        /// Used both as the GUID of the DeliveryInitiateReturn and as the key that encrypts the
        /// password in the plug-in settings, so the two uses stay equal.
        /// </summary>
        const string Guid1 = "5b0c6b8e-22d4-4f0e-9a61-0c3c1f1e7a10";

        public SmtpDeliveryTests()
        {
            m_server = new SmtpServer.Server(0, Path.Combine(m_dir, "out"));
            m_server.Start();
            Environment.SetEnvironmentVariable("APPDATA", m_dir);
            WriteHosts("<server host=\"127.0.0.1\" port=\"" + m_server.Port + "\"/>");
        }

        // The delivery reads %APPDATA%\Eldefen\Mercury\mercury.xml
        void WriteHosts(string strServers)
        {
            // Backslashes are turned into '/' so the same path also works where the directory
            // separator is '/'.
            string settings = Environment.ExpandEnvironmentVariables(@"%APPDATA%\Eldefen\Mercury").Replace('\\', '/');
            Directory.CreateDirectory(settings);
            // Each call overwrites the whole file, so a test can replace the host list the
            // constructor wrote.
            File.WriteAllText(Path.Combine(settings, "mercury.xml"), "<mercury><smtpServers>" + strServers + "</smtpServers></mercury>");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("APPDATA", m_oldAppData);
            m_server.Dispose();
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        SmtpDelivery Delivery(string strMailTo, string strAttachment)
        {
            AvailablePluginConfiguration plugins = AvailablePluginConfiguration.LoadXml(
                "<AvailablePluginConfiguration><AvailablePlugins><AvailablePlugin Code=\"MAIL\" Name=\"E-mail\" PackageName=\"MailPlugin\" Type=\"Destination\">" +
                "<Settings><mailTo cc=\"office@lender.test\" user=\"appraiser\" encPassword=\"" + EncryptionUtility.Encrypt(Guid1, "s3cret") + "\"/></Settings>" +
                "<ExternalDestination ExternalId=\"X42\"/></AvailablePlugin></AvailablePlugins></AvailablePluginConfiguration>");
            // The delivery's GUID is Guid1, the same value the password was encrypted with above.
            return new SmtpDelivery(plugins.Plugins[0], strAttachment, new DeliveryInitiateReturn { GUID = Guid1 })
            {
                MailTo = strMailTo,
                MailFrom = "appraiser@office.test",
                MailReplyTo = "appraiser@office.test",
                MailSubject = "Report 12 Elm Street",
                MailBody = "The report is attached.",
                MailAttachments = new System.Collections.Generic.List<string> { strAttachment }
            };
        }

        [Fact]
        public void Deliver_SendsTheMessageWithItsAttachmentToTheServer()
        {
            string xap = Path.Combine(m_dir, "report.xap");
            File.WriteAllText(xap, "XAP CONTENT");

            Delivery("client@lender.test;review@lender.test", xap).Deliver();

            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(m_dir, "out")).Single());
            Assert.Contains("X-Envelope-From: appraiser@office.test", mail);
            // The semicolon-separated MailTo becomes two envelope recipients, followed by the cc
            // address from the plug-in settings.
            Assert.Contains("X-Envelope-To: client@lender.test, review@lender.test, office@lender.test", mail);
            Assert.Contains("Subject: Report 12 Elm Street", mail);
            Assert.Contains("report.xap", mail);
            // The attachment is carried base64-encoded in the message, so the test searches for
            // its encoded form.
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("XAP CONTENT")), mail);
        }

        [Fact]
        public void Deliver_RefusesAnEmptyRecipientAndSendsNothing()
        {
            string xap = Path.Combine(m_dir, "report.xap");
            File.WriteAllText(xap, "XAP CONTENT");

            Assert.ThrowsAny<ArgumentException>(() => Delivery("", xap).Deliver());
            // A trailing semicolon leaves an empty recipient, and this too must be refused with an
            // ArgumentException.
            Assert.ThrowsAny<ArgumentException>(() => Delivery("client@lender.test;", xap).Deliver());
            // Both refusals must happen before anything reaches the server.
            Assert.Empty(Directory.GetFiles(Path.Combine(m_dir, "out")));
        }

        [Fact]
        public void Deliver_ToAServerThatRefuses_ThrowsTheSmtpError()
        {
            string xap = Path.Combine(m_dir, "report.xap");
            File.WriteAllText(xap, "XAP CONTENT");
            // With the server disposed, no one answers on its port, and the send must fail with
            // SmtpException.
            m_server.Dispose();

            Assert.Throws<System.Net.Mail.SmtpException>(() => Delivery("client@lender.test", xap).Deliver());
        }

        [Fact]
        public void Deliver_WithTheFirstHostDown_SendsTheMessageWithItsAttachmentThroughTheNextHost()
        {
            string xap = Path.Combine(m_dir, "report.xap");
            File.WriteAllText(xap, "XAP CONTENT");
            // Starting and then disposing a second server yields a port that has just been
            // released and has no listener.
            var down = new SmtpServer.Server(0, Path.Combine(m_dir, "down"));
            down.Start();
            int nDownPort = down.Port;
            down.Dispose();
            // The dead port is listed first and the live server second, so the message arrives
            // only if the delivery moves on to the next host.
            WriteHosts("<server host=\"127.0.0.1\" port=\"" + nDownPort + "\"/><server host=\"127.0.0.1\" port=\"" + m_server.Port + "\"/>");

            Delivery("client@lender.test", xap).Deliver();

            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(m_dir, "out")).Single());
            Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("XAP CONTENT")), mail);
        }

        [Fact]
        public void Deliver_WithNoSmtpHostSet_ThrowsSendsNothingAndReleasesTheReport()
        {
            string xap = Path.Combine(m_dir, "report.xap");
            File.WriteAllText(xap, "XAP CONTENT");
            // An empty smtpServers element leaves the delivery no host to try.
            WriteHosts("");

            Assert.Throws<System.Net.Mail.SmtpException>(() => Delivery("client@lender.test", xap).Deliver());
            Assert.Empty(Directory.GetFiles(Path.Combine(m_dir, "out")));
            // the report file is released: it opens for writing with no sharing
            using (new FileStream(xap, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }
    }
}
