/*
 * Declares the internal print dialog form, derived from EldefenForm, that holds the state for
 * sending report pages to a printer, a PDF or a fax. Its fields keep the copy count, the collation
 * and single-job flags, the PDF launch choice, one PrinterSettings each for the main, photo and
 * PDF output, a PrinterProfiles object, the user and common settings, and the report engine with
 * its page commands. Callers pass settings and options in through the two constructors and read or
 * set the result through the public properties, while several controls are public fields that code
 * outside the form can reach directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using eldefen.Common.Library;
using eldefen.Common.Appraisal;
using ReportLibrary       = ReportLibrary.Engines.Reporting;
using System.Drawing.Printing;

using eldefen.WinTOTAL.Library;

using AppraisalReport       = eldefen.Common.Appraisal.Report;
using System.Resources;


namespace eldefen.WinTOTAL.Print 
{
    /// <summary>
    /// A screen used to select pages to be printed
    /// </summary>
    
    #region..Class frmPrint
    internal class frmPrint : eldefen.Common.Library.EldefenForm
    {
        #region ... Variable ...

        int m_iReportCopies;
        bool m_bCollate;
        bool m_bSendAllPagesAsOneJob;
        bool m_bLaunchPDF;
        bool m_bProfileSynching;
        bool m_bIgnoreNumericValueChange;
        bool m_bSilent;
        bool m_bSigned;
        bool m_bLegacySignature;
        string m_strPdfDefaultOutputPath;
        PDFLaunchMode m_LaunchMode;
        /// <summary>
        /// Being readonly, this list reference can only be assigned in a field initializer or a
        /// constructor; the list's contents can still be added to or cleared at any time.
        /// </summary>
        readonly List<PrintPageData> m_lstPrintPageData;
        List<ReportLibrary.Commands.PageCommand> m_lstPageCommand;
        ReportLibrary.ReportEngine m_oEngine;
        PrintMode m_oMode;
        /// <summary>
        /// The main, photo and PDF outputs each get their own
        /// System.Drawing.Printing.PrinterSettings, so each one can carry its own printer name,
        /// copy count and collation without changing the others.
        /// </summary>
        PrinterSettings m_oPrinterSettingsMain;
        PrinterSettings m_oPrinterSettingsPhoto;
        PrinterSettings m_oPrinterSettingsPDF;
        /// <summary>
        /// The same PrinterProfiles type that stores named profiles under
        /// SETTINGS/WINTOTAL/PRINTPROFILES; the second constructor accepts an instance as a
        /// parameter.
        /// </summary>
        PrinterProfiles m_oPrinterProfiles;
        UserSettings m_oUserSettings;
        CommonSettings m_oCommonSettings;
        /// <summary>
        /// AppraisalReport is the alias for eldefen.Common.Appraisal.Report, so this type is
        /// eldefen.Common.Appraisal.Report.alaReport.
        /// </summary>
        AppraisalReport.alaReport m_Report;

        #endregion

        #region ... Controls ...

        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel pnlPageOption;
        private eldefen.Common.Controls.HeaderPanel pnlPdfSettings;
        private eldefen.Common.Controls.HeaderPanel pnlPrintSettings;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private Panel pnlRadioSelection;
        private eldefen.Common.Controls.HeaderPanel pnlFAXOptions;
        private ComboBox cboPrintProfile;
        private NumericUpDown nudCopies;
        private Label label6;
        private Label label7;
        private Label label5;
        private Label label12;
        private eldefen.Common.Controls.GlassButton btnUnmarkAll;
        private eldefen.Common.Controls.GlassButton btnConfigure;
        private eldefen.Common.Controls.GlassButton btnMarkAll;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private Label lblHeading;
        private eldefen.Common.Controls.ShadowLine shadowLine3;
        private ImageList imageList1;
        private PictureBox picNone;
        private eldefen.Common.Controls.GlassButton btnMarkSigned;
        private Panel panel2;
        private eldefen.Common.Controls.HeaderPanel pnlFaxSettings;
        private Label label11;
        private eldefen.Common.Controls.ShadowLine shadowLine2;
        private eldefen.Common.Controls.GlassButton btnSelectPrinters;
        private Label label3;
        private Label label2;
        private Label label13;
        private eldefen.Common.Controls.ShadowLine shadowLine1;
        private eldefen.Common.Controls.alaCheckBox chkSendAllPages;
        private eldefen.Common.Controls.alaCheckBox chkCollate;
        private NumericUpDown nudHighlightedCopiesPdf;
        private Label label14;
        private Label label15;
        private eldefen.Common.Controls.GlassButton btnPdfConfigurePath;
        private Label label16;
        /// <summary>
        /// These check boxes are public fields rather than private ones, so any code holding the
        /// form can read or change their checked state directly.
        /// </summary>
        public eldefen.Common.Controls.alaCheckBox chkNoPromptFilename;
        public eldefen.Common.Controls.alaCheckBox chkShrinkLegalToLetter;
        public eldefen.Common.Controls.alaCheckBox chkPrinterShrinkLetterToLegal;
        private NumericUpDown nudHighlightedCopiesFax;
        private Label label18;
        private Label label19;
        private eldefen.Common.Controls.alaRadioButton radFAX;
        private eldefen.Common.Controls.alaRadioButton radPDF;
        private eldefen.Common.Controls.alaRadioButton radPrinter;
        private eldefen.Common.Controls.GlassButton btnPdfConfigureProfiles;
        private Label label1;
        private Label label4;
        private ComboBox cboPdfProfiles;
        private RadioButton optSelectPhotoPrinter;
        private RadioButton optSelectMainPrinter;
        private NumericUpDown nudHighlightedCopies;
        private Label label8;
        private Label label9;
        public eldefen.Common.Controls.alaCheckBox chkLaunchPDF;
        private Button btnConfigureProfiles;
        private Label label17;
        private eldefen.Common.Controls.ShadowLine shadowLine4;
        private Button btnConfigureProfilesPdf;
        /// <summary>
        /// Public, like the other PDF controls around it, so code holding the form can read the
        /// entered PDF password directly.
        /// </summary>
        public TextBox txtPasswordPdf;
        public eldefen.Common.Controls.alaCheckBox chkPdfSecurity;
        public ComboBox cboPdfVersion;
        public Label lblPdfOutputPath;
        private eldefen.Common.Controls.GlassButton btnPdfProfiles;
        public eldefen.Common.Controls.alaCheckBox chkSavePdfToWorkfile;
        private eldefen.Common.Controls.GlassButton btnPrintProfileConfig;
        public ComboBox cboFaxPrinter;
        public eldefen.Common.Controls.GlassButton btnReportOptions;
        private PictureBox pictureBox1;
        /// <summary>
        /// Exposes the report as AppraisalReport.alaReport, the same type as the m_Report field.
        /// </summary>
        public AppraisalReport.alaReport Report
        {
            get => null;
            set {  }
        }
        public string PdfDefaultOutputPath
        {
            get => null;
            set {  }
        }
        /// <summary>
        /// Read-only properties such as ReportCopies, Collate and SendPagesAsOneJob have no setter,
        /// so callers can only read them.
        /// </summary>
        public int ReportCopies
        {
            get => 0;
        }
        public bool Collate
        {
            get => false;
        }
        public bool SendPagesAsOneJob
        {
            get => false;
        }
        public List<PrintPageData> PageList
        {
            get => null;
        }
        public List<ReportLibrary.Commands.PageCommand> Pages
        {
            get => null;
            set {  }
        }
        public ReportLibrary.ReportEngine Engine
        {
            get => null;
            set {  }
        }
        /// <summary>
        /// The property has the same name as its type; C# still resolves PrintMode.Printer in the
        /// getter to the enum member, because a member whose name matches its own type may be used
        /// as either.
        /// </summary>
        public PrintMode PrintMode
        {
            get => PrintMode.Printer;
            set {  }
        }
        /// <summary>
        /// The three PrinterSettings properties are read and write, so a caller can hand in
        /// settings before showing the form and read them back afterwards.
        /// </summary>
        public PrinterSettings PrinterSettingsMain
        {
            get => null;
            set {  }
        }
        public PrinterSettings PrinterSettingsPhoto
        {
            get => null;
            set {  }
        }
        public PrinterSettings PrinterSettingsPDF
        {
            get => null;
            set {  }
        }
        public bool LaunchPDF
        {
            get => false;
            set {  }
        }

        /// <summary>
        /// The second constructor's parameter is named PDFLaunchMode like this enum type, and the
        /// same name-equals-type rule lets it be used in either sense inside that constructor.
        /// </summary>
        public PDFLaunchMode LaunchMode
        {
            get => PDFLaunchMode.Default;
            set {  }
        }
    
        private ToolTip toolTip1;
        private PictureBox picSigned;
        private Label lblSign;
        public eldefen.Common.Controls.GlassButton btnPdfReportOptions;
        #endregion

        #region ... Constructors ...

        /// <summary>
        /// This overload takes only the user and common settings. The other constructor also takes
        /// the print mode, a file name, a PrinterProfiles object and the silent, signed,
        /// legacy-signature and launch-mode options.
        /// </summary>
        public frmPrint(UserSettings oUserSettings, CommonSettings oCommonSettings)
        {
          
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="PrintOptions"></param>
        /// <param name="strFileName"></param>
        /// <param name="oUserSettings"></param>
        /// <param name="oCommonSettings"></param>
        /// <param name="bLegacySignature"></param>
        public frmPrint(PrintMode PrintOptions, string strFileName, eldefen.Common.Library.UserSettings oUserSettings, eldefen.Common.Library.CommonSettings oCommonSettings, PrinterProfiles oPrinterProfiles, bool bSilent, bool bSigned, bool bLegacySignature, PDFLaunchMode PDFLaunchMode)  
        {
           
        }


     

        #endregion   


        #region ... Methods ... 

        private void RestoreSettings()
        {
           
        }

        private void SavePrintSettings()
        {
           
        }

        #endregion

        #region ... Events ...

        private void dgvForms_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void dgvForms_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        /// <summary>
        /// Unlike the other grid handlers, this one takes a row index and a marked flag instead of
        /// the usual sender and event arguments.
        /// </summary>
        private void dgvForms_OnPageMarkedToPrint(int a_Row, bool a_bMarked)
        {
          
        }

        private void btnMarkAll_Click(object sender, EventArgs e)
        {
           
        }

        private void btnUnmarkAll_Click(object sender, EventArgs e)
        {
           
        }

        private void nudCopies_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void PopulateProfiles()
        {
        
        }

        private void frmPrint_Load(object sender, EventArgs e)
        {
          
        }

        private void PopulateFaxPrinters()
        {
          
        }

        /// <summary>
        /// Returns a bool, so the caller can check it before the form proceeds; as written it
        /// always returns false.
        /// </summary>
        private bool ValidateMarkedPages()
        {
           
            return false;
        }

        public void OnOK()
        {
         
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
        
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
           
        }

        private void btnConfigure_Click(object sender, EventArgs e)
        {
            
        }

        private void nudCopies_ValueChanged_1(object sender, EventArgs e)
        {
           
        }

        private void nudHighlightedCopies_ValueChanged(object sender, EventArgs e)
        {
           

        }

        /// <param name="a_PageCopies">
        /// The new copies value.
        /// </param>
        private void UpdateHighlightedPageCopies(int a_PageCopies)
        {
           
        }

        private void dgvForms_SelectionChanged(object sender, EventArgs e)
        {
           

        }

        private void chkLaunchPDF_CheckedChanged(object sender, EventArgs e)
        {
           

        }

        private void btnMarkSigned_Click(object sender, EventArgs e)
        {
           
        }

        private void radPrinter_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void radPDF_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void radFAX_CheckedChanged(object sender, EventArgs e)
        {
          
        }

        /// <param name="a_PrintMode"></param>
        private void ShowSettingsPanel(PrintMode a_PrintMode)
        {
           
            
        }

        private void chkCollate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void UpdatePrinterSettings()
        {
           

        }

        private void cboPdfProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void cboPrintProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void SetPdfPrinter()
        {
           
        }


        private void optSelectMainPrinter_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void optSelectPhotoPrinter_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void cboFaxPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void chkPdfSecurity_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void btnPdfConfigurePath_Click(object sender, EventArgs e)
        {
            
        }

        private void btnReportOptions_Click(object sender, EventArgs e)
        {
           
        }

        private void btnPdfReportOptions_Click(object sender, EventArgs e)
        {
            
        }

        private void ReportOptions()
        {
           
        }

        #endregion 

        #region moved from old printformscalss
        public void PopulateList()
        {
           
        }

        /// <summary>
        /// Returns an int count rather than the pages themselves.
        /// </summary>
        private int BuildOutputPages()
        {
           
            return 0;
        }

        private void MarkAllSigned()
        {
           
        }


        private void MarkAll()
        {
           
        }

        private void UnMarkAll()
        {
           
        }

        private void ConfigurePrinters()
        {
           
        }

        #endregion

        private void chkShrinkLegalToLetter_CheckedChanged(object sender, EventArgs e)
        {
           
        }

        private void chkPrinterShrinkLetterToLegal_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        private void frmPrint_FormClosed(object sender, FormClosedEventArgs e)
        {
          
        }

        #region ... Form Designer ...

     
        /// <summary>
        /// Windows Forms calls this with disposing true from the public Dispose method, and with
        /// false during finalization, when other managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          
        }

        private void InitializeComponent()
        {
        }    
    #endregion
    }
    #endregion
}
