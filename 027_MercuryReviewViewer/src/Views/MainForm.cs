/*
 * Main window of the review viewer. A split container holds a form combo box and a report
 * rendering control on one side and a tree of review errors on the other, with a status bar below.
 * LoadXrv opens a package through an XrvController, fills the combo box, parses the review results
 * into the tree, selects the first error and writes counts to the status label. Opening another
 * package first disposes the previous controller. Choosing a form in the combo box, either
 * directly or through ShowForm, loads that form into the report engine and zooms it to fit. The
 * override icon copies the selected error's correction text to the clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using ReportLibrary.Engines.Controllers;
using ReportLibrary.Engines.Rendering;
using eldefen.Appraisal.Legacy;
using eldefen.Appraisal.Report;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using eldefen.Common.PluginLib;
using eldefen.Common.PluginLib.Plugins;
using Mercury.Library;
using Mercury.Review;
using Mercury.Library.Infrastructure;
using Mercury.ReviewViewer.Controllers;

using eldefen.Mercury.Common;

namespace Mercury.ReviewViewer.Views
{
	partial class MainForm : MercuryForm
	{
		#region Constants

		private const string RVW_SETTINGS_KEY	= "REVIEWVIEWER";

		#endregion

		#region Member Variables
		
		/// <summary>
		/// Supplied by Program; gives access to the shared settings and the command-line path.
		/// </summary>
		private Controllers.MainController m_controller							= null;
		/// <summary>
		/// Null until a package is opened. It owns the package's temporary working directory, so it
		/// is disposed on reload and in Dispose.
		/// </summary>
		private Controllers.XrvController  m_xrvController						= null;
		private Control                    m_lastFocusedControl                 = null;
		/// <summary>
		/// Mirrors the current controller's ContentsInfo and is cleared together with it on reload.
		/// </summary>
		private ContentsInfo	           m_contentsInfo   	                = null;

		private bool                       m_bReviewerMode			            = false;
		private bool                       m_bJumpingField		                = false;
		/// <summary>
		/// True only while Resizing runs from splitContainer_Resized.
		/// </summary>
		private bool                       m_bZoomFullWidth		                = false;
		private string                     m_strCurrentForm                     = "";
		private System.ComponentModel.IContainer components;

		private eldefen.Common.MenuControl.MenuControl	mnuMain;
		private GlassPanel						pnlStatus;
		private System.Windows.Forms.Label				lblStatus;
		private System.Windows.Forms.Panel				pnlFormControls;
		private GlassPanel						pnlToolbar;
		private System.Windows.Forms.ComboBox			cmbForms;
		private System.Windows.Forms.Label				lblFormsList;
		private Bar barMain;
		private ButtonItem biZoom;
		private ButtonItem buttonItem1;
		private GlassPanel						pnlZoom;
		private System.Windows.Forms.Label				lblZoom;
		private System.Windows.Forms.Label				lblZoomDisplay;
		private System.Windows.Forms.SplitContainer		splitContainer;
		private ReportEngineControl		reportControl;
		private ReviewResultsTree		reviewResultsTree;
		private Label lblHelpText;
		private Panel pnlOverride;
		private TextBox txtOverride;
		private Label lblOverride;
		private PictureBox picOverrideCopy;

		#endregion Member Variables

		#region Constructors

        /// <summary>
        /// InitializeComponent must run first, because the next two calls use mnuMain and
        /// reportControl, which it creates.
        /// </summary>
        public MainForm(MainController controller)
        {
            m_controller = controller;

            this.InitializeComponent();
            this.InitializeMercuryForm();
            this.InitializeReportControl();
        }

		#endregion

		#region Instance Methods

		///-------------------------------------------------------------
		/// <summary>
		/// Loads Xrv.
		/// </summary>
		///-------------------------------------------------------------
		private void LoadXrv(string strXrvPath)
		{
			this.m_lastFocusedControl = null;
            
            // Validate if something was loaded previously
            if (this.m_xrvController != null)
            {
                // Disposing deletes the previous package's temporary directory before the new
                // controller extracts into a fresh one.
                this.m_xrvController.Dispose();
                this.m_xrvController = null;
                this.SetReviewResultsEnabled(false);
                if (this.m_contentsInfo != null)
                {
                    this.m_contentsInfo = null;
                }
            }

            // Create a new xrv
            this.m_xrvController = new XrvController(m_controller, strXrvPath);

            // Create the contents controller and configure the control
            this.m_contentsInfo = this.m_xrvController.ContentsInfo;
            // The involved forms are handed to the control before LoadReportForms opens the report
            // and fills cmbForms.
            this.reportControl.SetForms(m_xrvController.ContentsInfo.InvolvedForms);

            // Loads forms as well as the fake review form for errors
            this.m_xrvController.LoadReportForms(this.reportControl, this.cmbForms);

			// don't override settings that we only applied in order to use XRV and check its contents.
			bool rendererObject = m_controller.SettingsManager.Settings.Behavior.EnableFormDetails;

			// The user's value is saved first and written back after DoParsing, so the tree is
			// parsed with form details off while the stored setting is kept.
			m_controller.SettingsManager.Settings.Behavior.EnableFormDetails = false;
            
            // Parse 
			reviewResultsTree.DoParsing(m_xrvController.ReviewResults);

			// Reset
			m_controller.SettingsManager.Settings.Behavior.EnableFormDetails = rendererObject;			
            
            // Select the first error
            this.reviewResultsTree.FirstError();

            // ReviewResults is null when the package contents report no error, because
            // XrvController reads the review XML only in that case.
            this.reportControl.SetFocus();

			// The null case is an approved package. The tree and help text are hidden, and a fixed
			// status text replaces the counts.
			if(m_xrvController.ReviewResults != null)
			{
				// The help text and tree are shown only when ReviewErrorNumbers has entries.
				lblHelpText.Visible = (m_xrvController.ReviewResults.ReviewErrorNumbers.Count > 0 ? true : false);
				reviewResultsTree.Visible = (m_xrvController.ReviewResults.ReviewErrorNumbers.Count > 0 ? true : false);
				// SYS and REV pair the distributed and review versions with the client version
				// constant. M-FORM is the key count of ReviewErrorNumbers and REV-REP is its
				// Count.
				this.lblStatus.Text = "SYS: " +m_xrvController.ReviewResults.DistributedRosettaVersion + "/"+Constants.CLIENT_VERSION + " - " +
					"REV: " + m_xrvController.ContentsInfo.RosettaReviewVersion  + "/"+Constants.CLIENT_VERSION + " - " +
					"M-FORM: "	+ m_xrvController.ReviewResults.ReviewErrorNumbers.Keys.Count+" - "+
					"REV-REP: "	+ m_xrvController.ReviewResults.ReviewErrorNumbers.Count+" "+
                    "";
			}
			else
			{
				lblHelpText.Visible = false;
				reviewResultsTree.Visible = false;
                this.lblStatus.Text = "Approved XRV - M-FORM: 00 - REV-REP: 0 ";
			}

			// Called with null sender and arguments, the same way ShowForm calls it after changing
			// the selected form.
			this.OnReviewError(null, null);

			// Runs last, after the report and forms are loaded, so the fit uses the loaded
			// content.
			this.reportControl.ZoomToFit();
		}

	
		///-------------------------------------------------------------
		/// <summary>
		/// Takes care of seeting up some basic form properties
		/// </summary>
		///-------------------------------------------------------------
		private void InitializeMercuryForm()
        {
            // BaseFormText comes from the MercuryForm base and is set here rather than in the
            // designer.
            this.Name = "ReviewViewer";
            this.BaseFormText = "Review Viewer";

            // The Documentation category is added to the menu control before the menu items are
            // defined.
            MenuCategory catDocAdd = new MenuCategory();
            catDocAdd.Code = "docAdd";
            catDocAdd.Description = "Documentation";
            this.mnuMain.MenuCategories.Add(catDocAdd);

            // define menus and links
            this.AddMenuItem("mnuFile", "itmFileLoad", "&Open", true, DevComponents.DotNetBar.eShortcut.CtrlO, null, true, true).MenuItem.Click += this.itmFileLoad_Click;
            // Print and Settings pass false for bBeginGroup; Open and Exit pass true.
            this.AddMenuItem("mnuFile", "itmFilePrint", "&Print Review Results...", false, DevComponents.DotNetBar.eShortcut.CtrlP, null, true, true).MenuItem.Click += this.itmFilePrint_Click;
            this.AddMenuItem("mnuFile", "itmFileExit", "E&xit", true, DevComponents.DotNetBar.eShortcut.AltF4, null, true, true).MenuItem.Click += this.itmFileExit_Click;
            this.AddMenuItem("mnuTools", "itmSettings", "&Settings...", false, DevComponents.DotNetBar.eShortcut.None, null, true, true).MenuItem.Click += this.itmSettings_Click;
        }

		private void InitializeReportControl()
		{
			// Overriding the ControllerSetup that we're loading here so that gray Page Number no longer appears at the footer of Report Viewer
			this.reportControl.ReportController.ControllerSetup = new ReportControllerSetup(ReportControllerSetup.ReportControllerMode.Viewer);
			// Registers the report control with the settings manager created by MainController's
			// constructor, so InitializeComponent must already have created the control.
			m_controller.SettingsManager.Register(this.reportControl, true);
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Resize any components on the fly
		/// </summary>
		///-------------------------------------------------------------
		private void ResizeComponents()
		{
		
		}
		
		///-------------------------------------------------------------
		/// <summary>
		/// This function centralizes all menu building.
		/// </summary>
		/// <param name="strText">text</param>
		/// <param name="bBeginGroup">begingroup</param>
		/// <param name="enmShortCut">shortcut</param>
		///-------------------------------------------------------------
        private DynamicMenu AddMenuItem(string strRootMenu, string strName, string strText, bool bBeginGroup, DevComponents.DotNetBar.eShortcut enmShortCut, Image oImage, bool bEnabled, bool bVisible)
        {
            // Forwards every argument unchanged; callers attach their Click handlers to the
            // returned item's MenuItem.
            return this.mnuMain.AddMenuItem(strRootMenu, strName, strText, bBeginGroup, enmShortCut, oImage, bEnabled, bVisible);
        }

		///-------------------------------------------------------------
		/// <summary>
		/// Displays a form in the form's available forms combo box
		/// </summary>
		/// <param name="strFormCode">Form to load</param>
		/// <param name="strSecCode">Security code of the form</param>
		/// <param name="nFormNum">Number of the form</param>
		/// <param name="strField">Field to find, none by default</param>
		///-------------------------------------------------------------
        private void ShowForm(string strFormCode, string strSecCode, int nFormNum, string strField = "")
		{
			// Searches cmbForms linearly and stops at the first item whose form code, security
			// code and form number all equal these values. If no item matches, nothing changes.
			ISeekFormIdentifier form = new ISeekFormIdentifier(strFormCode, strSecCode, nFormNum);

			for(int i = 0; i < this.cmbForms.Items.Count; i++)
			{
				if(this.cmbForms.Items[i] is ISeekFormIdentifier)
				{
					if( (((ISeekFormIdentifier)this.cmbForms.Items[i]).FormCode == form.FormCode) && 
						(((ISeekFormIdentifier)this.cmbForms.Items[i]).SecurityCode == form.SecurityCode) &&	
						(((ISeekFormIdentifier)this.cmbForms.Items[i]).FormNumber == form.FormNumber) 
						)
					{
						// Setting SelectedIndex raises SelectedIndexChanged only when the index
						// actually changes.
						this.cmbForms.SelectedIndex = i;
						this.OnReviewError(null, null);

                        // This explicit call makes the form load and zoom even when item i was
                        // already selected, because in that case no event fires.
                        this.cmbForms_SelectedIndexChanged(this.cmbForms, new EventArgs());
						this.reportControl.FindField(strField);

						break;
					}
				}
				else if(this.cmbForms.Items[i] is ReportForm)
				{
					if( (((ISeekFormIdentifier)this.cmbForms.Items[i]).FormCode == form.FormCode) && 
						(((ISeekFormIdentifier)this.cmbForms.Items[i]).SecurityCode == form.SecurityCode) &&	
						(((ISeekFormIdentifier)this.cmbForms.Items[i]).FormNumber == form.FormNumber) 
						)
					{
						// Same steps as the ISeekFormIdentifier branch, reached for items typed as
						// ReportForm.
						this.cmbForms.SelectedIndex = i;
						this.OnReviewError(null, null);

                        this.cmbForms_SelectedIndexChanged(this.cmbForms, new EventArgs());
                        this.reportControl.FindField(strField);

						break;
					}
				}
			}
		
		}

		  
		///-------------------------------------------------------------
		/// <summary>
		/// Show help info in status area
		/// </summary>
		///-------------------------------------------------------------
		private void ShowHelp()
		{
			/*no-op*/
		}


		private void PrintReviewResults()
		{
			this.ToggleSplitFreeze();
			this.ToggleSplitFreeze();
			this.PrintReviewResultsToPdf();
		}

		#endregion

		#region Event Handlers

        /// <summary>
        /// Disposing the XRV controller here deletes the open package's temporary directory when
        /// the form closes. The base form is disposed last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_xrvController != null)
                {
                    m_xrvController.Dispose();
                    m_xrvController = null;
                }
            }
            base.Dispose(disposing);
        }

		///-------------------------------------------------------------
		/// <summary>
		/// Loads the XRV passed on the command line
		/// </summary>
		///-------------------------------------------------------------
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Opens a package only when a path was stored and it ends with the extension. Unlike
			// ReadArguments, this test does not upper-case the path first.
			if(m_controller.CommandLineXrvPath != null && m_controller.CommandLineXrvPath.EndsWith(Constants.REVIEWVIEWER_EXTENSION) == true)
			{
				this.LoadXrv(m_controller.CommandLineXrvPath);
			}
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Some components don't scale like I want.  Do it on resize.
		/// </summary>
		///-------------------------------------------------------------
		private void MainForm_Resize(object sender, EventArgs e)
		{
			// On every resize the help text is pinned to x = 555, its designer location beside the
			// status label.
			this.lblHelpText.Left = 555;
			// Runs after the help label has been repositioned.
			this.ResizeComponents();
		}
		
		///-------------------------------------------------------------
		/// <summary>
		/// Shows the split cursor
		/// </summary>
		///-------------------------------------------------------------
		private void splitContainer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The cursor is set only on mouse down; nothing else here restores it.
			Cursor.Current = Cursors.HSplit;
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Toggle zoom to fit width: whenever the form's pane changes size (its first layout, after a package
		/// is opened from the command line before it, and each move of the splitter, which is applied after MouseUp)
		/// </summary>
		///-------------------------------------------------------------
		private void splitContainer_Resized(object sender, System.EventArgs e)
		{
			// Wired to reportControl.SizeChanged in InitializeComponent, so it runs on every size
			// change of the report pane. The flag is reset as soon as Resizing returns.
			this.m_bZoomFullWidth = true;
			this.Resizing();
			this.m_bZoomFullWidth = false;
		}
	
		///-------------------------------------------------------------
		/// <summary>
		/// Explicitly calls zoom to fit
		/// </summary>
		/// <remarks>
		/// 
		/// May not get called if RVW file didn't load
		/// 
		/// </remarks>
		///-------------------------------------------------------------
		private void cmbForms_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when the combo box is empty or nothing is chosen, which is the
			// case before any package loads; nothing happens then.
			if(cmbForms.SelectedItem != null)
			{
                // Items come from LoadReportForms, which adds forms taken from the report engine's
                // Forms collection.
                this.reportControl.ReportEngine.LoadForms((ISeekFormIdentifier)cmbForms.SelectedItem);
                this.reportControl.ZoomToFit();
                this.reportControl.SetFocus();

                this.reportControl.FindFields("=");
			}
		}

		///-------------------------------------------------------------
		/// <summary>
		/// Handles button clicks on review error tree item
		/// 
		/// Also handles double clicks 
		/// </summary>
		///-------------------------------------------------------------
        private void reviewResultsTree_ReviewErrorSelected(object sender, ReviewErrorEventArgs e)
        {
            try
            {
                // Errors are caught here so that a failing tree click is logged and shown while
                // the viewer keeps running.
                this.OnReviewError(sender, e);
            }
            catch (Exception oEx)
            {
                ApplicationUtilities.LogError(oEx);
                ApplicationUtilities.ShowErrorMessage(oEx.Message);
            }
        }


		///-------------------------------------------------------------
		/// <summary>
		/// Toggle FasForm control form
		/// 
		/// Allows for changing forms
		/// </summary>
		///-------------------------------------------------------------
		private void buttonItem_Click(object sender, EventArgs e)
		{
			// Buttons without a Tag do nothing. With a Tag, the Tag's form code, security code and
			// form number are passed, and the field search uses its default.
			if(((ButtonItem)sender).Tag != null)
			{
				ShowForm(((XMLSupplementForm)((ButtonItem)sender).Tag).FormCode, 
					((XMLSupplementForm)((ButtonItem)sender).Tag).SecurityCode, 
					((XMLSupplementForm)((ButtonItem)sender).Tag).FormNumber);
				
			}
		}

		private void mnuMain_HelpClick(object sender, ClickEventArgs e)
		{
			// ShowHelp does nothing, so a help click has no effect.
			ShowHelp();
		}

		#endregion
		#region Windows Form Designer generated code

		///-------------------------------------------------------------
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		///-------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mnuMain = new eldefen.Common.MenuControl.MenuControl();
			this.pnlStatus = new eldefen.Common.Controls.GlassPanel();
			this.lblHelpText = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pnlFormControls = new System.Windows.Forms.Panel();
			this.pnlOverride = new System.Windows.Forms.Panel();
			this.picOverrideCopy = new System.Windows.Forms.PictureBox();
			this.txtOverride = new System.Windows.Forms.TextBox();
			this.lblOverride = new System.Windows.Forms.Label();
			this.pnlZoom = new eldefen.Common.Controls.GlassPanel();
			this.lblZoom = new System.Windows.Forms.Label();
			this.lblZoomDisplay = new System.Windows.Forms.Label();
			this.pnlToolbar = new eldefen.Common.Controls.GlassPanel();
			this.lblFormsList = new System.Windows.Forms.Label();
			this.cmbForms = new System.Windows.Forms.ComboBox();
			this.barMain = new DevComponents.DotNetBar.Bar();
			this.biZoom = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.reportControl = new ReportLibrary.Engines.Rendering.ReportEngineControl();
			this.reviewResultsTree = new Mercury.Review.ReviewResultsTree();
			this.pnlStatus.SuspendLayout();
			this.pnlZoom.SuspendLayout();
			this.pnlToolbar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barMain)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();

			// mnuMain
			this.mnuMain.BackColor = System.Drawing.SystemColors.ControlDark;
			this.mnuMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.mnuMain.HelpClick += this.mnuMain_HelpClick;

			// pnlStatus
			this.pnlStatus.Controls.Add(this.lblHelpText);
			this.pnlStatus.Controls.Add(this.lblStatus);
			this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlStatus.Location = new System.Drawing.Point(0, 737);
			this.pnlStatus.Size = new System.Drawing.Size(994, 23);

			// lblHelpText
			this.lblHelpText.BackColor = System.Drawing.Color.Transparent;
			this.lblHelpText.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.lblHelpText.ForeColor = System.Drawing.Color.White;
			this.lblHelpText.Location = new System.Drawing.Point(555, 4);
			this.lblHelpText.Size = new System.Drawing.Size(408, 16);

			// lblStatus
			this.lblStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblStatus.Location = new System.Drawing.Point(4, 4);
			this.lblStatus.Size = new System.Drawing.Size(512, 16);
			this.lblStatus.Text = "REV (v0): ER (v0) - M-FRM: 0 - M-REP: 0 - REV-FRM: 0 - REV-REP: 0";

			// pnlFormControls
			this.pnlFormControls.Controls.Add(this.pnlOverride);
			this.pnlFormControls.Controls.Add(this.pnlZoom);
			this.pnlFormControls.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFormControls.Size = new System.Drawing.Size(994, 26);

			// pnlOverride
			this.pnlOverride.Controls.Add(this.picOverrideCopy);
			this.pnlOverride.Controls.Add(this.txtOverride);
			this.pnlOverride.Controls.Add(this.lblOverride);
			this.pnlOverride.Location = new System.Drawing.Point(640, 1);
			this.pnlOverride.Size = new System.Drawing.Size(200, 24);

			// picOverrideCopy
			this.picOverrideCopy.BackColor = System.Drawing.Color.Transparent;
			this.picOverrideCopy.Image = ((System.Drawing.Image)(resources.GetObject("picOverrideCopy.Image")));
			this.picOverrideCopy.Location = new System.Drawing.Point(5, 3);
			this.picOverrideCopy.Size = new System.Drawing.Size(16, 16);
			this.picOverrideCopy.TabStop = false;
			this.picOverrideCopy.Click += new System.EventHandler(this.picOverrideCopy_Click);

			// txtOverride
			this.txtOverride.BackColor = System.Drawing.SystemColors.Info;
			this.txtOverride.Location = new System.Drawing.Point(97, 0);
			this.txtOverride.ReadOnly = true;
			this.txtOverride.Size = new System.Drawing.Size(101, 20);

			// lblOverride
			this.lblOverride.BackColor = System.Drawing.Color.Transparent;
			this.lblOverride.ForeColor = System.Drawing.Color.White;
			this.lblOverride.Location = new System.Drawing.Point(10, 4);
			this.lblOverride.Text = "Override Code:";

			// pnlZoom
			this.pnlZoom.Controls.Add(this.lblZoom);
			this.pnlZoom.Controls.Add(this.lblZoomDisplay);
			this.pnlZoom.Location = new System.Drawing.Point(450, 1);
			this.pnlZoom.Size = new System.Drawing.Size(184, 24);

			// lblZoom
			this.lblZoom.BackColor = System.Drawing.Color.Transparent;
			this.lblZoom.ForeColor = System.Drawing.Color.White;
			this.lblZoom.Location = new System.Drawing.Point(3, 3);
			this.lblZoom.Text = "Zoom :";

			// lblZoomDisplay
			this.lblZoomDisplay.BackColor = System.Drawing.Color.Transparent;
			this.lblZoomDisplay.ForeColor = System.Drawing.Color.White;
			this.lblZoomDisplay.Location = new System.Drawing.Point(75, 4);
			this.lblZoomDisplay.Text = "0%";

			// pnlToolbar
			this.pnlToolbar.Controls.Add(this.lblFormsList);
			this.pnlToolbar.Controls.Add(this.cmbForms);
			this.pnlToolbar.Controls.Add(this.barMain);
			this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlToolbar.Size = new System.Drawing.Size(994, 26);

			// lblFormsList
			this.lblFormsList.BackColor = System.Drawing.Color.Transparent;
			this.lblFormsList.ForeColor = System.Drawing.Color.White;
			this.lblFormsList.Location = new System.Drawing.Point(3, 5);
			this.lblFormsList.Size = new System.Drawing.Size(112, 16);
			this.lblFormsList.Text = "Appraisal Forms:";

			// cmbForms
			this.cmbForms.Location = new System.Drawing.Point(105, 1);
			this.cmbForms.Size = new System.Drawing.Size(208, 21);
			this.cmbForms.SelectedIndexChanged += new System.EventHandler(this.cmbForms_SelectedIndexChanged);

			// barMain
            this.barMain.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
			this.barMain.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
			this.barMain.AntiAlias = true;
			this.barMain.Cursor = System.Windows.Forms.Cursors.Default;
			this.barMain.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			this.barMain.FadeEffect = true;
			this.barMain.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
			this.barMain.IsMaximized = false;
			this.barMain.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biZoom,
            this.buttonItem1});
			this.barMain.ItemSpacing = 0;
			this.barMain.Location = new System.Drawing.Point(120, 0);
			this.barMain.Size = new System.Drawing.Size(514, 26);
			this.barMain.Text = "bar1";

			// biZoom
			this.biZoom.Name = "biZoom";
			this.biZoom.Text = "55%";
			this.biZoom.TextColor = System.Drawing.Color.White;

			// buttonItem1
			this.buttonItem1.BeginGroup = true;
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.Text = "Close / Back";
			this.buttonItem1.TextColor = System.Drawing.Color.White;
			this.buttonItem1.Visible = false;

			// splitContainer
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.splitContainer_MouseDown);

			// Panel1
			this.splitContainer.Panel1.Controls.Add(this.reportControl);

			// Panel2
			this.splitContainer.Panel2.Controls.Add(this.reviewResultsTree);

			// reportControl
			this.reportControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportControl.SizeChanged += new System.EventHandler(this.splitContainer_Resized);
			this.reportControl.ZoomLevels = new float[] {
        10F,
        25F,
        50F,
        75F,
        100F,
        200F,
        500F};

			// reviewResultsTree
			this.reviewResultsTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reviewResultsTree.ReviewErrorSelected += this.reviewResultsTree_ReviewErrorSelected;

			// MainForm
			this.ClientSize = new System.Drawing.Size(994, 760);
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.pnlFormControls);
			this.Controls.Add(this.pnlToolbar);
			this.Controls.Add(this.pnlStatus);
			this.Controls.Add(this.mnuMain);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.pnlStatus.ResumeLayout(false);
			this.pnlZoom.ResumeLayout(false);
			this.pnlToolbar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barMain)).EndInit();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private void picOverrideCopy_Click(object sender, EventArgs e)
		{
			// Acts only when the selected node carries a ReviewTreeContext. Otherwise txtOverride
			// keeps its previous text.
			if (reviewResultsTree.SelectedNode != null && reviewResultsTree.SelectedNode.Tag is Mercury.Review.ReviewResultsTree.ReviewTreeContext)
			{
				txtOverride.Text = ((Mercury.Review.ReviewResultsTree.ReviewTreeContext)reviewResultsTree.SelectedNode.Tag).Error.CorrectionText;
				txtOverride.SelectAll();
				// TextBox.Copy copies only the selection, so SelectAll must come first. This works
				// on the read-only box as well.
				txtOverride.Copy();
			}
		}
	}
}
