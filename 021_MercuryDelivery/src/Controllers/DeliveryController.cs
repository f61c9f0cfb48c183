using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using eldefen.Common.Library;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.Delivery.Controllers
{
    /// <summary>
    /// The program's static entry to its one delivery wizard (MainController hands it WizardController): what
    /// MainForm's buttons and MainController's plug-in checks ask for, carried out on the wizard.
    /// </summary>
    internal static class DeliveryController
    {
        public const string NEXT_MESSAGE = "Next >";
        public const string CANCEL_MESSAGE = "Cancel";
        public const string ShowTransactionNoticeKey = "ShowTransactionNotice";

        public static bool AppIsCurrentlyBeingAutomated { get; set; }

        public static DeliveryWizardController WizardController { get; set; }

        /// <summary>The destination chosen in the plug-in list; -1 when none is.</summary>
        public static int IndexOfSelectedPlugin { get; set; } = -1;

        /// <summary>The wizard page shown (its place among the wizard's pages); -1 once the wizard has closed.</summary>
        public static int IndexOfSelectedTransaction
        {
            get { return WizardController == null || WizardController.CurrentPage == null ? -1 : WizardController.PageIndex; }
        }

        /// <summary>True once Next was pressed on the wizard's last page: the wizard is done.</summary>
        public static bool IsLastPage
        {
            get { return WizardController.IsPastLastPage; }
        }

        /// <summary>Reads the available plug-ins (AvailablePlugins.xml beside the program) into the wizard.</summary>
        public static void InitializeDeliveryComponents()
        {
            WizardController.LoadAvailablePlugins();
        }

        public static void RefreshPlugins()
        {
            WizardController.LoadAvailablePlugins();
        }

        /// <summary>
        /// The available plug-ins whose package is not installed beside the program (no plug-in XML or no
        /// assembly in its folder): the ones an update must bring.
        /// </summary>
        public static AvailablePluginCollection CheckPluginsForUpdates()
        {
            AvailablePluginCollection missing = new AvailablePluginCollection();
            AvailablePluginConfiguration available = AvailablePluginConfiguration.Load(false);
            if (available == null)
                return missing;
            foreach (AvailablePlugin plugin in available.Plugins)
            {
                string strFolder = Path.GetDirectoryName(plugin.AvailablePluginsPath);
                if (!File.Exists(Path.Combine(strFolder, plugin.PluginCode, plugin.PackageConfig)) ||
                    !File.Exists(Path.Combine(strFolder, plugin.AssemblyPath.Replace('\\', Path.DirectorySeparatorChar))))
                    missing.Add(plugin);
            }
            return missing;
        }

        /// <summary>Installs each plug-in's package; true when the plug-ins must be read again.</summary>
        public static bool UpdatePlugins(AvailablePluginCollection plugins)
        {
            bool bReinitialize = false;
            foreach (AvailablePlugin plugin in plugins)
            {
#if DELIVERY_PACKAGES
                if (MainController.UpdatePlugin(plugin) == DeliveryReturnFlags.UpdatePluginReturns.ReinitializeRequired)
                    bReinitialize = true;
#else
                // 037's package update process is not built (README), so a missing package is only reported.
                Mercury.Library.Logger.LogError("The package of the plug-in '" + plugin.PluginCode + "' is not installed.", "DeliveryController.UpdatePlugins");
#endif
            }
            return bReinitialize;
        }

        /// <summary>Starts the wizard on its first page (the destination choice).</summary>
        public static void LaunchPlugin()
        {
            WizardController.Launch();
        }

        public static void Back()
        {
            WizardController.NavigateBack();
        }

        /// <summary>
        /// Leaves the page shown (a page may refuse, and then stays) and moves to the next: the destination
        /// chosen is loaded, the delivery is sent after the last page before the results, and past the last page
        /// the wizard finishes.
        /// </summary>
        public static void Next()
        {
            WizardController.MoveNext();
        }

        /// <summary>True when the wizard may close: no confirmation is needed, or the user confirms.</summary>
        public static bool CancelConfirmCheck()
        {
            if (!WizardController.IsCancelConfirmationRequired)
                return true;
            return MessageBox.Show("Are you sure you want to cancel the delivery?", "Mercury Delivery",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>The check of a window being closed: as CancelConfirmCheck, skipped once the wizard has finished.</summary>
        public static bool CancelCheckToConfirm()
        {
            return WizardController == null || WizardController.Finished || CancelConfirmCheck();
        }

        /// <summary>Tells the plug-in pages the wizard has finished (the page shown is deactivated).</summary>
        public static void FinishWizard()
        {
            WizardController.FinishWizard();
        }
    }

    /// <summary>The delivery's start settings (MainController copies them here) and the program's registry key.</summary>
    internal static class AppData
    {
        public static int ApplicationIdentifier { get; set; }
        public static string OriginalReportPDF { get; set; }
        public static string OriginalReportXML { get; set; }
        public static string PdfReport { get; set; }
        public static string XmlReport { get; set; }
        public static string Username { get; set; }
        public static string Password { get; set; }
        public static string PropertyID { get; set; }
        public static string SourceFolder { get; set; }
        public static string DestinationTransactionFolder { get; set; }
        public static ProductInfo.Applications RequestingApplication { get; set; }
        public static string RequestingHandle { get; set; }
        public static bool InstallOnly { get; set; }
        public static bool HideConfirmation { get; set; }
        public static bool ShowHideConfirmation { get; set; }

        public static string AppRootDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string RequestingProduct
        {
            get { return RequestingApplication.ToString(); }
        }

        /// <summary>The program's key under the user's registry (created when missing).</summary>
        public static RegistryKey GetAppDataRegistryKey()
        {
            return Registry.CurrentUser.CreateSubKey(@"Software\eldefen\Mercury\Delivery");
        }
    }

    /// <summary>The program-wide folders and options the wizard reads.</summary>
    internal static class Global
    {
        /// <summary>The Mercury data folder, ending in a separator.</summary>
        public static string AppDataDirectory
        {
            get { return Path.GetDirectoryName(Mercury.Library.Util.GetMercuryDataFilePath("x")) + Path.DirectorySeparatorChar; }
        }

        public static GeneralAppOptions GeneralAppOptions { get; } = new GeneralAppOptions();
    }

    internal class GeneralAppOptions
    {
        /// <summary>Whether the delivery's temporary folder is emptied before a delivery (it is).</summary>
        public bool ClearTempDeliveryDir { get; set; } = true;
    }

    /// <summary>The file work of the wizard on its temporary folder and report packages.</summary>
    internal static class IOHelper
    {
        public static TotalXmlData XmlImport(string strPath)
        {
            return String.IsNullOrEmpty(strPath) || !File.Exists(strPath) ? null : new TotalXmlData(strPath, false);
        }

        public static void CreateDirectory(string strPath)
        {
            Directory.CreateDirectory(strPath);
        }

        public static bool DirectoryExists(string strPath)
        {
            return Directory.Exists(strPath);
        }

        /// <summary>Deletes the files a path with a file pattern names (e.g. <c>dir\*.xap</c>).</summary>
        public static void DeleteFile(string strPattern)
        {
            strPattern = strPattern.Replace('\\', Path.DirectorySeparatorChar);
            string strDir = Path.GetDirectoryName(strPattern);
            if (Directory.Exists(strDir))
                foreach (string strFile in Directory.GetFiles(strDir, Path.GetFileName(strPattern)))
                    File.Delete(strFile);
        }

        /// <summary>Deletes a sub folder (with its files) of a folder.</summary>
        public static void DeleteDirectory(string strPath, string strSubFolder)
        {
            string strDir = Path.Combine(strPath, strSubFolder);
            if (Directory.Exists(strDir))
                Directory.Delete(strDir, true);
        }

        /// <summary>Unpacks a report package (XAP, a zip) into the folder: its files under <c>xml</c> and <c>pdf</c>.</summary>
        public static void XapUnPackAppraisal(string strDirectory, string strXapPath)
        {
            using (ZipArchive zip = ZipFile.OpenRead(strXapPath))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    if (String.IsNullOrEmpty(entry.Name))
                        continue;
                    string strSub = entry.Name.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? "pdf" : "xml";
                    Directory.CreateDirectory(Path.Combine(strDirectory, strSub));
                    entry.ExtractToFile(Path.Combine(strDirectory, strSub, entry.Name), true);
                }
            }
        }
    }

    internal enum LogPriority
    {
        Information,
        Warning,
        OrderProcessing
    }

    /// <summary>The wizard's log lines, written to the program's log (Mercury.Library.Logger).</summary>
    internal static class Logger
    {
        public static bool IsTraceEnabled
        {
            get { return true; }
        }

        public static void Trace(string strMessage)
        {
            Mercury.Library.Logger.LogAction(strMessage, Mercury.Library.LogLevel.Debug);
        }

        public static void Debug(string strMessage)
        {
            Mercury.Library.Logger.LogAction(strMessage, Mercury.Library.LogLevel.Debug);
        }

        public static void Error(string strMessage)
        {
            Mercury.Library.Logger.LogError(strMessage, "Delivery");
        }

        public static void Write(string strCategory, string strMessage, LogPriority priority)
        {
            Mercury.Library.Logger.LogAction(strCategory + ": " + strMessage, priority == LogPriority.Warning ? Mercury.Library.LogLevel.Warning : Mercury.Library.LogLevel.Information);
        }

        public static void Write(string strCategory, Exception ex, string strMessage, LogPriority priority, string strDetail)
        {
            Mercury.Library.Logger.LogError(Mercury.Library.Logger.CreateExceptionString(ex, strMessage + " " + strDetail), strCategory);
        }
    }
}

namespace eldefen.Common.Forms
{
    /// <summary>A small window telling what the program is busy with, shown until it is closed.</summary>
    public static class WaitDialog
    {
        private static Form s_form;

        public static void Start(string strText, string strCaption, Form owner)
        {
            Close();
            s_form = new Form { Text = strCaption, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen, ClientSize = new System.Drawing.Size(320, 60) };
            s_form.Controls.Add(new Label { Text = strText, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            s_form.Show(owner);
            s_form.Refresh();
        }

        public static void Close()
        {
            if (s_form != null)
            {
                s_form.Close();
                s_form = null;
            }
        }
    }

    public static class MessageBoxAdv
    {
        public static DialogResult Show(string strText)
        {
            return MessageBox.Show(strText, "Mercury Delivery");
        }
    }
}
