using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Appraisal.Print.Properties;
using eldefen.Appraisal.Report;
using ReportLibrary.Utilities;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using TX = TXTextControl.TextControl;

namespace eldefen.Appraisal.Print
{
    /// <summary>
    /// Enum PrintMode
    /// </summary>
    public enum PrintMode
    {
        /// <summary>
        /// The printer
        /// </summary>
        Printer,
        /// <summary>
        /// The PDF
        /// </summary>
        PDF,
        /// <summary>
        /// The fax
        /// </summary>
        FAX
    }

    /// <summary>
    /// Enum PrinterType
    /// </summary>
    public enum PrinterType
    {
        /// <summary>
        /// The main
        /// </summary>
        Main,
        /// <summary>
        /// The photo
        /// </summary>
        Photo,
        /// <summary>
        /// The PDF
        /// </summary>
        Pdf
    }

    /// <summary>
    /// Enum PDFLaunchMode
    /// </summary>
    public enum PDFLaunchMode
    {
        /// <summary>
        /// The default
        /// </summary>
        Default,
        /// <summary>
        /// The do not launch PDF viewer
        /// </summary>
        NoLaunch,
        /// <summary>
        /// The always launch PDF viewer
        /// </summary>
        AlwaysLaunch
    }

    /// <summary>
    /// Enum PDFPrintOptions
    /// </summary>
    public enum PDFPrintOptions
    {
        /// <summary>
        /// No options
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Do not include invoice
        /// </summary>
        NoInvoice = 0x1,
        /// <summary>
        /// Do not include order form
        /// </summary>
        NoOrderForm = 0x2,
        /// <summary>
        /// Do not include workfile
        /// </summary>
        NoWorkfile = 0x4
    }

    /// <summary>
    /// Summary description for PrintManager.
    /// </summary>
    public partial class PrintManager
    {
        #region Properties

        private PDFPrintSettings m_oPDFSettings;                  // Die Settings des PDF Files
        private const string TA_FIELD = "TEXTADDEND1";         // Regular Expression für TA Seiten

        private List<PageCommand> m_lstPageCommand;        // Die 'Ausgabe'-Seiten

        private SystemSetting m_oSystemSetting;                // SysSettings
        /// <summary>
        /// Each manager creates its own report engine when it is constructed.
        /// </summary>
        private ReportEngine m_oEngine = new ReportEngine();                    // Renderengine
        private PrintEngine m_oPrintEngine;                  // Die Printengine
        private CommonSettings m_oCommonSettings;               // CommonSettings
        private UserSettings m_oUserSettings;                // UserSettings
        private SettingsManager m_oSettingsManager = null;

        private string m_strPDFFileName;                          // Der Filename des PDF Files
        private bool m_bDemoMode;                                 // Gibt an ob Demomode eingestellt ist
        private bool m_bUserCanceled;                             // Gibt an, ob das Drucken vom User abgebrochen wurde
        private alaReport m_oReport;                                 // Die aktuelle Report-Klasse

        private bool m_bFirstPageHandled;
        private bool m_bLaunchPDF;										 // Gibt an, ob das PDF nach dem Erstellen aufgerufen werden soll
        private bool m_bSigned;                                   // Gibt an, ob gactiv signiert wird
        private bool m_bSilent;                                   // Gibt an, ob das printerdialog angezeigt werden soll
        private bool m_bLegacySignature;


        private frmPrint m_oPrintDialog;
        private bool m_bUseExternalPDF;
        private bool m_bPrintSuccess = false;


        private bool m_JoinPrintThread = false;
        /// <summary>
        /// Static, so this flag is shared by every PrintManager in the process.
        /// </summary>
        private static bool m_bPrintingInProgress = false;
        private bool m_bTAPrintMetafile = false;						  // Gibt an, ob TAS als Metafile gedruckt werden sollen
        private string m_strPageNumberText = string.Empty;                // Die Pagenumbertext

        // Custom pages
        private bool m_bDeliverPdf;
        public bool PrintSuccess
        {
            get
            {
                return m_bPrintSuccess;
            }
        }
        // Invoice Printing
        private bool m_bPrintInvoiceSeparate;
        private bool m_bAllowPrintInvoiceSeparate;

        public bool AllowPrintInvoiceSeparate
        {
            get { return m_bAllowPrintInvoiceSeparate; }
            set { m_bAllowPrintInvoiceSeparate = value; }
        }
        private List<string> m_InvoiceOnlyPdfFilePaths;
        private Dictionary<PageCommand, bool> m_dctInvoicePages;

        private OnPrintManagerPageBeginHandler m_OnPrintManagerPageBegin;
        private bool m_bPrintEngineRunning;

        public bool DeliverPdf
        {
            get
            {
                return m_bDeliverPdf;
            }

            set
            {
                m_bDeliverPdf = value;
            }
        }

        public bool JoinPrintThread
        {
            get
            {
                return m_JoinPrintThread;
            }
            set
            {
                m_JoinPrintThread = value;
            }
        }



        public SystemSetting SysSetting
        {
            get
            {
                return m_oSystemSetting;
            }
            set
            {
                m_oSystemSetting = value;
            }
        }

        public bool UserCanceled
        {
            get
            {
                return m_bUserCanceled;
            }
        }

        public string PdfFileName
        {
            get
            {
                return m_strPDFFileName;
            }
        }

        public bool LaunchPDF
        {
            get
            {
                return m_bLaunchPDF;
            }
            set
            {
                m_bLaunchPDF = value;
            }
        }
        #endregion

        [DllImport("gdi32", EntryPoint = "ExtEscape")]
        public static extern int ExtEscape(int hDC, int nEscape, int cbInput, string lpszInData, int cbOutput, string lpszOutData);

        /// <summary>
        /// Gets or sets a value indicating whether [save UAD].
        /// </summary>
        /// <value><c>true</c> if [save UAD]; otherwise, <c>false</c>.</value>
        public bool SaveUAD { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintManager"/> class.
        /// </summary>
        /// <param name="oReport">The o report.</param>
        /// <param name="oUserSettings">The o user settings.</param>
        /// <param name="oCommonSettings">The o common settings.</param>
        /// <param name="bDemoMode">if set to <c>true</c> [b demo mode].</param>
        /// <param name="bSilent">if set to <c>true</c> [b silent].</param>
        public PrintManager(alaReport oReport, UserSettings oUserSettings, CommonSettings oCommonSettings, bool bDemoMode, bool bSilent)
        {
            m_oReport = oReport;
            m_oUserSettings = oUserSettings;
            m_oCommonSettings = oCommonSettings;
            m_bDemoMode = bDemoMode;
            m_bSilent = bSilent;

            // Both constructors reset AsToPDF to false on the report they are given.
            m_oReport.AsToPDF = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintManager"/> class.
        /// </summary>
        /// <param name="oReport">The o report.</param>
        /// <param name="oSettingsManager">The o settings manager.</param>
        /// <param name="bDemoMode">if set to <c>true</c> [b demo mode].</param>
        /// <param name="bSilent">if set to <c>true</c> [b silent].</param>
        public PrintManager(alaReport oReport, SettingsManager oSettingsManager, bool bDemoMode, bool bSilent)
        {
            m_oReport = oReport;
            // Common and user settings both come from the settings manager, which is kept as well.
            m_oCommonSettings = oSettingsManager.CommonSettings;
            m_oUserSettings = oSettingsManager.UserSettings;
            m_oSettingsManager = oSettingsManager;
            m_bDemoMode = bDemoMode;
            m_bSilent = bSilent;
            m_oReport.AsToPDF = false;
        }

        /// <summary>
        /// Sends to printer.
        /// </summary>
        /// <param name="Mode">The mode.</param>
        /// <param name="strPDFFileName">Name of the string PDF file.</param>
        /// <param name="LaunchMode">The launch mode.</param>
        /// <param name="PDFOptions">The PDF options.</param>
        /// <param name="DialogOwner">The dialog owner.</param>
        public void SendToPrinter(PrintMode Mode, string strPDFFileName, PDFLaunchMode LaunchMode, PDFPrintOptions PDFOptions, IWin32Window DialogOwner)
        {
            // During bulk printing the invoice, order form and workfile are always left out,
            // whatever the caller passed.
            if (m_oReport.BulkPrintInProgress)
            {
                PDFOptions =
                    PDFPrintOptions.NoInvoice |
                    PDFPrintOptions.NoOrderForm |
                    PDFPrintOptions.NoWorkfile;
            }

            m_oPrintDialog = frmPrint.GetCreatefrmPrint();
            PrepareDialog(Mode, LaunchMode);

            // The dialog is shown only when the report asks for it. Any result but OK returns
            // before the file name or page number text is taken.
            if (m_oReport.ShowPrintDialog)
            {
                if (m_oPrintDialog.ShowDialog(DialogOwner) != DialogResult.OK)
                    return;
            }


            m_strPDFFileName = strPDFFileName;
            m_strPageNumberText = m_oPrintDialog.PageNumberText;


            m_oPrintDialog.ApplyPrinterSettings();
            PrinterProfiles PrinterProfiles = m_oPrintDialog.PrinterProfile;

            m_bDeliverPdf = m_oPrintDialog.DeliverPdf;

            // Profile-Settings für eventuelles PDF mitgeben
            if (m_bUseExternalPDF)
            {
                // The listed form names receive the PDF scale and margins in their own PDF fields.
                // Every other report gets the PDF values written into its Main fields. Reverse
                // order is always off for this output.
                switch (m_oReport.ReportName)
                {
                    case "FNMA1004":
                    case "FNMA1004C":
                    case "FNMA1025":
                    case "FNMA1025C":
                    case "FNMA1025P":
                    case "FNMA1025PC":
                    case "FNMA1073":
                    case "FNMA1075":
                    case "FNMA70":
                    case "FNMA72":
                    case "FNMA1007":
                    case "FNMAMarshal":
                        m_oReport.PrinterProfile.PdfScale = PrinterProfiles.PdfScale;
                        m_oReport.PrinterProfile.PdfTopMargin = PrinterProfiles.PdfTopMargin;
                        m_oReport.PrinterProfile.PdfLeftMargin = PrinterProfiles.PdfLeftMargin;
                        m_oReport.PrinterProfile.PdfReverseOrder = "False";
                        break;
                    default:
                        m_oReport.PrinterProfile.MainScale = PrinterProfiles.PdfScale;
                        m_oReport.PrinterProfile.MainTopMargin = PrinterProfiles.PdfTopMargin;
                        m_oReport.PrinterProfile.MainLeftMargin = PrinterProfiles.PdfLeftMargin;
                        m_oReport.PrinterProfile.MainReverseOrder = "False";
                        break;

                }
            }

            PrintReport(Mode, LaunchMode, PrinterProfiles);
        }

        /// <summary>
        /// Creates the frm print.
        /// </summary>
        /// <param name="PrintOptions">The print options.</param>
        /// <param name="strFileName">Name of the string file.</param>
        /// <param name="oUserSettings">The o user settings.</param>
        /// <param name="oCommonSettings">The o common settings.</param>
        /// <param name="oPrinterProfiles">The o printer profiles.</param>
        /// <param name="bSilent">if set to <c>true</c> [b silent].</param>
        /// <param name="bSigned">if set to <c>true</c> [b signed].</param>
        /// <param name="bLegacySignature">if set to <c>true</c> [b legacy signature].</param>
        /// <param name="PDFLaunchMode">The PDF launch mode.</param>
        /// <returns>frmPrint.</returns>
        static private frmPrint CreatefrmPrint(PrintMode PrintOptions, string strFileName, UserSettings oUserSettings,
            CommonSettings oCommonSettings, PrinterProfiles oPrinterProfiles, bool bSilent, bool bSigned, bool bLegacySignature, PDFLaunchMode PDFLaunchMode)
        {
            frmPrint oDialog = frmPrint.GetCreatefrmPrint();

            SelectPrintOption(oDialog, PrintOptions, PDFLaunchMode);

            oDialog.m_Setting = oUserSettings;

            // Without a given profile set, one is built from the common settings and kept on the
            // dialog.
            if (oPrinterProfiles == null)
            {
                oDialog.m_PrinterProfiles = new PrinterProfiles(oCommonSettings);
                oPrinterProfiles = oDialog.m_PrinterProfiles;
            }
            else
                oDialog.m_PrinterProfiles = oPrinterProfiles;

            oDialog.txtName.Text = Path.GetFileName(strFileName);

            string strDefaultPrinterPrefix = "";
            string strActivePrinterName = oPrinterProfiles.MainPrinter;

            for (int i = 0; i < oDialog.cboPrinters.Items.Count; i++)
            {
                if ((strDefaultPrinterPrefix == "") && (oDialog.cboPrinters.Items[i].ToString().Contains(strActivePrinterName)))
                    break;
                if ((strDefaultPrinterPrefix != "") && (oDialog.cboPrinters.Items[i].ToString().Contains(strDefaultPrinterPrefix)))
                    break;
            }

			oDialog.PrinterType = PrinterType.Main;
			// The dialog is modal. Profiles and user settings are saved after it closes, whichever
			// button closed it, and profiles are written only if their dirty flag is set.
			oDialog.ShowDialog();

            oDialog.m_PrinterProfiles.Save();
            oDialog.m_Setting.DBSave();

            return oDialog;
        }

        /// <summary>
        /// Sends to printer.
        /// </summary>
        /// <param name="Mode">The mode.</param>
        /// <param name="strPDFFileName">Name of the string PDF file.</param>
        /// <param name="LaunchMode">The launch mode.</param>
        /// <param name="PDFOptions">The PDF options.</param>
        /// <param name="DialogOwner">The dialog owner.</param>
        /// <param name="lstCustomPages">The LST custom pages.</param>
        public void SendToPrinter(PrintMode Mode, string strPDFFileName, PDFLaunchMode LaunchMode, 
            PDFPrintOptions PDFOptions, IWin32Window DialogOwner, List<PageCommand> lstCustomPages)
        {
            // Unlike the five-argument overload, the file name is stored before the dialog, so it
            // is kept even when the dialog is cancelled.
            m_strPDFFileName = strPDFFileName;
            m_oPrintDialog = frmPrint.GetCreatefrmPrint();
            PrepareDialog(Mode, LaunchMode);
            if (m_oReport.ShowPrintDialog)
            {
                if (m_oPrintDialog.ShowDialog(DialogOwner) != DialogResult.OK)
                    return;
            }

            // Each set flag turns its section off in SysSetting. A clear flag leaves the setting
            // as it was, so sections are never turned back on here. For example, options 0x5 turn
            // off the invoice and the workfile. SysSetting must be assigned before this call.
            if ((PDFOptions & PDFPrintOptions.NoInvoice) > 0)
                this.SysSetting.ShowInvoice = false;

            if ((PDFOptions & PDFPrintOptions.NoOrderForm) > 0)
                this.SysSetting.ShowOrderForm = false;

            if ((PDFOptions & PDFPrintOptions.NoWorkfile) > 0)
                this.SysSetting.ShowWorkFile = false;

            m_oPrintDialog.ApplyPrinterSettings();
            PrinterProfiles PrinterProfiles = m_oPrintDialog.PrinterProfile;


            // The five-argument overload runs on the calling thread for every mode, so this
            // method returns only after that call completes.
            if (Mode == PrintMode.Printer)
            {
                // call through the delegate on the calling thread, which owns the dialog
                SendToPrinterCallback Caller = new SendToPrinterCallback(SendToPrinter);

                Caller.Invoke(Mode, strPDFFileName, LaunchMode, PDFOptions, DialogOwner);
            }
            else
            {

                SendToPrinter(Mode, strPDFFileName, LaunchMode, PDFOptions, DialogOwner);
            }
        }

        /// <summary>
        /// Gets the invoice only PDF file paths.
        /// </summary>
        /// <returns>List&lt;System.String&gt;.</returns>
        public List<string> GetInvoiceOnlyPdfFilePaths()
        {
            return m_InvoiceOnlyPdfFilePaths;
        }

        /// <summary>
        /// Handles the FileOk event of the sfd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void sfd_FileOk(object sender, CancelEventArgs e)
        {
            bool ret = false;
            SaveFileDialog oSaveDialog = (SaveFileDialog)sender;

            // The loop runs at most once per call, since every branch either breaks or ends it.
            while (ret == false)
            {
                // The engine takes the chosen name before the open check runs.
                this.m_oPrintEngine.SaveFileName = oSaveDialog.FileName;

                if (IsFileOpen(oSaveDialog.FileName))
                {
                    DialogResult erg = MessageBox.Show("This file is open in an other process." + System.Environment.NewLine +
                        "Please close the application and save again." + System.Environment.NewLine + "Would you like to choose an other file name ?", "Warning", MessageBoxButtons.YesNo);

                    if (erg == DialogResult.Yes)
                    {
                        // Reopening the same dialog object raises FileOk again for the newly
                        // chosen name, so this handler runs once more. The first dialog closes
                        // only if the second one was accepted.
                        e.Cancel = !oSaveDialog.ShowDialog().Equals(DialogResult.OK);
                        
                        break;
                    }
                    else
                    {
                        // Cancelling keeps the save dialog open for another choice.
                        e.Cancel = true;
                        break;
                    }
                }
                else
                    ret = true;
            }
        }

        /// <summary>
        /// Resizes the size TA pages.
        /// </summary>
        /// <param name="bForPrinter">if set to <c>true</c> [b for printer].</param>
        private void ResizeSizeTAPages(bool bForPrinter)
        {
        }

        /// <summary>
        /// Printers the exists.
        /// </summary>
        /// <param name="strPrinter">The string printer.</param>
        /// <returns><c>true</c> if XXXX, <c>false</c> otherwise.</returns>
        public static bool PrinterExists(string strPrinter)
        {
            // Exact, case-sensitive match against the installed printer names.
            foreach (string s in PrinterSettings.InstalledPrinters)
                if (s == strPrinter)
                    return true;
            return false;
        }


        /// <summary>
        /// Determines whether [is file open] [the specified string file name].
        /// </summary>
        /// <param name="strFileName">Name of the string file.</param>
        /// <returns><c>true</c> if [is file open] [the specified string file name]; otherwise, <c>false</c>.</returns>
        private bool IsFileOpen(string strFileName)
        {
            FileStream fs = null;

            // A missing file counts as not open.
            if (!File.Exists(strFileName))
                return false;

            try
            {
                // Any failure to open the file for shared reading is reported as open, including
                // denied access.
                fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                fs.Close();
                return false;
            }
            catch 
            {
                return true;
            }
        }

        /// <summary>
        /// Handles the begin of the print engine.
        /// </summary>
        /// <param name="e">The event data.</param>
        private void m_oPrintEngine_OnPrintEngineBegin(PrintEngineEventArgs e)
        {
            // Handlers of the begin event see the running flag set; handlers of the end event see
            // it cleared.
            m_bPrintEngineRunning = true;
            PrintManagerBegin(e);
        }

        /// <summary>
        /// Handles the end of the print engine.
        /// </summary>
        /// <param name="e">The event data.</param>
        private void m_oPrintEngine_OnPrintEngineEnd(PrintEngineEventArgs e)
        {
            m_bPrintEngineRunning = false;
            PrintManagerEnd(e);
        }

        /// <summary>
        /// Handles the begin of a printed page.
        /// </summary>
        /// <param name="ePagePrintData">The page print data.</param>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        private void m_oPrintEngine_OnPrintPageBegin(PagePrintData ePagePrintData, PrintPageEventArgs e)
        {
            PrintManagerPageBegin(ePagePrintData, e);
        }

        /// <summary>
        /// Handles the end of a printed page.
        /// </summary>
        /// <param name="ePagePrintData">The page print data.</param>
        /// <param name="e">The <see cref="PrintPageEventArgs"/> instance containing the event data.</param>
        private void m_oPrintEngine_OnPrintPageEnd(PagePrintData ePagePrintData, PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Converts inches to horizontal pixels.
        /// </summary>
        private int InchToPixelX(Graphics g, double dValue, double dScale)
        {
            // Example: 0.5 inch at 96 dpi and scale 0.9 gives 43.2, which rounds to 43 pixels.
            // Math.Round sends exact halves to the even number, so 42.5 becomes 42.
            return (int)Math.Round(dValue * g.DpiX * dScale);
        }

        /// <summary>
        /// Converts inches to vertical pixels.
        /// </summary>
        private int InchToPixelY(Graphics g, double dValue, double dScale)
        {
            // Uses the vertical resolution, which can differ from the horizontal one on printers.
            return (int)Math.Round(dValue * g.DpiY * dScale);
        }

        /// <summary>
        /// Plays the metafile into the rectangle.
        /// </summary>
        private void PlayMetafileIntoRect(Graphics g, Metafile a_MF, Rectangle rc)
        {
            g.DrawImage(a_MF, rc);
        }

        /// <summary>
        /// Clones the text control.
        /// </summary>
        private TX CloneTextControl(TX oTxText, bool bFormatForPrinting)
        {
            TX oClone = new TX();
            oClone.CreateControl();

            byte[] data;
            // A round trip through the internal Unicode format copies content and formatting into
            // the new control. The caller owns the clone and must dispose it.
            oTxText.Save(out data, TXTextControl.BinaryStreamType.InternalUnicodeFormat);
            oClone.Load(data, TXTextControl.BinaryStreamType.InternalUnicodeFormat);

            return oClone;
        }

        /// <summary>
        /// Gets the display pages.
        /// </summary>
        private void GetDisplayPages(bool bSilent)
        {
            // The report's display pages, in the order they are shown.
            m_lstPageCommand = new List<PageCommand>(m_oReport.ReportEngine.DisplayPages);
        }

        /// <summary>
        /// Watermarks the report.
        /// </summary>
        private bool WaterMarkReport(bool bRemoved)
        {
            return false;
        }

        /// <summary>
        /// Occurs when the print manager begins.
        /// </summary>
        public event OnPrintManagerBeginHandler OnPrintManagerBegin;

        internal void PrintManagerBegin(PrintEngineEventArgs e)
        {
            // Raised only when something has subscribed. The print engine handlers forward to
            // these methods.
            if (OnPrintManagerBegin != null)
                OnPrintManagerBegin(e);
        }

        /// <summary>
        /// Occurs when the print manager ends.
        /// </summary>
        public event EventHandler<PrintEngineEventArgs> OnPrintManagerEnd;

        internal void PrintManagerEnd(PrintEngineEventArgs e)
        {
            if (OnPrintManagerEnd != null)
                OnPrintManagerEnd(this, e);
        }

        /// <summary>
        /// Occurs when a page begins.
        /// </summary>
        public event OnPrintManagerPageBeginHandler OnPrintManagerPageBegin
        {
            add
            {
                // The explicit accessors keep handlers in a private delegate, which
                // PrintManagerPageBegin invokes.
                m_OnPrintManagerPageBegin += value;
            }
            remove
            {
                m_OnPrintManagerPageBegin -= value;
            }
        }

        internal void PrintManagerPageBegin(PagePrintData ePagePrintData, PrintPageEventArgs e)
        {
            if (m_OnPrintManagerPageBegin != null)
                m_OnPrintManagerPageBegin(ePagePrintData, e);
        }

        private delegate void DrawToBitmapCallback(Bitmap a_Bitmap, Rectangle a_Rectangle);

        public delegate void OnPrintManagerPageBeginHandler(PagePrintData ePagePrintData, PrintPageEventArgs e);

        /// <summary>
        /// The signature must match the five-argument SendToPrinter overload, because BeginInvoke
        /// targets that method.
        /// </summary>
        private delegate void SendToPrinterCallback(PrintMode Mode, string strPDFFileName, PDFLaunchMode LaunchMode, PDFPrintOptions PDFOptions, IWin32Window DialogOwner);
    }
}
