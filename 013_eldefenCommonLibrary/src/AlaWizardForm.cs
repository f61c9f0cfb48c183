/*
 * A wizard dialog that keeps an ordered list of WizardPage controls and shows one at a time inside
 * a single panel, moving between them with Back, Next, Finish and Cancel buttons. LoadWizardPages
 * must run first: it attaches the pages already in the list to this form, appends one wrapper page
 * per dznets.Intralink.WizardPages entry, initialises every page and shows the first. Each
 * navigation handler finds the active page's index in the list and lets that page react or veto.
 * It then clears the panel, adds the chosen page and calls its OnSetActive. The active page's
 * WizardState decides whether Finish or Next is visible.
 */
namespace eldefen.Common.Library
{
    using eldefen.Common.Library.Interfaces;
    using DevComponents.DotNetBar;
    using dznets;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class AlaWizardForm : EldefenForm
    {
        private Panel m_pnlWizardPages;
        private List<WizardPage> m_lstWizardPages;
        /// <summary>
        /// InitializeComponent seeds this with a fresh WizardPage that is not in m_lstWizardPages.
        /// Until LoadWizardPages replaces it, IndexOf returns -1 and every button handler does
        /// nothing.
        /// </summary>
        private IWizardPage m_ctlActivePage;
        private Button m_btnBack;
        private Button m_btnNext;
        private Button m_btnFinish;
        private Button m_btnCancel;
        /// <summary>
        /// ButtonClick_Cancel sets this to true and changes no other state. Callers read it through
        /// Cancelling to learn that the user chose Cancel.
        /// </summary>
        private bool m_bCancelling;
        private IContainer components = null;

        public IWizardPage ActiveWizardPage
        {
            get
            {
                return m_ctlActivePage;
            }
            set
            {
                m_ctlActivePage = value;
            }
        }

        /// <summary>
        /// Retrieves the IWizardPage for the specified page number in the wizard.
        /// </summary>   
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IWizardPage GetWizardPage(int page)
        {
            // The index is zero-based and goes straight to the list, so a page number outside
            // 0..Count-1 throws ArgumentOutOfRangeException.
            return (IWizardPage)m_lstWizardPages[page];
        }

        /// <summary>
        /// The setter swaps the whole list. LoadWizardPages and the click handlers always work on
        /// whichever list is current.
        /// </summary>
        public List<WizardPage> WizardPages
        {
            get
            {
                return m_lstWizardPages;
            }
            set
            {
                m_lstWizardPages = value;
            }
        }

        public Panel WizardPagesPanel
        {
            get
            {
                return m_pnlWizardPages;
            }
            set
            {
                m_pnlWizardPages = value;
            }
        }

        public Button ButtonBack
        {
            get
            {
                return this.m_btnBack;
            }
            set
            {
                m_btnBack = value;
            }
        }

        public Button ButtonNext
        {
            get
            {
                return this.m_btnNext;
            }
            set
            {
                m_btnNext = value;
            }
        }

        public Button ButtonFinish
        {
            get
            {
                return this.m_btnFinish;
            }
            set
            {
                m_btnFinish = value;
            }
        }

        public Button ButtonCancel
        {
            get
            {
                return this.m_btnCancel;
            }
            set
            {
                m_btnCancel = value;
            }
        }

        public bool Cancelling
        {
            get
            {
                return m_bCancelling;
            }
            set
            {
                m_bCancelling = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AlaWizardForm() : base()
        {
            InitializeComponent();
        }

        #region Event Methods

        /// <summary>
        /// Loads all available wizard pages in the application (this should include modules).
        /// Calls the OnInit method on the IWizardPage for each page after loading.  For case
        /// where loading order matters, override this form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadWizardPages()
        {
            IWizardPage ctlPage;

            // These are pages the caller or a subclass put in the list before loading. They need
            // the back-reference too, not just the Intralink wrappers added below.
            foreach (WizardPage oWW in m_lstWizardPages)
            {
                oWW.WizardParent = this;
            }

            //load all available Intralink pages
            foreach (dznets.Intralink.WizardPage oWI in dznets.Intralink.WizardPages)
            {
                WizardPage oWL = new WizardPage();
                oWL.Visible = true;
                oWL.WizardParent = this;
                oWL.Dock = DockStyle.Fill;
                ctlPage = (IWizardPage)BindDirect.BindPublicMemberToID((System.Windows.Forms.UserControl)oWL, "Managed", "Yes");
                // WebControl keeps the Intralink page so that WizardPage.OnSetActive can forward
                // activation to it. The wrapper also takes that page's WPName as its control name.
                oWL.WebControl = oWI;
                oWL.Name = oWI.WPName;
                m_lstWizardPages.Add(oWL);
            }

            //init wizard pages
            foreach (WizardPage oWW in m_lstWizardPages)
            {
                // OnInit runs only once every page is in the list. Pages are initialised in list
                // order: caller-supplied pages first, then the Intralink pages in the order they
                // were enumerated.
                oWW.OnInit();
            }

            // With an empty list no page is shown and the active page stays as it was. Next is
            // still enabled below, but its handler finds no index and does nothing.
            if (m_lstWizardPages.Count > 0)
            {
                ButtonFinish.Visible = false;
                ButtonNext.Visible = true;
                ButtonBack.Visible = false;
                // The first page is activated before it is added to the panel. Back stays hidden
                // because there is nothing before index 0.
                ActiveWizardPage = m_lstWizardPages[0];
                ActiveWizardPage.OnSetActive();
                WizardPagesPanel.Controls.Add((Control)m_lstWizardPages[0]);
            }
            this.m_btnNext.Enabled = true;
        }

        /// <summary>
        /// Changes only Enabled, never Visible, so it does not swap Next for Finish. Each listed
        /// state sets all four buttons, and CANCEL and ALL_OFF both disable everything. A value not
        /// listed leaves the buttons untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetButtonState(AlaWizardPage.WizardButtonState eState)
        {
            switch (eState)
            {
                case (AlaWizardPage.WizardButtonState.BACK):
                    {
                        ButtonNext.Enabled = false;
                        ButtonBack.Enabled = true;
                        ButtonFinish.Enabled = false;
                        ButtonCancel.Enabled = true;
                        break;
                    }
                case (AlaWizardPage.WizardButtonState.NEXT):
                    {
                        ButtonNext.Enabled = true;
                        ButtonBack.Enabled = false;
                        ButtonFinish.Enabled = false;
                        ButtonCancel.Enabled = true;
                        break;
                    }
                case (AlaWizardPage.WizardButtonState.BACK_NEXT):
                    {
                        ButtonNext.Enabled = true;
                        ButtonBack.Enabled = true;
                        ButtonFinish.Enabled = false;
                        ButtonCancel.Enabled = true;
                        break;
                    }
                case (AlaWizardPage.WizardButtonState.FINISH):
                    {
                        ButtonNext.Enabled = false;
                        ButtonBack.Enabled = false;
                        ButtonFinish.Enabled = true;
                        ButtonCancel.Enabled = true;
                        break;
                    }
                case (AlaWizardPage.WizardButtonState.CANCEL):
                    {
                        ButtonNext.Enabled = false;
                        ButtonBack.Enabled = false;
                        ButtonFinish.Enabled = false;
                        ButtonCancel.Enabled = false;
                        break;
                    }
                case (AlaWizardPage.WizardButtonState.ALL_ON):
                    {
                        ButtonNext.Enabled = true;
                        ButtonBack.Enabled = true;
                        ButtonFinish.Enabled = true;
                        ButtonCancel.Enabled = true;
                        break;
                    }
                case (AlaWizardPage.WizardButtonState.ALL_OFF):
                    {
                        ButtonNext.Enabled = false;
                        ButtonBack.Enabled = false;
                        ButtonFinish.Enabled = false;
                        ButtonCancel.Enabled = false;
                        break;
                    }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClick_Back(object sender, EventArgs e)
        {
            // Acts only when the active page sits after index 0. On the first page, or when the
            // active page is not in the list, the click does nothing.
            if (m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage) > 0)
            {
                int pageIndex = m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage);
                // The page being left is told before the panel is cleared and the previous page
                // takes its place.
                m_ctlActivePage.OnWizardBack();
                WizardPagesPanel.Controls.Clear();
                ActiveWizardPage = m_lstWizardPages[(pageIndex - 1)];
                ActiveWizardPage.OnSetActive();
                WizardPagesPanel.Controls.Add((Control)m_lstWizardPages[(pageIndex - 1)]);
                // Back's own visibility is left alone here. If it stays visible on page 0,
                // clicking it is a no-op because of the index check above.
                if (m_ctlActivePage.WizardState != AlaWizardPage.WizardButtonState.FINISH)
                {
                    ButtonFinish.Visible = false;
                    ButtonNext.Visible = true;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClick_Next(object sender, EventArgs e)
        {
            if (m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage) != -1)
            {
                int pageIndex = m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage);

                // A false return from OnWizardNext vetoes the move, leaving the current page,
                // panel and buttons unchanged.
                if (m_ctlActivePage.OnWizardNext())
                {
                    WizardPagesPanel.Controls.Clear();

                    // On the last page Next does not advance. For example, with 3 pages at index
                    // 2, page 2 is cleared, re-added and gets OnSetActive again.
                    if (pageIndex != (m_lstWizardPages.Count - 1))
                    {
                        ActiveWizardPage = m_lstWizardPages[(pageIndex + 1)];
                        ActiveWizardPage.OnSetActive();
                        WizardPagesPanel.Controls.Add((Control)m_lstWizardPages[(pageIndex + 1)]);
                    }
                    else
                    {
                        ActiveWizardPage = m_lstWizardPages[pageIndex];
                        ActiveWizardPage.OnSetActive();
                        WizardPagesPanel.Controls.Add((Control)m_lstWizardPages[pageIndex]);
                    }

                    // Only a page whose WizardState is FINISH brings up Finish. Next is hidden,
                    // and Back is shown so the user can still return from the last step.
                    if (m_ctlActivePage.WizardState == AlaWizardPage.WizardButtonState.FINISH)
                    {
                        ButtonFinish.Visible = true;
                        ButtonNext.Visible = false;
                        ButtonBack.Visible = true;
                        ButtonFinish.Enabled = true;
                        ButtonCancel.Enabled = true;
                    }
                }

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClick_Finish(object sender, EventArgs e)
        {
            if (m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage) != -1)
            {
                int pageIndex = m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage);

                // OnWizardFinish on the active page decides whether the form closes. A false
                // return keeps the wizard open on the same page.
                if (m_lstWizardPages[pageIndex].OnWizardFinish())
                    this.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ButtonClick_Cancel(object sender, EventArgs e)
        {
            if (m_lstWizardPages.IndexOf((WizardPage)m_ctlActivePage) != -1)
            {
                // The flag is set only when the sender's text contains "cancel" in any letter
                // case; the default text "Cancel" matches. The cast means a sender that is not a
                // Button throws InvalidCastException.
                if (((Button)sender).Text.ToLower().IndexOf("cancel") != -1)
                {
                    this.Cancelling = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null here and only
        /// base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.m_pnlWizardPages = new Panel();
            this.m_lstWizardPages = new List<WizardPage>();
            this.m_ctlActivePage = new WizardPage();
            this.m_btnBack = new Button();
            this.m_btnNext = new Button();
            this.m_btnFinish = new Button();
            this.m_btnCancel = new Button();

            // 
            // m_pnlWizardPages
            //
            this.m_pnlWizardPages.Location = new Point(8, 8);
            this.m_pnlWizardPages.BackColor = Color.White;
            this.m_pnlWizardPages.Size = new Size(784, 520);
            this.m_pnlWizardPages.Visible = true;
            this.m_pnlWizardPages.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right) | AnchorStyles.Left | AnchorStyles.Top;

            //
            // btnBack
            // 
            this.m_btnBack.FlatStyle = FlatStyle.Popup;
            this.m_btnBack.BackColor = SystemColors.ControlLightLight;
            this.m_btnBack.Location = new Point(536, 536);
            this.m_btnBack.Name = "m_btnBack";
            this.m_btnBack.Size = new Size(64, 23);
            this.m_btnBack.TabIndex = 0;
            this.m_btnBack.Text = "< Back";
            this.m_btnBack.Click += this.ButtonClick_Back;

            //
            // m_btnNext
            // 
            this.m_btnNext.FlatStyle = FlatStyle.Popup;
            this.m_btnNext.BackColor = SystemColors.ControlLightLight;
            this.m_btnNext.Location = new Point(608, 536);
            this.m_btnNext.Name = "m_btnNext";
            this.m_btnNext.Size = new Size(64, 23);
            this.m_btnNext.TabIndex = 1;
            this.m_btnNext.Text = "Next >";
            this.m_btnNext.Click += this.ButtonClick_Next;

            //
            // m_btnFinish
            // 
            this.m_btnFinish.FlatStyle = FlatStyle.Popup;
            this.m_btnFinish.BackColor = SystemColors.ControlLightLight;
            this.m_btnFinish.Location = new Point(680, 536);
            this.m_btnFinish.Name = "m_btnFinish";
            this.m_btnFinish.Size = new Size(112, 23);
            this.m_btnFinish.TabIndex = 2;
            this.m_btnFinish.Text = "Finish Intralink Setup";
            this.m_btnFinish.Click += this.ButtonClick_Finish;

            //
            // m_btnCancel
            // 
            this.m_btnCancel.FlatStyle = FlatStyle.Popup;
            this.m_btnCancel.BackColor = SystemColors.ControlLightLight;
            this.m_btnCancel.Location = new Point(464, 536);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(56, 23);
            this.m_btnCancel.TabIndex = 3;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += this.ButtonClick_Cancel;

            //
            // AlaWizardForm
            //
            this.Controls.Add(this.m_pnlWizardPages);
            this.Controls.Add(this.m_btnBack);
            this.Controls.Add(this.m_btnNext);
            this.Controls.Add(this.m_btnFinish);
            this.Controls.Add(this.m_btnCancel);
        }
        #endregion

        #region WizardPage Class
        /// <summary>
        /// A wizard page that knows its hosting AlaWizardForm and can wrap an Intralink page stored
        /// in WebControl.
        /// </summary>
        public class WizardPage : AlaWizardPage
        {
            private AlaWizardForm m_frmParent;

            /// <summary>
            /// The Intralink page this page stands for, when it was loaded from Intralink.
            /// </summary>
            public object WebControl { get; set; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool OnSetActive()
            {
                // Activation is forwarded only when WebControl is a RouteWizardPage. Otherwise,
                // including when WebControl is null, the result is false; the form's handlers
                // ignore this return value.
                if (this.WebControl is RouteWizardPage)
                    return ((RouteWizardPage)this.WebControl).onSetActive();
                return false;
            }

            /// <summary>
            /// LoadWizardPages sets this on every page in the list, both caller-supplied pages and
            /// Intralink wrappers.
            /// </summary>
            public AlaWizardForm WizardParent
            {
                get { return m_frmParent; }
                set { m_frmParent = value; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WizardPage() : base()
            {
            }
        }
        #endregion
    }
}
