using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using eldefen.Common.Library;
using ReportLibrary.Engines.Rendering;

namespace eldefen.Appraisal.Print
{
    public partial class PrintManager
    {
        public delegate void OnPrintManagerBeginHandler(PrintEngineEventArgs e);

        /// <summary>
        /// Fills the print dialog as CreatefrmPrint does: the print option of the mode, the user settings, the
        /// printer profiles of the common settings and the report's name.
        /// </summary>
        private void PrepareDialog(PrintMode Mode, PDFLaunchMode LaunchMode)
        {
            SelectPrintOption(m_oPrintDialog, Mode, LaunchMode);
            m_oPrintDialog.m_Setting = m_oUserSettings;
            m_oPrintDialog.m_PrinterProfiles = m_oCommonSettings == null ? null : new PrinterProfiles(m_oCommonSettings);
            m_oPrintDialog.txtName.Text = m_oReport.FileName ?? "";
            m_oPrintDialog.PrinterType = PrinterType.Main;
        }

        /// <summary>
        /// Printer mode selects entry 1. Any other mode selects entry 3 when the PDF viewer is not to be launched,
        /// and entry 0 otherwise, so FAX follows the PDF rule.
        /// </summary>
        private static void SelectPrintOption(frmPrint oDialog, PrintMode Mode, PDFLaunchMode LaunchMode)
        {
            if (Mode == PrintMode.Printer)
                oDialog.cboPrintOptions.SelectedIndex = 1;
            else if (LaunchMode == PDFLaunchMode.NoLaunch)
                oDialog.cboPrintOptions.SelectedIndex = 3;
            else
                oDialog.cboPrintOptions.SelectedIndex = 0;
        }

        /// <summary>
        /// Prints the report's display pages through 007's print engine: PDF and fax output is written to the PDF
        /// file (through 015's PDF writer; the fax service sends that file), printer output goes to the profile's
        /// main printer. Without a PDF file name the save dialog asks for one.
        /// </summary>
        private void PrintReport(PrintMode Mode, PDFLaunchMode LaunchMode, PrinterProfiles oProfiles)
        {
            // One print job at a time in the process.
            if (m_bPrintingInProgress)
                return;

            m_bPrintingInProgress = true;
            m_bPrintSuccess = false;
            m_bUserCanceled = false;

            try
            {
                GetDisplayPages(m_bSilent);
                if (m_lstPageCommand.Count == 0)
                    return;

                double dLeft = ToInches(oProfiles == null ? null : oProfiles.MainLeftMargin, 0.5);
                double dTop = ToInches(oProfiles == null ? null : oProfiles.MainTopMargin, 0.5);
                m_oPrintEngine = new PrintEngine(m_oReport.ReportEngine, 1.0, false, false, new PrinterMargin(dLeft, dTop, dLeft, dTop));
                m_oPrintEngine.OnPrintEngineBegin += m_oPrintEngine_OnPrintEngineBegin;
                m_oPrintEngine.OnPrintEngineEnd += m_oPrintEngine_OnPrintEngineEnd;
                m_oPrintEngine.OnPrintPageBegin += m_oPrintEngine_OnPrintPageBegin;
                m_oPrintEngine.OnPrintPageEnd += m_oPrintEngine_OnPrintPageEnd;

                var printers = new Dictionary<PrintEngine.PrinterTypes, PrinterSettings>();
                PrintEngine.PrinterTypes eType;
                m_oPDFSettings = null;

                if (Mode == PrintMode.Printer)
                {
                    eType = PrintEngine.PrinterTypes.Main;
                    PrinterSettings oSettings = new PrinterSettings();
                    if (oProfiles != null && PrinterExists(oProfiles.MainPrinter))
                        oSettings.PrinterName = oProfiles.MainPrinter;
                    printers.Add(eType, oSettings);
                }
                else
                {
                    eType = PrintEngine.PrinterTypes.PDF;
                    m_oPrintEngine.SaveFileName = m_strPDFFileName;
                    if (String.IsNullOrEmpty(m_oPrintEngine.SaveFileName))
                    {
                        if (m_bSilent)
                            return;

                        using (SaveFileDialog sfd = new SaveFileDialog())
                        {
                            sfd.Filter = "PDF files (*.pdf)|*.pdf";
                            sfd.FileName = Path.ChangeExtension(m_oReport.FileName ?? "Report", ".pdf");
                            sfd.FileOk += sfd_FileOk;
                            if (sfd.ShowDialog() != DialogResult.OK)
                            {
                                m_bUserCanceled = true;
                                return;
                            }
                        }
                    }

                    m_strPDFFileName = m_oPrintEngine.SaveFileName;
                    m_oPDFSettings = new PDFPrintSettings
                    {
                        PDFFile = m_strPDFFileName,
                        Library = PDFPrintSettings.PDFLibrary.wPDFControl,
                        ReferencePrinter = "Reference Printer"
                    };
                    printers.Add(eType, new PrinterSettings());
                }

                List<PagePrintData> lstPages = m_lstPageCommand.Select(p => new PagePrintData(p, eType, false, false)).ToList();
                m_oReport.AsToPDF = m_oPDFSettings != null;
                m_bPrintSuccess = m_oPrintEngine.Print(m_oReport.FileDisplayName ?? "Report", lstPages, printers, m_oPDFSettings, false);
                m_oReport.AsToPDF = false;

                // The PDF is opened when the launch mode asks for it, or by default when the dialog's option says so.
                m_bLaunchPDF = LaunchMode == PDFLaunchMode.AlwaysLaunch ||
                    (LaunchMode == PDFLaunchMode.Default && m_oPrintDialog != null && m_oPrintDialog.cboPrintOptions.SelectedIndex == 0);
                if (m_bPrintSuccess && m_oPDFSettings != null && m_bLaunchPDF && File.Exists(m_strPDFFileName))
                {
                    try
                    {
                        Process.Start(m_strPDFFileName);
                    }
                    catch (Exception ex)
                    {
                        Logging.Logger.LogError("PrintManager: opening the PDF " + m_strPDFFileName, ex, Logging.eLogProducts.WINTOTAL);
                    }
                }
            }
            finally
            {
                m_bPrintingInProgress = false;
            }
        }

        /// <summary>A profile's margin or scale text as inches (invariant culture), or the default when it is none.</summary>
        private static double ToInches(string strValue, double dDefault)
        {
            double d;
            return Double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : dDefault;
        }
    }
}
