/*
 * Lets a user pick report pages in a grid and send them to a printer, a PDF file or a fax printer,
 * with copy counts, collation, signing, security and page-size options. The full constructor
 * records the mode, loads page commands into a ReportEngine in Printer mode, fills the profile and
 * fax-printer lists and sets up the settings panel for that mode. PopulateList then puts the
 * engine's pages into the grid. Grid events and the linked copy spinners write marks, signature
 * flags and copy counts into Pages, PageList, the copy fields and the engine, and
 * m_bIgnoreNumericValueChange stops the spinners from re-entering each other. OnOK checks that a
 * page is marked, builds PrintPageData through BuildOutputPages, wraps it in an alaReport, signs
 * it and hands it to PrinterProvider, or in Printer mode passes the page data to the engine to
 * print.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using eldefen.Appraisal.Interop;
using eldefen.Appraisal.Printers;
using eldefen.Appraisal.Report;
using eldefen.Appraisal.Printers.Wrappers;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering.PDFPrintSettings;

namespace eldefen.Appraisal.Print
{
    internal partial class frmPrint : EldefenForm
    {
        #region Private Variables

        /// <summary>
        /// Report copy count as the form stores it: the full spinner value in Printer mode, but the
        /// spinner value minus one in PDF and Fax mode (a spinner at 3 gives 2). It feeds the
        /// engine's CopiesPerReport and PrinterSettings.Copies.
        /// </summary>
        private int m_iReportCopies;
        /// <summary>
        /// Collate flag, taken from chkCollate or from the printer configuration dialog, and pushed
        /// into printer settings by UpdatePrinterSettings.
        /// </summary>
        private bool m_bCollate;
        private bool m_bSendAllPagesAsOneJob;
        private bool m_bLaunchPDF;
        /// <summary>
        /// When true, OnOK sends a second PDF pass with the "INVOICE_INSTRUCTIONS" argument. The
        /// full constructor starts it as false.
        /// </summary>
        private bool m_bPrintInvoiceSeparate;
        /// <summary>
        /// Set to true while UpdatePrinterSettings writes collate and copies into the settings
        /// objects, and reset at its end.
        /// </summary>
        private bool m_bProfileSynching;
        /// <summary>
        /// Re-entry guard for the copy spinners. While it is true, their ValueChanged handlers do
        /// nothing, so one handler can set the other spinners without a loop of events.
        /// </summary>
        private bool m_bIgnoreNumericValueChange;
        /// <summary>
        /// Silent-print request from the constructor. It hides the OK button and turns on the
        /// engine's silent flags.
        /// </summary>
        private bool m_bSilent;
        private bool m_bSigned;
        private bool m_bLegacySignature;
        /// <summary>
        /// PDF output folder. The constructor stores it with no trailing separator,
        /// btnPdfConfigurePath_Click stores it with one, and OnOK passes it through
        /// FileOps.AppendDirectory before using it.
        /// </summary>
        private string m_strPdfDefaultOutputPath;
        /// <summary>
        /// Chooses which PrinterProvider call OnOK uses to deliver a PDF. chkLaunchPDF can replace
        /// it with OpenWithOutput or Default.
        /// </summary>
        private PDFLaunchMode m_LaunchMode;

        /// <summary>
        /// Output pages built by BuildOutputPages from the engine's custom pages. OnOK gives them
        /// to the engine or to alaReport.Pages, and its finally blocks then dispose and clear every
        /// entry.
        /// </summary>
        private readonly List<PrintPageData> m_lstPrintPageData;
        /// <summary>
        /// Page commands shown in the grid. Row indexes passed by the grid handlers are used
        /// directly as indexes into this list.
        /// </summary>
        private List<PageCommand> m_lstPageCommand;

        /// <summary>
        /// Report engine. In Printer mode the full constructor creates it; in other modes only the
        /// Engine property assigns it. PopulateList, the copy handlers and BuildOutputPages all use
        /// it.
        /// </summary>
        private ReportEngine m_oEngine;
        private PrintMode m_oMode;
        /// <summary>
        /// Settings for the main printer. When a print profile is chosen in Printer mode, this
        /// field points at that profile's own PrinterSettings object, so a change to one shows in
        /// both.
        /// </summary>
        private PrinterSettings m_oPrinterSettingsMain;
        private PrinterSettings m_oPrinterSettingsPhoto;
        /// <summary>
        /// Target settings for PDF and fax output. SetPdfPrinter sets its printer name, the fax
        /// combo replaces the whole object, and the PDF configuration dialog replaces it on OK.
        /// </summary>
        private PrinterSettings m_oPrinterSettingsPDF;
        private PrinterProfiles m_oPrinterProfiles;
        private UserSettings m_oUserSettings;
        private CommonSettings m_oCommonSettings;

        /// <summary>
        /// Report built by OnOK for PDF or fax output. After a PDF send it is disposed and set to
        /// null unless chkSavePdfToWorkfile is checked, in which case the Report property can
        /// return it.
        /// </summary>
        private alaReport m_Report;
        /// <summary>
        /// Print data returned by the engine's PagesToPrintData. BuildOutputPages clears the
        /// earlier list before replacing it.
        /// </summary>
        private List<PageCommand> m_lstCustomPages;
        /// <summary>
        /// Receives the user's PDF library together with m_PDFLibrary wherever the PDF properties
        /// are loaded.
        /// </summary>
        private PDFLibrary m_PDFLibraryInternal;
        private PDFLibrary m_PDFLibrary;
        private PDFVersion m_PDFVersion;
        private PDFSecurityKeyLength m_PDFSecurityKeyLength;

        #endregion Private Variables

        #region Controls

        private System.ComponentModel.IContainer components;
        private HeaderPanel pnlPageOption;
        private HeaderPanel pnlPdfSettings;
        private HeaderPanel pnlPrintSettings;
        private GlassButton btnCancel;
        private HeaderPanel pnlFAXOptions;
        private ComboBox cboPrintProfile;
        private NumericUpDown nudCopies;
        private Label label6;
        private Label label7;
        private Label label5;
        private Label label12;
        private GlassButton btnUnmarkAll;
        private GlassButton btnConfigure;
        private GlassButton btnMarkAll;
        private HeaderPanel headerPanel1;
        private ShadowLine shadowLine3;
        private ImageList imageList1;
        private PictureBox picNone;
        private GlassButton btnMarkSigned;
        private Panel panel2;
        private HeaderPanel pnlFaxSettings;
        private Label label11;
        private ShadowLine shadowLine2;
        private GlassButton btnSelectPrinters;
        private Label label1;
        private Label label17;
        private ShadowLine shadowLine4;
        private NumericUpDown nudHighlightedCopiesFax;
        private Label label18;
        private Label label19;
        private alaRadioButton radFAX;
        private alaRadioButton radPDF;
        private alaRadioButton radPrinter;
        private GlassButton btnPdfConfigureProfiles;
        private RadioButton optSelectPhotoPrinter;
        private RadioButton optSelectMainPrinter;
        private NumericUpDown nudHighlightedCopies;
        private Label label8;
        private Label label9;
        private Button btnConfigureProfiles;
        private Button btnConfigureProfilesPdf;
        private GlassButton btnPrintProfileConfig;
        public ComboBox cboFaxPrinter;
        public GlassButton btnReportOptions;
        private PictureBox pictureBox1;
        private ToolTip toolTip1;
        private PictureBox picSigned;
        private Label lblSign;
        private alaCheckBox chkSendAllPages;
        private alaCheckBox chkCollate;
        public alaCheckBox chkPrinterShrinkLetterToLegal;
        public Panel pnlRadioSelection;
        public Label lblHeading;
        public GlassButton btnOK;
        private Panel panel1;
        public FlowLayoutPanel pnlPDF;
        public Panel panel3;
        private Label lblProfile;
        public GlassButton btnPdfProfiles;
        public ComboBox cboPdfProfiles;
        public Panel pnlPdfVersion;
        public Label lblPdfVersion;
        public ComboBox cboPdfVersion;
        public alaCheckBox chkSavePdfToWorkfile;
        public alaCheckBox chkNoPromptFilename;
        public alaCheckBox chkLaunchPDF;
        public Panel pnlPdfSecurity;
        public Panel pnlPassword;
        public TextBox txtPasswordPdf;
        private Label label20;
        public alaCheckBox chkPdfSecurity;
        public alaCheckBox chkShrinkLegalToLetter;
        public alaCheckBox chkPrintInvoiceSeparate;
        public Panel pnlOutputPathConfig;
        private Label label21;
        private GlassButton btnPdfConfigurePath;
        public Label lblPdfOutputPath;
        public Panel pnlPageHandling;
        public Panel pnlPageHandlingHeader;
        private Label label23;
        private ShadowLine shadowLine5;
        public Panel pnlNud;
        public NumericUpDown nudHighlightedCopiesPdf;
        private Label label24;
        private Label label25;
        public Panel pnlBtnReportOptions;
        public GlassButton btnPdfReportOptions;

        #endregion Controls

        #region Public Properties

        public List<PageCommand> CustomPages
        {
            get { return m_lstCustomPages; }
            set { m_lstCustomPages = value; }
        }

        public alaReport Report
        {
            get { return m_Report; }
            set { m_Report = value; }
        }

        public string PdfDefaultOutputPath
        {
            get { return this.m_strPdfDefaultOutputPath; }
            set { this.m_strPdfDefaultOutputPath = value; }
        }

        /// <summary>
        /// Returns m_iReportCopies unchanged, so in PDF and Fax mode it is one less than the copy
        /// spinner.
        /// </summary>
        public int ReportCopies
        {
            get
            {
                return m_iReportCopies;
            }
        }

        public bool Collate
        {
            get
            {
                return m_bCollate;
            }
        }

        public bool SendPagesAsOneJob
        {
            get
            {
                return m_bSendAllPagesAsOneJob;
            }
        }

        /// <summary>
        /// The output page data list itself. It is empty again once OnOK's finally blocks have
        /// cleared it.
        /// </summary>
        public List<PrintPageData> PageList
        {
            get { return m_lstPrintPageData; }
        }

        public List<PageCommand> Pages
        {
            get { return m_lstPageCommand; }
            set { m_lstPageCommand = value; }
        }

        public ReportEngine Engine
        {
            get { return m_oEngine; }
            set { m_oEngine = value; }
        }

        public PrintMode PrintMode
        {
            get { return m_oMode; }
            set { m_oMode = value; }
        }

        public PrinterSettings PrinterSettingsMain
        {
            get
            {
                return m_oPrinterSettingsMain;
            }
            set
            {
                m_oPrinterSettingsMain = value;
            }
        }

        public PrinterSettings PrinterSettingsPhoto
        {
            get
            {
                return m_oPrinterSettingsPhoto;
            }
            set
            {
                m_oPrinterSettingsPhoto = value;
            }
        }

        public PrinterSettings PrinterSettingsPDF
        {
            get
            {
                return m_oPrinterSettingsPDF;
            }
            set
            {
                m_oPrinterSettingsPDF = value;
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

        public PDFLaunchMode LaunchMode
        {
            get { return m_LaunchMode; }
            set { m_LaunchMode = value; }
        }

        public PDFLibrary PDFLibrary
        {
            get { return m_PDFLibrary; }
            set { m_PDFLibrary = value; }
        }

        public PDFVersion PDFVersion
        {
            get { return m_PDFVersion; }
            set { m_PDFVersion = value; }
        }

        public PDFSecurityKeyLength PDFSecurityKeyLength
        {
            get { return m_PDFSecurityKeyLength; }
            set { m_PDFSecurityKeyLength = value; }
        }

        /// <summary>
        /// Mirrors chkSavePdfToWorkfile through its CheckedChanged handler. OnOK reads the checkbox
        /// directly rather than this property.
        /// </summary>
        public bool PrintCopyToWorkfile { get; set; }

        #endregion Public Properties

        #region Start / End

        /// <summary>
        /// Print Services form.
        /// </summary>
        /// <param name="oUserSettings">User settings.</param>
        /// <param name="oCommonSettings">Common settings instance.</param>
        public frmPrint(UserSettings oUserSettings, CommonSettings oCommonSettings)
        {
            // This constructor builds only the controls, the page-data list and the two settings
            // references. Engine, printer settings, profiles and page commands stay unset, so
            // members that use them need the full constructor or the public setters first.
            m_lstPrintPageData = new List<PrintPageData>();
            m_oUserSettings = oUserSettings;
            m_oCommonSettings = oCommonSettings;
            InitializeComponent();
        }

        /// <summary>
        /// Print Services form.
        /// </summary>
        /// <param name="PrintOptions">Indicate to which printer service we are connecting.</param>
        /// <param name="strFileName">Indicate the name of the Engine.</param>
        /// <param name="oUserSettings">User settings.</param>
        /// <param name="oCommonSettings">Common settings instance.</param>
        /// <param name="oPrinterProfiles">Printer profiles instance.</param>
        /// <param name="bSilent">Silent print indicator.</param>
        /// <param name="bSigned">Sign the report?</param>
        /// <param name="bLegacySignature">Sign using legacy signatures?</param>
        /// <param name="PDFLaunchMode">Launch mode (only for PDF).</param>
        public frmPrint(PrintMode PrintOptions,
                        string strFileName,
                        UserSettings oUserSettings,
                        CommonSettings oCommonSettings,
                        PrinterProfiles oPrinterProfiles,
                        bool bSilent,
                        bool bSigned,
                        bool bLegacySignature,
                        PDFLaunchMode PDFLaunchMode)
        {
            // Controls are built first because the checkbox, button and label assignments below
            // need them to exist.
            InitializeComponent();

            m_lstPrintPageData = new List<PrintPageData>();

            m_lstCustomPages = null;
            m_Report = null;
            m_strPdfDefaultOutputPath = null;

            m_oMode = PrintOptions;

            // A fax request on a workstation with no fax service stops here. Only the controls,
            // the empty page-data list and the mode are set, and the settings, engine and printer
            // settings stay null.
            if ((oCommonSettings.FaxServiceAvailable == false) && (PrintOptions == PrintMode.Fax))
                return;

            m_oUserSettings = oUserSettings;
            m_oCommonSettings = oCommonSettings;
            m_oPrinterProfiles = oPrinterProfiles;

            m_bSigned = bSigned;
            m_bLegacySignature = bLegacySignature;
            m_lstPageCommand = null;

            // Three separate settings objects for the main printer, the photo printer and PDF/fax
            // output. Later code may replace any of them with another object.
            m_oPrinterSettingsMain = new PrinterSettings();
            m_oPrinterSettingsPhoto = new PrinterSettings();
            m_oPrinterSettingsPDF = new PrinterSettings();

            // Defaults are one report copy, no collation, all pages sent as one job and no
            // separate invoice. The checkboxes below are set to match.
            m_iReportCopies = 1;
            m_bCollate = false;
            m_bSendAllPagesAsOneJob = true;
            m_bPrintInvoiceSeparate = false;
            m_bIgnoreNumericValueChange = false;

            m_bSilent = bSilent;

            chkSendAllPages.Checked = true;
            chkCollate.Checked = false;
            chkShrinkLegalToLetter.Checked = false;
            chkPrintInvoiceSeparate.Visible = false;
            chkPrintInvoiceSeparate.Checked = false;
            btnReportOptions.Visible = false;

            // In silent mode the OK button is hidden, so the dialog cannot be confirmed by hand.
            btnOK.Visible = !bSilent;

            this.m_LaunchMode = PDFLaunchMode;
            // Any launch mode other than Default turns the launch flag on. For example, Local
            // gives true, and chkLaunchPDF starts checked.
            this.m_bLaunchPDF = this.m_LaunchMode == PDFLaunchMode.Default ? false : true;
            this.chkLaunchPDF.Checked = this.m_bLaunchPDF;

            // PDF library, version and key length come from the user settings here.
            // SetPDFProperties loads them again inside each mode branch.
            this.m_PDFLibraryInternal = m_PDFLibrary = m_oUserSettings.PDFLibrary;
            this.m_PDFVersion = m_oUserSettings.PDFVersion;
            this.m_PDFSecurityKeyLength = m_oUserSettings.PDFSecurityKeyLength;

            // When the default printer is a fax printer, the panel holding the PDF copy spinner is
            // hidden.
            bool bIsDefaultFaxPrinter = PrinterProvider.IsDefaultFaxPrinter();
            this.pnlNud.Visible = !bIsDefaultFaxPrinter;

            try
            {
                switch (m_oMode)
                {
                    case PrintMode.Printer:
                        this.btnReportOptions.Image = this.pictureBox1.Image;
                        // In Printer mode the options button reuses the picture box image, and
                        // "PDF" in its caption is replaced with "Report".
                        this.btnReportOptions.Text = this.btnReportOptions.Text.Replace("PDF", "Report");
                        this.btnReportOptions.Invalidate();
                        PopulateProfiles();
                        // Only Printer mode loads page commands from the named file and builds an
                        // engine from them here. The silent and signing flags are copied onto the
                        // engine before anything is printed.
                        m_lstPageCommand = ReportEngine.LoadFile(strFileName);
                        m_oEngine = new ReportEngine(m_lstPageCommand, m_oUserSettings, m_oCommonSettings, true);
                        m_oEngine.ForceSilentPrinting = bSilent;
                        m_oEngine.SigningDocument = bSigned;
                        m_oEngine.LegacySignature = bLegacySignature;
                        m_oEngine.Silent = bSilent;
                        this.Text = "Print Settings (" + Path.GetFileNameWithoutExtension(strFileName) + ")";

                        SetPDFProperties();
                        ShowSettingsPanel(PrintMode.Printer);
                        this.CheckPageMargins();

                        break;

                    case PrintMode.PDF:

                        // The branch taken depends on radPDF's state at this point. If it is
                        // unchecked, the profiles, PDF properties and PDF panel are set up. If it
                        // is checked, only the photo printer settings are restored.
                        if (this.radPDF.Checked == false)
                        {
                            PopulateProfiles();
                            SetPDFProperties();
                            ShowSettingsPanel(PrintMode.PDF);
                        }
                        else
                        {
                            this.RestoreSettings();
                        }

                        this.CheckPageMargins();

                        // Checking radPDF raises radPDF_CheckedChanged, which shows the PDF panel
                        // and sets the mode to PDF again. It is skipped when the printer radio is
                        // already checked.
                        if (radPrinter.Checked == false)
                        {
                            radPDF.Checked = true;
                        }

                        break;

                    case PrintMode.Fax:
                        // Fax mode also fills the fax printer combo, selecting the saved index
                        // where that index is valid.
                        PopulateProfiles();
                        PopulateFaxPrinters();
                        SetPDFProperties();
                        ShowSettingsPanel(PrintMode.Fax);
                        this.CheckPageMargins();

                        break;
                }

                // This acts only if the grid already has rows. Row 1 unmarked shows the
                // separate-invoice checkbox when row 1 is the last page and is the invoice
                // instruction page. It leaves the checkbox alone when row 1 is the last page but
                // not that page, and hides and unchecks it otherwise.
                UpdateSeperateInvoiceCheck(1, false);

                m_strPdfDefaultOutputPath = m_oCommonSettings.PdfPrintDirectory;
                // Only one trailing separator is removed. "C:\Out\" becomes "C:\Out", while
                // "C:\Out\\" keeps one backslash.
                if (m_strPdfDefaultOutputPath.EndsWith("\\") == true || m_strPdfDefaultOutputPath.EndsWith("/") == true)
                    m_strPdfDefaultOutputPath = m_strPdfDefaultOutputPath.Substring(0, m_strPdfDefaultOutputPath.Length - 1);

                // The label shows the path with forward slashes. btnPdfConfigurePath_Click turns
                // them back into backslashes when it reads the label.
                this.lblPdfOutputPath.Text = this.m_strPdfDefaultOutputPath.Replace("\\", "/");
                // Runs last because it reads both printer names and needs the profile combo
                // already filled.
                this.SetPdfPrinter();
            }

            catch (Exception ex)
            {
                // Any failure during setup is logged and ends the constructor. Later steps such as
                // the output path label and SetPdfPrinter are then left undone.
                Event.Logger.LogException(ex);
                return;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose. The base form handles
            // the rest in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Start / End

        #region Privates

        /// <summary>
        /// Restore Settings
        /// </summary>
        private void RestoreSettings()
        {
            try
            {
                // Photo printer settings are rebuilt from the string stored in the user settings
                // and are forced to collate. If deserializing throws, the exception is logged and
                // the previous object stays in place.
                m_oPrinterSettingsPhoto = PrinterSettingsConverter.DeserializeSettings(m_oUserSettings.DefaultPhotoPrinter);
                if (m_oPrinterSettingsPhoto.Collate == false)
                    m_oPrinterSettingsPhoto.Collate = true;
            }

            catch (Exception ex)
            {
                Event.Logger.LogException(ex);
                return;
            }
        }

        /// <summary>
        /// Save Print Settings
        /// </summary>
        private void SavePrintSettings()
        {
            try
            {
                // Stores the photo printer settings back as a string. A failure is swallowed so
                // that OnOK goes on printing anyway.
                m_oUserSettings.DefaultPhotoPrinter = PrinterSettingsConverter.SerializeSettings(m_oPrinterSettingsPhoto);
            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the PDF Properties
        /// </summary>
        private void SetPDFProperties()
        {
            // Reloads PDF library, version and key length from the user settings, replacing any
            // change made on the form since.
            this.m_PDFLibraryInternal = m_PDFLibrary = m_oUserSettings.PDFLibrary;
            this.m_PDFVersion = m_oUserSettings.PDFVersion;
            this.m_PDFSecurityKeyLength = m_oUserSettings.PDFSecurityKeyLength;
        }

        /// <summary>
        /// On grid value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvForms_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only an edit in the fax-mark column matters. It writes that row's mark into Pages
            // and re-evaluates the separate-invoice checkbox.
            if (e.ColumnIndex == ClmFaxMarked.Index)
                UpdateSeperateInvoiceCheck(e.RowIndex, (bool)dataGridView1.Rows[e.RowIndex].Cells[ClmFaxMarked.Name].Value);
        }

        /// <summary>
        /// On grid value changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvForms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == ClmFaxMarked.Index)
            {
                // A fax-mark change is processed only while the grid has a current cell.
                if (dataGridView1.CurrentCell != null)
                    UpdateSeperateInvoiceCheck(e.RowIndex, (bool)dataGridView1.Rows[e.RowIndex].Cells[ClmFaxMarked.Name].Value);
            }

            else if (e.ColumnIndex == this.ClmMarked.Index)
            {
                // Print-mark changes are copied into Pages only when the grid is an
                // MRUPageListPlugin.
                MRUPageListPlugin dgv = this.dataGridView1 as MRUPageListPlugin;
                if (dgv != default(MRUPageListPlugin))
                {
                    dgvForms_OnPageMarkedToPrint(e.RowIndex, (bool)dataGridView1.Rows[e.RowIndex].Cells[ClmMarked.Name].Value);
                }
            }

            else if (e.ColumnIndex == this.clmtSigned.Index &&
                e.RowIndex >= 0 &&
                e.RowIndex < this.PageList.Count)
            {
                // A signature change updates the matching PageList entry. Ticking it also ticks
                // the print mark, which raises this handler again for the mark column. Unticking
                // leaves the print mark as it is.
                bool bMarked = (bool) dataGridView1.Rows[e.RowIndex].Cells[this.clmtSigned.Name].Value;
                this.PageList[e.RowIndex].ApplySignature = bMarked;
                if (bMarked == true)
                {
                    this.dataGridView1.Rows[e.RowIndex].Cells[this.ClmMarked.Name].Value = true;
                }
            }
        }

        /// <summary>
        /// Copies a row's print mark into Pages[row].Selected, because the grid rows are not bound
        /// to the list. Rows outside Pages and an empty grid are ignored.
        /// </summary>
        private void dgvForms_OnPageMarkedToPrint(int a_Row, bool a_bMarked)
        {
            // Saves the settings back to the collection
            // since the dataGridView1.Rows is not bound
            if (dataGridView1.Rows.Count > 0)
            {
                if (a_Row >= 0 && a_Row < Pages.Count)
                {
                    Pages[a_Row].Selected = a_bMarked;
                }
            }
        }

        /// <summary>
        /// Stores the mark, then decides whether to show the separate-invoice option. Example with
        /// five pages: unmarking row 4, named "Invoice" with file "INVOICE-INSTRUCTIONS", shows and
        /// checks the box. Unmarking row 4 when it is another page changes nothing. Any other row,
        /// or marking row 4, hides and unchecks it.
        /// </summary>
        private void UpdateSeperateInvoiceCheck(int a_Row, bool a_bMarked)
        {
            if (dataGridView1.Rows.Count > 0)
            {
                Pages[a_Row].Selected = a_bMarked;
                if (((a_Row == Pages.Count - 1) && (a_bMarked == false)))
                {
                    if (((Pages[a_Row].Page.Name == "Invoice") == true) && (Pages[a_Row].Page.FileName == "INVOICE-INSTRUCTIONS"))
                    {
                        this.chkPrintInvoiceSeparate.Checked = true;
                        this.chkPrintInvoiceSeparate.Visible = true;
                    }
                }
                else
                {
                    this.chkPrintInvoiceSeparate.Checked = false;
                    this.chkPrintInvoiceSeparate.Visible = false;
                }
            }
        }

        /// <summary>
        /// Uses the grid's row selection rather than the mark column. The box is shown and checked
        /// only when the row count equals the page count, the last row is not selected, and the
        /// last page is the invoice instruction page. Every other path hides and unchecks it.
        /// </summary>
        private void ValidateSeperateInvoiceCheck()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                if (((dataGridView1.Rows.Count - 1 == Pages.Count - 1) && (dataGridView1.Rows[Pages.Count - 1].Selected == false)))
                {
                    if (((((Pages[Pages.Count - 1].Page).Name == "Invoice") == true) && (Pages[dataGridView1.Rows.Count - 1].Page.FileName == "INVOICE-INSTRUCTIONS")))
                    {
                        this.chkPrintInvoiceSeparate.Checked = true;
                        this.chkPrintInvoiceSeparate.Visible = true;
                    }
                    else
                    {
                        this.chkPrintInvoiceSeparate.Checked = false;
                        this.chkPrintInvoiceSeparate.Visible = false;
                    }
                }
                else
                {
                    this.chkPrintInvoiceSeparate.Checked = false;
                    this.chkPrintInvoiceSeparate.Visible = false;
                }
            }
            else
            {
                this.chkPrintInvoiceSeparate.Checked = false;
                this.chkPrintInvoiceSeparate.Visible = false;
            }
        }

        /// <summary>
        /// On btnMarkAll_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMarkAll_Click(object sender, EventArgs e)
        {
            this.MarkAll();
        }

        /// <summary>
        /// On btnUnmarkAll_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnmarkAll_Click(object sender, EventArgs e)
        {
            this.UnMarkAll();
        }

        /// <summary>
        /// On nudCopies_ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudCopies_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the highlighted-copies spinner equal to the main copies spinner.
            this.nudHighlightedCopies.Value = this.nudCopies.Value;
        }

        /// <summary>
        /// Populate Profiles
        /// </summary>
        private void PopulateProfiles()
        {
            // Both profile combos are emptied first so that repeated calls do not duplicate
            // entries. The print combo holds profile objects, skipping the one named "PDF". The
            // PDF combo holds the names of all profiles, "PDF" included, but only when PDF output
            // is available, and it is sorted. An empty profile list leaves both combos empty.
            cboPrintProfile.Items.Clear();
            cboPdfProfiles.Items.Clear();

            if (m_oPrinterProfiles.Profile.Items.Count > 0)
            {
                foreach (PrinterProfiles.ProfilesProfile oProfile in m_oPrinterProfiles.Profile.ToList())
                {
                    if (oProfile.Name != "PDF")
                    {
                        cboPrintProfile.Items.Add(oProfile);
                    }

                    if (ReportBuilder.IsPdfAvailable == true)
                    {
                        cboPdfProfiles.Items.Add(oProfile.Name);
                    }
                }

                cboPdfProfiles.Sorted = true;
            }
        }

        /// <summary>
        /// Frm Personal Property Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPrint_Load(object sender, EventArgs e)
        {
            // The profile configuration button is hidden, and the OK button takes the form's title
            // as its caption. The Activated handler is attached here, so it fires only after the
            // form loads.
            btnPrintProfileConfig.Visible = false;
            btnOK.Text = this.Text;
            this.Activated += new EventHandler(this.frmPrint_Activated);
            this.ValidateVisibility(sender, e);
        }

        /// <summary>
        /// Populates list of Fax Printers installed on workstation.
        /// </summary>
        private void PopulateFaxPrinters()
        {
            // The saved fax printer index is used when it falls inside the list, and otherwise the
            // first printer is used. For example, a saved index of 5 with three printers selects
            // index 0. An empty list leaves nothing selected.
            PrinterProvider.PopulateFaxPrinterList(this.cboFaxPrinter);

            if (this.cboFaxPrinter.Items.Count > 0)
            {
                this.cboFaxPrinter.SelectedIndex =
                    this.m_oUserSettings.FaxPrinterIndex >= 0 &&
                    this.m_oUserSettings.FaxPrinterIndex < this.cboFaxPrinter.Items.Count
                        ? this.m_oUserSettings.FaxPrinterIndex
                        : 0;
            }
        }

        /// <summary>
        /// Iterates through page collection and ensures that at least one page has been marked
        /// </summary>
        /// <returns>Returns false if no forms are marked, else true</returns>
        private bool ValidateMarkedPages()
        {
            // Counts the page numbers the grid reports as marked, not the Selected flags in Pages.
            return this.dataGridView1.GetMarkedPageNumbers().Count() > 0;
        }

        /// <summary>
        /// On OK button click
        /// </summary>
        public void OnOK()
        {
            // With nothing marked, the user is told and OnOK returns before the cursor, the dialog
            // result or any setting changes.
            if (this.ValidateMarkedPages() == false)
            {
                MessageBox.Show("You need to mark at least one " + this.Text, "PDF: Operation Canceled", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            // A wait cursor and a progress dialog cover the page build. Each mode branch closes
            // the dialog again, on success and in its catch block.
            CursorController.ChangeCursor(this, Cursors.WaitCursor);
            CancelWord oFrmDialog = new CancelWord(this, Process.GetCurrentProcess());
            oFrmDialog.Task = CWTasks.PrepareReportPages;
            oFrmDialog.StartPosition = FormStartPosition.CenterParent;

            // Copies default to 1. A branch that fails before BuildOutputPages returns leaves this
            // at 1.
            int a_nReportCopies = 1;
            // The result is set to OK early. Only the Abort answer on the signing prompt sets it
            // back to None and re-enables the buttons.
            this.DialogResult = DialogResult.OK;
            this.buttonContainer.Enabled = btnOK.Enabled = false;

            // Photo printer settings are saved before output starts, whichever mode is used.
            this.SavePrintSettings();

            switch (m_oMode)
            {
                case PrintMode.Printer:

                    try
                    {
                        // In Printer mode with the PDF radio checked, a report is built just as in
                        // PDF mode, but SaveSettings is not called first.
                        if (this.radPDF.Checked == true)
                        {
                            oFrmDialog.Show();
                            a_nReportCopies = this.BuildOutputPages();
                            oFrmDialog.Close();
                            m_Report = new alaReport();
                            m_Report.Pages = m_lstPrintPageData;
                            m_Report.OutputPath = FileOps.AppendDirectory(this.m_strPdfDefaultOutputPath, false);
                            m_Report.PrintCopyToWorkfile = this.chkSavePdfToWorkfile.Checked;
                        }

                        else
                        {
                            // Printer Print
                            m_oEngine.SetCustomPages(m_lstPrintPageData); // send updated data to engine
                            // The engine prints the current contents of m_lstPrintPageData
                            // straight to the main printer. Caching is off, and ReportCopies sets
                            // both counts: with 3 copies each highlighted page prints 3 times and
                            // CopiesPerReport is 2.
                            m_oEngine.CacheToFile = false;
                            m_oEngine.CopiesPerHighlightedPage = ReportCopies;
                            m_oEngine.CopiesPerReport = this.ReportCopies-1;

                            // Don't send them all as one print-job to the printer, send the pages one by one
                            m_oEngine.PrintToPrinter(PrinterProvider.GetSpooledPrinterSettings(m_oPrinterSettingsMain));
                        }
                    }

                    catch (Exception ex)
                    {
                        // The progress dialog is closed only on the PDF path, because it is shown
                        // only there.
                        if (this.radPDF.Checked == true)
                        {
                            oFrmDialog.Close();
                        }

                        Trace.WriteLine(ex.Message);
                    }
                    finally
                    {
                        // Force a cleanup
                        GC.Collect();
                        // Every page-data entry is disposed in parallel and the list emptied,
                        // whether output succeeded or threw.
                        m_lstPrintPageData.AsParallel().ForAll(data => data.Dispose());
                        m_lstPrintPageData.Clear();
                    }

                    break;

                case PrintMode.PDF:

                    try
                    {
                        // PDF mode saves the settings, builds pages and wraps them in a report
                        // with the output folder and the workfile flag. The signing and sending
                        // steps below use this report.
                        this.SaveSettings();
                        oFrmDialog.Show();
                        a_nReportCopies = this.BuildOutputPages();
                        oFrmDialog.Close();
                        m_Report = new alaReport();
                        m_Report.Pages = m_lstPrintPageData;
                        m_Report.OutputPath = FileOps.AppendDirectory(this.m_strPdfDefaultOutputPath, false);
                        m_Report.PrintCopyToWorkfile = this.chkSavePdfToWorkfile.Checked;
                    }

                    catch (Exception ex)
                    {
                        oFrmDialog.Close();
                        Trace.WriteLine(ex.Message);
                    }
                    finally
                    {
                        // Force a cleanup
                        GC.Collect();
                        m_lstPrintPageData.AsParallel().ForAll(data => data.Dispose());
                        m_lstPrintPageData.Clear();
                    }

                    break;

                case PrintMode.Fax:

                    try
                    {
                        // Fax mode builds the report the same way but sets no output folder or
                        // workfile flag.
                        this.SaveSettings();
                        oFrmDialog.Show();
                        a_nReportCopies = this.BuildOutputPages();
                        oFrmDialog.Close();
                        m_Report = new alaReport();
                        m_Report.Pages = m_lstPrintPageData;
                    }

                    catch (Exception ex)
                    {
                        oFrmDialog.Close();
                        Trace.WriteLine(ex.Message);
                    }
                    finally
                    {
                        // Force a cleanup
                        GC.Collect();
                        m_lstPrintPageData.AsParallel().ForAll(data => data.Dispose());
                        m_lstPrintPageData.Clear();
                    }

                    break;
            }

            // Signing and sending run only when a report exists and BuildOutputPages returned a
            // count above zero. It returns 0 when no grid rows are selected.
            if (a_nReportCopies > 0 && m_Report != null)
            {
                string p_sFormPath;
                // PrepareSigner returns the form path through the out parameter. When it fails,
                // the user picks a course: Retry runs the whole OnOK again, including the page
                // build, and returns. Abort restores the buttons, cursor and dialog result. Ignore
                // signs with a null path and goes on to sending.
                if (alaDevice.Signing.PrepareSigner(null, out p_sFormPath) == false)
                {
                    DialogResult result = MessageBox.Show(
                           this,
                           "Sorry, but the digital signing certificate for this report is missing or has been deleted!"
                           + "\n\nTry removing this form from the workfile and using Formulator to add it again,"
                           + "\nor contact Support if this signing certificate was provided by eldefen "
                           + "\nand it continues to fail.",
                           "Digital Signing Certificate Error",
                           MessageBoxButtons.AbortRetryIgnore);

                    switch (result)
                    {
                        case DialogResult.Retry:
                            this.OnOK();
                            return;

                        case DialogResult.Abort:
                            this.DialogResult = DialogResult.None;
                            this.buttonContainer.Enabled = btnOK.Enabled = true;
                            Debug.Assert(Cursor != null, "Cursor != null");
                            CursorController.ChangeCursor(this, Cursors.Default);
                            return;

                        case DialogResult.Ignore:
                            m_Report.Sign(p_sFormPath = null);
                            break;
                    }
                }

                // The report is signed with whatever path the signer returned, before it is handed
                // to the fax or PDF output.
                m_Report.Sign(p_sFormPath);

                // Only Fax and PDF have cases here. In Printer mode the engine already sent the
                // pages.
                switch (m_oMode)
                {
                    case PrintMode.Fax:
                        // The fax printer is named by the fax combo's text, and the copies come
                        // from BuildOutputPages.
                        PrinterProvider.FaxReport(m_Report, a_nReportCopies, this.cboFaxPrinter.Text);
                        break;

                    case PrintMode.PDF:
                        try
                        {
                            // Each launch mode calls a different PrinterProvider method with the
                            // same arguments. Legal-to-letter shrinking is requested only when the
                            // page-handling panel is enabled and its checkbox is checked. Security
                            // uses the checkbox and the password text. The library comes from the
                            // user settings, not from m_PDFLibrary.
                            switch (this.m_LaunchMode)
                            {
                                case PDFLaunchMode.Default:
                                    PrinterProvider.SendToPDFFile(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                  this.m_PDFVersion,
                                                                  this.m_PDFSecurityKeyLength,
                                                                  null,
                                                                  this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                  this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text);
                                    break;

                                case PDFLaunchMode.Local:
                                    PrinterProvider.RevealPDF(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                  this.m_PDFVersion,
                                                                  this.m_PDFSecurityKeyLength,
                                                                  null,
                                                                  this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                  this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text);
                                    break;

                                // The two OpenPDF modes differ only in their first trailing flag,
                                // true for OpenNoOutput and false for OpenWithOutput.
                                case PDFLaunchMode.OpenNoOutput:
                                    PrinterProvider.OpenPDF(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                  this.m_PDFVersion,
                                                                  this.m_PDFSecurityKeyLength,
                                                                  null,
                                                                  this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                  this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text,
                                                                  true,
                                                                  false);
                                    break;

                                case PDFLaunchMode.OpenWithOutput:
                                    PrinterProvider.OpenPDF(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                  this.m_PDFVersion,
                                                                  this.m_PDFSecurityKeyLength,
                                                                  null,
                                                                  this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                  this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text,
                                                                  false,
                                                                  false);
                                    break;
                            }

                            // With separate invoice printing on, the same launch mode runs a
                            // second time, passing "INVOICE_INSTRUCTIONS" where the first pass
                            // passed null.
                            if (this.m_bPrintInvoiceSeparate == true)
                            {
                                switch (this.m_LaunchMode)
                                {
                                    case PDFLaunchMode.Default:
                                        PrinterProvider.SendToPDFFile(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                      this.m_PDFVersion,
                                                                      this.m_PDFSecurityKeyLength,
                                                                      "INVOICE_INSTRUCTIONS",
                                                                      this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                      this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text);
                                        break;

                                    case PDFLaunchMode.Local:
                                        PrinterProvider.RevealPDF(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                      this.m_PDFVersion,
                                                                      this.m_PDFSecurityKeyLength,
                                                                      "INVOICE_INSTRUCTIONS",
                                                                      this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                      this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text);
                                        break;

                                    case PDFLaunchMode.OpenNoOutput:
                                        PrinterProvider.OpenPDF(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                      this.m_PDFVersion,
                                                                      this.m_PDFSecurityKeyLength,
                                                                      "INVOICE_INSTRUCTIONS",
                                                                      this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                      this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text,
                                                                      true,
                                                                      false);
                                        break;

                                    case PDFLaunchMode.OpenWithOutput:
                                        PrinterProvider.OpenPDF(m_Report, this.m_oUserSettings.PDFLibrary,
                                                                      this.m_PDFVersion,
                                                                      this.m_PDFSecurityKeyLength,
                                                                      "INVOICE_INSTRUCTIONS",
                                                                      this.pnlPageHandling.Enabled == true && this.chkShrinkLegalToLetter.Checked == true,
                                                                      this.chkPdfSecurity.Checked == true, this.txtPasswordPdf.Text,
                                                                      false,
                                                                      false);
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // PDF errors are shown to the user and not rethrown. The finally block
                            // below still runs.
                            MessageBox.Show(ex.Message, "PDF Error", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        finally
                        {
                            // Unless the PDF is kept for the workfile, the report is disposed and
                            // cleared. When kept, it stays available through the Report property.
                            if (this.chkSavePdfToWorkfile.Checked == false)
                            {
                                // Clean up
                                m_Report.Dispose();

                                m_Report = null;
                            }
                        }

                        break;
                }
            }

            // The normal end restores the default cursor. Abort restores it before returning, and
            // Retry leaves that to the nested call.
            Debug.Assert(Cursor != null, "Cursor != null");
            CursorController.ChangeCursor(this, Cursors.Default);
        }

        /// <summary>
        /// On btnOK_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.OnOK();
        }

        /// <summary>
        /// On btnCancel_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// On btnConfigure_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfigure_Click(object sender, EventArgs e)
        {
            this.ConfigurePrinters();
        }

        /// <summary>
        /// On nudCopies_ValueChanged_1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudCopies_ValueChanged_1(object sender, EventArgs e)
        {
            // The guard keeps the spinner assignments below from re-entering these handlers.
            // Example: the spinner set to 3 in Printer mode gives m_iReportCopies 3 and
            // CopiesPerReport 3. In PDF or Fax mode it gives 2 for both, and
            // CopiesPerHighlightedPage 1.
            if (!m_bIgnoreNumericValueChange)
            {
                m_bIgnoreNumericValueChange = true;
                this.nudHighlightedCopiesFax.Value = this.nudCopies.Value;
                this.nudHighlightedCopiesPdf.Value = this.nudCopies.Value;

                switch (this.m_oMode)
                {
                    case PrintMode.Printer:
                        this.m_iReportCopies = (int)this.nudCopies.Value;
                        this.m_oEngine.CopiesPerReport = this.m_iReportCopies;
                        break;

                    case PrintMode.PDF:
                        this.m_oEngine.CopiesPerReport = this.m_iReportCopies = (int)this.nudCopies.Value - 1;
                        this.m_oEngine.CopiesPerHighlightedPage = 1;
                        break;

                    case PrintMode.Fax:
                        this.m_oEngine.CopiesPerReport = this.m_iReportCopies = (int)this.nudCopies.Value - 1;
                        this.m_oEngine.CopiesPerHighlightedPage = 1;
                        break;
                }

                m_bIgnoreNumericValueChange = false;
            }
        }

        /// <summary>
        /// On nudHighlightedCopies_ValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudHighlightedCopies_ValueChanged(object sender, EventArgs e)
        {
            if (!m_bIgnoreNumericValueChange)
            {
                // Acts only when the highlighted spinner differs from the copies spinner by
                // exactly one. From 2 to 3 applies 3 to every spinner, while a jump from 2 to 5 is
                // ignored.
                if ((this.nudHighlightedCopies.Value - this.nudCopies.Value) == 1 || (this.nudCopies.Value - this.nudHighlightedCopies.Value) == 1)
                {
                    this.UpdateHighlightedPageCopies((int)this.nudHighlightedCopies.Value);
                }
            }
        }

        /// <summary>
        /// Update Highlighted Page copies
        /// </summary>
        private void UpdateHighlightedPageCopies(int a_PageCopies)
        {
            // The guard is raised before all four spinners are set to the same value, so their
            // ValueChanged handlers skip, and it is lowered at the end.
            m_bIgnoreNumericValueChange = true;
            this.nudHighlightedCopiesFax.Value = a_PageCopies;
            this.nudHighlightedCopiesPdf.Value = a_PageCopies;
            this.nudCopies.Value = a_PageCopies;
            this.nudHighlightedCopies.Value = a_PageCopies;
            // Report copies are stored as in nudCopies_ValueChanged_1: the full value in Printer
            // mode, otherwise the value minus one; e.g. 4 gives 3.
            this.m_oEngine.CopiesPerReport = this.m_iReportCopies = this.m_oMode == PrintMode.Printer ? a_PageCopies : a_PageCopies - 1;
            this.m_bIgnoreNumericValueChange = false;
        }

        /// <summary>
        /// On dataGridView1_SelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvForms_SelectionChanged(object sender, EventArgs e)
        {
            // Only selected rows bound to an IControlInfo count, and their copies cell must hold
            // an int or Trace.Assert fails. The first counted row is stored. Each later row sets
            // the highlighted spinner to the larger of its own count and the first row's count.
            // Counts 2 then 4 give 4, and a single row leaves the spinner unchanged.
            int? nPreviousCopies = null;
            int? nSelectedCopies = null;

            foreach (DataGridViewRow oRow in this.dataGridView1.SelectedRows)
            {
                var data = oRow.DataBoundItem as IControlInfo;

                if (data != default(IControlInfo))
                {
                    if (oRow.Cells[this.clmCopies.Name].Value is int)
                    {
                        nSelectedCopies = (int)oRow.Cells[this.clmCopies.Name].Value;
                    }
                    else
                    {
                        Trace.Assert(false);
                    }

                    if (nPreviousCopies == null)
                    {
                        nPreviousCopies = nSelectedCopies;
                    }

                    else
                    {
                        this.nudHighlightedCopies.Value = (int)nSelectedCopies > (int)nPreviousCopies ? (int)nSelectedCopies : (int)nPreviousCopies;
                    }
                }
            }
        }

        #endregion Privates

        #region Publics
        /// <summary>
        /// On Checked Changed Callback.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">Event Arguments.</param>
        private void chkLaunchPDF_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box gives OpenWithOutput and unticking it gives Default, so a Local or
            // OpenNoOutput mode from the constructor is lost once it is toggled. The three copy
            // spinners are disabled while the PDF radio has focus.
            m_bLaunchPDF = this.chkLaunchPDF.Checked;
            this.m_LaunchMode = (this.m_bLaunchPDF == true) ? PDFLaunchMode.OpenWithOutput : PDFLaunchMode.Default;

            this.nudHighlightedCopiesPdf.Enabled =
                this.nudHighlightedCopies.Enabled =
                this.nudCopies.Enabled =
                this.radPDF.Focused == false;
        }

        /// <summary>
        /// On btnMarkSigned_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMarkSigned_Click(object sender, EventArgs e)
        {
            this.MarkAllSigned();
        }

        /// <summary>
        /// On radPrinter_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radPrinter_CheckedChanged(object sender, EventArgs e)
        {
            // The settings panel is switched before the mode is stored. The new mode then decides
            // which branch OnOK takes.
            if (radPrinter.Checked == true)
            {
                lblHeading.Text = " Print Settings ";
                ShowSettingsPanel(PrintMode.Printer);
                this.m_oMode = PrintMode.Printer;
            }
        }

        /// <summary>
        /// On radPDF_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radPDF_CheckedChanged(object sender, EventArgs e)
        {
            if (radPDF.Checked == true)
            {
                lblHeading.Text = " PDF Settings ";
                ShowSettingsPanel(PrintMode.PDF);
                this.m_oMode = PrintMode.PDF;
            }
        }

        /// <summary>
        /// On radFAX_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radFAX_CheckedChanged(object sender, EventArgs e)
        {
            if (radFAX.Checked == true)
            {
                lblHeading.Text = " Fax Settings ";
                ShowSettingsPanel(PrintMode.Fax);
                this.m_oMode = PrintMode.Fax;
            }
        }

        /// <summary>
        /// Show Panel based on report mode
        /// </summary>
        /// <param name="a_PrintMode"></param>
        private void ShowSettingsPanel(PrintMode a_PrintMode)
        {
            // Does nothing while the grid has no rows, so calls made during construction take
            // effect only if pages were already loaded. Each mode shows its mark column and panel
            // at the same size. Each also gives every list view item the image key of its Tag plus
            // "_Shadow", so a Tag "Printer" gives "Printer_Shadow".
            if (dataGridView1.Rows.Count == 0)
                return;

            switch (a_PrintMode)
            {
                case PrintMode.Printer:

                    // Printer mode shows the print-mark column and the configure and profile
                    // controls. It does not change which radio buttons are enabled.
                    ClmMarked.Visible = true;
                    ClmFaxMarked.Visible = false;

                    btnUnmarkAll.Width = btnOK.Width;

                    btnConfigure.Visible = true;
                    btnPrintProfileConfig.Visible = true;

                    lblProfile.Visible = true;

                    btnCancel.BackColor =
                    btnConfigure.BackColor =
                    btnConfigure.BackColorTop =
                    btnConfigure.ForeColor =
                    btnConfigure.ForeColorTop =
                    btnConfigure.ImageColor =
                    btnConfigure.TextBorderColor =
                    btnConfigure.TextColor =
                    btnHelp.ForeColor =
                    btnHelp.ForeColorTop =
                    btnHelp.TextColor =
                    btnHelp.TextShadow =
                    btnHelp.TextBorderColor =
                    btnHelp.ImageColor = Color.FromArgb(128, 130, 133);

                    btnMarkAll.Width = btnOK.Width;

                    pnlPageOption.Height =
                    pnlPrintSettings.Height = 311;

                    pnlPageOption.Width =
                    pnlPrintSettings.Width = 215;

                    pnlPrintSettings.BringToFront();

                    listView1.LargeImageList = this.imageList1;

                    foreach (ListViewItem item in listView1.Items)
                    {
                        listView1.Items[item.Index].ImageKey = (string)item.Tag + "_Shadow";
                        listView1.Items[item.Index].ForeColor = Color.White;
                    }

                    this.pnlPageOption.Invalidate();
                    this.pnlPrintSettings.Invalidate();

                    break;

                case PrintMode.PDF:

                    ClmMarked.Visible = true;
                    ClmFaxMarked.Visible = false;

                    btnUnmarkAll.Width = btnOK.Width;

                    btnConfigure.Visible = false;
                    btnPrintProfileConfig.Visible = false;

                    lblProfile.Visible = false;

                    btnCancel.BackColor =
                    btnConfigure.BackColor =
                    btnConfigure.BackColorTop =
                    btnConfigure.ForeColor =
                    btnConfigure.ForeColorTop =
                    btnConfigure.ImageColor =
                    btnConfigure.TextBorderColor =
                    btnConfigure.TextColor =
                    btnHelp.ForeColor =
                    btnHelp.ForeColorTop =
                    btnHelp.TextColor =
                    btnHelp.TextShadow =
                    btnHelp.TextBorderColor =
                    btnHelp.ImageColor = Color.FromArgb(128, 130, 133);

                    btnMarkAll.Width = btnOK.Width;

                    pnlPageOption.Height =
                    pnlPDF.Height = 311;

                    pnlPageOption.Width =
                    pnlPDF.Width = 215;

                    this.pnlPDF.BringToFront();

                    // In PDF mode the PDF radio is disabled and each other radio is enabled only
                    // while unchecked.
                    this.radPrinter.Enabled = this.radPrinter.Checked == false;
                    this.radFAX.Enabled = this.radFAX.Checked == false;
                    this.radPDF.Enabled = false;

                    listView1.LargeImageList = this.imageList1;
                    
                    foreach (ListViewItem item in listView1.Items)
                    {
                        listView1.Items[item.Index].ImageKey = (string)item.Tag + "_Shadow";
                        listView1.Items[item.Index].ForeColor = Color.White;
                    }

                    this.pnlPageOption.Invalidate();
                    this.pnlPDF.Invalidate();

                    break;

                case PrintMode.Fax:

                    // Fax mode shows the fax-mark column instead of the print-mark column, colours
                    // Cancel gold, and disables the fax radio.
                    ClmMarked.Visible = false;
                    ClmFaxMarked.Visible = true;

                    btnUnmarkAll.Width = btnOK.Width;

                    btnCancel.BackColor = Color.Gold;
                    btnConfigure.BackColor =
                    btnConfigure.BackColorTop =
                    btnConfigure.ForeColor =
                    btnConfigure.ForeColorTop =
                    btnConfigure.ImageColor =
                    btnConfigure.TextBorderColor =
                    btnConfigure.TextColor =
                    btnHelp.ForeColor =
                    btnHelp.ForeColorTop =
                    btnHelp.TextColor =
                    btnHelp.TextShadow =
                    btnHelp.TextBorderColor =
                    btnHelp.ImageColor = Color.FromArgb(128, 130, 133);

                    btnMarkAll.Width = btnOK.Width;

                    btnConfigure.Visible = false;
                    btnPrintProfileConfig.Visible = false;

                    lblProfile.Visible = false;

                    pnlPageOption.Height =
                    pnlFaxSettings.Height = 311;

                    pnlPageOption.Width =
                    pnlFaxSettings.Width = 215;

                    this.radPrinter.Enabled = this.radPrinter.Checked == false;
                    this.radFAX.Enabled = false;
                    this.radPDF.Enabled = this.radPDF.Checked == false;

                    listView1.LargeImageList = this.imageList1;

                    foreach (ListViewItem item in listView1.Items)
                    {
                        listView1.Items[item.Index].ImageKey = (string)item.Tag + "_Shadow";
                        listView1.Items[item.Index].ForeColor = Color.White;
                    }

                    this.pnlPageOption.Invalidate();
                    this.pnlFaxSettings.Invalidate();

                    break;
            }
        }

        /// <summary>
        /// On chkCollate_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCollate_CheckedChanged(object sender, EventArgs e)
        {
            // Stores the checkbox state and writes it into the active printer settings.
            m_bCollate = chkCollate.Checked;
            this.UpdatePrinterSettings();
        }

        /// <summary>
        /// Sends the current
        /// </summary>
        private void UpdatePrinterSettings()
        {
            // Writes collate and copies into the selected profile's settings when a profile is
            // chosen, and otherwise into the main printer settings. Copies come from ReportCopies,
            // so in PDF or Fax mode a spinner at 1 writes 0. In Printer mode the selected
            // profile's settings are usually the same object as the main settings.
            this.m_bProfileSynching = true;

            if (this.cboPrintProfile.SelectedItem != null)
            {
                PrinterProfiles.ProfilesProfile oProfile = this.cboPrintProfile.SelectedItem as PrinterProfiles.ProfilesProfile;
                oProfile.PrinterSettings.Collate = m_bCollate;
                oProfile.PrinterSettings.Copies = ((Int16)ReportCopies);
            }

            else
            {
                m_oPrinterSettingsMain.Collate = m_bCollate;
                m_oPrinterSettingsMain.Copies = ((Int16)ReportCopies);
            }

            this.m_bProfileSynching = false;
        }

        /// <summary>
        /// On cboPdfProfiles_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPdfProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds the print profile whose name matches the chosen PDF profile name. The "PDF"
            // profile is never in the print combo, so choosing it leaves the print selection
            // unchanged.
            int a_ProfileIndex = this.cboPdfProfiles.SelectedIndex;
            if (a_ProfileIndex > -1)
            {
                PrinterProfiles.ProfilesProfile oProfile = this.cboPrintProfile.Items.Cast<PrinterProfiles.ProfilesProfile>().FirstOrDefault(x => x.Name == (string)this.cboPdfProfiles.SelectedItem);
                if (oProfile != null)
                    this.cboPrintProfile.SelectedItem = oProfile;
            }
        }

        /// <summary>
        /// On cboPrintProfile_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPrintProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A little functionality, if a report is PDF we don't want to continue the function,
            // if a report is PDF this is suppose to just use the PDF Printer
            // the menu items from the profiles menu are not available to it to click regardless
            // but just in case looks like the menu is allowing to somehow have this collection box
            // as -1 while there is/are selection/s in the checkList.

            if (m_oMode != PrintMode.PDF &&
                m_oMode != PrintMode.Fax &&
                this.cboPrintProfile.SelectedIndex >= 0)
            {
                // Outside PDF and Fax mode, the main settings field is pointed at the chosen
                // profile's own settings object, so later changes write into that profile.
                PrinterProfiles.ProfilesProfile oProfile = this.cboPrintProfile.SelectedItem as PrinterProfiles.ProfilesProfile;

                this.m_oPrinterSettingsMain = oProfile.PrinterSettings;
            }

            // Mirrors the chosen profile's name into the PDF combo, or clears its selection when
            // no print profile is selected.
            this.cboPdfProfiles.SelectedItem = this.cboPrintProfile.SelectedIndex >= 0 ? ((PrinterProfiles.ProfilesProfile)this.cboPrintProfile.SelectedItem).Name : null;
        }

        /// <summary>
        /// Sets the PDF printer so we can reset it back when a report it's not longer a PDF,
        /// so a switch of report types does not change the report printer selected
        /// 
        /// Method should be called after load, right when we can get the current default printer settings
        /// </summary>
        private void SetPdfPrinter()
        {
            // Picks the main or photo printer option according to which one is a PDF printer, and
            // disables that option. The handler is called directly before Checked is set, so
            // profile selection still runs when the option was already checked and no
            // CheckedChanged event fires.
            if (PrinterProvider.IsPdfPrinter(this.m_oPrinterSettingsMain.PrinterName))
            {
                this.optSelectMainPrinter_CheckedChanged(this, EventArgs.Empty);
                this.optSelectMainPrinter.Checked = true;
                this.optSelectMainPrinter.Enabled = false;
            }

            else if (PrinterProvider.IsPdfPrinter(this.m_oPrinterSettingsPhoto.PrinterName))
            {
                this.optSelectPhotoPrinter_CheckedChanged(this, EventArgs.Empty);
                this.optSelectPhotoPrinter.Checked = true;
                this.optSelectPhotoPrinter.Enabled = false;
            }

            else
            {
                this.optSelectMainPrinter_CheckedChanged(this, EventArgs.Empty);
                this.optSelectMainPrinter.Checked = true;
                this.optSelectPhotoPrinter.Enabled = true;
            }

            // The PDF target takes the printer name of whichever option ended up checked.
            if (this.optSelectMainPrinter.Checked == true)
            {
                this.m_oPrinterSettingsPDF.PrinterName = this.m_oPrinterSettingsMain.PrinterName;
            }

            else if (this.optSelectPhotoPrinter.Checked == true)
            {
                this.m_oPrinterSettingsPDF.PrinterName = this.m_oPrinterSettingsPhoto.PrinterName;
            }
        }

        /// <summary>
        /// On optSelectMainPrinter_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optSelectMainPrinter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optSelectMainPrinter.Checked == true)
            {
                // The profile is matched by comparing the text form of each profile's settings
                // with the main printer's. When none matches, FirstOrDefault gives null and the
                // selection is cleared.
                this.cboPrintProfile.SelectedItem = this.cboPrintProfile.Items.Cast<PrinterProfiles.ProfilesProfile>().FirstOrDefault(x => x.PrinterSettings.ToString() == m_oPrinterSettingsMain.ToString());
            }
        }

        /// <summary>
        /// On optSelectPhotoPrinter_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optSelectPhotoPrinter_CheckedChanged(object sender, EventArgs e)
        {
            if (this.optSelectPhotoPrinter.Checked == true)
            {
                this.cboPrintProfile.SelectedItem = this.cboPrintProfile.Items.Cast<PrinterProfiles.ProfilesProfile>().FirstOrDefault(x => x.PrinterSettings.ToString() == m_oPrinterSettingsPhoto.ToString());
            }
        }

        /// <summary>
        /// On cboFaxPrinter_SelectedIndexChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboFaxPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A non-blank fax printer name replaces the PDF target with a new settings object
            // holding only that name. Blank or whitespace-only text leaves the old object.
            if (this.cboFaxPrinter.Text.Trim() != "")
                m_oPrinterSettingsPDF = new PrinterSettings() { PrinterName = this.cboFaxPrinter.Text };
        }

        /// <summary>
        /// On chkPdfSecurity_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPdfSecurity_CheckedChanged(object sender, EventArgs e)
        {
            // The password fields are usable only while PDF security is ticked.
            this.pnlPassword.Enabled = this.chkPdfSecurity.Checked;
        }

        /// <summary>
        /// On btnPdfConfigurePath_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPdfConfigurePath_Click(object sender, EventArgs e)
        {
            // Switches the form into a path-editing view. Fonts are matched to the OK button, the
            // path panel is brought forward, the title and OK caption change, and nearly every
            // other control is hidden, the path label and its button included.
            this.lblPdfOutputPath.Font =
            this.btnPdfConfigurePath.Font =
            this.btnOK.Font;

            this.pnlOutputPathConfig.BringToFront();
            this.Text = "PDF Output File Path";
            this.btnOK.Text = "Save Changes";
            this.pnlRadioSelection.Visible = false;
            this.btnMarkSigned.Visible =
            this.picSigned.Visible =
            this.lblSign.Visible =
            this.btnMarkAll.Visible =
            this.btnUnmarkAll.Visible =
            this.btnPdfConfigurePath.Visible =
            this.lblPdfOutputPath.Visible =
            this.pnlPageOption.Visible =
            this.lblPdfVersion.Visible =
            this.cboPdfVersion.Visible =
            this.chkPdfSecurity.Visible =
            this.chkSavePdfToWorkfile.Visible =
            this.chkNoPromptFilename.Visible =
            this.chkLaunchPDF.Visible =
            this.pnlPassword.Visible =
            this.pnlFAXOptions.Visible =
            this.panel1.Visible =
            this.panel2.Visible =
            this.panel3.Visible =
            this.label20.Visible =
            this.label21.Visible =
            this.pnlFAXOptions.Visible =
            this.label19.Visible =
            this.label18.Visible =
            this.label17.Visible =
            this.label5.Visible =
            this.label12.Visible =
            this.label6.Visible =
            this.label7.Visible =
            this.label9.Visible =
            this.label8.Visible =
            this.label11.Visible =
            this.shadowLine2.Visible =
            this.nudHighlightedCopies.Visible =
            this.nudHighlightedCopiesFax.Visible =
            this.nudHighlightedCopiesPdf.Visible =
            this.nudCopies.Visible =
            this.lblProfile.Visible =
            this.btnPrintProfileConfig.Visible =
            this.cboFaxPrinter.Visible =
            this.cboPdfProfiles.Visible =
            this.cboPrintProfile.Visible =
            this.btnConfigure.Visible =
            this.btnReportOptions.Visible =
            this.btnPdfReportOptions.Visible =
            this.chkCollate.Visible =
            this.chkShrinkLegalToLetter.Visible =
            this.btnSelectPrinters.Visible =
            this.chkPrinterShrinkLetterToLegal.Visible =
            this.btnPrintProfileConfig.Visible =
            this.chkSendAllPages.Visible =
            this.shadowLine3.Visible =
            this.shadowLine4.Visible =
            this.btnConfigureProfiles.Visible =
            this.btnPdfConfigureProfiles.Visible =
            this.btnConfigureProfilesPdf.Visible =
            this.btnPdfProfiles.Visible =
            this.pnlPdfSettings.Visible = false;

            // The label's path is converted back to backslashes and given a trailing one. If that
            // folder does not exist, the common PDF directory is used instead and also given a
            // trailing backslash. For example, "C:/Reports" becomes "C:\Reports\" when that folder
            // exists.
            this.m_strPdfDefaultOutputPath = FileOps.BackSlashes(this.lblPdfOutputPath.Text);
            if (this.m_strPdfDefaultOutputPath.EndsWith(@"\") == false)
                this.m_strPdfDefaultOutputPath += @"\";

            if (Directory.Exists(this.m_strPdfDefaultOutputPath) == false)
                this.m_strPdfDefaultOutputPath = m_oCommonSettings.PdfPrintDirectory;

            if (this.m_strPdfDefaultOutputPath.EndsWith(@"\") == false)
                this.m_strPdfDefaultOutputPath += @"\";

            this.VScroll =
            this.HScroll = false;
        }

        /// <summary>
        /// On btnReportOptions_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReportOptions_Click(object sender, EventArgs e)
        {
            this.ReportOptions();
        }

        /// <summary>
        /// On btnPdfReportOptions_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPdfReportOptions_Click(object sender, EventArgs e)
        {
            this.ReportOptions();
        }

        /// <summary>
        /// On ReportOptions
        /// </summary>
        private void ReportOptions()
        {
            // All three modes behave the same. When invoice instructions are not to be printed and
            // any page's group is "Invoice", ignoring case, the stored last-invoice path and the
            // COVERLETTER fields are cleared once and the scan stops. It scans m_lstPrintPageData,
            // which BuildOutputPages fills and OnOK clears, so the result depends on when it is
            // called.
            switch (this.m_oMode)
            {
                case PrintMode.Printer:
                    foreach (PrintPageData oPage in this.m_lstPrintPageData)
                    {
                        if (this.m_oCommonSettings.PrintInvoiceInstruction == false)
                        {
                            if (oPage.FormGroupName != null && oPage.FormGroupName.Equals("Invoice", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                PrinterProfiles.ProfilesProfilePathToLastInvoice = null;
                                COVERLETTER.g_collClientCostItems = null;
                                COVERLETTER.g_collClientCostGroups = null;
                                COVERLETTER.g_bIsHostClient = 0;
                                COVERLETTER.g_strEngagementFormId = "";
                                break;
                            }
                        }
                    }

                    break;

                case PrintMode.PDF:
                    foreach (PrintPageData oPage in this.m_lstPrintPageData)
                    {
                        if (this.m_oCommonSettings.PrintInvoiceInstruction == false)
                        {
                            if (oPage.FormGroupName != null && oPage.FormGroupName.Equals("Invoice", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                PrinterProfiles.ProfilesProfilePathToLastInvoice = null;
                                COVERLETTER.g_collClientCostItems = null;
                                COVERLETTER.g_collClientCostGroups = null;
                                COVERLETTER.g_bIsHostClient = 0;
                                COVERLETTER.g_strEngagementFormId = "";
                                break;
                            }
                        }
                    }

                    break;

                case PrintMode.Fax:
                    foreach (PrintPageData oPage in this.m_lstPrintPageData)
                    {
                        if (this.m_oCommonSettings.PrintInvoiceInstruction == false)
                        {
                            if (oPage.FormGroupName != null && oPage.FormGroupName.Equals("Invoice", StringComparison.OrdinalIgnoreCase) == true)
                            {
                                PrinterProfiles.ProfilesProfilePathToLastInvoice = null;
                                COVERLETTER.g_collClientCostItems = null;
                                COVERLETTER.g_collClientCostGroups = null;
                                COVERLETTER.g_bIsHostClient = 0;
                                COVERLETTER.g_strEngagementFormId = "";
                                break;
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Populate data grid
        /// </summary>
        public void PopulateList()
        {
            // Pages loaded from the file in Printer mode are reused. Otherwise the engine builds
            // them here, so the engine must be set first.
            if (m_lstPageCommand == null)
            {
                m_lstPageCommand = m_oEngine.BuildPages(); // Go get some pages to print
            }

            this.dataGridView1.LoadPages(m_lstPageCommand);
            // Rows are shown in ascending page order, and the separate-invoice option starts
            // hidden and unchecked.
            this.dataGridView1.Sort(this.dataGridView1.Columns[this.clmPageOrder.Name],ListSortDirection.Ascending);

            chkPrintInvoiceSeparate.Visible = false;
            chkPrintInvoiceSeparate.Checked = false;
        }

        /// <summary>
        /// Build report output
        /// </summary>
        private int BuildOutputPages()
        {
            // Forced silent printing is requested only in Printer mode. The engine also returns
            // its own report copy count through the out parameter.
            int a_nReportCopies = 1;
            bool bForceSilentPrinting = this.PrintMode == PrintMode.Printer ? true : false;

            // Prepare data for output 
            if (m_lstCustomPages != null)
            {
                m_lstCustomPages.Clear();
            }

            this.m_lstCustomPages = this.m_oEngine.PagesToPrintData(this.m_lstPageCommand,
                bForceSilentPrinting, out a_nReportCopies);

            m_lstPrintPageData.Clear();

            // Only PDF output keeps each page's own copy count and uses one report copy. Printer
            // and Fax ignore page copies and use ReportCopies.
            bool bIgnoreOriginalCopies = this.PrintMode == PrintMode.PDF ? false : true;
            int nReportCopies = this.PrintMode == PrintMode.PDF ? 1 : this.ReportCopies;

            // NOTE - the add can be addition of the model to the print data list or incrementing the copies of a place
            // that already exist in the collection

            foreach (PageCommand p in this.m_lstCustomPages)
            {
                switch (p.Category)
                {
                    case CommandCategory.PageCopies:
                    case CommandCategory.FormCopies:
                        {
                            // Each page- or form-copies command becomes a new PrintPageData
                            // carrying its render, bitmap texture, copy count, names, numbering,
                            // signature, offset and ink-saving values. Commands of other
                            // categories add nothing.
                            PrintPageData oPage = new PrintPageData(p.Base64Render,
                                                                    p.ToBitmapTexture(),
                                                                    p.Category,
                                                                    p.Copies,
                                                                    p.Description,
                                                                    p.FormCategory,
                                                                    p.FormGroupName,
                                                                    p.FormName,
                                                                    p.PhysicalPage,
                                                                    p.PageName,
                                                                    p.PageNumber,
                                                                    p.RenderName,
                                                                    p.RenderedViaUser,
                                                                    p.SectionName,
                                                                    p.SignatureInfo,
                                                                    p.BitmapReport,
                                                                    p.VerticalOffset,
                                                                    p.FeedRow,
                                                                    p.InkSavingsEnabled,
                                                                    p.InkSavingsThreshold,
                                                                    p.InkSavingsCompleteWhiteout,
                                                                    p.PrintedAt);

                            oPage.IgnoreOriginalCopies = bIgnoreOriginalCopies;
                            m_lstPrintPageData.Add(oPage);
                        }
                        break;

                    case CommandCategory.AppendBlankPageUp:

                        // A blank-page-up command is expected to have no physical page (-1). The
                        // assert checks this only in debug builds.
                        Debug.Assert(p.PhysicalPage == -1, "p.PhysicalPage == -1");
                        // Blank page up inserts a clone of the last page at the front. Blank page
                        // down appends a clone of the first page, and only when the grid has a
                        // visible row. Both clones ignore their original copy counts.
                        PrintPageData oPageModel = this.CloneLastPageInArray();
                        oPageModel.IgnoreOriginalCopies = true;
                        this.m_lstPrintPageData.Insert(0, oPageModel);
                        break;

                    case CommandCategory.AppendBlankPageDown:

                        if (this.dataGridView1.Rows.GetLastRow(DataGridViewElementStates.Visible) != -1)
                        {
                            PrintPageData oPageModelDown = this.CloneFirstPageInArray();
                            oPageModelDown.IgnoreOriginalCopies = true;
                            this.m_lstPrintPageData.Add(oPageModelDown);
                        }

                        break;
                }
            }

            // Both branches return 0 when no grid rows are selected, so OnOK then skips signing
            // and sending.
            if (this.m_bPrintInvoiceSeparate == false)
            {
                if (dataGridView1.SelectedRows.Count == 0)
                {
                    return 0; // Nothing to do here
                }
            }
            else
            {
                if (dataGridView1.SelectedRows.Count == 0)
                {
                    return 0; // Nothing to do here
                }
            }

            // A positive form count wins, and otherwise the engine's count is used. PDF gives 1,
            // Fax with ReportCopies 2 gives 2, and Fax with a spinner at 1 (ReportCopies 0) falls
            // back to the engine's count.
            return nReportCopies > 0 ? nReportCopies : a_nReportCopies;
        }

        #region Marking Functions

        /// <summary>
        /// Quick function to mark all pages as signed
        /// </summary>
        private void MarkAllSigned()
        {
            // Marking is delegated to the grid when it is an MRUPageListPlugin, and otherwise
            // nothing happens. MarkAll and UnMarkAll follow the same rule.
            MRUPageListPlugin dgv = this.dataGridView1 as MRUPageListPlugin;
            if (dgv != default(MRUPageListPlugin))
            {
                dgv.MarkAllSigned();
            }
        }

        /// <summary>
        /// Quick function to mark all pages
        /// </summary>
        private void MarkAll()
        {
            MRUPageListPlugin dgv = this.dataGridView1 as MRUPageListPlugin;
            if (dgv != default(MRUPageListPlugin))
            {
                dgv.MarkAll();
            }
        }

        /// <summary>
        /// Quick function to unmark all pages
        /// </summary>
        private void UnMarkAll()
        {
            MRUPageListPlugin dgv = this.dataGridView1 as MRUPageListPlugin;
            if (dgv != default(MRUPageListPlugin))
            {
                dgv.UnMarkAll();
            }
        }

        #endregion Marking Functions

        #region User Navigation / Configuration Functions

        /// <summary>
        /// Show Printer Configurations
        /// </summary>
        private void ConfigurePrinters()
        {
            // In PDF mode the PDF configuration dialog edits the PDF target. On OK, the target is
            // replaced with the settings returned by GetPrinterSettings, and the dialog is
            // disposed either way.
            if (this.PrintMode == PrintMode.PDF)
            {
                var frmPrinterConfigure = new AcrobatPDF(this.m_oPrinterSettingsPDF);
                if (frmPrinterConfigure.ShowDialog() == DialogResult.OK)
                {
                    this.m_oPrinterSettingsPDF = eldefen.Appraisal.Document.Extensions.GetPrinterSettings();
                }
                frmPrinterConfigure.Dispose();
            }

            else
            {
                if (optSelectMainPrinter.Checked)
                {
                    // Resolution is set to High before the dialog opens. OK copies collate from
                    // the main settings and stores the fax printer index. UpdatePrinterSettings
                    // then runs whether the dialog was accepted or cancelled.
                    m_oPrinterSettingsMain.DefaultPageSettings.PrinterResolution.Kind = PrinterResolutionKind.High;
                    var frmPrinterConfigure = new Configure(m_oPrinterSettingsMain)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };

                    if (frmPrinterConfigure.ShowDialog() == DialogResult.OK)
                    {
                        m_bCollate = m_oPrinterSettingsMain.Collate;

                        m_oUserSettings.FaxPrinterIndex = this.cboFaxPrinter.SelectedIndex;
                    }

                    frmPrinterConfigure.Dispose();
                    this.UpdatePrinterSettings();

                    return;
                }
                // Set to the photo printer
                else
                {
                    // The photo branch edits the photo settings the same way. Its profile-sync
                    // flag is reset by the UpdatePrinterSettings call that follows.
                    m_oPrinterSettingsPhoto.DefaultPageSettings.PrinterResolution.Kind = PrinterResolutionKind.High;
                    var frmPrinterConfigure = new Configure(this.m_oPrinterSettingsPhoto)
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };

                    if (frmPrinterConfigure.ShowDialog() == DialogResult.OK)
                    {
                        this.m_bProfileSynching = true;
                        this.m_bCollate = this.m_oPrinterSettingsMain.Collate;

                        m_oUserSettings.FaxPrinterIndex = this.cboFaxPrinter.SelectedIndex;
                    }

                    frmPrinterConfigure.Dispose();
                    this.UpdatePrinterSettings();
                }
            }
        }

        #endregion User Navigation / Configuration Functions

        /// <summary>
        /// On chkShrinkLegalToLetter_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkShrinkLegalToLetter_CheckedChanged(object sender, EventArgs e)
        {
            // The engine's page-size limit follows this checkbox. Ticking it clears the
            // letter-to-legal checkbox, and the two handlers together keep at most one of them
            // ticked: ticking either unticks the other, whose handler then leaves the first
            // unchanged.
            this.m_oEngine.LimitPageSizeToAdjustToPrinterPaperSize = this.chkShrinkLegalToLetter.Checked;

            this.chkPrinterShrinkLetterToLegal.Checked =
                this.chkShrinkLegalToLetter.Checked == true
                    ? false
                    : this.chkPrinterShrinkLetterToLegal.Checked == true
                        ? true
                        : false;
        }

        /// <summary>
        /// On chkPrinterShrinkLetterToLegal_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPrinterShrinkLetterToLegal_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking letter-to-legal unticks legal-to-letter, and that handler turns the engine's
            // page-size limit off.
            this.chkShrinkLegalToLetter.Checked =
                this.chkPrinterShrinkLetterToLegal.Checked == true
                    ? false
                    : this.chkShrinkLegalToLetter.Checked == true
                        ? true
                        : false;
        }

        /// <summary>
        /// On Closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPrint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the bitmaps still held by page data on close. After OnOK has cleared the
            // list, there is nothing left to release.
            foreach (PrintPageData p in this.PageList.Where(p => p.BitmapReport != null))
            {
                p.BitmapReport.Dispose();
            }
        }

        /// <summary>
        /// On chkSavePdfToWorkfile_CheckedChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkSavePdfToWorkfile_CheckedChanged(object sender, EventArgs e)
        {
            this.PrintCopyToWorkfile = this.chkSavePdfToWorkfile.Checked;
        }

        /// <summary>
        /// PDF version changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboPdfVersion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only in PDF mode, the combo's index is cast straight to PDFVersion and saved in both
            // the field and the user settings. This relies on the combo items being in enum order,
            // so index 0 gives enum value 0.
            if (this.m_oMode == PrintMode.PDF)
            {
                this.m_PDFVersion = this.m_oUserSettings.PDFVersion =
                    (PDFVersion) this.cboPdfVersion.SelectedIndex;
            }
        }
        #endregion Publics
    }
}
