/*
 * Displays a message box form with a caption, a primary message, an optional secondary message, an
 * icon, up to three buttons and an optional "don't show again" check box. The constructors only
 * store settings and build the controls. On Load the form applies the app style and then runs
 * InitializeForm, which fills the labels, sets button texts and visibility through SetButtonText,
 * wires each button to a DialogResult from AlaMessage.ResultsOf, and picks the icon. A click
 * records m_bButtonClicked before it sets DialogResult. The FormClosing handler reads that flag to
 * decide whether to keep the button's result or replace it with Ignore or Cancel.
 */
using System;
using System.Web;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Web.Configuration;
using eldefen.Common.Win32;
using Microsoft.Win32;
using DevComponents.DotNetBar;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Every setting stored before Load, whether by a constructor or a property, is read once by
    /// InitializeForm when the form loads. Changes made to those fields after that point are not
    /// applied to the controls.
    /// </summary>
    internal class alaMessageBox : EldefenForm
    {
        /// <summary>
        /// Used as the caption by the one-argument constructor and passed to
        /// MainStartup.SetAppStyle on Load. It is an instance field, so it is already set when any
        /// constructor body runs.
        /// </summary>
        private string DEFAULT_CAPTION =
            "Eldefen Software Solutions (tm) by DrameVo, LLC (tm)";

        /// <summary>
        /// Built by CreateFont when the instance is created, and released and nulled in Dispose.
        /// </summary>
        private Font FONT_STANDARD = alaMessageBox.CreateFont("Segoe UI", 10f, FontStyle.Regular);

        private Font FONT_PRIMARY = alaMessageBox.CreateFont("Segoe UI", 12f, FontStyle.Regular);
        #region Private Members

        private string m_strMessageText;

        private string m_strSecondaryMessage;

        private string m_strCaption;

        private System.Windows.Forms.MessageBoxIcon m_oType;

        private System.Windows.Forms.MessageBoxButtons m_oButtons;

        private System.Windows.Forms.MessageBoxDefaultButton m_oDefaultButton;

        private DevComponents.DotNetBar.PanelEx panelEx1;

        private System.Windows.Forms.PictureBox pictureBox;

        private eldefen.Common.Controls.GlassButton btnButton1;

        private System.Windows.Forms.ImageList imageList1;

        private eldefen.Common.Controls.GlassButton btnButton2;

        private eldefen.Common.Controls.GlassButton btnButton3;

        private string m_strButtonText1;

        private string m_strButtonText2;

        private string m_strButtonText3;

        private eldefen.Common.Controls.alaCheckBox chkDontShowAgain;

        private AlaMessage.ButtonAlignment m_eButtonAlign1;

        private AlaMessage.ButtonAlignment m_eButtonAlign2;

        private AlaMessage.ButtonAlignment m_eButtonAlign3;

        private System.ComponentModel.IContainer components;

        public eldefen.Common.Controls.alaHtmlLabel lblSecondaryMessage;

        public eldefen.Common.Controls.alaHtmlLabel lblPrimaryMessage;

        /// <summary>
        /// Only the seven-argument constructor sets this. With every other constructor it stays
        /// false, so InitializeForm turns the form's control box off.
        /// </summary>
        private bool m_bControlBoxVisible;

        #endregion

        #region Public Members

        public AlaMessage.ButtonAlignment ButtonAlign1
        {
            get { return m_eButtonAlign1; }
            set { m_eButtonAlign1 = value; }
        }

        public AlaMessage.ButtonAlignment ButtonAlign2
        {
            get { return m_eButtonAlign2; }
            set { m_eButtonAlign2 = value; }
        }

        public AlaMessage.ButtonAlignment ButtonAlign3
        {
            get { return m_eButtonAlign3; }
            set { m_eButtonAlign3 = value; }
        }

        public string SecondaryMessage
        {
            get { return m_strSecondaryMessage; }
            set { m_strSecondaryMessage = value; }
        }

        public string ButtonText1
        {
            get { return m_strButtonText1; }
            set { m_strButtonText1 = value; }
        }

        public string ButtonText2
        {
            get { return m_strButtonText2; }
            set { m_strButtonText2 = value; }
        }

        public string ButtonText3
        {
            get { return m_strButtonText3; }
            set { m_strButtonText3 = value; }
        }

        /// <summary>
        /// Reads and writes the check box directly. After the box closes, its value also decides
        /// the fallback result: Ignore when checked, Cancel when not.
        /// </summary>
        public bool DontShowAgainResult
        {
            get { return chkDontShowAgain.Checked; }
            set { chkDontShowAgain.Checked = value; }
        }

        public string DontShowAgainText
        {
            get { return chkDontShowAgain.Text; }
            set { chkDontShowAgain.Text = value; }
        }

        /// <summary>
        /// Load calls SetButtonText, which shows every button in the chosen button set. Hiding a
        /// button of the set here before the form loads is therefore undone. A button shown beyond
        /// the set gets no click handler from InitializeForm.
        /// </summary>
        public bool ShowButton1
        {
            get { return btnButton1.Visible; }
            set { btnButton1.Visible = value; }
        }

        public bool ShowButton2
        {
            get { return btnButton2.Visible; }
            set { btnButton2.Visible = value; }
        }

        public bool ShowButton3
        {
            get { return btnButton3.Visible; }
            set { btnButton3.Visible = value; }
        }

        /// <summary>
        /// Set when one of the buttons closed the box, so the close-box default result is not
        /// applied over the button's result.
        /// </summary>
        private bool m_bButtonClicked;

        #endregion

        #region Constructors
        /// <summary>
        /// Field assignments come before InitializeComponent, but nothing reads them until Load, so
        /// the order only matters for the check box lines in the later overloads.
        /// </summary>
        public alaMessageBox(string strMessageText)
        {
            this.m_strMessageText = strMessageText;
            m_strCaption = this.DEFAULT_CAPTION;
            m_oType = MessageBoxIcon.Information;
            m_oButtons = MessageBoxButtons.OK;
            m_oDefaultButton = MessageBoxDefaultButton.Button1;
            InitializeComponent();
        }

        public alaMessageBox(string strMessageText, string strCaption)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            m_oButtons = MessageBoxButtons.OK;
            m_oDefaultButton = MessageBoxDefaultButton.Button1;
            m_oType = MessageBoxIcon.Information;
            InitializeComponent();
        }

        public alaMessageBox(string strMessageText, string strCaption, MessageBoxButtons oButtons)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            m_oButtons = oButtons;
            m_oDefaultButton = MessageBoxDefaultButton.Button1;
            m_oType = MessageBoxIcon.Information;
            InitializeComponent();
        }

        public alaMessageBox(string strMessageText, string strCaption, MessageBoxButtons oButtons, MessageBoxIcon oType)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            m_oButtons = oButtons;
            m_oDefaultButton = MessageBoxDefaultButton.Button1;
            m_oType = oType;
            InitializeComponent();
        }

        public alaMessageBox(string strMessageText, string strCaption, MessageBoxButtons oButtons, MessageBoxIcon oType, bool DontShowAgainVisible)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            this.m_oButtons = oButtons;
            this.m_oDefaultButton = MessageBoxDefaultButton.Button1;
            this.m_oType = oType;
            InitializeComponent();
            // The check box exists only after InitializeComponent, and the designer code hides it,
            // so this assignment has to come after that call.
            this.chkDontShowAgain.Visible = DontShowAgainVisible;
        }

        public alaMessageBox(string strMessageText, string strCaption, MessageBoxButtons oButtons, MessageBoxIcon oType, MessageBoxDefaultButton oDefault)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            m_oButtons = oButtons;
            m_oDefaultButton = oDefault;
            m_oType = oType;
            InitializeComponent();
        }

        public alaMessageBox(string strMessageText, string strCaption, MessageBoxButtons oButtons, MessageBoxIcon oType, MessageBoxDefaultButton oDefault, bool DontShowAgainVisible)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            this.m_oButtons = oButtons;
            this.m_oDefaultButton = oDefault;
            this.m_oType = oType;
            InitializeComponent();
            this.chkDontShowAgain.Visible = DontShowAgainVisible;
        }

        public alaMessageBox(string strMessageText, string strCaption, MessageBoxButtons oButtons, MessageBoxIcon oType, MessageBoxDefaultButton oDefault, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            this.m_strMessageText = strMessageText;
            this.m_strCaption = strCaption;
            this.m_oButtons = oButtons;
            this.m_oDefaultButton = oDefault;
            this.m_oType = oType;
            this.m_bControlBoxVisible = ControlBoxVisible;
            InitializeComponent();
            this.chkDontShowAgain.Visible = DontShowAgainVisible;
        }
        #endregion

        #region Form Actions

        /// <summary>
        /// Runs from the Load handler, after construction and after any property changes the caller
        /// made.
        /// </summary>
        private void InitializeForm()
        {
            this.Text = this.m_strCaption;
            this.ControlBox = this.m_bControlBoxVisible;
            this.lblPrimaryMessage.Text = this.m_strMessageText;
            this.lblSecondaryMessage.Text = this.m_strSecondaryMessage;
            // An empty or null secondary message hides its bordered label instead of leaving an
            // empty box on screen.
            this.lblSecondaryMessage.Visible = !string.IsNullOrEmpty(this.m_strSecondaryMessage);

            SetButtonText();

            // Each shown button closes the box with the result of its place in the button set.
            DialogResult[] results = AlaMessage.ResultsOf(m_oButtons);
            eldefen.Common.Controls.GlassButton[] buttons = { btnButton1, btnButton2, btnButton3 };
            // ResultsOf must return at most three entries, because each entry indexes into the
            // three-button array.
            for (int i = 0; i < results.Length; i++)
            {
                // The copy is needed because a for loop shares one i across all iterations. A
                // handler that read results[i] at click time would see i equal to results.Length
                // and go out of range.
                DialogResult result = results[i];
                // The flag must be set first. On a modal form, assigning DialogResult starts
                // closing the form, and the FormClosing handler checks the flag during that close.
                buttons[i].Click += (s, e) => { m_bButtonClicked = true; this.DialogResult = result; };
            }
            // Maps Button3 to index 2, Button2 to index 1, and everything else to 0. For example,
            // with two results and a Button3 default, index 2 is not less than 2, so no accept
            // button is set and Enter triggers nothing by default.
            int defaultIndex = m_oDefaultButton == MessageBoxDefaultButton.Button3 ? 2 : m_oDefaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            if (defaultIndex < results.Length)
                this.AcceptButton = buttons[defaultIndex];

            // Indexes 0 to 3 refer to the four images loaded from the resource stream in
            // InitializeComponent. Any icon value not matched here, such as None, leaves the
            // picture box empty.
            switch (m_oType)
            {
                case MessageBoxIcon.Error:
                    pictureBox.Image = imageList1.Images[0];
                    break;

                case MessageBoxIcon.Question:
                    pictureBox.Image = imageList1.Images[1];
                    break;

                case MessageBoxIcon.Information:
                    pictureBox.Image = imageList1.Images[2];
                    break;

                case MessageBoxIcon.Warning:
                    pictureBox.Image = imageList1.Images[3];
                    break;
            }

            Form thisForm = this;
            MainStartup.AddStandardControls(ref thisForm);
        }

        private void CenterScreen()
        {
            // Centers the form using the working area's size. For a 1920x1040 area and this
            // 443x255 form, integer division gives Left = 960 - 221 = 739 and Top = 520 - 127 =
            // 393.
            this.Left = SystemInformation.WorkingArea.Width / 2 - this.Width / 2;
            this.Top = SystemInformation.WorkingArea.Height / 2 - this.Height / 2;
        }

        /// <summary>
        /// Only shows buttons and never hides them. A count other than 1, 2 or 3 changes nothing.
        /// </summary>
        private void ShowButtons(int intHowMany)
        {
            switch (intHowMany)
            {
                case 1:
                    btnButton1.Show();
                    break;

                case 2:
                    btnButton1.Show();
                    btnButton2.Show();
                    break;

                case 3:
                    btnButton1.Show();
                    btnButton2.Show();
                    btnButton3.Show();
                    break;
            }
        }

        public static RectangleF CalcStringSize(string str, float minWidth, float maxWidth, System.Drawing.Font font, IDeviceContext deviceContext)
        {
            // The size the text needs when wrapped at maxWidth, but at least minWidth wide.
            Size size = TextRenderer.MeasureText(deviceContext, str ?? string.Empty, font, new Size((int)maxWidth, int.MaxValue), TextFormatFlags.WordBreak);
            // The width is clamped to the range minWidth..maxWidth, and minWidth wins if it is the
            // larger of the two. For example, a measured width of 250 with min 300 and max 400
            // yields 300, while the height is the wrapped text height.
            return new RectangleF(0, 0, Math.Max(minWidth, Math.Min(maxWidth, size.Width)), size.Height);
        }

        /// <summary>
        /// Runs from InitializeForm on Load, so custom texts must be assigned before the form
        /// loads.
        /// </summary>
        public void SetButtonText()
        {
            switch (m_oButtons)
            {
                case MessageBoxButtons.AbortRetryIgnore:

                    // A default fills in only a text equal to the empty string. A text that was
                    // never assigned stays null, is not replaced here, and is copied to the button
                    // as null.
                    if (m_strButtonText1 == "")
                        m_strButtonText1 = "Abort";

                    if (m_strButtonText2 == "")
                        m_strButtonText2 = "Retry";

                    if (m_strButtonText3 == "")
                        m_strButtonText3 = "Ignore";

                    ShowButtons(3);
                    break;

                case MessageBoxButtons.OK:

                    if (m_strButtonText1 == "")
                        m_strButtonText1 = "OK";

                    ShowButtons(1);
                    break;

                case MessageBoxButtons.OKCancel:

                    if (m_strButtonText1 == "")
                        m_strButtonText1 = "OK";

                    if (m_strButtonText2 == "")
                        m_strButtonText2 = "Cancel";

                    ShowButtons(2);
                    break;

                case MessageBoxButtons.RetryCancel:

                    if (m_strButtonText1 == "")
                        m_strButtonText1 = "Cancel";

                    if (m_strButtonText2 == "")
                        m_strButtonText2 = "Retry";

                    ShowButtons(2);
                    break;

                case MessageBoxButtons.YesNo:

                    if (m_strButtonText1 == "")
                        m_strButtonText1 = "Yes";

                    if (m_strButtonText2 == "")
                        m_strButtonText2 = "No";

                    ShowButtons(2);
                    break;

                case MessageBoxButtons.YesNoCancel:

                    if (m_strButtonText1 == "")
                        m_strButtonText1 = "Yes";

                    if (m_strButtonText2 == "")
                        m_strButtonText2 = "No";

                    if (m_strButtonText3 == "")
                        m_strButtonText3 = "Cancel";

                    ShowButtons(3);
                    break;


            }

            btnButton1.Text = m_strButtonText1;
            btnButton2.Text = m_strButtonText2;
            btnButton3.Text = m_strButtonText3;
        }

        /// <summary>
        /// Wired to FormClosing, so it runs on every close. A close by button keeps that button's
        /// result. Any other close, such as the close box, yields Ignore when "don't show again" is
        /// checked and Cancel otherwise.
        /// </summary>
        private void alaMessageBox_Shown(object sender, EventArgs e)
        {
            if (m_bButtonClicked)
                return;
            if (chkDontShowAgain.Checked)
                this.DialogResult = DialogResult.Ignore;
            else
                this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        private void alaMessageBox_Load(object sender, EventArgs e)
        {
            // SetAppStyle runs first, so whatever InitializeForm assigns afterward, such as the
            // caption and control box, is set after the style call.
            MainStartup.SetAppStyle(this, this.DEFAULT_CAPTION);
            InitializeForm();
        }

        /// <summary>
        /// The returned font comes from the family in the font file loaded into a private
        /// collection from the current directory, at the given size and style. The collection and
        /// family are disposed before the Font is returned.
        /// </summary>
        private static Font CreateFont(string a_FamilyName, float a_EmSize, System.Drawing.FontStyle a_Style)
        {
            Font l_Result = null;
            using (var l_FontCollection = new PrivateFontCollection())
            {
                l_FontCollection.AddFontFile("OpenSans-Regular.ttf");
                using (FontFamily l_FontFamily = new FontFamily("Open Sans", l_FontCollection))
                {
                    l_Result = new Font(l_FontFamily, a_EmSize, a_Style);
                }
            }
            return l_Result;
        }

        #region Dispose
        /// <summary>
        /// components owns imageList1, so disposing it releases the icon images. The fonts are
        /// nulled after disposal so a repeated Dispose call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (FONT_STANDARD != null)
                {
                    FONT_STANDARD.Dispose();
                    FONT_STANDARD = null;
                }

                if (FONT_PRIMARY != null)
                {
                    FONT_PRIMARY.Dispose();
                    FONT_PRIMARY = null;
                }


            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the panel, the labels, the picture box and the image list. The three buttons and
        /// the check box all start hidden until SetButtonText or a constructor shows them. The
        /// method also wires FormClosing and Load to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(alaMessageBox));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.chkDontShowAgain = new eldefen.Common.Controls.alaCheckBox();
            this.btnButton3 = new eldefen.Common.Controls.GlassButton();
            this.btnButton2 = new eldefen.Common.Controls.GlassButton();
            this.btnButton1 = new eldefen.Common.Controls.GlassButton();
            this.lblSecondaryMessage = new eldefen.Common.Controls.alaHtmlLabel();
            this.lblPrimaryMessage = new eldefen.Common.Controls.alaHtmlLabel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelEx1)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.panelEx1.Controls.Add(this.chkDontShowAgain);
            this.panelEx1.Controls.Add(this.btnButton3);
            this.panelEx1.Controls.Add(this.btnButton2);
            this.panelEx1.Controls.Add(this.btnButton1);
            this.panelEx1.Controls.Add(this.lblSecondaryMessage);
            this.panelEx1.Controls.Add(this.lblPrimaryMessage);
            this.panelEx1.Controls.Add(this.pictureBox);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(443, 255);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
            this.panelEx1.Style.BackColorGradientAngle = 90;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.Etched;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(146)))), ((int)(((byte)(190)))));
            this.panelEx1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)((((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
            | DevComponents.DotNetBar.eBorderSide.Top)
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.panelEx1.Style.BorderWidth = 2;
            this.panelEx1.Style.CornerDiameter = 1;
            this.panelEx1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Style.LineColor.Color = System.Drawing.Color.White;
            this.panelEx1.Style.MarginBottom = 1;
            this.panelEx1.Style.MarginRight = 1;
            this.panelEx1.TabIndex = 1;
            // 
            // chkDontShowAgain
            // 
            this.chkDontShowAgain.Location = new System.Drawing.Point(60, 209);
            this.chkDontShowAgain.Name = "chkDontShowAgain";
            this.chkDontShowAgain.Size = new System.Drawing.Size(155, 19);
            this.chkDontShowAgain.Style = eldefen.Common.Controls.CheckBoxStyle.Type_Office2007;
            this.chkDontShowAgain.Text = "Don\'t show this message again";
            this.chkDontShowAgain.UseVisualStyleBackColor = false;
            this.chkDontShowAgain.Visible = false;
            // 
            // btnButton3
            // 
            this.btnButton3.BackColor = System.Drawing.Color.White;
            this.btnButton3.Location = new System.Drawing.Point(311, 202);
            this.btnButton3.Name = "btnButton3";
            this.btnButton3.Size = new System.Drawing.Size(120, 30);
            this.btnButton3.Style = eldefen.Common.Controls.GlassButtonStyle.Type_Office2007;
            this.btnButton3.TabIndex = 6;
            this.btnButton3.UseVisualStyleBackColor = false;
            this.btnButton3.Visible = false;
            // 
            // btnButton2
            // 
            this.btnButton2.BackColor = System.Drawing.Color.White;
            this.btnButton2.Location = new System.Drawing.Point(166, 202);
            this.btnButton2.Name = "btnButton2";
            this.btnButton2.Size = new System.Drawing.Size(120, 30);
            this.btnButton2.Style = eldefen.Common.Controls.GlassButtonStyle.Type_Office2007;
            this.btnButton2.TabIndex = 5;
            this.btnButton2.UseVisualStyleBackColor = false;
            this.btnButton2.Visible = false;
            // 
            // btnButton1
            // 
            this.btnButton1.BackColor = System.Drawing.Color.White;
            this.btnButton1.Location = new System.Drawing.Point(21, 202);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(120, 30);
            this.btnButton1.Style = eldefen.Common.Controls.GlassButtonStyle.Type_Office2007;
            this.btnButton1.TabIndex = 4;
            this.btnButton1.UseVisualStyleBackColor = false;
            this.btnButton1.Visible = false;
            // 
            // lblSecondaryMessage
            // 
            this.lblSecondaryMessage.AutoScroll = true;
            this.lblSecondaryMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSecondaryMessage.Location = new System.Drawing.Point(99, 94);
            this.lblSecondaryMessage.Name = "lblSecondaryMessage";
            this.lblSecondaryMessage.Size = new System.Drawing.Size(326, 99);
            this.lblSecondaryMessage.TabIndex = 1;
            // 
            // lblPrimaryMessage
            // 
            this.lblPrimaryMessage.Location = new System.Drawing.Point(99, 17);
            this.lblPrimaryMessage.Name = "lblPrimaryMessage";
            this.lblPrimaryMessage.Size = new System.Drawing.Size(326, 70);
            this.lblPrimaryMessage.TabIndex = 0;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(14, 17);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(68, 70);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            // 
            // alaMessageBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(164)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(443, 255);
            this.Controls.Add(this.panelEx1);
            this.ForeColor = System.Drawing.Color.White;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "alaMessageBox";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Eldefen Software Solutions (tm) by DrameVo, LLC (tm)";
            // Applied when the box closes (not when it is shown, which would close it at once).
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.alaMessageBox_Shown);
            this.Load += new System.EventHandler(this.alaMessageBox_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelEx1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
