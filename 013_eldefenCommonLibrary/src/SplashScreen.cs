/*
 * Builds a borderless, topmost splash form whose panel holds a picture box, buttons and controls
 * made from XML. The FileInfo and XmlNode constructors only turn XML elements into labels, links
 * and images through ConstructForm and AddControl, and they don't show the form. The string
 * constructors all go through CommonInit. It loads the splash XML into a UtilityIndexControl,
 * moves the picture box around that XML's frames, and checks per-key settings to decide whether to
 * show at all. It then sizes and places the panel and shows the form. The buttons' click handler
 * writes back the settings that the next CommonInit reads.
 */
using System ;
using System. Collections . Generic ;
using System. ComponentModel ;
using System. Data ;
using System. Diagnostics ;
using System. Drawing ;
using System. IO;
using System. Linq ;
using System. Text ;
using System. Threading . Tasks ;
using System. Windows. Forms ;
using System. Windows;
using System. Xml ;
using eldefen.Common.Controls ;

namespace eldefen.Common.Library
{
    public class SplashScreen : EldefenForm
    {
        /// <summary>
        /// Default path of the splash XML. CommonInit sets it to strProgDir plus samples\splash.xml
        /// and uses it when no XML is passed in.
        /// </summary>
        string m_strSplashScreenFile = @"";
        /// <summary>
        /// Suffix of every settings key this form reads or writes, built as URL + "_" + key, so
        /// each URL/key pair keeps its own last-view time, skip days and ignore flag.
        /// </summary>
        string m_strSplashScreenKey = @"";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlSplash;
        private System.Windows.Forms.PictureBox pctSplash;
        private System.Windows.Forms.WebBrowser web;
        private GlassButton btnCancel;
        private GlassButton btnOK;
        private System.Windows.Forms.RadioButton radChoice1;
        private System.Windows.Forms.RadioButton radChoice2;
        private alaCheckBox chkDoNotShow;
        /// <summary>
        /// Root element of the loaded document; only the FileInfo constructor sets it.
        /// </summary>
        private XmlNode xmlRoot;
        /// <summary>
        /// Loads the splash XML in CommonInit and supplies UI item list 0, whose frames move
        /// pctSplash; it is then associated with pctSplash.
        /// </summary>
        private readonly UtilityIndexControl ctlUtilityIndex = new UtilityIndexControl();

        #region Constructors
        /// <summary>
        /// Passes each child of the root to ConstructForm, so controls come from the grandchildren
        /// of the root element; the form isn't shown here.
        /// </summary>
        public SplashScreen(System.IO.FileInfo fiFilePath)
        {
            InitializeComponent();
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(fiFilePath.FullName);
            this.xmlRoot = xDoc.DocumentElement;
            foreach(XmlNode xn in this.xmlRoot.ChildNodes)
                ConstructForm(xn);
        }

        /// <summary>
        /// Builds controls from the children of xSourceNode without loading a file or showing the
        /// form.
        /// </summary>
        public SplashScreen(XmlNode xSourceNode)
        {
            InitializeComponent();
            ConstructForm(xSourceNode);
        }

        public SplashScreen(string strURL, string strKey, string strSplashXML, IWin32Window frmOwner, bool ShowModal, string strProgDir, eSplashPosition Position)
        {
            CommonInit(strURL, strKey, strSplashXML, frmOwner, ShowModal, strProgDir, Position, false, null);
        }

        /// <summary>
        /// bForceShow true bypasses the saved ignore flag and skip days, so the splash shows
        /// whenever its XML loads.
        /// </summary>
        public SplashScreen(string strURL, string strKey, string strSplashXML, IWin32Window frmOwner, bool ShowModal, string strProgDir, eSplashPosition Position, bool bForceShow)
        {
            CommonInit(strURL, strKey, strSplashXML, frmOwner, ShowModal, strProgDir, Position, bForceShow, null);
        }

        /// <summary>
        /// The other string constructors pass false and null for the last two arguments. CommonInit
        /// may show the form before this constructor returns, and with ShowModal it blocks until
        /// the dialog closes.
        /// </summary>
        public SplashScreen(string strURL, string strKey, string strSplashXML, IWin32Window frmOwner, bool ShowModal, string strProgDir, eSplashPosition Position, bool bForceShow, string strFormTitle)
        {
            CommonInit(strURL, strKey, strSplashXML, frmOwner, ShowModal, strProgDir, Position, bForceShow, strFormTitle);
        }
        #endregion

        #region CommonInit
        /// <summary>
        /// Runs inside the constructor, so each early return leaves the caller with a form that was
        /// never shown. That happens when the XML fails to load or has no child nodes (after a
        /// message box), and when the saved settings say to skip.
        /// </summary>
        private void CommonInit(
            string strURL
            , string strKey
            , string strSplashXML
            , IWin32Window frmOwner
            , bool ShowModal
            , string strProgDir
            , eSplashPosition Position
            , bool bForceShow
            , string strFormTitle)
        {
            InitializeComponent();

            var xIndexNode = default(UtilityIndex);
            System.Collections.Generic.List<UtilityItem> colUIsTH;
            Rectangle recThumb;
            int i;
            double dSkipDays;

            if(strFormTitle != null)
                this.Text = strFormTitle;
            else
                this.Text = "Splash Screen";

            var lBindings = default(Bindings.BusyStatus);
            // Replaces the back color that InitializeComponent set.
            var nTransparencyKey = Color.FromArgb(0, 0, 0);
            this.BackColor = nTransparencyKey;
            m_strSplashScreenFile = strProgDir + @"samples\splash.xml";
            m_strSplashScreenKey = strURL + "_" + strKey;

            // A null or empty strSplashXML falls back to the samples file. strProgDir is
            // concatenated as is, so it needs its trailing separator.
            if(string.IsNullOrEmpty(strSplashXML))
                strSplashXML = m_strSplashScreenFile;
            xIndexNode = ctlUtilityIndex.LoadXML(strSplashXML);

            if(xIndexNode == null)
            {
                MessageBox.Show("Error XML: Couldn't load\nFile: " + strSplashXML, "Ooops!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if(xIndexNode.ChildNodes.Count == 0)
            {
                MessageBox.Show("Error XML: No UI elements defined\nFile: " + strSplashXML, "Ooops!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            //When these settings are not saved (ForceShow is false) only show once every X.
            //Values 
            //    -1: don't show; 
            //     0: show once; 
            //    >0: X days between repeated views
            dSkipDays = 0;
            // Frames of UI item list 0 move pctSplash so that each frame rectangle lies inside the
            // form. The first item's shape gives the frame size when a frame's width or height is
            // 0. Example: Width 828, pctSplash.Left 0, frame X 800, width 100: 0+800+100 = 900 >
            // 828, so Left becomes 828-100-800 = -72.
            colUIsTH = ctlUtilityIndex.GetUIItemList(0);
            if(colUIsTH.Count > 0)
            {
                recThumb = colUIsTH[0].ReadShape();
                for(i = 0; i <= colUIsTH.Count - 1; i++)
                {
                    var nLastFrame = colUIsTH[i].LFrames.Count - 1;
                    for(int j = 0; j <= nLastFrame; j++)
                    {
                        Rectangle recFrame = recThumb;
                        if(colUIsTH[i].LFrames[j].Width > 0)
                            recFrame.Width = colUIsTH[i].LFrames[j].Width;
                        if(colUIsTH[i].LFrames[j].Height > 0)
                            recFrame.Height = colUIsTH[i].LFrames[j].Height;
                        // The right-edge check runs after the left-edge check, so when a frame is
                        // wider than the form the right-edge position wins.
                        if(this.pctSplash.Left + colUIsTH[i].LFrames[j].X < 0)
                            this.pctSplash.Left = -colUIsTH[i].LFrames[j].X;
                        if(this.pctSplash.Left + colUIsTH[i].LFrames[j].X + recFrame.Width > this.Width)
                            this.pctSplash.Left = this.Width - recFrame.Width - colUIsTH[i].LFrames[j].X;
                        if(this.pctSplash.Top + colUIsTH[i].LFrames[j].Y < 0)
                            this.pctSplash.Top = -colUIsTH[i].LFrames[j].Y;
                        if(this.pctSplash.Top + colUIsTH[i].LFrames[j].Y + recFrame.Height > this.Height)
                            this.pctSplash.Top = this.Height - recFrame.Height - colUIsTH[i].LFrames[j].Y;
                    }
                }
            }
            ctlUtilityIndex.AssociateControls(pctSplash, new System.Windows.Forms.Control(), null, lBindings);

            // The skip rules apply only when this key's ignore flag is "1" and bForceShow is
            // false. Otherwise the code goes straight on to showing the form.
            if(!bForceShow && Settings.GetSetting("IgnoreSplashScreenOnStartup:" + m_strSplashScreenKey, null) == "1")
            {
                // A missing skip-days setting counts as 1. Values below -1 become 0, and
                // unparsable text becomes 0 and is saved back as "0".
                var strSkipDays = Settings.GetSetting("SplashScreenSkipDays:" + m_strSplashScreenKey, "1");
                if(double.TryParse(strSkipDays, out dSkipDays))
                {
                    if(dSkipDays < -1)
                        dSkipDays = 0;
                }
                else
                {
                    dSkipDays = 0;
                    Settings.SaveSetting("SplashScreenSkipDays:" + m_strSplashScreenKey, "0");
                }
                // Values from -1 up to but not including 0 reach the else branch, which returns
                // without showing.
                if(dSkipDays >= 0)
                {
                    long lngNow = DateHelper.DateTimeUTCNow;
                    double dLastView;
                    // Times are compared as millisecond counts. With no saved or parsable last
                    // view, the default is now minus skipDays+1 days, so the splash shows.
                    // Example: skip days 3 and last view 2 days ago give dRange.Days 2 < 3, so it
                    // returns unshown. At 3 days or more it saves now as the last view and goes
                    // on.
                    string strLastView = Settings.GetSetting("SplashScreenLastView:" + m_strSplashScreenKey, (lngNow - TimeSpan.FromDays (dSkipDays + 1).TotalMilliseconds).ToString ());
                    if(double.TryParse(strLastView, out dLastView) == false)
                        dLastView = lngNow - TimeSpan.FromDays (dSkipDays + 1).TotalMilliseconds;
                    var dRange = TimeSpan.FromMilliseconds (lngNow - dLastView);
                    if(dRange.Days < dSkipDays)
                    {
                        return ;
                    }
                    else
                    {
                        Settings.SaveSetting("SplashScreenLastView:" + m_strSplashScreenKey, lngNow.ToString());
                    }
                }
                else
                {
                    return ;
                }
            }
            // If the form is smaller than the panel in either dimension, the form grows to the
            // panel size, centers on its parent and ignores Position. Otherwise the panel takes
            // the form's size and Position offsets it.
            if(Width < pnlSplash.Width | Height < pnlSplash.Height)
            {
                Width = pnlSplash.Width;
                Height = pnlSplash.Height;
                StartPosition = FormStartPosition.CenterParent;
            }
            else
            {
                pnlSplash.Size = new System.Drawing.Size(Width, Height);

                switch(Position)
                {
                    case eSplashPosition.LowerRight:
                        {
                            pnlSplash.Left = 0;
                            pnlSplash.Top = 0;
                            break;
                        }
                    case eSplashPosition.LowerLeft:
                        {
                            // Offsets are the difference between panel and form size, measured
                            // after the panel was resized to the form above.
                            pnlSplash.Left = pnlSplash.Left + pnlSplash.Width - this.Width;
                            break;
                        }
                    case eSplashPosition.UpperRight:
                        {
                            pnlSplash.Left = 0;
                            pnlSplash.Top = pnlSplash.Top + pnlSplash.Height - this.Height;
                            break;
                        }
                    case eSplashPosition.UpperLeft:
                        {
                            pnlSplash.Left = pnlSplash.Left + pnlSplash.Width - this.Width;
                            pnlSplash.Top = pnlSplash.Top + pnlSplash.Height - this.Height;
                            break;
                        }
                    // Center changes only StartPosition and leaves the panel where it is.
                    case eSplashPosition.Center:
                        {
                            StartPosition = FormStartPosition.CenterParent;
                            break;
                        }
                }


                // In this branch pctSplash is reset to fill the panel, which replaces the position
                // set by the frame loop.
                pctSplash.Location = new System.Drawing.Point(0, 0);
                pctSplash.Size = new System.Drawing.Size(pnlSplash.Width, pnlSplash.Height);
            }
            this.Activate();
            // ShowDialog blocks until the form closes, so the constructor doesn't return before
            // then; the modeless paths return at once.
            if(ShowModal)
            {
                ShowDialog(owner: frmOwner);
            }
            else if(frmOwner != null)
                Show(owner: frmOwner);
            else
                Show();
        }
        #endregion

        #region ConstructForm
        /// <summary>
        /// Returns 0 whatever AddControl returns for each child.
        /// </summary>
        private int ConstructForm(XmlNode xSourceNode)
        {
            foreach(XmlNode xn in xSourceNode.ChildNodes)
            {
                AddControl(xn);
            }

            return 0;
        }
        #endregion

        #region Control handlers
        /// <summary>
        /// The href that AddControl stored in the link's Tag is passed to Process.Start.
        /// </summary>
        private void linkLabel_Click(object sender, EventArgs e)
        {
            Process.Start(((LinkLabel)sender).Tag.ToString());
        }
        #endregion

        #region AddControl
        private int AddControl(XmlNode xControlNode)
        {
            // One element of the splash XML becomes one control on the splash panel: label (text),
            // link (text, href) or image (src), placed by its x, y, width and height attributes.
            // Returns 1 when a control was added.
            XmlElement xElement = xControlNode as XmlElement;
            if(xElement == null)
                return 0;
            Control ctl;
            switch(xElement.Name.ToLowerInvariant())
            {
                case "label":
                    ctl = new Label { Text = xElement.GetAttribute("text"), BackColor = Color.Transparent };
                    break;
                case "link":
                    LinkLabel lnk = new LinkLabel { Text = xElement.GetAttribute("text"), Tag = xElement.GetAttribute("href"), BackColor = Color.Transparent };
                    lnk.Click += linkLabel_Click;
                    ctl = lnk;
                    break;
                case "image":
                    string strSrc = xElement.GetAttribute("src");
                    if(!File.Exists(strSrc))
                        return 0;
                    ctl = new PictureBox { Image = Image.FromFile(strSrc), SizeMode = PictureBoxSizeMode.StretchImage };
                    break;
                default:
                    return 0;
            }
            Rectangle rc = new UtilityItem(xElement).ReadShape();
            // A width or height of 0 or less falls back to 100 or 20 pixels, so a shape of (10, 5,
            // 0, 0) becomes (10, 5, 100, 20).
            ctl.Bounds = new Rectangle(rc.Location, new System.Drawing.Size(rc.Width > 0 ? rc.Width : 100, rc.Height > 0 ? rc.Height : 20));
            pnlSplash.Controls.Add(ctl);
            // The new control is brought to the front so it sits above pctSplash, which covers the
            // whole panel.
            ctl.BringToFront();
            return 1;
        }
        #endregion

        #region Misc. Structures etc
        /// <summary>
        /// CommonInit applies this only when the form is at least as large as the panel.
        /// </summary>
        public enum eSplashPosition
        {
            LowerRight = 0,
            LowerLeft = 1,
            UpperRight = 2,
            UpperLeft = 3,
            Center = 4
        }
        #endregion

        #region Events
        /// <summary>
        /// InitializeComponent wires both buttons to this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Saves the current time as the last view; CommonInit compares it with
            // SplashScreenSkipDays on later starts.
            long lngNow = DateHelper.DateTimeUTCNow;
            Settings.SaveSetting("SplashScreenLastView:" + m_strSplashScreenKey, lngNow.ToString());
            // "Do not show" makes the next start-ups skip the splash for SplashScreenSkipDays.
            if(chkDoNotShow.Checked)
                Settings.SaveSetting("IgnoreSplashScreenOnStartup:" + m_strSplashScreenKey, "1");
            this.Close();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the designer container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Every control sits on pnlSplash, whose 828x558 size matches the form's client area, and
        /// pctSplash fills it. TransparencyKey equals the BackColor set here, so form pixels of
        /// that color are see-through. The radio buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSplash = new System.Windows.Forms.Panel();
            this.btnCancel = new GlassButton();
            this.btnOK = new GlassButton();
            this.pctSplash = new System.Windows.Forms.PictureBox();
            this.web = new System.Windows.Forms.WebBrowser();
            this.radChoice1 = new System.Windows.Forms.RadioButton();
            this.radChoice2 = new System.Windows.Forms.RadioButton();
            this.chkDoNotShow = new alaCheckBox();
            this.pnlSplash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pctSplash).BeginInit();
            this.SuspendLayout();
            //
            //pnlSplash
            //
            this.pnlSplash.BackColor = System.Drawing.Color.Yellow;
            this.pnlSplash.Controls.Add(this.btnCancel);
            this.pnlSplash.Controls.Add(this.btnOK);
            this.pnlSplash.Controls.Add(this.pctSplash);
            this.pnlSplash.Controls.Add(this.web);
            this.pnlSplash.Controls.Add(this.radChoice1);
            this.pnlSplash.Controls.Add(this.radChoice2);
            this.pnlSplash.Controls.Add(this.chkDoNotShow);
            this.pnlSplash.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
            this.pnlSplash.Location = new System.Drawing.Point(0, 0);
            this.pnlSplash.Name = "pnlSplash";
            this.pnlSplash.Size = new System.Drawing.Size(828, 558);
            this.pnlSplash.TabIndex = 1;
            //
            //btnCancel
            //
            this.btnCancel.ColorFill2 = System.Drawing.Color.FromArgb(255, 205, 205, 205);
            this.btnCancel.DisplayText = "Skip this";
            this.btnCancel.FontSizeAutoRescale = 15;
            this.btnCancel.Location = new System.Drawing.Point(394, 474);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(99, 32);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "GlassButton1";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //btnOK
            //
            this.btnOK.ColorFill2 = System.Drawing.Color.FromArgb(227, 238, 147);
            this.btnOK.DisplayText = "I read it";
            this.btnOK.FontSizeAutoRescale = 15;
            this.btnOK.Location = new System.Drawing.Point(244, 474);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOK.MouseClickEffect.Color = System.Drawing.Color.FromArgb(245, 189, 89);
            this.btnOK.MouseClickEffect.Enabled = true;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(99, 32);
            this.btnOK.TabIndex = 18;
            this.btnOK.Text = "GlassButton2";
            this.btnOK.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //pctSplash
            //
            this.pctSplash.AllowDrop = true;
            this.pctSplash.BackColor = System.Drawing.Color.Transparent;
            this.pctSplash.Location = new System.Drawing.Point(0, 0);
            this.pctSplash.Name = "pctSplash";
            this.pctSplash.Size = new System.Drawing.Size(828, 558);
            this.pctSplash.TabIndex = 0;
            this.pctSplash.TabStop = false;
            //
            //web
            //
            this.web.AllowWebBrowserDrop = false;
            this.web.IsWebBrowserContextMenuEnabled = false;
            this.web.Location = new System.Drawing.Point(27, 127);
            this.web.MinimumSize = new System.Drawing.Size(20, 20);
            this.web.Name = "web";
            this.web.ScriptErrorsSuppressed = true;
            this.web.ScrollBarsEnabled = false;
            this.web.Size = new System.Drawing.Size(310, 92);
            this.web.TabIndex = 16;
            this.web.WebBrowserShortcutsEnabled = false;
            //
            //radChoice1
            //
            this.radChoice1.AutoSize = true;
            this.radChoice1.BackColor = System.Drawing.Color.FromArgb(0, 120, 200);
            this.radChoice1.Checked = true;
            this.radChoice1.Location = new System.Drawing.Point(35, 283);
            this.radChoice1.Margin = new System.Windows.Forms.Padding(0);
            this.radChoice1.Name = "radChoice1";
            this.radChoice1.Padding = new System.Windows.Forms.Padding(10);
            this.radChoice1.Size = new System.Drawing.Size(177, 40);
            this.radChoice1.TabIndex = 17;
            this.radChoice1.TabStop = true;
            this.radChoice1.Text = "RadioButton1";
            this.radChoice1.UseVisualStyleBackColor = false;
            this.radChoice1.Visible = false;
            //
            //radChoice2
            //
            this.radChoice2.AutoSize = true;
            this.radChoice2.BackColor = System.Drawing.Color.FromArgb(0, 120, 200);
            this.radChoice2.Location = new System.Drawing.Point(35, 315);
            this.radChoice2.Name = "radChoice2";
            this.radChoice2.Padding = new System.Windows.Forms.Padding(10);
            this.radChoice2.Size = new System.Drawing.Size(177, 40);
            this.radChoice2.TabIndex = 18;
            this.radChoice2.TabStop = true;
            this.radChoice2.Text = "RadioButton2";
            this.radChoice2.UseVisualStyleBackColor = false;
            this.radChoice2.Visible = false;
            //
            //chkDoNotShow
            //
            this.chkDoNotShow.AutoSize = true;
            this.chkDoNotShow.Location = new System.Drawing.Point(35, 366);
            this.chkDoNotShow.Name = "chkDoNotShow";
            this.chkDoNotShow.Size = new System.Drawing.Size(84, 17);
            this.chkDoNotShow.TabIndex = 19;
            this.chkDoNotShow.Text = "CheckBox1";
            this.chkDoNotShow.UseVisualStyleBackColor = true;
            //
            //SplashScreen
            //
            this.AllowDrop = true;
            this.AllowTransparency = true;
            this.BackColor = System.Drawing.Color.FromArgb(245, 189, 89);
            this.ClientSize = new System.Drawing.Size(828, 558);
            this.Controls.Add(this.pnlSplash);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.Owner = null;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SplashScreen";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(245, 189, 89);
            this.pnlSplash.ResumeLayout(false);
            this.pnlSplash.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.pctSplash).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
