/*
 * Runs a modal dialog in which the user marks report pages to sign, picks a signer from the active
 * corporate contacts, sets signature and seal colors, a password, a date and escrow options, and
 * records one SignatureInfoColumn per marked page in the SignatureInfo object passed in by the
 * caller. The constructor fills the page grid from the report's groups and the contact grid from
 * the ContactManager, restores the saved colors and lays the form out for a live report or for a
 * copy. Load then re-checks pages that already have signed columns and picks a default contact ID.
 * The OK button validates the choices and calls SignPages, which builds the final signature and
 * seal images, saves user settings, sets DialogResult to OK and closes. FormClosing then computes
 * the overlay offsets and appends the columns, and the caller reads the results from the
 * underscore-prefixed properties and the shared SignatureInfo.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Atalasoft.Imaging.Codec;
using Atalasoft.Imaging.WinControls;
using eldefen.Common.Library;
using eldefen.Appraisal.Contacts;
using eldefen.Appraisal.Report;
using eldefen.Common.Controls;
using eldefen.Common.Mapping;
using eldefen.Appraisal.BusinessUI.Controls;

namespace eldefen.WinTOTAL.Library
{
	/// <summary>
	/// This form takes the user through the sign process of selecting forms to sign
	/// and adding a signature to the report.  The form is quite complex as it presents
	/// a visual layout of multipage tiffs as well as combined forms with signature
	/// positioning, date windows, options and more.
	/// </summary>
	public partial class frmSign : EldefenForm
	{
		/// <summary>
		/// Columns for the contact grid.
		/// </summary>
		private const int COLUMN_CONTACT = 0;
		/// <summary>
		/// Indexes of the three columns InitializeComponent adds to listContacts: signer text, the
		/// hidden ID column, and the preview image. PopulateContactGrid adds its row values in this
		/// same order, and listContacts_CellContentClick reads cells by these indexes.
		/// </summary>
		private const int COLUMN_CONTACTGUID = 1;
		private const int COLUMN_PREVIEW = 2;

		/// <summary>
		/// Width of the preview image column; PopulateContactGrid also subtracts it from 325 to
		/// size the contact column.
		/// </summary>
		private const int COLUMN_LOCKICON_WIDTH = 16;
		private const int COLUMN_CONTACTGUID_WIDTH = 5;	// a grid column's least width (its MinimumWidth)

		/// <summary>
		/// SignPages stretches the drawn signature and the seal to this 336 x 152 size before
		/// passing them to ctlImageOverlay, which matches the size given to picSignature and
		/// ctlImageOverlay in InitializeComponent.
		/// </summary>
		private const int SIGNATURE_FIELD_WIDTH = 336;
		private const int SIGNATURE_FIELD_HEIGHT = 152;

		/// <summary>
		/// Values SignPages stores under the "Signer" user setting: 2 when the supervisor option is
		/// checked, 1 for every other choice.
		/// </summary>
		private const int SIGNED_AS_APPRAISER = 1;
		private const int SIGNED_AS_SUPERVISOR = 2;

		/// <summary>
		/// enum for Grid 
		/// </summary>
		enum Column
		{
			Sign=0,
			Title = 1,
			Page = 2,
			Image = 3,
			ShowInTOC = 4
		}

		/// <summary>
		/// Created in the constructor rather than in InitializeComponent, so it exists only after
		/// the constructor has added it to pnlFormsInReport.
		/// </summary>
		private FormsGrid dgFormsInReport;
        private alaReport m_oReport;

		private string		m_strPassword;
		private string		m_strDate;
		private bool		m_bInsertDate;
		private bool		m_bLockReportFromEdit;
		private bool		m_bApplyWithoutPassword;
		private string		m_strSigner;
		private string		m_strContactGUID;

        // Serial Number (SureDocs) - creation and association with report
		private String		m_strSerialNumber;

		/// <summary>
		/// FormClosing resets this to 0 before building columns; Load treats any nonzero value the
		/// caller set through _SignFlags as a request to apply without a password.
		/// </summary>
		private int			m_nSignFlags;
		/// <summary>
		/// Screen offsets of the overlay origin, filled in only when the dialog closes with OK.
		/// </summary>
		private int			m_nXOffset;
		private int			m_nYOffset;
		private bool		m_bLocked;
		private bool		m_bLegacyMode;
		private bool		m_bUseTotalPages;

		private ContactManager		m_oContactMgr;
		private ApplicationSettings m_oAppSettings;
		private CommonSettings		m_oCommonSettings;
		private UserSettings		m_oUserSettings;
		
		private System.Drawing.Image	m_oSignatureImage;		// The final images being rendered. These are colorized.
		private System.Drawing.Image	m_oSealImage;

		private System.ComponentModel.IContainer components;

		private HeaderPanel pnlFormsInReport;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelRight;
		private eldefen.Common.Controls.ShadowLine shadowLine1;
		private WorkspaceViewer viewerCombined;
		private System.Windows.Forms.PictureBox picSignature;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label label2;
		private WorkspaceViewer viewerOriginal;
		private System.Windows.Forms.PictureBox picSeal;
		private HeaderPanel headerPanel1;
		private System.Windows.Forms.Label lblHeading;
		private HeaderPanel headerPanel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel4;
		private eldefen.Common.Controls.ShadowLine shadowLine2;
		private eldefen.Common.Controls.alaRadioButton optSignAsSupervisor;
		private eldefen.Common.Controls.alaRadioButton optSignAsAppraiser;
		private eldefen.Appraisal.Contacts.ColorPickerComboBox cmbSealColor;
		private eldefen.Appraisal.Contacts.ColorPickerComboBox cmbSignatureColor;
		private System.Windows.Forms.Label lblSeal;
		private System.Windows.Forms.Label lblColor;
		static private readonly Point SignatureBaseline = new Point( 19, 104 );// initial position of signature on page 1 when sign form is first displayed
		static private readonly Point SealBaseline = new Point( 112, 104 );		// initial position of seal on page 1 when sign form is first displayed
		
		private ContactsCollection m_oContacts;
		private eldefen.Common.Controls.alaRadioButton optRemoveBothSigs;
		private HeaderPanel headerPanel3;
		private System.Windows.Forms.Panel panel6;
		private eldefen.Common.Controls.alaCheckBox chkInsertSureDocsVerbiageInMajorForm;
		private eldefen.Common.Controls.alaCheckBox chkInsertSureDocsVerbiageOnGeneralTextAddendum;
		private System.Drawing.Image m_oSureDocRingImage;

		/// <summary>
		/// These strings serve both as user-setting keys and as the case labels
		/// UpdateSignatureColor switches on ("SignatureColor" and "SealColor"), so the two must
		/// stay equal.
		/// </summary>
		static private readonly string SignatureKey = "SignatureColor";
		static private readonly string SealKey      = "SealColor";
		private eldefen.Common.Controls.alaCheckBox chkInsertAddenda;
		private eldefen.Common.Controls.alaCheckBox chkInsertDate;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private ImageOverlayCtl ctlImageOverlay;
		private System.Windows.Forms.Panel panel1;
		private eldefen.Common.Controls.alaCheckBox chkEscrowReport;
		/// <summary>
		/// Shared with the caller: Load reads its columns to re-check rows, and FormClosing appends
		/// new columns to it, so the caller sees the outcome through this same object.
		/// </summary>
		private eldefen.Appraisal.Report.SignatureInfo m_oSigInfo;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.PictureBox picCheckOff;
		private System.Windows.Forms.PictureBox picCheckOn;
		private System.Windows.Forms.PictureBox picNone;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridView listContacts;
        private Panel panelSignInfo;
        private Label label3;
        private PictureBox picSysInfo;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Panel panel7;
        private LinkLabel lblLinkSureDocs;
        private ShadowLine shadowLine3;
		private System.Windows.Forms.Panel panel8;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.GlassButton btnOK;
		private System.Windows.Forms.Panel panel9;
        private eldefen.Common.Controls.GlassButton btnMarkAll;
        private eldefen.Common.Controls.GlassButton btnUnMarkAll;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private Label lblTotalPagesHead;
        private Label lblTotalPagesTail;
        private MaskedTextBox txtTotalPages;
        private GlassButton cmdReportOptions;
        private alaCheckBox chkExportPropertiesToDb;

        /// <summary>
        /// Order matters here. InitializeComponent must run before any control is touched,
        /// m_oSigInfo and the settings must be set before PopulateFormsInReport reads them, and
        /// PopulateColorCombos must run before LayoutForm, which colorizes images with the combos'
        /// selected colors.
        /// </summary>
        public frmSign( ApplicationSettings oAppSettings, CommonSettings oCommonSettings, UserSettings oUserSettings, ContactManager cContactManager, SignatureInfo oSigInfo, alaReport oReport )
		{
			#region Required for Windows Form Designer support
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			#endregion
            
            m_oSigInfo = oSigInfo;
            m_oContactMgr = cContactManager;

			this.listContacts.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
			this.listContacts.AllowUserToResizeRows = true;

			// Scroll step of 50 pixels for the combined viewer's scroll bars.
			this.viewerCombined.SmallChange = 50;
			
			Eldefen.SetImageFor32BitDisplay( this );

            dgFormsInReport = new FormsGrid();
            dgFormsInReport.Dock = DockStyle.Left;
            dgFormsInReport.Width = 147;
            // Every mark or unmark in the page grid recomputes the total-pages box through
            // UpdateTotalPages.
            dgFormsInReport.OnPageMarkedToSign += new FormsGrid.PageMarkedToSignHandler(dgFormsInReport_OnPageMarkedToSign);
            pnlFormsInReport.Controls.Add(dgFormsInReport);
            dgFormsInReport.MultiSelect = false;

            m_oReport = oReport;

			// Indent and Unindent are paired, so the debug output of the constructor's calls nests
			// under these start and end markers.
			Debug.Indent();
			Debug.WriteLine( "frmSign!start" );
					
			m_oAppSettings			= oAppSettings;
			m_oContactMgr			= cContactManager;
			m_oCommonSettings		= oCommonSettings;
			m_oUserSettings			= oUserSettings;
			
			PopulateFormsInReport();
			PopulateContactGrid();

			// Preselect the origin as the base line for the signature
			txtPassword.Text = _Password;
			// FormClosing adds this origin, (19, 104) at first, to the viewer position when it
			// computes m_nXOffset and m_nYOffset.
			ctlImageOverlay._Origin = SignatureBaseline;

			PopulateColorCombos();

			LayoutForm();

			// Run last so the count reflects the rows PopulateFormsInReport has just added.
			UpdateTotalPages();
			Debug.WriteLine( "frmSign!end" );
			Debug.Unindent();
		}

		public bool UseTotalPages
		{
			set { m_bUseTotalPages = value; }
			get { return m_bUseTotalPages; }
		}

		public bool LegacyMode
		{
			set { m_bLegacyMode = value; }
			get { return m_bLegacyMode; }
		}

		/// <summary>
		/// Read from CommonSettings on every access; no value is cached in the form.
		/// </summary>
		public bool ExportPropertiesToDatabase
		{
			get { return m_oCommonSettings.GetBoolValue( "ExportPropertiesToDatabase" ); }
		}


		#region Attributes
		//
		//=======================================================================
		//
		public bool _ApplyWithoutPassword
		{
			get
			{
				return m_bApplyWithoutPassword;
			}

			set
			{
				m_bApplyWithoutPassword = value;
			}
		}


		public int _XOffset
		{
			get
			{
				return m_nXOffset;
			}

			set
			{
				m_nXOffset = value;
			}
		}


		public int _YOffset
		{
			get
			{
				return m_nYOffset;
			}

			set
			{
				m_nYOffset = value;
			}
		}


		public int _SignFlags
		{
			get
			{
				return m_nSignFlags;
			}

			set
			{
				m_nSignFlags = value;
			}
		}


		public Image _SignatureImage
		{
			get
			{
				return m_oSignatureImage;
			}

			set
			{
				m_oSignatureImage = value;
			}
		}


		public Image _SealImage
		{
			get
			{
				return m_oSealImage;
			}

			set
			{
				m_oSealImage = value;
			}
		}


		public string _Password
		{
			get
			{
				return m_strPassword;
			}

			set
			{
				m_strPassword = value;
			}
		}


		public string _Date
		{
			get
			{
				return m_strDate;
			}

			set
			{
				m_strDate = value;
			}
		}


		public bool _InsertDate
		{
			get
			{
				return m_bInsertDate;
			}

			set
			{
				m_bInsertDate = value;
			}
		}


		public bool _LockReportFromEdit
		{
			get
			{
				return m_bLockReportFromEdit;
			}

			set
			{
				m_bLockReportFromEdit = value;
			}
		}


		public string _Signer
		{
			get
			{
				return m_strSigner;
			}

			set
			{
				m_strSigner = value;
			}
		}


		public string _ContactGUID
		{
			get
			{
				return m_strContactGUID;
			}

			set
			{
				m_strContactGUID = value;
			}
		}


		public string _SerialNumber
		{
			get
			{
				return m_strSerialNumber;
			}

			set
			{
				m_strSerialNumber = value;
			}
		}

		#endregion

        /// <summary>
        /// Builds a fresh seven-slot array for each row's tag, so no two rows share a tag. Slots
        /// hold the image, first point, point count (0), an empty target rectangle, the stretch and
        /// writing flags (false), and the point list.
        /// </summary>
        private object[] GetNewTag()
        {
            Object[] oTag = new Object[7];
            oTag[0] = null;                     // image
            oTag[1] = null;                     // first point
            oTag[2] = 0;                        // point count
            oTag[3] = new Rectangle();       // target rect
            oTag[4] = false;                    // stretch to fit
            oTag[5] = false;                    // writing on image
            oTag[6] = null;                     // point list
            return oTag;
        }

		
		/// <summary>
		/// Fill the forms grid with the pages found in the report.
		/// </summary>
        private void PopulateFormsInReport()
        {
            // Stays null when the report file named in CommonSettings does not exist on disk.
            SignInfoCollection colSignedPages = null;
            if (File.Exists(m_oCommonSettings.ReportFilename.File))
            {
                SignContract oContract = new SignContract(m_oCommonSettings.ReportFilename.File);
                colSignedPages = oContract.GetSignedPages();
            }

            // Adds one grid row per page, in group order and then page order. Each row carries the
            // page title, group GUID, page GUID, the thumbnail looked up by page GUID, a TOC flag
            // of false, and whether m_oSigInfo already records the page as signed.
            foreach (ReportGroup oGroup in m_oReport.Groups)
            {
                alaSectionNode oSectionNode = (alaSectionNode)oGroup.SectionNode.Clone();
                PageCollection oPages = oSectionNode.Pages;
                for (int i = 0; i < oPages.Count; i++)
                {
                    Page oPage = oPages[i];

                    System.Drawing.Image oPageImage = oSectionNode.PageImages[oPage.GUID];
                    dgFormsInReport.AddRow(oPage.Title, oGroup.GUID, oPage.GUID, oPageImage, /* show TOC*/ false,
                            m_oSigInfo.IsPageSigned(oPage.GUID, oGroup.GUID), null, GetNewTag());
                }
            }

            // Called once, after every group has been added, rather than once per row.
            dgFormsInReport.RefreshImages();
        }

        /// <summary>
        /// Shows the total-pages controls and the Report Options button only when exporting
        /// properties to the database is on and the report holds at most one report; for example, a
        /// count of 0 or 1 shows them and a count of 2 hides them. It also writes the outcome to
        /// CommonSettings.ShowTotalPages and m_bUseTotalPages.
        /// </summary>
        private void ShowTotalPages()
        {
            bool bExportProperties;
                bExportProperties = m_oAppSettings.ExportPropertiesToDatabase;
            // A missing report or missing collection counts as 0, which still passes the
            // at-most-one test.
            int nReportsCollectionCount = (m_oReport != null && m_oReport.ReportsCollection != null) ? m_oReport.ReportsCollection.Count : 0; // e.g. addendums

            if (bExportProperties && nReportsCollectionCount <= 1)
            {
                m_oCommonSettings.ShowTotalPages = true;
                m_bUseTotalPages = true;

                this.lblTotalPagesHead.Visible = this.lblTotalPagesTail.Visible 
                    = this.txtTotalPages.Visible = this.cmdReportOptions.Visible = true;
            }
            else
            {
                m_oCommonSettings.ShowTotalPages = false;
                m_bUseTotalPages = false;
                this.lblTotalPagesHead.Visible = this.lblTotalPagesTail.Visible
                    = this.txtTotalPages.Visible = this.cmdReportOptions.Visible = false;
            }
        }

		
		/// <summary>
		/// Fill the corporate contact grid.
		/// </summary>
		private void PopulateContactGrid()
		{                                                      

			// Without a ContactManager the grid keeps the columns built in InitializeComponent and
			// gets no rows.
			if ( m_oContactMgr != null )
			{
				eldefen.Common.Library.CorpData oCorp = m_oContactMgr.CorporateComp.CorpData;
				
				m_oContacts = m_oContactMgr.ContactByCorp( oCorp );

				listContacts.Rows.Clear();

				if ( m_oContacts != null )
				{
					// Now add the corporate people, with "preview" image

					foreach ( Contact oContact in m_oContacts )
					{
						// Inactive contacts are skipped. Each listed contact has CorpInfo set to
						// the corporate data before its row is added.
						if ( oContact.IsActive )
						{
                            oContact.CorpInfo = oCorp;
							listContacts.Rows.Add( oContact.ToString(), oContact.ID, oContact.SignatureImage );
						}
					}
				}

                // No row starts out selected, so no signer is chosen until the user clicks one;
                // listContacts_CellContentClick returns early while the selection is empty.
                listContacts.ClearSelection();

				// The contact column takes 325 - 16 = 309 pixels. The GUID column is kept at the
				// least width a column takes (hidden, it still holds the ID).
				listContacts.Columns[0].Width = 325 - COLUMN_LOCKICON_WIDTH;
				listContacts.Columns[1].Width = COLUMN_CONTACTGUID_WIDTH;
				listContacts.Columns[2].Width = COLUMN_LOCKICON_WIDTH;

			}
		}


        /// <summary>
        /// Generate the SureDocs serialnumber for the report
        /// </summary>
        /// <param name="oSigInfo">SignatureInfo</param>
        /// <returns>string</returns>
        protected static String GenerateSerialNumber(SignatureInfo oSigInfo)
        {
            string strSerial = DateTime.Now.ToString("yyyyMMddHHmmss");
            string strSignee = oSigInfo.ContactGUID;

            // If no corporate contact has been selected yet, use the primary corporate contact
            if (String.IsNullOrEmpty(strSignee))
                strSignee = oSigInfo.ContactGUID;

            // Mix the signee GUID in nine digits at a time
            int nCounter = 0;
            // The loop stops when the GUID text is used up or after the third piece. A
            // 12-character GUID, for example, adds 9 characters and then 3, and ends with nCounter
            // at 2.
            while (!String.IsNullOrEmpty(strSignee))
            {
                strSerial = strSerial + strSignee.Substring(0, Math.Min(strSignee.Length, 9));
                strSignee = strSignee.Remove(0, Math.Min(strSignee.Length, 9));
                nCounter++;

                if (nCounter == 3)
                    break;
            }

            return strSerial;
        }


		/// <summary>
		/// The change handlers are detached while the saved selections are applied, so restoring a
		/// color does not fire them. The colors are then pushed into the citation directly, and the
		/// handlers are attached again. Because removing a handler that is not attached does
		/// nothing, repeated calls (as from lblColor_Click) still leave exactly one subscription
		/// for each combo.
		/// </summary>
		private void PopulateColorCombos()
		{
			cmbSignatureColor.SelectedColorChanged -= this.cmbSignatureColor_SelectedColorChanged;
			cmbSealColor.SelectedColorChanged	   -= this.cmbSealColor_SelectedColorChanged;

			// Allow the system to save the previous selection		
			String strSignatureColor = m_oUserSettings.GetStringValue( SignatureKey, ColorPickerComboBox.BlackFriendlyName );
			// Colors are saved as friendly names, with black as the default for the signature and
			// red for the seal when nothing has been saved yet.
			String strSealColor      = m_oUserSettings.GetStringValue( SealKey,      ColorPickerComboBox.RedFriendlyName );
			// If the combo rejects the index, SetSelectedColor logs the failure and the combo
			// keeps its previous selection.
			SetSelectedColor( cmbSignatureColor, ColorPickerComboBox.GetIndexForFriendlyName( strSignatureColor ) );
			SetSelectedColor( cmbSealColor,      ColorPickerComboBox.GetIndexForFriendlyName( strSealColor      ) );

			// Move the selection into the custom shown in the signature preview
			UpdateSignatureColor( cmbSignatureColor.SelectedColor, SignatureKey );
			UpdateSignatureColor( cmbSealColor.SelectedColor,      SealKey      );

			cmbSignatureColor.SelectedColorChanged += this.cmbSignatureColor_SelectedColorChanged;
			cmbSealColor.SelectedColorChanged      += this.cmbSealColor_SelectedColorChanged;
		} // PopulateColorCombos


		/// <summary>
		/// Sets the titles for a live report or a copy, loads the appraiser's signature and seal
		/// images in the chosen colors, falls back to a signature file in the Databases folder, and
		/// applies the monitor color profile and the starting zoom to both viewers.
		/// </summary>
		private void LayoutForm()
		{
			bool		bLive;

            picCheckOff.Image = Properties.Resources.check_off;
            picCheckOn.Image = Properties.Resources.check_on;

            panelSignInfo.Visible = m_oAppSettings.ShowSureDocsInfo;
            panelSignInfo.BringToFront();

			// New in 3.0.0 - Restructure the offering of the report
			if ( m_oCommonSettings.LiveReport )
			{
				// A live report hides the option to remove both signatures.
				optRemoveBothSigs.Visible = false;

				this.Text = "Sign your report";
				btnOK.Text = "Sign Report";

				// Use SureDocs
				string strPath = ApplicationSettings.CommonDir + "Graphics\\SureDocs_ring.tif";
				// The ring image opens in the combined viewer only when
				// IsoImaging.FileHas32BitImage reports true for that path; otherwise the viewer
				// stays empty.
				if ( IsoImaging.FileHas32BitImage( strPath ) )
				{
					viewerCombined.Open( strPath );
					viewerCombined.SizeToFit();
				}
			}
			else
			{
				this.Text = "Sign the copy of your report";
				btnOK.Text = "Sign the Copy";
			}

			
			// Version A =>
			if ( m_oUserSettings.AppraiserCitation.AppraiserSignatureStatus == SignStatus.Live )
			{
				// The selected combo color is passed in here, which is why PopulateColorCombos
				// must run before this method; picSignature then shows whatever m_oSignatureImage
				// holds.
				GetSignImages( m_oUserSettings.AppraiserCitation.AppraiserSignatureFilename,
					m_oUserSettings.AppraiserCitation.AppraiserSignatureOverlay,
					m_oUserSettings.AppraiserCitation.AppraiserSignatureBinary,
					out bLive, cmbSignatureColor.SelectedColor );
				picSignature.Image = m_oSignatureImage;
			}

			if ( m_oUserSettings.AppraiserCitation.AppraiserSealStatus == SignStatus.Live )
			{
				GetSignImages( m_oUserSettings.AppraiserCitation.AppraiserSealFilename,
					m_oUserSettings.AppraiserCitation.AppraiserSealOverlay,
					m_oUserSettings.AppraiserCitation.AppraiserSealBinary,
					out bLive, cmbSealColor.SelectedColor );
				picSeal.Image = m_oSealImage;
			}

            // Version B => Use Default Signer in App
            if (m_oSignatureImage == null)
            {
                // Used only when m_oSignatureImage is still null after the citation check, either
                // because the status is not Live or because no image was produced.
                if (File.Exists(ApplicationSettings.CommonDir + "Databases\\signature.png"))
                {
                    picSignature.Image = Bitmap.FromFile(ApplicationSettings.CommonDir + "Databases\\signature.png");
                    m_oSignatureImage = (Image)picSignature.Image;
                }
            }

            chkInsertSureDocsVerbiageInMajorForm.Visible = false;
            chkInsertSureDocsVerbiageOnGeneralTextAddendum.Visible = false;

            headerPanel1.Height = 36;

            // Exactly one of the two check pictures is visible, chosen by the same application
            // setting that shows panelSignInfo.
            picCheckOff.Visible = !m_oAppSettings.ShowSureDocsInfo;
            picCheckOn.Visible = m_oAppSettings.ShowSureDocsInfo;

            WorkspaceViewer[] aWorkspaceViewers = new WorkspaceViewer[]
            {
                viewerCombined, viewerOriginal
            };

            foreach (WorkspaceViewer viewer in aWorkspaceViewers)
            {
                viewer.ImageViewZOrder = 1;                

                // Support Alternate Color Profiles
                switch (m_oCommonSettings.BackColor.MonitorColor)
                {
                    case 3: // Blue/Gray
                        viewer.BackColor = viewer.LeftTopMinimapBackColor = Color.FromArgb(127, 127, 127);
                        break;

                    case 4: // Blue/M.Gray
                        viewer.BackColor = viewer.LeftTopMinimapBackColor = Color.FromArgb(134, 155, 180);
                        break;
                }

                // Change backgrounds in the viewers here
                viewer.CanvasColor = viewer.BackColor;
            }
			
            // Only viewerCombined gets the starting zoom, computed from the screen DPI;
            // viewerOriginal keeps its own zoom.
            float[] aZoomFactors = IsoImaging.ZoomFactors;

			// Always start out at actual size.
			new IsoImaging().SetZoomFactor( aZoomFactors, viewerCombined, m_oAppSettings.ScreenDPI, false );
		}


		/// <summary>
		/// Responsible for saving the signature and seal color choices and testing
		/// the selection of at least one form to sign.
		/// </summary>
		private void frmSign_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{

			Debug.Indent();
			Debug.WriteLine( "frmSign_FormClosing!start" );


			SignatureInfoColumn	oCol;
			int	nRow;
			bool bSignFlag;

			switch ( this.DialogResult )
			{
				case DialogResult.OK:
					// With the flags reset to 0, the loop's condition comes down to each row's
					// checkbox, so only checked rows produce columns.
					m_nSignFlags = 0;
					m_nXOffset = -1;
					m_nYOffset = -1;
					// X offset = forms panel width + viewer left padding + viewer Left + origin X.
					// With the sizes from InitializeComponent and no padding, that is 160 + 0 + 8
					// + 19 = 187.
					m_nXOffset = pnlFormsInReport.Width + viewerCombined.Padding.Left + viewerCombined.Left + ctlImageOverlay._Origin.X;
					// The Y offset includes the header panels docked above the viewer. With headers
					// of 36 and 150, no padding, the viewer at Top 8 and the origin at Y 104, it is
					// 36 + 150 + 0 + 8 + 104 = 298.
					m_nYOffset = headerPanel1.Height + headerPanel2.Height + viewerCombined.Padding.Top + viewerCombined.Top + ctlImageOverlay._Origin.Y;
					
					// Find out which forms the user wants to sign.
					switch ( dgFormsInReport.NumberOfPagesMarkedToSign )
					{

						case 0:
							LogMessage.MessageBox( Settings, "You have not selected a form to sign.\n\nClick the box next to the form you would like to sign.\n\nClick OK when you have completed your selection.", "Sign Report", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							e.Cancel = true;
							break;

						default:
							// Now spin through the forms in the report and find out which ones were
							// intended to be signed.

							// Mod 1287, the share signature option i removed, therefore Status is always set to Sign
							// Applicable to the person that is logged in only
							int nCurrentUser;

							// Each checked page is recorded with Signed = 2; Load treats any
							// nonzero Signed as checked.
							nCurrentUser = 2;
							
							// Go through all the forms and record a signature column for each one marked to sign.
							for (nRow = 0; nRow < dgFormsInReport.Rows.Count; nRow++)
							{
								// A null cell value converts to false, so a row whose box was
								// never touched counts as unmarked.
								bSignFlag = Convert.ToBoolean(dgFormsInReport.Rows[nRow].Cells[(int)CommonGridColumns.CheckBox].Value);

								
								if ( m_nSignFlags != 0 || bSignFlag )
								{
									// Every column gets the same form-wide values: signer, contact
									// ID, both color names, date, lock flag, serial and escrow
									// flag. SignDate is always the picker's short date, and
									// InsertDate records only whether that date is to be shown.
									oCol = new SignatureInfoColumn();
									oCol.PageGUID = (string)dgFormsInReport.Rows[nRow].Cells[(int)CommonGridColumns.PageGUID].Value;
									oCol.GroupGUID = (string)dgFormsInReport.Rows[nRow].Cells[(int)CommonGridColumns.GroupGUID].Value;
									oCol.Signed = (bSignFlag) ? nCurrentUser : 0;
									oCol.Signer = _Signer;
									oCol.ContactGUID = _ContactGUID;
									oCol.SignatureColor = cmbSignatureColor.SelectedFriendlyName;
									oCol.SealColor = cmbSealColor.SelectedFriendlyName;
									oCol.InsertDate = chkInsertDate.Checked;
									oCol.SignDate = dateTimePicker1.Value.ToShortDateString();
									// The lock flag comes from the major-form verbiage checkbox,
									// the same box chkLockReportFromEdit_CheckedChanged follows.
									oCol.LockReportFromEdit = chkInsertSureDocsVerbiageInMajorForm.Checked;
									oCol.SerialNumber = _SerialNumber;
									oCol.EscrowReport = chkEscrowReport.Checked;

									// Each marked page adds one more column to the shared
									// SignatureInfo; any replacement of older columns for the same
									// page is left to SignatureInfo.
									m_oSigInfo.AddColumn( oCol );									
								}
							}

							break;
					}
					break;
			}
			Debug.WriteLine( "frmSign_FormClosing!end" );
			Debug.Unindent();
		} // frmSign_FormClosing


		/// <summary>
		/// Check upon loading, the signatures that were signed in a previous session.
		/// </summary>
		private void frmSign_Load(object sender, System.EventArgs e)
		{

			Debug.Indent();
			Debug.WriteLine( "frmSign_Load!start" );

			SignatureInfoColumn oCol;
            DataGridViewRow oRow;

            switch ( m_oSigInfo.Count )
            {

                case 0:
                    break;

                default:
                    for( int i=0; i<m_oSigInfo.Count; i++ )
                    {
                        // Each column is matched to a row by both page GUID and group GUID, and
                        // the inner loop stops at the first match.
                        oCol = (SignatureInfoColumn) m_oSigInfo[i];
                        foreach (DataGridViewRow oDataRow in dgFormsInReport.Rows)
                        {
                            oRow = (DataGridViewRow) oDataRow;
			                // Both sides are typed as String, so == compares the text rather than
			                // the references.
			                if ( ( String )oRow.Cells[(int)CommonGridColumns.PageGUID].Value == oCol.PageGUID &&
			                    ( String )oRow.Cells[(int)CommonGridColumns.GroupGUID].Value == oCol.GroupGUID )
                            {
                                if ( oCol.Signed != 0 )
					                oRow.Cells[(int)CommonGridColumns.CheckBox].Value = true;

				                // ColorState is set even for unsigned columns: 1 when Signed is
				                // nonzero, 0 otherwise.
				                oRow.Cells[(int)CommonGridColumns.ColorState].Value = ( oCol.Signed != 0 ) ? 1 : 0;
            	                break;
                            }
                        }
                    }
                    break;

            }

			// Populate the credientials for the "current" user in the signature form
			_Signer      = m_oUserSettings.AppraiserCitation.AppraiserName;

			// The switch has only a default branch, so every account type takes it.
			switch( m_oContactMgr.Contacts.AccountType )
			{
				default:
                    if (m_oCommonSettings.LiveReport)
						optSignAsSupervisor.Enabled = true;
					else
					{
						// Non-live means that signature to be removed is the user's (appraiser) signature
						optSignAsSupervisor.Enabled   = false;
						optSignAsSupervisor.ForeColor = Color.Gainsboro;
					}
					break;
			}

			// With a single contact row, the primary corporate contact is used. Otherwise a
			// contact ID set by the caller is kept, and an empty one falls back to the saved
			// "ContactGUID" user setting, with the current value as the default.
			if ( m_oContactMgr.ContactTable.Rows.Count == 1 )
			{
				_ContactGUID = m_oContactMgr.PrimaryCorpContact.ID;
			}
			else
			{
				if ( String.IsNullOrEmpty( _ContactGUID ) )
					_ContactGUID = m_oUserSettings.GetStringValue( "ContactGUID", _ContactGUID );

			}

			// A nonzero flag sets ApplyWithoutPassword, but SignPages later resets it from whether
			// the password box is empty.
			switch( m_nSignFlags )
			{
				case 0:
					break;

				default:
					m_bApplyWithoutPassword = true;
					break;
			}
			
			viewerCombined.SelectedPointer = WorkspacePointer.Pan;

			Debug.WriteLine( "frmSign_Load!end" );
			Debug.Unindent();
		} // frmSign_Load


		/// <summary>
		/// Shows the number of pages marked to sign, not the number of pages in the report, and
		/// only when the license is T3, the report has pages, and the report collection holds
		/// exactly one report. For example, 3 checked rows show "3", within the three-digit "000"
		/// mask.
		/// </summary>
		private void UpdateTotalPages()
		{
			// Write the number of documents to a separate grid if T3 License.
			if ( m_oUserSettings.IsT3License == true & m_oReport.Pages.Count > 0 )
			{
				// A missing collection counts as 0, so both 0 and 2 or more fall to the default
				// branch, which blanks and hides the controls.
				switch ( ( m_oReport != null && m_oReport.ReportsCollection != null ) ? m_oReport.ReportsCollection.Count : 0 )
				{
					case 1:
						txtTotalPages.Visible = true;
                        lblTotalPagesHead.Visible = true;
                        lblTotalPagesTail.Visible = true;

						txtTotalPages.Text = Convert.ToString( dgFormsInReport.NumberOfPagesMarkedToSign );
						break;

					default:
						txtTotalPages.Text = String.Empty;
						txtTotalPages.Clear();
						txtTotalPages.Visible = false;
                        lblTotalPagesHead.Visible = false;
                        lblTotalPagesTail.Visible = false;
						break;
				}
			}
			else
			{
				txtTotalPages.Text = String.Empty;
				txtTotalPages.Clear();
				txtTotalPages.Visible = false;
                lblTotalPagesHead.Visible = false;
                lblTotalPagesTail.Visible = false;
			}

		}


		/// <summary>
		/// Refresh the total page count when a page is marked or unmarked.
		/// </summary>
        private void dgFormsInReport_OnPageMarkedToSign(int a_Row, bool a_bMarked)
        {
            UpdateTotalPages();
        }
        

		/// <summary>
		/// Apply the user's choices to the signature page.
		/// </summary>
        private void SignPages()
        {
            Image oSignatureImage;
            Image oImage;

            btnOK.Focus(); // Force the last field to lose focus

            // For a live report, the password is trimmed (null becomes empty) and the signature
            // image is dropped. For a copy, the image drawn from viewerCombined's workspace is
            // stretched to 336 x 152 without keeping its aspect ratio and composed by
            // ctlImageOverlay, and the seal, if present, goes through the same steps. A 672 x 304
            // drawing, for example, is halved exactly, while 500 x 152 is squeezed horizontally.
            switch (m_oCommonSettings.LiveReport)
            {
                case true:
                    m_strPassword = (m_strPassword ?? String.Empty).Trim();
                    m_oSignatureImage = null;
                    break;

                default:
                    oSignatureImage = viewerCombined.Workspace.Draw( 0 );

                    Size oSize = oSignatureImage.Size;

                    oSize.Height = SIGNATURE_FIELD_HEIGHT;
                    oSize.Width = SIGNATURE_FIELD_WIDTH;
                    oImage = new Bitmap(oSignatureImage, oSize);

                    ctlImageOverlay.LoadSignatureImage(oImage);

                    m_oSignatureImage = ctlImageOverlay._FinalImage;

                    picSignature.Image = m_oSignatureImage;

                    if (m_oSealImage != null)
                    {
                        oSize = m_oSealImage.Size;

                        oSize.Height = SIGNATURE_FIELD_HEIGHT;
                        oSize.Width = SIGNATURE_FIELD_WIDTH;

                        oImage = new Bitmap(m_oSealImage, oSize);

                        ctlImageOverlay.LoadSignatureImage(oImage);

                        m_oSealImage = ctlImageOverlay._FinalImage;

                        picSeal.Image = m_oSealImage;
                    }
                    break;
            }

            // True exactly when the password box is empty, replacing any value Load set from the
            // sign flags.
            _ApplyWithoutPassword = txtPassword.Text.Length == 0;

            // RECORD RESULTS AND EXIT.

            // Save some settings now.
            m_strSigner = _Signer;
            // The remove-both option also stores 1, since only the supervisor option stores 2.
            if ( optSignAsSupervisor.Checked == true )
            {
                m_oUserSettings.SetValue("Signer", SIGNED_AS_SUPERVISOR );
            }
            else
            {
                m_oUserSettings.SetValue("Signer", SIGNED_AS_APPRAISER );
            }

            // Saved as friendly names so that PopulateColorCombos restores them the next time the
            // dialog opens.
            m_oUserSettings.SetValue(SignatureKey, cmbSignatureColor.SelectedFriendlyName);
            m_oUserSettings.SetValue(SealKey, cmbSealColor.SelectedFriendlyName);

            // Setting OK before Close lets FormClosing record the columns during this close.
            this.DialogResult = DialogResult.OK;
            Close(); // exit!
        } // SignPages


		/// <summary>
		/// Follows one of three paths. With no page marked, a message appears and the dialog stays
		/// open. With an empty password while the info panel setting is off, a Yes/No prompt
		/// appears and only Yes signs. Otherwise it signs directly, so when that setting is on an
		/// empty password is accepted without asking.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			
			Debug.Indent();
			Debug.WriteLine( "btnOK_Click!start" );

            // Recounts first so the marked-page check below uses the current grid state.
            UpdateTotalPages();

            if (dgFormsInReport.NumberOfPagesMarkedToSign <= 0)
                MessageBox.Show("Please select at least one page to sign.", "Sign Report", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (String.IsNullOrEmpty(txtPassword.Text.ToString()) && !m_oAppSettings.ShowSureDocsInfo)
            {
                switch (MessageBox.Show( "No password has been entered during the sign process.  Do you wish to continue?", "Sign Report", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        SignPages();
                        // Form closing event is handler code for the save
                        break;
                }
            }
            else
            {
                SignPages();
                // Form closing event is handler code for the save
            }

			Debug.WriteLine( "btnOK_Click!end" );
			Debug.Unindent();
		}


		/// <summary>
		/// Closes without setting DialogResult, so FormClosing records nothing.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Debug.Indent();
			Debug.WriteLine( "btnCancel_Click!start" );

			Close();

			Debug.WriteLine( "btnCancel_Click!end" );
			Debug.Unindent();
		}


		/// <summary>
		/// The signature/sieal window needs to be cleared in the event a resize is initiated.
		/// </summary>
		private void frmSign_Resize(object sender, System.EventArgs e)
		{
			// Reinitilize the paint signature.
			ctlImageOverlay.InitializePaintForm();
		}


		private void chkInsertDate_CheckedChanged(object sender, System.EventArgs e)
		{
            m_bInsertDate = chkInsertDate.Checked;
		}

		/// <summary>
		/// Wired to the major-form verbiage checkbox, not to a separate lock checkbox, so the lock
		/// flag follows that box.
		/// </summary>
		private void chkLockReportFromEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			m_bLockReportFromEdit = chkInsertSureDocsVerbiageInMajorForm.Checked;
		}


		/// <summary>
		/// _Date changes only when the picker raises ValueChanged, so an untouched picker leaves
		/// the caller's value; FormClosing reads the picker directly.
		/// </summary>
		private void dateTimePicker1_ValueChanged(object sender, System.EventArgs e)
		{
			_Date = dateTimePicker1.Value.ToShortDateString();
		}


		/// <summary>
		/// The password box feeds _Password only when it loses focus, which SignPages forces by
		/// focusing the OK button.
		/// </summary>
		private void txtPassword_Leave(object sender, System.EventArgs e)
		{
			_Password = txtPassword.Text;
		}


		private void lblLinkSureDocs_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // AboutSureDocsDiagnostics
            if (IsoImaging.PromptContinue("AboutSureDocsDiagnostics", panelSignInfo.Visible))
                InvokeOnClick(picCheckOff, EventArgs.Empty);
		}

         
		/// <summary>
		/// We update the overlay when the user specifies changes in color.
		/// </summary>
        private void UpdateSignatureColor( System.Drawing.Color clr, string strKey )
		{
			switch ( strKey )
			{
				case "SignatureColor":
					viewerCombined.ImageViewZOrder = 1;
					m_oUserSettings.AppraiserCitation.AppraiserSignatureColor = clr.ToArgb();
					break;

				case "SealColor":
					// Set the seal coloring
					viewerOriginal.ImageViewZOrder = 1;
					m_oUserSettings.AppraiserCitation.AppraiserSealColor = clr.ToArgb();
					break;
			}
		} // UpdateSignatureColor


		/// <summary>
		/// Opens the color picker seeded with the current signature color, puts the result in the
		/// combo, and reruns PopulateColorCombos, which reapplies the selections from user settings
		/// and pushes both colors into the citation again.
		/// </summary>
		private void lblColor_Click(object sender, System.EventArgs e)
		{
			Color c = ColorPicker.Pick( cmbSignatureColor.SelectedColor );
		
			cmbSignatureColor.SelectedColor = c;
			_Signer = _Signer.TrimEnd();

			this.PopulateColorCombos();
		}

	
		/// <summary>
		/// The "Color" control does not pick the color to colorize the signature and seal,
		/// instead a set of colors is presented for that purpose. Though the control does
		/// have an option displayed to pick a custom color (paint dialog here), the current arrangement
		/// is to limit the user's selection to the noted colors per instructions from the
		/// client. When there is a color selected, it is written to the selection in a list
		/// box.
		/// </summary>
		private void cmbSignatureColor_SelectedColorChanged( object sender, ColorEventArgs e )
		{
			// Trims trailing whitespace from the signer name each time a color changes, then
			// updates only the signature color.
			_Signer = _Signer.TrimEnd();
            UpdateSignatureColor( e.Color, "SignatureColor" );
		}


		private void cmbSealColor_SelectedColorChanged( object sender, ColorEventArgs e )
		{
			_Signer = _Signer.TrimEnd();
            UpdateSignatureColor( e.Color, "SealColor" );
		}


		/// <summary>
		/// Select the given color index in a color combo.
		/// </summary>
		private void SetSelectedColor( ColorPickerComboBox oCombo, int nColor )
		{
			// A rejected index is logged and swallowed, so a bad saved color never stops the
			// dialog from opening.
			try
			{
				oCombo.SelectedIndex = nColor;
			}
			catch
			{
				LogMessage.LogDebug( "Unable to set combo index to " + nColor );
			}
		}


		/// <summary>
		/// Sets every row's checkbox directly, commits any pending cell edit so the grid holds the
		/// new values, repaints, and calls UpdateTotalPages itself instead of relying on the grid's
		/// mark event.
		/// </summary>
		private void MarkAll( bool bSelect )
		{
            foreach (DataGridViewRow oRow in dgFormsInReport.Rows)
                oRow.Cells[(int)CommonGridColumns.CheckBox].Value = bSelect;

            dgFormsInReport.CommitEdit(DataGridViewDataErrorContexts.Commit);
			dgFormsInReport.Refresh();

			UpdateTotalPages();
		}


		private void btnMarkAll_Click( object sender, System.EventArgs e ) { MarkAll( true );  }
		private void btnUnMarkAll_Click( object sender, System.EventArgs e ) { MarkAll( false ); }

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            // SureDocsEscrowHelp
            if (IsoImaging.PromptContinue("SureDocsEscrowHelp", panelSignInfo.Visible))
                InvokeOnClick(picCheckOn, EventArgs.Empty);
		}


		private void InsertSureDocsAddendum( bool bInsert )
		{

            // The two verbiage boxes follow bInsert only under a T3 license with ASC markup labels
            // off; otherwise they keep their state.
            if (Settings.T3License && Settings.LabelsShowAscMarkup == false) // Cannot select both!
                chkInsertSureDocsVerbiageInMajorForm.Checked
                    = chkInsertSureDocsVerbiageOnGeneralTextAddendum.Checked = bInsert;

            // The seal controls and the overlay are hidden while the addenda are inserted and
            // shown when they are not. This makes ctlImageOverlay visible even though
            // InitializeComponent starts it hidden.
            lblSeal.Visible = viewerOriginal.Visible = cmbSealColor.Visible
                = picSeal.Visible = ctlImageOverlay.Visible
                = !bInsert;
		}

		private void chkInsertAddenda_CheckedChanged(object sender, System.EventArgs e)
		{
			InsertSureDocsAddendum( chkInsertAddenda.Checked );
		}

     
        private void listContacts_SelectionChanged(object sender, EventArgs e)
        {

        } // listContacts_SelectionChanged


        /// <summary>
        /// The local listContacts is the sender cast to a grid and hides the field of the same
        /// name. Only clicks in the contact column change the signer, using the selected row rather
        /// than e.RowIndex; clicks in the preview column do nothing.
        /// </summary>
        private void listContacts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView listContacts = (DataGridView)sender;

            switch (e.ColumnIndex)
            {
                case COLUMN_CONTACT:
                    if (listContacts.SelectedRows.Count == 0)
                        return;

                    _Signer = (String)listContacts.SelectedRows[0].Cells[COLUMN_CONTACT].Value;

                    // A blank name returns before the contact ID is read, but _Signer has already
                    // been overwritten.
                    if (String.IsNullOrEmpty(_Signer.Trim()))
                        return;

                    // A null ID cell converts to an empty string.
                    _ContactGUID = Convert.ToString(listContacts.SelectedRows[0].Cells[COLUMN_CONTACTGUID].Value).Trim();
                    break;

                case COLUMN_PREVIEW:
                    // Sign With disabled
                    break;
            }
        } // listContacts_CellContentClick

        /// <summary>
        /// Toggles the Report Options setting. Turning it on grows the form to at least 780 x 720
        /// (700 x 650 becomes 780 x 720, 900 x 650 becomes 900 x 720) and shows panel7; turning it
        /// off hides panel7 but does not shrink the form.
        /// </summary>
        private void cmdReportOptions_Click(object sender, EventArgs e)
        {
            m_oAppSettings.ShowReportOptions = !m_oAppSettings.ShowReportOptions;
            if (m_oAppSettings.ShowReportOptions)
            {
                Size = new Size(Math.Max(Size.Width, 780), Math.Max(Size.Height, 720));
                panel7.Visible = true; // report options
            }
            else
                panel7.Visible = false; // report options
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the controls and their event wiring. Docking runs from the last control added to
		/// the first, so in panelRight headerPanel1 docks at the very top with headerPanel2 below
		/// it, which is why FormClosing adds both header heights to the Y offset. On the form
		/// itself, panel8 takes the bottom strip first, then pnlFormsInReport the left side, and
		/// panelRight fills what remains.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pnlFormsInReport = new eldefen.Common.Controls.HeaderPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.shadowLine1 = new eldefen.Common.Controls.ShadowLine();
			this.viewerCombined = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
			this.picSignature = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.viewerOriginal = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
			this.picSeal = new System.Windows.Forms.PictureBox();
			this.headerPanel1 = new eldefen.Common.Controls.HeaderPanel();
			this.lblHeading = new System.Windows.Forms.Label();
			this.headerPanel2 = new eldefen.Common.Controls.HeaderPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.shadowLine2 = new eldefen.Common.Controls.ShadowLine();
			this.optSignAsSupervisor = new eldefen.Common.Controls.alaRadioButton();
			this.optSignAsAppraiser = new eldefen.Common.Controls.alaRadioButton();
			this.cmbSealColor = new eldefen.Appraisal.Contacts.ColorPickerComboBox();
			this.cmbSignatureColor = new eldefen.Appraisal.Contacts.ColorPickerComboBox();
			this.lblSeal = new System.Windows.Forms.Label();
			this.lblColor = new System.Windows.Forms.Label();
			this.optRemoveBothSigs = new eldefen.Common.Controls.alaRadioButton();
			this.headerPanel3 = new eldefen.Common.Controls.HeaderPanel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.chkInsertSureDocsVerbiageInMajorForm = new eldefen.Common.Controls.alaCheckBox();
			this.chkInsertSureDocsVerbiageOnGeneralTextAddendum = new eldefen.Common.Controls.alaCheckBox();
			this.chkInsertAddenda = new eldefen.Common.Controls.alaCheckBox();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.chkInsertDate = new eldefen.Common.Controls.alaCheckBox();
			this.ctlImageOverlay = new eldefen.Appraisal.Contacts.ImageOverlayCtl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkEscrowReport = new eldefen.Common.Controls.alaCheckBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.picCheckOff = new System.Windows.Forms.PictureBox();
			this.picCheckOn = new System.Windows.Forms.PictureBox();
			this.picNone = new System.Windows.Forms.PictureBox();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.listContacts = new System.Windows.Forms.DataGridView();
			this.panelSignInfo = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.picSysInfo = new System.Windows.Forms.PictureBox();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lblLinkSureDocs = new System.Windows.Forms.LinkLabel();
			this.shadowLine3 = new eldefen.Common.Controls.ShadowLine();
			this.panel8 = new System.Windows.Forms.Panel();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.btnOK = new eldefen.Common.Controls.GlassButton();
			this.panel9 = new System.Windows.Forms.Panel();
			this.btnMarkAll = new eldefen.Common.Controls.GlassButton();
			this.btnUnMarkAll = new eldefen.Common.Controls.GlassButton();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
			this.lblTotalPagesHead = new System.Windows.Forms.Label();
			this.lblTotalPagesTail = new System.Windows.Forms.Label();
			this.txtTotalPages = new System.Windows.Forms.MaskedTextBox();
			this.cmdReportOptions = new eldefen.Common.Controls.GlassButton();
			this.chkExportPropertiesToDb = new eldefen.Common.Controls.alaCheckBox();
			this.SuspendLayout();
			//
			// pnlFormsInReport
			//
			this.pnlFormsInReport.Controls.Add( this.panel9 );
			this.pnlFormsInReport.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlFormsInReport.Name = "pnlFormsInReport";
			this.pnlFormsInReport.Size = new System.Drawing.Size( 160, 600 );
			this.pnlFormsInReport.Text = "Forms in Report";
			//
			// panel9
			//
			this.panel9.Controls.Add( this.btnMarkAll );
			this.panel9.Controls.Add( this.btnUnMarkAll );
			this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size( 160, 36 );
			//
			// btnMarkAll
			//
			this.btnMarkAll.Location = new System.Drawing.Point( 4, 4 );
			this.btnMarkAll.Name = "btnMarkAll";
			this.btnMarkAll.Size = new System.Drawing.Size( 74, 28 );
			this.btnMarkAll.Text = "Mark All";
			this.btnMarkAll.Click += new System.EventHandler( this.btnMarkAll_Click );
			//
			// btnUnMarkAll
			//
			this.btnUnMarkAll.Location = new System.Drawing.Point( 82, 4 );
			this.btnUnMarkAll.Name = "btnUnMarkAll";
			this.btnUnMarkAll.Size = new System.Drawing.Size( 74, 28 );
			this.btnUnMarkAll.Text = "Unmark All";
			this.btnUnMarkAll.Click += new System.EventHandler( this.btnUnMarkAll_Click );
			//
			// headerPanel1
			//
			this.headerPanel1.Controls.Add( this.lblHeading );
			this.headerPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel1.Name = "headerPanel1";
			this.headerPanel1.Size = new System.Drawing.Size( 620, 36 );
			//
			// lblHeading
			//
			this.lblHeading.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Text = "Select the pages to sign, the signer and the signature options.";
			this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// dataGridViewTextBoxColumn1
			//
			this.dataGridViewTextBoxColumn1.HeaderText = "Contact";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			//
			// dataGridViewTextBoxColumn2
			//
			this.dataGridViewTextBoxColumn2.HeaderText = "ID";
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			//
			// dataGridViewTextBoxColumn3
			//
			this.dataGridViewTextBoxColumn3.HeaderText = "Contact";
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			//
			// dataGridViewTextBoxColumn4
			//
			this.dataGridViewTextBoxColumn4.HeaderText = "Signer";
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			//
			// Column1
			//
			this.Column1.HeaderText = "ID";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Visible = false;
			//
			// dataGridViewImageColumn1
			//
			this.dataGridViewImageColumn1.HeaderText = "";
			this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
			this.dataGridViewImageColumn1.ReadOnly = true;
			//
			// listContacts
			//
			this.listContacts.AllowUserToAddRows = false;
			this.listContacts.AllowUserToDeleteRows = false;
			this.listContacts.BackgroundColor = System.Drawing.SystemColors.Window;
			this.listContacts.ColumnHeadersVisible = false;
			this.listContacts.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
				this.dataGridViewTextBoxColumn4,
				this.Column1,
				this.dataGridViewImageColumn1 } );
			this.listContacts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listContacts.MultiSelect = false;
			this.listContacts.Name = "listContacts";
			this.listContacts.ReadOnly = true;
			this.listContacts.RowHeadersVisible = false;
			this.listContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.listContacts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.listContacts_CellContentClick );
			this.listContacts.SelectionChanged += new System.EventHandler( this.listContacts_SelectionChanged );
			//
			// panelSignInfo
			//
			this.panelSignInfo.Controls.Add( this.label3 );
			this.panelSignInfo.Controls.Add( this.picSysInfo );
			this.panelSignInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelSignInfo.Name = "panelSignInfo";
			this.panelSignInfo.Size = new System.Drawing.Size( 620, 28 );
			//
			// picSysInfo
			//
			this.picSysInfo.Location = new System.Drawing.Point( 4, 4 );
			this.picSysInfo.Name = "picSysInfo";
			this.picSysInfo.Size = new System.Drawing.Size( 20, 20 );
			this.picSysInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picSysInfo.TabStop = false;
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point( 28, 6 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size( 400, 16 );
			this.label3.Text = "Signature status of the selected signer";
			//
			// headerPanel2
			//
			this.headerPanel2.Controls.Add( this.listContacts );
			this.headerPanel2.Controls.Add( this.panelSignInfo );
			this.headerPanel2.Controls.Add( this.shadowLine1 );
			this.headerPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel2.Name = "headerPanel2";
			this.headerPanel2.Size = new System.Drawing.Size( 620, 150 );
			this.headerPanel2.Text = "Signer";
			//
			// shadowLine1
			//
			this.shadowLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.shadowLine1.Name = "shadowLine1";
			this.shadowLine1.Size = new System.Drawing.Size( 620, 2 );
			//
			// panel2
			//
			this.panel2.Controls.Add( this.viewerCombined );
			this.panel2.Controls.Add( this.viewerOriginal );
			this.panel2.Controls.Add( this.picSignature );
			this.panel2.Controls.Add( this.picSeal );
			this.panel2.Controls.Add( this.ctlImageOverlay );
			this.panel2.Controls.Add( this.lblColor );
			this.panel2.Controls.Add( this.cmbSignatureColor );
			this.panel2.Controls.Add( this.lblSeal );
			this.panel2.Controls.Add( this.cmbSealColor );
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			//
			// viewerCombined
			//
			this.viewerCombined.Location = new System.Drawing.Point( 8, 8 );
			this.viewerCombined.Name = "viewerCombined";
			this.viewerCombined.Size = new System.Drawing.Size( 340, 156 );
			//
			// viewerOriginal
			//
			this.viewerOriginal.Location = new System.Drawing.Point( 356, 8 );
			this.viewerOriginal.Name = "viewerOriginal";
			this.viewerOriginal.Size = new System.Drawing.Size( 250, 156 );
			//
			// picSignature
			//
			this.picSignature.Location = new System.Drawing.Point( 8, 8 );
			this.picSignature.Name = "picSignature";
			this.picSignature.Size = new System.Drawing.Size( 336, 152 );
			this.picSignature.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picSignature.TabStop = false;
			this.picSignature.Visible = false;
			//
			// picSeal
			//
			this.picSeal.Location = new System.Drawing.Point( 356, 8 );
			this.picSeal.Name = "picSeal";
			this.picSeal.Size = new System.Drawing.Size( 250, 152 );
			this.picSeal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picSeal.TabStop = false;
			this.picSeal.Visible = false;
			//
			// ctlImageOverlay
			//
			this.ctlImageOverlay.Location = new System.Drawing.Point( 8, 8 );
			this.ctlImageOverlay.Name = "ctlImageOverlay";
			this.ctlImageOverlay.Size = new System.Drawing.Size( 336, 152 );
			this.ctlImageOverlay.Visible = false;
			//
			// lblColor
			//
			this.lblColor.Location = new System.Drawing.Point( 8, 172 );
			this.lblColor.Name = "lblColor";
			this.lblColor.Size = new System.Drawing.Size( 100, 18 );
			this.lblColor.Text = "Signature color:";
			this.lblColor.Click += new System.EventHandler( this.lblColor_Click );
			//
			// cmbSignatureColor
			//
			this.cmbSignatureColor.Location = new System.Drawing.Point( 112, 170 );
			this.cmbSignatureColor.Name = "cmbSignatureColor";
			this.cmbSignatureColor.Size = new System.Drawing.Size( 140, 21 );
			//
			// lblSeal
			//
			this.lblSeal.Location = new System.Drawing.Point( 356, 172 );
			this.lblSeal.Name = "lblSeal";
			this.lblSeal.Size = new System.Drawing.Size( 80, 18 );
			this.lblSeal.Text = "Seal color:";
			//
			// cmbSealColor
			//
			this.cmbSealColor.Location = new System.Drawing.Point( 440, 170 );
			this.cmbSealColor.Name = "cmbSealColor";
			this.cmbSealColor.Size = new System.Drawing.Size( 140, 21 );
			//
			// panel3
			//
			this.panel3.Controls.Add( this.panel5 );
			this.panel3.Controls.Add( this.panel4 );
			this.panel3.Controls.Add( this.shadowLine2 );
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size( 620, 92 );
			//
			// shadowLine2
			//
			this.shadowLine2.Dock = System.Windows.Forms.DockStyle.Top;
			this.shadowLine2.Name = "shadowLine2";
			this.shadowLine2.Size = new System.Drawing.Size( 620, 2 );
			//
			// panel4
			//
			this.panel4.Controls.Add( this.optSignAsAppraiser );
			this.panel4.Controls.Add( this.optSignAsSupervisor );
			this.panel4.Controls.Add( this.optRemoveBothSigs );
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size( 240, 90 );
			//
			// optSignAsAppraiser
			//
			this.optSignAsAppraiser.Checked = true;
			this.optSignAsAppraiser.Location = new System.Drawing.Point( 8, 6 );
			this.optSignAsAppraiser.Name = "optSignAsAppraiser";
			this.optSignAsAppraiser.Size = new System.Drawing.Size( 220, 22 );
			this.optSignAsAppraiser.Text = "Sign as appraiser";
			//
			// optSignAsSupervisor
			//
			this.optSignAsSupervisor.Location = new System.Drawing.Point( 8, 32 );
			this.optSignAsSupervisor.Name = "optSignAsSupervisor";
			this.optSignAsSupervisor.Size = new System.Drawing.Size( 220, 22 );
			this.optSignAsSupervisor.Text = "Sign as supervisor";
			//
			// optRemoveBothSigs
			//
			this.optRemoveBothSigs.Location = new System.Drawing.Point( 8, 58 );
			this.optRemoveBothSigs.Name = "optRemoveBothSigs";
			this.optRemoveBothSigs.Size = new System.Drawing.Size( 220, 22 );
			this.optRemoveBothSigs.Text = "Remove both signatures";
			//
			// panel5
			//
			this.panel5.Controls.Add( this.label1 );
			this.panel5.Controls.Add( this.txtPassword );
			this.panel5.Controls.Add( this.label2 );
			this.panel5.Controls.Add( this.chkInsertDate );
			this.panel5.Controls.Add( this.dateTimePicker1 );
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Name = "panel5";
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point( 8, 8 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size( 70, 18 );
			this.label1.Text = "Password:";
			//
			// txtPassword
			//
			this.txtPassword.Location = new System.Drawing.Point( 82, 6 );
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size( 160, 20 );
			this.txtPassword.UseSystemPasswordChar = true;
			this.txtPassword.Leave += new System.EventHandler( this.txtPassword_Leave );
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point( 8, 38 );
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size( 70, 18 );
			this.label2.Text = "Date:";
			//
			// chkInsertDate
			//
			this.chkInsertDate.Location = new System.Drawing.Point( 82, 36 );
			this.chkInsertDate.Name = "chkInsertDate";
			this.chkInsertDate.Size = new System.Drawing.Size( 100, 22 );
			this.chkInsertDate.Text = "Insert date";
			this.chkInsertDate.CheckedChanged += new System.EventHandler( this.chkInsertDate_CheckedChanged );
			//
			// dateTimePicker1
			//
			this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker1.Location = new System.Drawing.Point( 186, 36 );
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.Size = new System.Drawing.Size( 110, 20 );
			this.dateTimePicker1.ValueChanged += new System.EventHandler( this.dateTimePicker1_ValueChanged );
			//
			// headerPanel3
			//
			this.headerPanel3.Controls.Add( this.panel6 );
			this.headerPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.headerPanel3.Name = "headerPanel3";
			this.headerPanel3.Size = new System.Drawing.Size( 620, 110 );
			this.headerPanel3.Text = "SureDocs";
			//
			// panel6
			//
			this.panel6.Controls.Add( this.chkInsertSureDocsVerbiageInMajorForm );
			this.panel6.Controls.Add( this.chkInsertSureDocsVerbiageOnGeneralTextAddendum );
			this.panel6.Controls.Add( this.chkInsertAddenda );
			this.panel6.Controls.Add( this.panel1 );
			this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel6.Name = "panel6";
			//
			// chkInsertSureDocsVerbiageInMajorForm
			//
			this.chkInsertSureDocsVerbiageInMajorForm.Location = new System.Drawing.Point( 8, 4 );
			this.chkInsertSureDocsVerbiageInMajorForm.Name = "chkInsertSureDocsVerbiageInMajorForm";
			this.chkInsertSureDocsVerbiageInMajorForm.Size = new System.Drawing.Size( 320, 22 );
			this.chkInsertSureDocsVerbiageInMajorForm.Text = "Insert SureDocs verbiage in the major form";
			this.chkInsertSureDocsVerbiageInMajorForm.CheckedChanged += new System.EventHandler( this.chkLockReportFromEdit_CheckedChanged );
			//
			// chkInsertSureDocsVerbiageOnGeneralTextAddendum
			//
			this.chkInsertSureDocsVerbiageOnGeneralTextAddendum.Location = new System.Drawing.Point( 8, 28 );
			this.chkInsertSureDocsVerbiageOnGeneralTextAddendum.Name = "chkInsertSureDocsVerbiageOnGeneralTextAddendum";
			this.chkInsertSureDocsVerbiageOnGeneralTextAddendum.Size = new System.Drawing.Size( 320, 22 );
			this.chkInsertSureDocsVerbiageOnGeneralTextAddendum.Text = "Insert SureDocs verbiage on a general text addendum";
			//
			// chkInsertAddenda
			//
			this.chkInsertAddenda.Location = new System.Drawing.Point( 8, 52 );
			this.chkInsertAddenda.Name = "chkInsertAddenda";
			this.chkInsertAddenda.Size = new System.Drawing.Size( 320, 22 );
			this.chkInsertAddenda.Text = "Insert SureDocs addenda";
			this.chkInsertAddenda.CheckedChanged += new System.EventHandler( this.chkInsertAddenda_CheckedChanged );
			//
			// panel1
			//
			this.panel1.Controls.Add( this.chkEscrowReport );
			this.panel1.Controls.Add( this.linkLabel1 );
			this.panel1.Controls.Add( this.lblLinkSureDocs );
			this.panel1.Controls.Add( this.picCheckOff );
			this.panel1.Controls.Add( this.picCheckOn );
			this.panel1.Controls.Add( this.picNone );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 260, 80 );
			//
			// picCheckOff
			//
			this.picCheckOff.Location = new System.Drawing.Point( 4, 6 );
			this.picCheckOff.Name = "picCheckOff";
			this.picCheckOff.Size = new System.Drawing.Size( 16, 16 );
			this.picCheckOff.TabStop = false;
			//
			// picCheckOn
			//
			this.picCheckOn.Location = new System.Drawing.Point( 4, 6 );
			this.picCheckOn.Name = "picCheckOn";
			this.picCheckOn.Size = new System.Drawing.Size( 16, 16 );
			this.picCheckOn.TabStop = false;
			//
			// picNone
			//
			this.picNone.Location = new System.Drawing.Point( 4, 6 );
			this.picNone.Name = "picNone";
			this.picNone.Size = new System.Drawing.Size( 16, 16 );
			this.picNone.TabStop = false;
			this.picNone.Visible = false;
			//
			// lblLinkSureDocs
			//
			this.lblLinkSureDocs.Location = new System.Drawing.Point( 24, 6 );
			this.lblLinkSureDocs.Name = "lblLinkSureDocs";
			this.lblLinkSureDocs.Size = new System.Drawing.Size( 220, 18 );
			this.lblLinkSureDocs.TabStop = true;
			this.lblLinkSureDocs.Text = "About SureDocs";
			this.lblLinkSureDocs.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.lblLinkSureDocs_LinkClicked );
			//
			// chkEscrowReport
			//
			this.chkEscrowReport.Location = new System.Drawing.Point( 4, 30 );
			this.chkEscrowReport.Name = "chkEscrowReport";
			this.chkEscrowReport.Size = new System.Drawing.Size( 130, 22 );
			this.chkEscrowReport.Text = "Escrow report";
			//
			// linkLabel1
			//
			this.linkLabel1.Location = new System.Drawing.Point( 138, 33 );
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size( 110, 18 );
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "What is escrow?";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkLabel1_LinkClicked );
			//
			// panel7
			//
			this.panel7.Controls.Add( this.lblTotalPagesHead );
			this.panel7.Controls.Add( this.txtTotalPages );
			this.panel7.Controls.Add( this.lblTotalPagesTail );
			this.panel7.Controls.Add( this.chkExportPropertiesToDb );
			this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size( 620, 34 );
			this.panel7.Visible = false;
			//
			// lblTotalPagesHead
			//
			this.lblTotalPagesHead.Location = new System.Drawing.Point( 8, 9 );
			this.lblTotalPagesHead.Name = "lblTotalPagesHead";
			this.lblTotalPagesHead.Size = new System.Drawing.Size( 80, 18 );
			this.lblTotalPagesHead.Text = "Total pages:";
			//
			// txtTotalPages
			//
			this.txtTotalPages.Location = new System.Drawing.Point( 92, 6 );
			this.txtTotalPages.Mask = "000";
			this.txtTotalPages.Name = "txtTotalPages";
			this.txtTotalPages.Size = new System.Drawing.Size( 40, 20 );
			//
			// lblTotalPagesTail
			//
			this.lblTotalPagesTail.Location = new System.Drawing.Point( 136, 9 );
			this.lblTotalPagesTail.Name = "lblTotalPagesTail";
			this.lblTotalPagesTail.Size = new System.Drawing.Size( 60, 18 );
			this.lblTotalPagesTail.Text = "pages";
			//
			// chkExportPropertiesToDb
			//
			this.chkExportPropertiesToDb.Location = new System.Drawing.Point( 220, 6 );
			this.chkExportPropertiesToDb.Name = "chkExportPropertiesToDb";
			this.chkExportPropertiesToDb.Size = new System.Drawing.Size( 240, 22 );
			this.chkExportPropertiesToDb.Text = "Export properties to database";
			//
			// panelRight
			//
			this.panelRight.Controls.Add( this.panel2 );
			this.panelRight.Controls.Add( this.panel3 );
			this.panelRight.Controls.Add( this.headerPanel3 );
			this.panelRight.Controls.Add( this.panel7 );
			this.panelRight.Controls.Add( this.headerPanel2 );
			this.panelRight.Controls.Add( this.headerPanel1 );
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.Name = "panelRight";
			//
			// panel8
			//
			this.panel8.Controls.Add( this.cmdReportOptions );
			this.panel8.Controls.Add( this.btnOK );
			this.panel8.Controls.Add( this.btnCancel );
			this.panel8.Controls.Add( this.shadowLine3 );
			this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size( 780, 44 );
			//
			// shadowLine3
			//
			this.shadowLine3.Dock = System.Windows.Forms.DockStyle.Top;
			this.shadowLine3.Name = "shadowLine3";
			this.shadowLine3.Size = new System.Drawing.Size( 780, 2 );
			//
			// cmdReportOptions
			//
			this.cmdReportOptions.Location = new System.Drawing.Point( 8, 10 );
			this.cmdReportOptions.Name = "cmdReportOptions";
			this.cmdReportOptions.Size = new System.Drawing.Size( 110, 28 );
			this.cmdReportOptions.Text = "Report Options";
			this.cmdReportOptions.Click += new System.EventHandler( this.cmdReportOptions_Click );
			//
			// btnOK
			//
			this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnOK.Location = new System.Drawing.Point( 570, 10 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 100, 28 );
			this.btnOK.Text = "Sign Report";
			this.btnOK.Click += new System.EventHandler( this.btnOK_Click );
			//
			// btnCancel
			//
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point( 676, 10 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 96, 28 );
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
			//
			// frmSign
			//
			this.ClientSize = new System.Drawing.Size( 780, 680 );
			this.Controls.Add( this.panelRight );
			this.Controls.Add( this.pnlFormsInReport );
			this.Controls.Add( this.panel8 );
			this.MinimizeBox = false;
			this.Name = "frmSign";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sign Report";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmSign_FormClosing );
			this.Load += new System.EventHandler( this.frmSign_Load );
			this.Resize += new System.EventHandler( this.frmSign_Resize );
			this.ResumeLayout( false );
		}
		#endregion
	}
}
