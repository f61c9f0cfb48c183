using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using eldefen.Common.Controls;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Print
{
    /// <summary>
    /// The print dialog as PrintManager opens it (GetCreatefrmPrint, CreatefrmPrint): the print option (PDF and
    /// view, printer, fax, PDF), the printer profile and the printer of the chosen kind, the report's name, the page
    /// number text and whether the PDF is delivered. One dialog is kept for the process and filled again for each
    /// report. (frmPrint.cs, the later page-grid print dialog, is written on a print layer no part holds.)
    /// </summary>
    internal class frmPrint : EldefenForm
    {
        private static frmPrint s_oDialog;

        internal UserSettings m_Setting;
        internal PrinterProfiles m_PrinterProfiles;

        public ComboBox cboPrintOptions;
        public ComboBox cboProfiles;
        public ComboBox cboPrinters;
        public TextBox txtName;
        public TextBox txtPageNumberText;
        public CheckBox chkDeliverPdf;
        private GlassButton btnOK;
        private GlassButton btnCancel;

        /// <summary>The kind of printer the printer list chooses for the profile.</summary>
        public PrinterType PrinterType { get; set; }

        /// <summary>The profiles the dialog chooses from; the chosen one is current after ApplyPrinterSettings.</summary>
        public PrinterProfiles PrinterProfile
        {
            get { return m_PrinterProfiles; }
        }

        /// <summary>The text printed with the page numbers.</summary>
        public string PageNumberText
        {
            get { return txtPageNumberText.Text; }
        }

        public bool DeliverPdf
        {
            get { return chkDeliverPdf.Checked; }
        }

        /// <summary>The print dialog of the process, created when there is none yet.</summary>
        public static frmPrint GetCreatefrmPrint()
        {
            if (s_oDialog == null || s_oDialog.IsDisposed)
                s_oDialog = new frmPrint();
            return s_oDialog;
        }

        public frmPrint()
        {
            InitializeComponent();
            foreach (string strPrinter in PrinterSettings.InstalledPrinters)
                cboPrinters.Items.Add(strPrinter);
        }

        /// <summary>
        /// Makes the chosen profile the current one and gives it the chosen printer for the dialog's printer kind;
        /// the profiles are written when a profile was chosen.
        /// </summary>
        public void ApplyPrinterSettings()
        {
            if (m_PrinterProfiles == null)
                return;

            string strProfile = cboProfiles.SelectedItem as string;
            if (!String.IsNullOrEmpty(strProfile))
                m_PrinterProfiles.SetCurrentProfile(strProfile);

            if (m_PrinterProfiles.Profile != null && cboPrinters.Text.Length > 0)
            {
                string strAttribute = PrinterType == PrinterType.Photo ? "PhotoPrinter" : PrinterType == PrinterType.Pdf ? "PDFPrinter" : "MainPrinter";
                m_PrinterProfiles.SaveProfileSetting(m_PrinterProfiles.Profile, strAttribute, cboPrinters.Text);
            }

            m_PrinterProfiles.Save();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The profiles of the common settings, the current one chosen, and its printer of the dialog's kind.
            cboProfiles.Items.Clear();
            if (m_PrinterProfiles != null)
            {
                foreach (string strName in m_PrinterProfiles.ProfileList)
                    cboProfiles.Items.Add(strName);

                string strCurrent = m_PrinterProfiles.CurrentProfileName;
                cboProfiles.SelectedItem = strCurrent != null && cboProfiles.Items.Contains(strCurrent) ? strCurrent : null;
                if (cboProfiles.SelectedIndex < 0 && cboProfiles.Items.Count > 0)
                    cboProfiles.SelectedIndex = 0;
            }
        }

        private void cboProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_PrinterProfiles == null || cboProfiles.SelectedItem == null)
                return;

            var oNode = m_PrinterProfiles.GetProfileByName((string)cboProfiles.SelectedItem);
            string strAttribute = PrinterType == PrinterType.Photo ? "PhotoPrinter" : PrinterType == PrinterType.Pdf ? "PDFPrinter" : "MainPrinter";
            if (oNode != null && oNode.Attributes[strAttribute] != null)
                cboPrinters.Text = oNode.Attributes[strAttribute].Value;
        }

        private void InitializeComponent()
        {
            cboPrintOptions = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 12), Width = 220, Name = "cboPrintOptions" };
            cboPrintOptions.Items.AddRange(new object[] { "PDF (open when done)", "Printer", "Fax", "PDF" });
            cboProfiles = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(120, 42), Width = 220, Name = "cboProfiles" };
            cboProfiles.SelectedIndexChanged += cboProfiles_SelectedIndexChanged;
            cboPrinters = new ComboBox { Location = new Point(120, 72), Width = 220, Name = "cboPrinters" };
            txtName = new TextBox { Location = new Point(120, 102), Width = 220, ReadOnly = true, Name = "txtName" };
            txtPageNumberText = new TextBox { Location = new Point(120, 132), Width = 220, Name = "txtPageNumberText" };
            chkDeliverPdf = new CheckBox { Location = new Point(120, 160), Width = 220, Text = "Deliver the PDF", Name = "chkDeliverPdf" };
            btnOK = new GlassButton { Location = new Point(164, 196), Size = new Size(84, 26), Text = "Print", DialogResult = DialogResult.OK, Name = "btnOK" };
            btnCancel = new GlassButton { Location = new Point(256, 196), Size = new Size(84, 26), Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "btnCancel" };

            string[] astrLabels = { "Print to", "Profile", "Printer", "Report", "Page number text" };
            for (int i = 0; i < astrLabels.Length; i++)
                Controls.Add(new Label { Text = astrLabels[i], Location = new Point(12, 15 + 30 * i), Width = 104 });

            Controls.AddRange(new Control[] { cboPrintOptions, cboProfiles, cboPrinters, txtName, txtPageNumberText, chkDeliverPdf, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(356, 236);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Print Settings";
        }
    }
}
