using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using eldefen.Appraisal.XmlData.TOTAL;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;

namespace Mercury.DeliveryPlugin.Integration
{
    static class IntegrationController
    {
        /// <summary>
        /// None is the zero value, so an operation that has not been set defaults to None and is
        /// never mistaken for a real task.
        /// </summary>
        private enum IntegrationOperation
        {
            None,

            /// <summary>
            /// Each value names one task. One run of the helper carries out exactly one of them.
            /// </summary>
            RefreshAvailablePlugins,
            GetAvailablePlugins,

            RunReviewScript,
            CheckForAssociatedPlugin,
            LaunchDeliveryPlugin,
            LaunchPreCheck,
            GetOrderLink,
            UpdateClient,
            ShowLoginManager
        }

        /// <summary>
        /// This value is shared by every read that uses it, so changing it affects all of them at
        /// once.
        /// </summary>
        private const int SettingsReadTimeout = 10000;

        /// <summary>
        /// Static state lasts for the whole process and is shared by every operation in this class.
        /// </summary>
        private static eldefen.Common.Library.ProductInfo.Applications m_callingProduct;

        /// <summary>The Mercury user the settings name, once signed in (see SignIn).</summary>
        private static MercUser m_user;

        /// <summary>The program of the delivery wizard (021) when the settings name none (DELIVERYPATH): beside this one.</summary>
        private const string DeliveryProgram = "Mercury.Delivery.exe";

        /// <summary>The pre-check program (026), beside the delivery program.</summary>
        private const string PreCheckProgram = "Mercury.PreCheck.exe";

        /// <summary>
        /// The settings of the calling product: its command line (/NAME=value, /NAME:value or, as 044's XSOM
        /// passes them, /NAME value; a bare /NAME is a switch), or, with no arguments, the StartupSettings XML
        /// it writes to standard input, waited for SettingsReadTimeout ms. Null when none came.
        /// </summary>
        static eldefen.Common.Library.StartupSettings GetStartupSettings(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                eldefen.Common.Library.StartupSettings fromInput = null;
                Thread reader = new Thread(() =>
                {
                    try { fromInput = eldefen.Common.Library.StartupSettings.FromStandardIn(); }
                    catch (Exception) { }
                }) { IsBackground = true };
                reader.Start();
                return reader.Join(SettingsReadTimeout) ? fromInput : null;
            }

            List<string> lstArgs = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (IsOption(args[i]) && args[i].IndexOfAny(new[] { '=', ':' }) < 0 && i + 1 < args.Length && !IsOption(args[i + 1]))
                    lstArgs.Add(args[i] + "=" + args[++i]);
                else
                    lstArgs.Add(args[i]);
            }
            return eldefen.Common.Library.StartupSettings.Parse(lstArgs.ToArray());
        }

        /// <summary>An option is / or - and a name of letters and digits (a path such as /tmp/a.xap is a value).</summary>
        private static bool IsOption(string strArg)
        {
            return strArg.Length > 1 && (strArg[0] == '/' || strArg[0] == '-')
                && strArg.Skip(1).TakeWhile(c => c != '=' && c != ':').All(char.IsLetterOrDigit);
        }

        /// <summary>
        /// The operation the settings name (OPERATION, by its name in any letter case); a report handed over as
        /// 044's XSOM hands it (PLUGIN) with no operation named is delivered. Anything else is None.
        /// </summary>
        private static IntegrationOperation GetOperation(eldefen.Common.Library.StartupSettings startupSettings)
        {
            string strOperation = startupSettings.TryGetSetting<string>("OPERATION");
            if (strOperation == null)
                return startupSettings.TryGetSetting<string>("PLUGIN") != null ? IntegrationOperation.LaunchDeliveryPlugin : IntegrationOperation.None;

            string strName = Enum.GetNames(typeof(IntegrationOperation)).FirstOrDefault(n => String.Equals(n, strOperation.Trim(), StringComparison.OrdinalIgnoreCase));
            return strName == null ? IntegrationOperation.None : (IntegrationOperation)Enum.Parse(typeof(IntegrationOperation), strName);
        }

        private static IntegrationResult PerformOperation(IntegrationOperation operation, eldefen.Common.Library.StartupSettings startupSettings)
        {
            switch (operation)
            {
                case IntegrationOperation.RefreshAvailablePlugins:
                    return RefreshAvailablePlugins();
                case IntegrationOperation.GetAvailablePlugins:
                    return GetAvailablePlugins(startupSettings);
                case IntegrationOperation.RunReviewScript:
                    return RunReviewScript(startupSettings);
                case IntegrationOperation.CheckForAssociatedPlugin:
                    return CheckForAssociatedPlugin(startupSettings);
                case IntegrationOperation.LaunchDeliveryPlugin:
                    return LaunchDeliveryPlugin(startupSettings);
                case IntegrationOperation.LaunchPreCheck:
                    return LaunchPreCheck(startupSettings);
                case IntegrationOperation.GetOrderLink:
                    return GetOrderLink(startupSettings);
                case IntegrationOperation.UpdateClient:
                    return UpdateClient(startupSettings);
                case IntegrationOperation.ShowLoginManager:
                    return LaunchLoginManager(startupSettings);
                default:
                    // None: no operation, or one this helper does not know, is never carried out.
                    throw new ArgumentException("Unknown integration operation: " + (startupSettings.TryGetSetting<string>("OPERATION") ?? "(none)") + ".");
            }
        }

        /// <summary>Signs the settings' user (USERID, PASSWORD) in at Mercury; the available plug-ins are written out only then.</summary>
        private static void SignIn(eldefen.Common.Library.StartupSettings startupSettings)
        {
            Mercury.Library.MercuryDesktopSvc.MercUserReturn ret = WebServices._MercuryDesktopSvc_Mercury().GetUser(startupSettings.UserId, startupSettings.Password);
            if (!ret.Successful || ret.User == null)
                throw new UserNotAuthenticatedException(ret.ErrorMessage);
            m_user = ret.User;
            m_user.Password = startupSettings.Password;
            AuthenticationManager.Instance.IsValid = true;
        }

        /// <summary>The plug-ins of the delivery program's AvailablePlugins.xml; none when it has none.</summary>
        private static AvailablePluginConfiguration LoadAvailablePlugins()
        {
            return AvailablePluginConfiguration.Load(false) ?? new AvailablePluginConfiguration();
        }

        private static string ToXml<T>(T value)
        {
            using (StringWriter writer = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
                    new XmlSerializer(typeof(T)).Serialize(xmlWriter, value);
                return writer.ToString();
            }
        }

        /// <summary>The available plug-ins (the AvailablePlugins XML) for the signed-in user.</summary>
        private static IntegrationResult GetAvailablePlugins(eldefen.Common.Library.StartupSettings startupSettings)
        {
            SignIn(startupSettings);
            return new IntegrationResult { Successful = true, Xml = ToXml(LoadAvailablePlugins()) };
        }

        /// <summary>The integration setting of one whole number (PRODUCTITEMID, ...); 0 when not given.</summary>
        private static int GetNumber(eldefen.Common.Library.StartupSettings startupSettings, string strKey)
        {
            int n;
            return Int32.TryParse(startupSettings.TryGetSetting<string>(strKey), out n) ? n : 0;
        }

        /// <summary>The report the settings name: REPORT, or the one 044's XSOM hands over (PLUGIN).</summary>
        private static string GetReportPath(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return startupSettings.ReportPath ?? startupSettings.TryGetSetting<string>("PLUGIN");
        }

        /// <summary>The report's XML: that of a report package (a TOTAL zip), else the file itself.</summary>
        private static string ReadReportXml(string strReportPath)
        {
            if (String.IsNullOrEmpty(strReportPath) || !File.Exists(strReportPath))
                throw new FileNotFoundException("The report was not found.", strReportPath);
            using (TotalXmlData oReport = new TotalXmlData(strReportPath))
                return oReport.XMLDocument.OuterXml;
        }

        /// <summary>Starts a program (021, 026) with the settings it is to read and waits for it; it succeeds with exit code 0.</summary>
        private static IntegrationResult StartProgram(string strProgramPath, eldefen.Common.Library.StartupSettings startupSettings)
        {
            if (!File.Exists(strProgramPath))
                throw new FileNotFoundException("The program was not found.", strProgramPath);

            // The settings are handed on as the command line, less the operation; a report 044 handed over is the REPORT.
            List<string> lstArgs = new List<string>();
            foreach (KeyValuePair<string, object> setting in startupSettings.Data.Where(kv => kv.Key != "OPERATION"))
                lstArgs.Add(setting.Value is bool ? "/" + setting.Key : "/" + setting.Key + "=\"" + setting.Value + "\"");
            if (startupSettings.ReportPath == null && GetReportPath(startupSettings) != null)
                lstArgs.Add("/REPORT=\"" + GetReportPath(startupSettings) + "\"");

            ProcessStartInfo info = new ProcessStartInfo(strProgramPath, String.Join(" ", lstArgs));
            info.UseShellExecute = false;
            // The program's last line of output (why it did not deliver) goes into this helper's failure message.
            info.RedirectStandardOutput = true;
            info.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(strProgramPath));
            using (Process program = Process.Start(info))
            {
                string strLastLine = program.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Trim()).LastOrDefault(l => l.Length > 0);
                program.WaitForExit();
                return new IntegrationResult
                {
                    Successful = program.ExitCode == 0,
                    ErrorMessage = program.ExitCode == 0 ? null : Path.GetFileName(strProgramPath) + " ended with exit code " + program.ExitCode + (strLastLine == null ? "." : ": " + strLastLine)
                };
            }
        }

        /// <summary>Writes the result as the calling product reads it (044's MercuryDesktopIntegrationResult): the ITP result XML.</summary>
        internal static void WriteResult(IntegrationResult result, TextWriter output)
        {
            using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { OmitXmlDeclaration = true, CloseOutput = false }))
            {
                writer.WriteStartElement("result");
                WriteText(writer, "SuccessfulCode", result.Successful ? "1" : "0");
                WriteText(writer, "Errormsg", result.ErrorMessage);
                if (result.Xml != null)
                    WriteText(writer, "xmldata", result.Xml);
                foreach (IntegrationXmlData data in result.AdditionalXml ?? new IntegrationXmlData[0])
                {
                    writer.WriteStartElement("UpdatedXMLData");
                    WriteText(writer, "name", data.Key);
                    WriteText(writer, "xmldata", data.Xml);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            output.WriteLine();
            output.Flush();
        }

        /// <summary>The reader takes each element's first child: an empty value is an empty CDATA section.</summary>
        private static void WriteText(XmlWriter writer, string strName, string strValue)
        {
            writer.WriteStartElement(strName);
            if (String.IsNullOrEmpty(strValue))
                writer.WriteCData("");
            else
                writer.WriteString(strValue);
            writer.WriteEndElement();
        }

        private static IntegrationResult RefreshAvailablePlugins()
        {
            return null;
        }

        /// <summary>Runs the product's review script on the report at Mercury, as the signed-in user: the review results XML.</summary>
        private static IntegrationResult RunLegacyReviewScript(int nProductItemId, string strProductCode, string strReportXml, string strOrderXml)
        {
            Mercury.Library.LegacyReviewScriptSvc.LegacyReviewReturn ret = WebServices._LegacyReviewScriptSvc_LegacyReviewScripts()
                .RunLegacyReviewScript(m_user.UserName, m_user.Password, nProductItemId, strProductCode, strReportXml, null, strOrderXml);
            return new IntegrationResult { Successful = ret.Successful, ErrorMessage = ret.ErrorMessage, Xml = ret.ReviewResultsXml };
        }

        /// <summary>The review script of the product (PRODUCTITEMID, PRODUCTCODE) on the report (REPORT) and its order (ORDER, if any).</summary>
        private static IntegrationResult RunReviewScript(eldefen.Common.Library.StartupSettings startupSettings)
        {
            SignIn(startupSettings);
            string strOrderPath = startupSettings.OrderPath;
            return RunLegacyReviewScript(GetNumber(startupSettings, "PRODUCTITEMID"), startupSettings.TryGetSetting<string>("PRODUCTCODE"),
                ReadReportXml(GetReportPath(startupSettings)), String.IsNullOrEmpty(strOrderPath) ? null : File.ReadAllText(strOrderPath));
        }

        /// <summary>
        /// The available plug-in the report is tied to (the Code of REPORT/XSOMPLUGIN's plug-in): its XML; no XML when the
        /// report names none or the plug-in is not available.
        /// </summary>
        private static IntegrationResult CheckForAssociatedPlugin(eldefen.Common.Library.StartupSettings startupSettings)
        {
            SignIn(startupSettings);
            XmlDocument xReport = new XmlDocument();
            xReport.LoadXml(ReadReportXml(GetReportPath(startupSettings)));
            XmlNode xCode = xReport.SelectSingleNode("REPORT/XSOMPLUGIN/*/Code");
            AvailablePlugin plugin = xCode == null ? null : LoadAvailablePlugins().FindPluginByCode(xCode.InnerText.Trim());
            return new IntegrationResult { Successful = true, Xml = plugin == null ? null : ToXml(plugin) };
        }

        /// <summary>Opens the delivery wizard (021) on the report and waits for it.</summary>
        private static IntegrationResult LaunchDeliveryPlugin(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return StartProgram(PluginConfiguration.DeliveryProcessPath, startupSettings);
        }

        /// <summary>Opens the pre-check (026), beside the delivery program, on the report and waits for it.</summary>
        private static IntegrationResult LaunchPreCheck(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return StartProgram(Path.Combine(Path.GetDirectoryName(PluginConfiguration.DeliveryProcessPath), PreCheckProgram), startupSettings);
        }

        private static void ShowTimeRemainingWarning()
        {
        }

        /// <summary>The web link of the user's order (PRODUCTITEMID) at Mercury, for the calling product (its APPID the source).</summary>
        private static IntegrationResult GetOrderLink(eldefen.Common.Library.StartupSettings startupSettings)
        {
            Mercury.Library.MercuryDesktopSvc.IntegrationReturn ret = WebServices._MercuryDesktopSvc_Mercury()
                .GetOrderLink(startupSettings.UserId, startupSettings.Password, (int)m_callingProduct, GetNumber(startupSettings, "PRODUCTITEMID"));
            return new IntegrationResult { Successful = ret.Successful, ErrorMessage = ret.ErrorMessage, Xml = ret.OrderLink };
        }

        private static IntegrationResult UpdateClient(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult LaunchLoginManager(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        /// <summary>
        /// This is the single public entry point. Everything else in the class is private and
        /// reached through it.
        /// </summary>
        public static void Run(string[] args)
        {
            IntegrationResult result;
            try
            {
                eldefen.Common.Library.StartupSettings startupSettings = GetStartupSettings(args);
                if (startupSettings == null)
                    throw new ArgumentException("No startup settings were given.");

                int nApplicationId;
                m_callingProduct = Int32.TryParse(startupSettings.ApplicationIdentifier, out nApplicationId)
                    ? (eldefen.Common.Library.ProductInfo.Applications)nApplicationId : eldefen.Common.Library.ProductInfo.Applications.None;
                // The delivery program, whose folder holds AvailablePlugins.xml.
                PluginConfiguration.DeliveryProcessPath = startupSettings.MercuryDeliveryPath
                    ?? Path.Combine(Path.GetDirectoryName(typeof(IntegrationController).Assembly.Location), DeliveryProgram);

                IntegrationOperation operation = GetOperation(startupSettings);
                result = PerformOperation(operation, startupSettings)
                    ?? new IntegrationResult { Successful = false, ErrorMessage = "The operation " + operation + " is not available." };
            }
            catch (Exception ex)
            {
                result = IntegrationResult.FromException(ex);
            }
            WriteResult(result, Console.Out);
        }
    }
}
