/*
 * Drives the integration helper's entry point with command-line arguments and parses what it
 * prints into a result object. The tests cover listing plug-ins, finding the plug-in a packaged
 * report names, building an order link, handing a report to an external delivery program, and
 * refusing an unknown operation. Each test gets a fresh temp folder holding a two-entry
 * AvailablePlugins.xml, and Delivery points the delivery path into that same folder. Dispose puts
 * back the static delivery path and sign-in flag that the tests change, and the Mercury.Library
 * collection keeps these tests from running in parallel with others that share that state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Xml;
using eldefen.Appraisal.XSOM;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.DeliveryPlugin.Integration;
using Xunit;

namespace eldefen.Tests
{
    // Runs the integration helper's operations as the calling product starts it (a command line) and reads
    // the result it writes as 044's XSOM reads it. Shares the Mercury.Library URL settings.
    [Collection("Mercury.Library")]
    public class IntegrationControllerTests : IDisposable
    {
        /// <summary>
        /// A new instance is made for each test and disposed in Dispose; the order-link test builds
        /// its expected URL from its Server.BaseUrl.
        /// </summary>
        readonly MercuryStandIn m_mercury = new MercuryStandIn();
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "intg022_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before any test changes it, so Dispose can restore the process-wide sign-in
        /// state; the first test sets it to false to force a failed sign-in.
        /// </summary>
        readonly bool m_bSignedIn = AuthenticationManager.Instance.IsValid;

        public IntegrationControllerTests()
        {
            // The folder must exist before the file is written into it; Delivery names an
            // executable in this same folder, which only the delivery test creates.
            Directory.CreateDirectory(m_dir);
            File.WriteAllText(Path.Combine(m_dir, "AvailablePlugins.xml"),
                "<AvailablePluginConfiguration><AvailablePlugins>" +
                "<AvailablePlugin Code=\"SMTP\" Name=\"E-mail (SMTP)\" PackageName=\"SMTP_Package\" Type=\"Destination\" PluginId=\"1\"/>" +
                "<AvailablePlugin Code=\"XSITES\" Name=\"XSites Delivery\" PackageName=\"XSITES_Package\" Type=\"Destination\" PluginId=\"2\"/>" +
                "</AvailablePlugins></AvailablePluginConfiguration>");
        }

        public void Dispose()
        {
            // Cleared because it is static and would otherwise leave later tests with a path into
            // a deleted folder.
            PluginConfiguration.DeliveryProcessPath = null;
            AuthenticationManager.Instance.IsValid = m_bSignedIn;
            m_mercury.Dispose();
            // A folder that can't be removed, for example because a file is still in use, is left
            // behind rather than failing the test.
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        MercuryDesktopIntegrationResult Run(params string[] args)
        {
            // Run reports its result as text on standard output, so the console is redirected to
            // capture it; the finally restores the writer even when Run throws, so later tests
            // still print to the real console.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { IntegrationController.Run(args); }
            finally { Console.SetOut(console); }
            // Successful, ErrorMessage and Xml are all read from this parse of the captured text.
            return new MercuryDesktopIntegrationResult(output.ToString());
        }

        static string Data(MercuryDesktopIntegrationResult result)
        {
            var doc = new XmlDocument();
            doc.LoadXml(result.Xml);
            // The payload is text inside /result/xmldata; for the plug-in operations that text is
            // itself an XML document, which callers load a second time.
            return doc.SelectSingleNode("/result/xmldata").InnerText;
        }

        /// <summary>
        /// Passed to the operations that need the delivery program's location.
        /// </summary>
        string Delivery { get { return "/DELIVERYPATH=" + Path.Combine(m_dir, "Mercury.Delivery.exe"); } }

        [Fact]
        public void GetAvailablePlugins_ListsThePluginsForASignedInUserOnly()
        {
            MercuryDesktopIntegrationResult result = Run("/OPERATION=GetAvailablePlugins", "/USERID=appraiser1", "/PASSWORD=Secret#1", Delivery);
            Assert.True(result.Successful, result.ErrorMessage);
            var plugins = new XmlDocument();
            plugins.LoadXml(Data(result));
            // Both entries of the file written in the constructor must come back.
            Assert.Equal(2, plugins.SelectNodes("//AvailablePlugin[@Code='SMTP' or @Code='XSITES']").Count);

            // With the shared sign-in flag cleared, a wrong password is refused; Dispose restores
            // the flag afterwards.
            AuthenticationManager.Instance.IsValid = false;
            result = Run("/OPERATION=GetAvailablePlugins", "/USERID=appraiser1", "/PASSWORD=wrong", Delivery);
            Assert.False(result.Successful);
            Assert.Equal("Invalid user name or password.", result.ErrorMessage);
        }

        [Fact]
        public void CheckForAssociatedPlugin_FindsThePluginTheReportNames()
        {
            // The .xap is a zip of src, whose Report.xml names XSITES under XSOMPLUGIN.
            string src = Path.Combine(m_dir, "src"), xap = Path.Combine(m_dir, "report.xap");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "Report.xml"), "<REPORT><FORMS><FORM NUM=\"1\" ID=\"1004UAD\" MAJOR=\"true\"><FIELD NAME=\"Address\">12 Elm Street</FIELD></FORM></FORMS>" +
                "<XSOMPLUGIN><Plugin><Code>XSITES</Code></Plugin></XSOMPLUGIN></REPORT>");
            // CreateFromDirectory puts Report.xml at the archive's root, not under a src folder.
            ZipFile.CreateFromDirectory(src, xap);

            MercuryDesktopIntegrationResult result = Run("/OPERATION=CheckForAssociatedPlugin", "/USERID=appraiser1", "/PASSWORD=Secret#1", "/REPORT=" + xap, Delivery);

            Assert.True(result.Successful, result.ErrorMessage);
            var plugin = new XmlDocument();
            plugin.LoadXml(Data(result));
            // The name is resolved from the AvailablePlugins.xml entry whose Code is XSITES.
            Assert.Equal("XSites Delivery", plugin.SelectSingleNode("//AvailablePlugin[@Code='XSITES']/@Name").Value);
        }

        [Fact]
        public void GetOrderLink_AnswersTheLinkOfTheUsersOrder()
        {
            MercuryDesktopIntegrationResult result = Run("/OPERATION=GetOrderLink", "/USERID=appraiser1", "/PASSWORD=Secret#1", "/APPID=2", "/PRODUCTITEMID=5003");
            Assert.True(result.Successful, result.ErrorMessage);
            // The link is the server's base URL plus the order page, with ProductItemID=5003 first
            // and then SourceID=2, taken from /APPID.
            Assert.Equal(m_mercury.Server.BaseUrl + "orders/order.aspx?ProductItemID=5003&SourceID=2", Data(result));

            // Another user's order has no link for this one.
            Assert.False(Run("/OPERATION=GetOrderLink", "/USERID=appraiser1", "/PASSWORD=Secret#1", "/PRODUCTITEMID=6001").Successful);
        }

        [Fact]
        public void AReportHandedOverAs044HandsIt_IsGivenToTheDeliveryProgram()
        {
            // In place of the delivery wizard a script that keeps the arguments it is handed.
            string program = Path.Combine(m_dir, "Mercury.Delivery.exe"), handed = Path.Combine(m_dir, "handed.txt"), xap = Path.Combine(m_dir, "Order 17.xap");
            // A shell script given the executable's name, so this test needs a Unix-like host; it
            // writes each argument on its own line to handed.txt and prints 'started'.
            File.WriteAllText(program, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + handed + "'\necho started\n");
            // WaitForExit makes sure the script is executable before Run launches it.
            Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();

            // Switches here come as separate name and value arguments; the assertions show /plugin
            // and /mpi reach the program as /REPORT= and /MPI=.
            MercuryDesktopIntegrationResult result = Run("/plugin", xap, "/mpi", "/x/avplug/Lender/properties.mpi", "/samemonitor", "True", "/useassociatedplugin", "False", Delivery);

            Assert.True(result.Successful, result.ErrorMessage);
            // Checked line by line, so the path containing a space ('Order 17.xap') must arrive as
            // a single argument.
            Assert.Contains("/REPORT=" + xap, File.ReadAllLines(handed));
            Assert.Contains("/MPI=/x/avplug/Lender/properties.mpi", File.ReadAllLines(handed));

            // A program that did not deliver: its exit code and last line of output are handed back.
            File.WriteAllText(program, "#!/bin/sh\necho started\necho 'Not delivered: the user did not sign in.'\nexit 1\n");
            result = Run("/plugin", xap, Delivery);
            Assert.False(result.Successful);
            // The message joins the program's file name, exit code 1 and the last line it printed;
            // the earlier 'started' line is not part of it.
            Assert.Equal("Mercury.Delivery.exe ended with exit code 1: Not delivered: the user did not sign in.", result.ErrorMessage);
        }

        [Fact]
        public void AnUnknownOperationIsRefused()
        {
            // The refused operation name is echoed back in the error, followed by a period.
            MercuryDesktopIntegrationResult result = Run("/OPERATION=DeleteAllOrders", "/USERID=appraiser1", "/PASSWORD=Secret#1");
            Assert.False(result.Successful);
            Assert.Equal("Unknown integration operation: DeleteAllOrders.", result.ErrorMessage);
        }
    }
}
