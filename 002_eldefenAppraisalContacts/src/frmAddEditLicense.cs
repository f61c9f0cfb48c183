/*
 * Edits one state licence or certification in a dialog. The constructor copies the CertLicense's
 * number, state, expiration, type, offsets, zoom and colours into the controls and loads the
 * stored signature, seal and ring images, and OK copies the control values back before closing
 * with DialogResult.OK. Signature and seal positions are kept as offsets from two fixed baseline
 * points, converted both ways by the Calculate methods and shown by moving the preview picture
 * boxes. Three setup modes switch which group of controls is enabled and which mode button is
 * highlighted. Holding a move or zoom button runs a timer that repeats the step held in
 * m_eRepeatAction until the mouse is released.
 */
namespace eldefen.Appraisal.Contacts
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	using eldefen.Common;
	using eldefen.Common.Controls;
	using eldefen.Common.Library;

	using Atalasoft.Imaging;
	using Atalasoft.Imaging.WinControls;
	using Atalasoft.Imaging.ImageProcessing;

	/// <summary>
	/// Summary description for frmAddEditLicense.
	/// </summary>
	public class frmAddEditLicense : EldefenForm
	{
		/// <summary>
		/// Top-left point where picSignature sits at zero offset; stored offsets are measured from
		/// it, so an offset of (10, -5) places the box at (526, 233).
		/// </summary>
		public static readonly System.Drawing.Point SignatureBaseline = new System.Drawing.Point(516, 238);
		/// <summary>
		/// Same origin for picSeal; the seal offset boxes and the seal Calculate methods measure
		/// from here.
		/// </summary>
		public static readonly System.Drawing.Point SealBaseline = new System.Drawing.Point(453, 464);
		const int SIGNATURE_FIELD_WIDTH = 336;
		const int SIGNATURE_FIELD_HEIGHT = 152;
        const String ADD_SIGNATURE = "Add Signature";
        const String DELETE_SIGNATURE = "Del. Signature";
        const String ADD_SEAL = "Add Seal";
        const String DELETE_SEAL = "Delete Seal";
        /// <summary>
        /// Timer interval in milliseconds between repeated steps while a move or zoom button is
        /// held; each MouseDown handler sets it again.
        /// </summary>
        const int REPEAT_SPEED = 10;

		/// <summary>
		/// Keys under which ctlImageOverlay stores each image; AddImageOverlay compares lower-cased
		/// keys against them, so they must stay lower case.
		/// </summary>
		public static readonly string SureDocsRingKey = "sdring";
		public static readonly string SignatureKey = "sig";
		public static readonly string SealKey = "seal";
		/// <summary>
		/// The licence being edited; OK writes the fields back, while the image buttons change it
		/// directly as soon as they are used.
		/// </summary>
		private CertLicense m_oLicense;
		private eldefen.Common.Library.ApplicationSettings m_oAppSettings;
		private eldefen.Common.Library.SettingsManager m_oSettingsManager;
		private SignatureSetupMode m_eSetupMode;

		private string m_strImageFile;
		private string m_strSealFile;

		/// <summary>
		/// Signature offset and zoom captured from the licence in the constructor and applied to
		/// nudHorz, nudVert and nudZoom in the Load handler.
		/// </summary>
		private int m_nSignatureImageX;
		private int m_nSignatureImageY;
		private decimal m_nSignatureImageZoom;

		private int m_nSealImageX;
		private int m_nSealImageY;
		private decimal m_nSealImageZoom;
		/// <summary>
		/// Step the repeat timer performs on each tick; None makes the tick do nothing.
		/// </summary>
		private RepeatAction m_eRepeatAction;

		private struct License
		{
			public string Number;
			public string Expriation;
			public string State;
			public CertLicense.eLicenseType LicenseType;
		}

		private enum RepeatAction
		{
			None = 0,
			MoveUp = 1,
			MoveDown = 2,
			MoveLeft = 3,
			MoveRight = 4,
			ZoomIn = 5,
			ZoomOut = 6
		}

		/// <summary>
		/// Selects which group of controls SetSignatureSetupMode enables and which mode button it
		/// highlights.
		/// </summary>
		private enum SignatureSetupMode
		{
			Signature,
			Seal,
			SureDocs
		}

        private frmAdvancedSignature m_frmAdvanced;
		/// <summary>
		/// When true, the image read for a preview is stored as the licence's SignatureFileBmp
		/// instead of being shown in the preview box; AutoCropImage clears it.
		/// </summary>
		private bool m_bAutoCrop;
		private License m_LicenseRollback;

		private System.ComponentModel.IContainer components = null;
		private HeaderPanel headerPanel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private GlassButton btnOK;
		private GlassButton btnCancel;
		private System.Windows.Forms.DateTimePicker dtpExpiration;
		private System.Windows.Forms.ComboBox cmbState;
		private System.Windows.Forms.TextBox txtLicense;
		private GlassButton btnDeleteSeal;
		private System.Windows.Forms.BindingSource certLicenseBindingSource;
		private System.Windows.Forms.OpenFileDialog dlgSelectImage;
		private RadioButtonPanel pnlLicensed;
		private ShadowLine shadowLine3;
		private ShadowLine shadowLine4;
		private System.Windows.Forms.PictureBox picSignature;
		private System.Windows.Forms.PictureBox picSeal;
		private System.Windows.Forms.RadioButton rbCertified;
		private System.Windows.Forms.RadioButton rbLicensed;
		private alaCheckBox cbxApplyWithoutPassword;
		private System.Windows.Forms.Panel panel1;
		private GlassButton btnAddSignature;
		private ImageOverlayCtl ctlImageOverlay;
		private Atalasoft.Imaging.WinControls.WorkspaceViewer viewerOriginal;
		private GlassButton cmdMoveDown;
		private GlassButton cmdMoveUp;
		private GlassButton cmdMoveLeft;
		private GlassButton cmdMoveRight;
		private System.Windows.Forms.NumericUpDown nudSealYOffset;
		private System.Windows.Forms.NumericUpDown nudSealXOffset;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private Atalasoft.Imaging.WinControls.WorkspaceViewer viewerMasterCropped;
		private Atalasoft.Imaging.WinControls.WorkspaceViewer viewerCommandWorker;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnSureDocsSetup;
		private System.Windows.Forms.Button btnSealSetup;
		private System.Windows.Forms.Button btnSigSetup;
		private System.Windows.Forms.Panel panelZoomColorControls;
		private ColorPickerComboBox cmbSealColor;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnZoomIn;
		private System.Windows.Forms.Button btnZoomOut;
		private ColorPickerComboBox cmbSignatureColor;
		private System.Windows.Forms.Label label12;
		private GlassButton btnDeleteSignature;
		private System.Windows.Forms.NumericUpDown nudSealVert;
		private System.Windows.Forms.NumericUpDown nudSealHorz;
		private System.Windows.Forms.NumericUpDown nudSealZoom;
		private GlassButton btnClearZoom;
		private System.Windows.Forms.Timer tmrRepeat;
		private System.Windows.Forms.GroupBox grpSignature;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.NumericUpDown nudVert;
		private System.Windows.Forms.NumericUpDown nudHorz;
		private System.Windows.Forms.NumericUpDown nudZoom;
		private System.Windows.Forms.NumericUpDown nudSignatureYOffset;
		private System.Windows.Forms.NumericUpDown nudSignatureXOffset;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private alaCheckBox chkShowSureDocs;
		private System.Windows.Forms.PictureBox picDebug;
		private System.Windows.Forms.PictureBox picDebugSeal;


		public frmAddEditLicense(CertLicense oLicense, eldefen.Common.Library.SettingsManager oSettingsManager, 
			bool bAutoCrop)
		{
			InitializeComponent();

			m_bAutoCrop = bAutoCrop;
			m_oLicense = oLicense;
			m_oSettingsManager = oSettingsManager;

			// The settings manager must hold an ApplicationSettings manager; the as cast gives
			// null otherwise, and the constructor dereferences the result below.
			m_oAppSettings = this.m_oSettingsManager.GetManager(typeof(eldefen.Common.Library.ApplicationSettings)) as eldefen.Common.Library.ApplicationSettings;

            m_nSignatureImageX = this.m_oLicense.SignatureOffSetX;
            m_nSignatureImageY = this.m_oLicense.SignatureOffSetY;
            m_nSignatureImageZoom = this.m_oLicense.SignatureOffSetZoom;

            m_nSealImageY = this.m_oLicense.SealOffSetY;
            m_nSealImageX = this.m_oLicense.SealOffSetX;
            m_nSealImageZoom = this.m_oLicense.SealOffSetZoom;

			
			//Signature tab
			this.label6.Text = this.m_oLicense.Description;
			txtLicense.Text = this.m_oLicense.Number;
			dtpExpiration.Value = this.m_oLicense.Expiration;

			cmbState.Text = this.m_oLicense.State;
			
			//Add the images if they exist
			AddImageOverlay(SignatureKey, this.m_oLicense.SignatureFile, this.m_oLicense.ThumbnailSize, this.picDebug);
			AddImageOverlay(SealKey, this.m_oLicense.SealFile, this.m_oLicense.ThumbnailSize, this.picDebugSeal);
			// The signature and seal pass a preview box and the ring does not, so only the ring
			// takes the path-only branch of AddImageOverlay.
			AddImageOverlay(SureDocsRingKey, this.m_oLicense.SureDocsRingFile, 0, null);

			// panel1 visibility follows the stored ShowSureDocs setting when the dialog opens;
			// chkShowSureDocs_CheckedChanged keeps the two in step afterwards.
			this.chkShowSureDocs.Checked = this.m_oAppSettings.ShowSureDocs;
			this.panel1.Visible = this.chkShowSureDocs.Checked;

			// Zero zoom factors are treated as unset and become 1.
			if (this.m_oLicense.HorzZoom == 0.0M)
				this.m_oLicense.HorzZoom = 1.0M;
			if (this.m_oLicense.VertZoom == 0.0M)
				this.m_oLicense.VertZoom = 1.0M;

			// In the picker's own (long date) format, which Mono's picker parses its text with.
			this.dtpExpiration.Text = this.m_oLicense.Expiration.ToLongDateString();
            // Dragging an overlay image reports its new location through this event; the handler
            // turns it into offset box values.
            this.ctlImageOverlay.ImageMoved += new ImageMovedEventHandler(ctlImageOverlay_ImageMoved);

            //thumnail signature
			this.m_oAppSettings.SignatureHorz = this.picSignature.Size.Width;
			// The preview box size and the stored offsets and zoom are copied into the shared
			// application settings, so these settings are overwritten each time the dialog opens.
			this.m_oAppSettings.SignatureVert = this.picSignature.Size.Height;
			this.m_oAppSettings.SignatureHShift = this.m_oLicense.SignatureOffSetX;
			this.m_oAppSettings.SignatureVShift = this.m_oLicense.SignatureOffSetY;
			this.m_oAppSettings.SignatureZoom = (float)this.m_oLicense.SignatureOffSetZoom;

			//Seal Tab
            //thumnail
			this.m_oAppSettings.SealHorz = this.picSeal.Size.Width;
			this.m_oAppSettings.SealVert = this.picSeal.Size.Height;
			this.m_oAppSettings.SealHShift = this.m_oLicense.SealOffSetX;
			this.m_oAppSettings.SealVShift = this.m_oLicense.SealOffSetY;
			this.m_oAppSettings.SealZoom = (float)this.m_oLicense.SealOffSetZoom;
			// Colours are stored on the licence as ARGB ints.
			this.cmbSealColor.BackColor = Color.FromArgb(this.m_oLicense.LicenseSealColor);
			
			//Signature Tab
			this.cmbSignatureColor.BackColor = Color.FromArgb( this.m_oLicense.SignatureColor );
			// The dialog opens in signature mode, with the signature controls enabled and the seal
			// ones disabled.
			SetSignatureSetupMode(SignatureSetupMode.Signature);

			if ( oLicense.LicenseType == CertLicense.eLicenseType.Licensed )
				this.rbLicensed.Checked = true;
			else
				this.rbCertified.Checked = true;

			// An empty or "Y" value means a password is required, so the apply-without-password
			// box stays clear; any other value checks it. OK writes back only "N" or "Y", so an
			// empty value becomes "Y" once saved.
			if ( oLicense.RequirePasswordToApply == String.Empty || oLicense.RequirePasswordToApply == "Y" )
				this.cbxApplyWithoutPassword.Checked = false;
			else
				this.cbxApplyWithoutPassword.Checked = true;

			// The button label follows whether a signature image is present, offering deletion or
			// adding; btnAddSignature_Click toggles on the same null test.
			this.picSignature.Image = this.ctlImageOverlay.GetImage(frmAddEditLicense.SignatureKey);
			if ( this.picSignature.Image != null )
			{
				btnAddSignature.Text = DELETE_SIGNATURE;
			}
			else
			{
				btnAddSignature.Text = ADD_SIGNATURE;
			}

			// Same rule for the seal button, based on whether the overlay returns a seal image.
			this.picSeal.Image = this.ctlImageOverlay.GetImage(frmAddEditLicense.SealKey);
			if ( this.picSeal.Image != null )
			{
				btnDeleteSeal.Text = DELETE_SEAL;
			}
			else
			{
				btnDeleteSeal.Text = ADD_SEAL;
			}
		}//frmAddEditLicense


        #region Auto-Crop Stuff

		/// <summary>
		/// Only clears m_bAutoCrop, so later AddImageOverlay calls show the image in the preview
		/// box instead of storing it as the licence bitmap.
		/// </summary>
		private void AutoCropImage(CertLicense oCertLic)
		{
            m_bAutoCrop = false;
		}
        #endregion

        #region Handle Signature and Seal Zoom and Offset Events and Validate Data

		/// <summary>
		/// Created on first use and then reused; the settings manager is handed over once, at
		/// creation.
		/// </summary>
		private frmAdvancedSignature AdvancedSettings
		{
			get
			{
				if(m_frmAdvanced == null)
				{
					m_frmAdvanced = new frmAdvancedSignature();
					m_frmAdvanced.SettingsManager = this.m_oSettingsManager;
				}
				return this.m_frmAdvanced;

			}
		}


		/// <summary>
		/// Colours stored as zero or negative ints are ignored here and leave the combo colour
		/// unchanged.
		/// </summary>
		private void SetSelectedColor(ColorPickerComboBox oCombo, int nColor)
		{
			if(nColor > 0)
			{
				oCombo.BackColor = Color.FromArgb(nColor);
			}
		}


		/// <summary>The common settings of the application, with the user's settings.</summary>
		public eldefen.Common.Library.CommonSettings CommonSettings
		{
			get { return this.m_oSettingsManager.Settings; }
		}

		public CertLicense CertLicense
		{
			get
			{
				return this.m_oLicense;
			}
		}

		/// <summary>
		/// Turns a dragged overlay location into offset values: the stored offset plus how far the
		/// location lies from the baseline. With a stored X offset of 10 and a new X of 526, the
		/// result is 10 + (526 - 516) = 20.
		/// </summary>
		private Point CalculateSignatureOffsetFromLocation( Point ptCurrentLocation )
		{
			int nX = this.m_oLicense.SignatureOffSetX + (ptCurrentLocation.X - frmAddEditLicense.SignatureBaseline.X);
			int nY = this.m_oLicense.SignatureOffSetY + (ptCurrentLocation.Y - frmAddEditLicense.SignatureBaseline.Y);
			return new Point(nX,nY);
		}

		/// <summary>
		/// Same conversion for the seal: a stored Y offset of 0 and a new Y of 474 give 0 + (474 -
		/// 464) = 10.
		/// </summary>
		private Point CalculateSealOffsetFromLocation( Point ptCurrentLocation )
		{
			int nX = this.m_oLicense.SealOffSetX + (ptCurrentLocation.X - frmAddEditLicense.SealBaseline.X);
			int nY = this.m_oLicense.SealOffSetY + (ptCurrentLocation.Y - frmAddEditLicense.SealBaseline.Y);
			return new Point(nX,nY);
		}

		private Point CalculateSignatureLocationFromOffset( Point ptOffset )
		{
            int nX = this.m_oLicense.SignatureOffSetX + (frmAddEditLicense.SignatureBaseline.X);
            int nY = this.m_oLicense.SignatureOffSetY + (frmAddEditLicense.SignatureBaseline.Y);
			return new Point(nX,nY);
		}

		private Point CalculateSealLocationFromOffset( Point ptOffset )
		{
            int nX = this.m_oLicense.SealOffSetX + (frmAddEditLicense.SealBaseline.X);
            int nY = this.m_oLicense.SealOffSetY + (frmAddEditLicense.SealBaseline.Y);
			return new Point(nX,nY);
		}

		/// <summary>
		/// Runs when focus leaves txtLicense and when btnOK_Click calls ValidateChildren. Empty
		/// text, "TBD" and any number while Certified is chosen pass unchecked; otherwise the text
		/// must begin with a letter followed by a digit, so "A1234" passes while "1234" and "AB12"
		/// fail. Cancelling keeps focus in the box and makes ValidateChildren return false.
		/// </summary>
		private void txtLicense_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!(txtLicense.Text.Equals("") || txtLicense.Text.Equals("TBD")) && !rbCertified.Checked)
			{
				Regex r = new Regex("^[A-Za-z][0-9]"); 
				if(!(r.IsMatch(txtLicense.Text)))
				{
					e.Cancel = true;
				}
			}
		}

		private void AddSignature()
		{
			string szPath;

			szPath = this.CommonSettings.UserSetting.ApplicationSettings.LicenseFilesPath;
			
			// The user's own licence-file folder is preferred; the application-wide folder is used
			// only when that one is empty.
			if ( szPath == string.Empty )
				szPath = this.m_oAppSettings.LicenseFilesPath;

			// The start folder is set only while the dialog has none, so afterwards it keeps its
			// first value even if the settings change.
			if(this.dlgSelectImage.InitialDirectory.Equals(""))
				this.dlgSelectImage.InitialDirectory = szPath;
			
			
			if(dlgSelectImage.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The loaded image becomes both the preview and the licence's new bitmap, and
					// the changed flag marks it for the licence; if the file cannot be read,
					// nothing on the licence is touched.
					this.picSignature.Image = Image.FromFile(dlgSelectImage.FileName);
					this.ctlImageOverlay.AddOverlayImage(frmAddEditLicense.SignatureKey, this.picSignature.Image);
					this.m_oLicense.SignatureFileChanged = true;
					this.m_oLicense.SignatureFileBmp = (Bitmap)this.picSignature.Image;

					this.m_oLicense.SignatureFile = dlgSelectImage.FileName;
					
					btnAddSignature.Text = DELETE_SIGNATURE;
				}
				catch (Exception ex )
				{
                    MessageBox.Show("The image may be too large, or the file " + dlgSelectImage.FileName + " could not be loaded into the certificate. Internal error: " + ex.Message, "Error");
				}
			}
		}

		/// <summary>
		/// Unlike AddSignature, the start folder here has no fallback to the application settings
		/// path.
		/// </summary>
		private void AddSeal()
		{
			if(this.dlgSelectImage.InitialDirectory.Equals(""))
				this.dlgSelectImage.InitialDirectory = this.CommonSettings.UserSetting.ApplicationSettings.LicenseFilesPath;
			
			if(dlgSelectImage.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.picSeal.Image = Image.FromFile(dlgSelectImage.FileName);
					this.m_oLicense.SealFileChanged = true;
					this.m_oLicense.SealFileBmp = (Bitmap)this.picSeal.Image;
					this.ctlImageOverlay.AddOverlayImage(frmAddEditLicense.SealKey, this.picSeal.Image);
					btnDeleteSeal.Text = DELETE_SEAL;

					this.m_oLicense.SealFile = dlgSelectImage.FileName;
				}
				catch (Exception ex )
				{
					MessageBox.Show("The image may be too large, or the file " + dlgSelectImage.FileName + " could not be loaded into the certificate.Internal Error "+ex.Message, "Error");
				}
			}

		}

		private void DeleteSignature()
		{
			DeleteSignature(true);
		}

		/// <summary>
		/// With bVerbose the user is asked first, and No leaves everything as it was. Deletion
		/// reaches the licence as a changed flag with a null bitmap.
		/// </summary>
		private void DeleteSignature(bool bVerbose)
		{
			if(bVerbose)
			{
				if(MessageBox.Show("Are you sure you want to delte the signature?", "Delete Signature", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
			}
			this.picSignature.Image = null;
			this.ctlImageOverlay.Remove(frmAddEditLicense.SignatureKey);
			this.ResampleImage();

			this.m_oLicense.SignatureFileChanged = true;
			this.m_oLicense.SignatureFileBmp = null;
			btnAddSignature.Text = ADD_SIGNATURE;
		}

		private void DeleteSeal()
		{
			DeleteSeal(true);
		}

		private void DeleteSeal(bool bVerbose)
		{
			if(bVerbose)
			{
				if(MessageBox.Show("Are you sure you want to delte the seal?", "Delete Seal", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;
			}

            this.picSeal.Image = null; 
			this.ctlImageOverlay.Remove(frmAddEditLicense.SealKey);
			this.m_oLicense.SealFileChanged = true;
			this.m_oLicense.SealFileBmp = null;
			this.m_oLicense.SealFile = this.picSeal.Image + "~";
            btnDeleteSeal.Text = ADD_SEAL;
		}

		/// <summary>
		/// Toggles between adding and deleting by whether a seal preview exists, then resets the
		/// seal boxes to 0, 0 and zoom 1 whatever the outcome, even when the file dialog or the
		/// confirmation was cancelled.
		/// </summary>
		private void btnAddSeal_Click(object sender, System.EventArgs e)
		{
			if(this.picSeal.Image == null)
				AddSeal();
			else
				DeleteSeal();

			this.m_oLicense.SealOffSetX = 0;
			this.m_oLicense.SealOffSetY = 0;
			this.nudSealHorz.Value = 0;
			this.nudSealVert.Value = 0;
			this.nudSealZoom.Value = 1;
		}

		/// <summary>
		/// Same toggle for the signature, which resets the signature offsets and zoom in the same
		/// way.
		/// </summary>
		private void btnAddSignature_Click(object sender, System.EventArgs e)
		{
			if(this.picSignature.Image == null)
				AddSignature();
			else
				DeleteSignature();

			this.m_oLicense.SignatureOffSetX = 0;
			this.m_oLicense.SignatureOffSetY = 0;
			this.nudHorz.Value = 0;
			this.nudVert.Value = 0;
			this.nudZoom.Value = 1;
		}

		private void btnDeleteSignature_Click(object sender, System.EventArgs e)
		{
			DeleteSignature();
		}


		/// <summary>
		/// Places the seal preview at the baseline plus the seal Horz and Vert box values; Horz 5
		/// and Vert -4 move it to (458, 460).
		/// </summary>
		public void nudSealOffset_ValueChanged(object sender, System.EventArgs e)
		{
			this.picSeal.Location = new Point(
				frmAddEditLicense.SealBaseline.X + (int)this.nudSealHorz.Value, 
				frmAddEditLicense.SealBaseline.Y + (int)this.nudSealVert.Value);
		}

		/// <summary>
		/// Fired by the signature X and Y offset boxes; the location it sets is the baseline plus
		/// nudHorz and nudVert, so 10 and -5 give (526, 233).
		/// </summary>
		public void nudSignatureOffset_ValueChanged(object sender, System.EventArgs e)
		{
			this.picSignature.Location = new Point(
				frmAddEditLicense.SignatureBaseline.X + (int)this.nudHorz.Value, 
				frmAddEditLicense.SignatureBaseline.Y + (int)this.nudVert.Value);
		}

		/// <summary>
		/// Any key other than the signature key is treated as the seal, so a moved ring image also
		/// updates the seal boxes.
		/// </summary>
		private void ctlImageOverlay_ImageMoved(object sender, ImageMovedEventArgs e)
		{
			if (e.ImageKey == SignatureKey)
			{
				Point ptOffset = CalculateSignatureOffsetFromLocation(e.NewLocation);
				this.nudHorz.Value = ptOffset.X;
				this.nudVert.Value = ptOffset.Y;
			}
			else
			{
				Point ptOffset = CalculateSealOffsetFromLocation(e.NewLocation);
				this.nudSealHorz.Value = ptOffset.X;
				this.nudSealVert.Value = ptOffset.Y;
			}
		}


		/// <summary>
		/// With neither Alt nor Control held, the arrow keys nudge the signature offset by one: Up
		/// and Down change nudVert, Left and Right change nudHorz. Shift plus an arrow does not
		/// match any case and falls through. Returning false reports the key as not handled by
		/// dialog processing, so it still goes on to the focused control.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if ( ( keyData & (Keys.Alt | Keys.Control) ) == 0 )
			{
				switch(keyData)
				{
					case Keys.Down:
						this.nudVert.Value++;
						return false;
					case Keys.Up:
						this.nudVert.Value--;
						return false;
					case Keys.Left:
						this.nudHorz.Value--;
						return false;
					case Keys.Right:
						this.nudHorz.Value++;
						return false;
					default:
						break;
				}
			}

			return base.ProcessDialogKey(keyData);
		}

        #endregion

        #region Okay and Cancel Properties
		/// <summary>
		/// Closes without copying the fields back; image adds and deletions and the offset resets
		/// from the image buttons have already been applied to the licence.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

        public override bool ValidateChildren()
        {
            return base.ValidateChildren();
        }

		/// <summary>
		/// ValidateChildren raises Validating on the controls, including txtLicense_Validating; a
		/// failed check stops here with the dialog still open. Only after that are the controls
		/// copied into the licence, with offsets truncated to int and zooms kept as decimals.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (!this.ValidateChildren())
			{
                MessageBox.Show("The license number you have provided is not autherized or invalid. Please enter a valid license number.", "Invalid License Number");
				return;
			}

			//***
			//This is really important.  Passing values through properties is
			//a really bad way of accessing a license.  These types of values should
			//be passed through a license constructor.
			//***
			this.m_oLicense.Description = this.label6.Text;			
			this.m_oLicense.Number = txtLicense.Text;
			this.m_oLicense.Expiration = dtpExpiration.Value;
			this.m_oLicense.State = cmbState.Text;
			this.m_oLicense.HorzZoom = this.m_oLicense.VertZoom == 0.0M ? 1.0M : this.m_oLicense.VertZoom;
			// A checked apply-without-password box saves "N" and an unchecked one "Y"; the
			// constructor reads these values back.
			this.m_oLicense.RequirePasswordToApply = this.cbxApplyWithoutPassword.Checked ? "N" : "Y";

			this.m_oLicense.SignatureOffSetX = (int)nudHorz.Value;
			this.m_oLicense.SignatureOffSetY = (int)nudVert.Value;
			this.m_oLicense.SignatureOffSetZoom = nudZoom.Value;

			this.m_oLicense.SealOffSetX = (int)nudSealHorz.Value;
			this.m_oLicense.SealOffSetY = (int)nudSealVert.Value;
			this.m_oLicense.SealOffSetZoom = nudSealZoom.Value;

            // The ring image and its path are taken from whatever the overlay holds under the ring
            // key.
            this.m_oLicense.SureDocsRingImage = this.ctlImageOverlay.GetImage(frmAddEditLicense.SureDocsRingKey);
            this.m_oLicense.SureDocsRingFile = this.ctlImageOverlay.GetFilePath(frmAddEditLicense.SureDocsRingKey);

			if ( this.rbLicensed.Checked )
				this.m_oLicense.LicenseType = CertLicense.eLicenseType.Licensed;
			else
				this.m_oLicense.LicenseType = CertLicense.eLicenseType.Certified;

			this.cmbSignatureColor.AllowSelectColor = false;
			this.cmbSealColor.AllowSelectColor = false;

			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// An empty strKey means the signature; any other key means a keyed overlay image whose
		/// preview is the seal box. Returns early when that image is absent or when the colour's
		/// R+G+B is above 375 or below 100: white (765) and black (0) are refused, while pure red
		/// (255) and navy (128) are accepted. The recoloured image treats its pixel at (1,1) as
		/// background, makes that colour transparent, and is shrunk to 144 by 72, the preview
		/// boxes' size.
		/// </summary>
		private void UpdateSignatureColor(Color clr, string strKey)
		{
			Image oProcessedImage;
			Color oClrTransparent;

			int nR, nG, nB;

			if (strKey.Length > 0)
			{
				if (!this.ctlImageOverlay.ContainsKey(strKey))
				{
					return;
				}
			}
			else
			{
				if (!this.ctlImageOverlay.HasImageOverlay)
				{
					return;
				}
			}

			nR = clr.R;
			nG = clr.G;
			nB = clr.B;

			if (nR + nG + nB > 375 || (nR + nG + nB < 100 ))
				return;

			if (strKey.Length > 0)
			{
				oProcessedImage = this.ctlImageOverlay.GetImage(strKey, clr);
			}
			else
			{
				oProcessedImage = this.ctlImageOverlay.GetImage(clr);
			}

			if (oProcessedImage == null)
				return;

			Bitmap oImg = new Bitmap(oProcessedImage);
			oClrTransparent = oImg.GetPixel(1,1);
			oImg.MakeTransparent(oClrTransparent);

			if (strKey.Length == 0)
			{
				this.picSignature.Image = oImg.GetThumbnailImage(144, 72, null, IntPtr.Zero);
			}
			else
			{
				this.picSeal.Image = oImg.GetThumbnailImage(144, 72, null, IntPtr.Zero);
			}
		}//UpdateSignatureColor

        #endregion

        #region Color and Loading Change Events
        /// <summary>
        /// UpdateSignatureColor sets a thumbnail first; the next line then replaces it with the
        /// overlay's full image in the chosen colour under the signature key.
        /// </summary>
        private void cmbSignatureColor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			this.UpdateSignatureColor(this.cmbSignatureColor.SelectedColor, string.Empty);
			this.picSignature.Image = this.ctlImageOverlay.GetImage(SignatureKey, this.cmbSignatureColor.SelectedColor);
		}

		/// <summary>
		/// Same two-step update for the seal preview.
		/// </summary>
		private void cmbSealColor_SelectedColorChanged(object sender, ColorEventArgs e)
		{
			this.UpdateSignatureColor(this.cmbSealColor.SelectedColor, SealKey);
			this.picSeal.Image = this.ctlImageOverlay.GetImage(SealKey, this.cmbSealColor.SelectedColor);
		}

		
		/// <summary>
		/// Runs after the constructor, so the offsets captured there reach the boxes only now.
		/// NumericUpDown rejects values outside its range with an exception (offsets -1000 to 1000,
		/// zoom 0 to 100). The seal values are loaded only while the licence has a ring image.
		/// </summary>
		private void frmAddEditLicense_Load(object sender, System.EventArgs e)
		{
			this.nudVert.Value = m_nSignatureImageY;
			this.nudHorz.Value = m_nSignatureImageX;
			this.nudZoom.Value = m_nSignatureImageZoom;

			if ( this.m_oLicense.SureDocsRingImage != null  && !this.m_oLicense.SureDocsRingImage.Equals(""))
			{
 				this.nudSealHorz.Value = this.m_oLicense.SealOffSetX;
				this.nudSealVert.Value = this.m_oLicense.SealOffSetY;
				this.nudSealZoom.Value = this.m_oLicense.SealOffSetZoom;
			}

			//default signature color
			if (this.CertLicense.SignatureColor != 0)
			{
				SetSelectedColor(this.cmbSignatureColor, this.CertLicense.SignatureColor);
			}

			//default seal color
			if (this.CertLicense.LicenseSealColor != 0)
			{
				SetSelectedColor(this.cmbSealColor, this.CertLicense.LicenseSealColor);
			}


			if (this.m_oLicense.SettingsChanged)
				return;
		}
        #endregion

		private void frmAddEditLicense_Activated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Enables or disables the signature controls as one group; every caller pairs it with the
		/// opposite setting for the seal group.
		/// </summary>
		private void EnableSignatureControls(bool bEnabled)
		{
			this.btnAddSignature.Enabled = bEnabled;
            this.picSignature.Enabled = bEnabled;
			this.nudHorz.Enabled = bEnabled;
			this.nudVert.Enabled = bEnabled;
			this.nudZoom.Enabled = bEnabled;
			this.picSignature.Enabled = bEnabled;
		}
		private void EnableSealControls(bool bEnabled)
		{
			this.btnDeleteSeal.Enabled = bEnabled;
            this.picSeal.Enabled = bEnabled;
			this.nudSealHorz.Enabled = bEnabled;
			this.nudSealVert.Enabled = bEnabled;
			this.nudSealZoom.Enabled = bEnabled;
			this.picSeal.Enabled = bEnabled;
		}

		public void nudHorz_ValueChanged(object sender, System.EventArgs e)
		{
		}//nudHorz_ValueChanged
    
		public void nudVert_ValueChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Each zoom change clears the repeat action, so the timer's next tick does nothing and a
		/// held zoom button changes the zoom only once.
		/// </summary>
		public void nudZoom_ValueChanged(object sender, System.EventArgs e)
		{
			m_eRepeatAction = RepeatAction.None;
			return;
		}//nudZoom_ValueChanged
    

        #region Image Overlays

		/// <summary>
		/// With a preview box given, the file is read immediately and any read error is passed on
		/// to the caller; a licence without that image (no file named) adds nothing. Without a box,
		/// the overlay is built from the path and any failure is silently ignored.
		/// </summary>
		private void AddImageOverlay(string strKey, string strFilePath, int nSizeFactor, PictureBox picDebug)
		{
			ImageOverlay oOverlay = null;

			if (picDebug != null)
			{
				if (string.IsNullOrEmpty(strFilePath))
					return;
				// ResampleImage works from the file last chosen in dlgSelectImage, not from
				// strFilePath.
				this.ResampleImage();
				// The file is read here and handed to the second overload, which only updates the
				// preview box or the licence bitmap; this branch adds nothing to the overlay
				// control.
				AddImageOverlay(strKey, strFilePath, nSizeFactor, picDebug, (Bitmap)Bitmap.FromFile(strFilePath));
			}
			else
			{
				try
				{
					oOverlay = new ImageOverlay(strFilePath,picDebug);
					// Only the signature and seal keys get a starting location; other keys, such
					// as the ring, keep whatever location ImageOverlay gives them.
					if (strKey.ToLower() == frmAddEditLicense.SignatureKey)
					{
						oOverlay.Location = frmAddEditLicense.SignatureBaseline;
					}
					if (strKey.ToLower() == frmAddEditLicense.SealKey)
					{
						oOverlay.Location = frmAddEditLicense.SealBaseline;
					}
					this.ctlImageOverlay.AddImage(strKey,oOverlay);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// With a preview box and auto-crop on, the bitmap is stored as the licence's signature
		/// bitmap whatever the key; with auto-crop off, only a signature is copied into the box at
		/// its own size. Without a box or bitmap, an overlay is built from the path and placed at
		/// the key's baseline.
		/// </summary>
		private void AddImageOverlay(string strKey, string strFilePath, int nSizeFactor, PictureBox picDebug, Bitmap croppedImage)
		{
			ImageOverlay oOverlay = null;

			if (picDebug != null)
			{
				if(m_bAutoCrop)
				{
					this.m_oLicense.SignatureFileBmp = croppedImage;
				}
				else if(strKey.ToLower() == frmAddEditLicense.SignatureKey)
				{
					Size oSize = new Size(croppedImage.Width,croppedImage.Height);
                    
                    picDebug.Image = new Bitmap(croppedImage, oSize.Width, oSize.Height);
				}
			}
			else if (croppedImage == null)
			{
				oOverlay = new ImageOverlay(strFilePath, picDebug);
				if (strKey.ToLower() == frmAddEditLicense.SignatureKey)
				{
					oOverlay.Location = frmAddEditLicense.SignatureBaseline;
				}
				if (strKey.ToLower() == frmAddEditLicense.SealKey)
				{
					oOverlay.Location = frmAddEditLicense.SealBaseline;
				}
				this.ctlImageOverlay.AddImage(strKey,oOverlay);
			}
			else
			{
				if(strKey.ToLower() == frmAddEditLicense.SignatureKey)
					oOverlay.Location = frmAddEditLicense.SignatureBaseline;
				if(strKey.ToLower() == frmAddEditLicense.SealKey)
					oOverlay.Location = frmAddEditLicense.SealBaseline;

				this.ctlImageOverlay.AddImage(strKey,oOverlay);
			}
		}

        #endregion

        #region Image Resampling

		/// <summary>
		/// Reloads the file last chosen in dlgSelectImage and returns at once when none was chosen.
		/// The 600 by 300 thumbnail becomes the signature preview, is written as thumb.png into the
		/// user's licence-file folder and is read back into the hidden viewerMasterCropped; a
		/// failing read or write propagates to the caller.
		/// </summary>
		private void ResampleImage()
		{
			if ( this.dlgSelectImage.InitialDirectory.Equals(""))
                this.dlgSelectImage.InitialDirectory = this.m_oAppSettings.LicenseFilesPath;
  
            Image img;
            if (dlgSelectImage.FileName.Equals(""))
                img = null;
            else
                img = Image.FromFile(dlgSelectImage.FileName);

            if (img == null)
                return;

            Bitmap bmp = new Bitmap(img);
            Size NewSize = new Size(600,300);

            this.picSignature.Image = bmp.GetThumbnailImage(NewSize.Width,NewSize.Height,null,new IntPtr());

            picSignature.Image.Save
            (this.CommonSettings.UserSetting.ApplicationSettings.LicenseFilesPath+"thumb.png",System.Drawing.Imaging.ImageFormat.Png);
            
            this.viewerMasterCropped.Image = Atalasoft.Imaging.AtalaImage.FromFile(this.CommonSettings.UserSetting.ApplicationSettings.LicenseFilesPath+"thumb.png");

            this.picSignature.SizeMode = PictureBoxSizeMode.StretchImage;
		}//ResampleImage()

        #endregion

        #region SignatureSetupMode

		/// <summary>
		/// Each mode enables its own group and highlights its button: the chosen mode button
		/// becomes green with white text and a bold font, and the others gray. Seal mode also picks
		/// one of two preview panel backgrounds by whether a seal image exists, loading it from the
		/// images folder under the application's start folder.
		/// </summary>
		private void SetSignatureSetupMode(SignatureSetupMode eSetupMode)
		{
			switch(eSetupMode)
			{
				case frmAddEditLicense.SignatureSetupMode.Signature:
					nudSignatureYOffset.Tag = "true";
					nudSignatureXOffset.Tag = "true";
					nudZoom.Tag = "true";
					btnZoomIn.Tag = "true";
					btnZoomOut.Tag = "true";
					btnDeleteSeal.Tag = "true";
					cmbSignatureColor.Tag = "true";
					btnAddSignature.Tag = "true";
               
					nudSealYOffset.Tag = "false";
					nudSealXOffset.Tag = "false";
					nudSealZoom.Tag = "false";
					panelZoomColorControls.Tag = "false";
					btnZoomIn.Tag = "false";
					btnZoomOut.Tag = "false";
					cmbSealColor.Tag = "false";
					btnDeleteSeal.Tag = "false";
               
					btnClearZoom.Visible = true;
					btnSigSetup.Font = new Font(btnSigSetup.Font, FontStyle.Bold);
					btnSealSetup.Font = new Font(btnSealSetup.Font.FontFamily, 9, FontStyle.Regular);
            
					btnSigSetup.BackColor = Color.FromArgb(34,181,34);
					btnSealSetup.BackColor = Color.FromArgb(214,214,214);
					btnSureDocsSetup.BackColor = Color.FromArgb(214,214,214);
					btnSigSetup.ForeColor = Color.FromArgb(254,254,254);
					btnSealSetup.ForeColor = Color.FromArgb(0,0,0);
					btnSureDocsSetup.ForeColor = Color.FromArgb(0,0,0);
					cmbSignatureColor.Enabled = true;					

					EnableSignatureControls(true);
					EnableSealControls(false);
					break;

				case frmAddEditLicense.SignatureSetupMode.Seal:
					nudSignatureYOffset.Tag = "false";
					nudSignatureXOffset.Tag = "false";
					nudZoom.Tag = "false";
					panelZoomColorControls.Tag = "false";
					btnZoomIn.Tag = "false";
					btnZoomOut.Tag = "false";
					cmbSignatureColor.Tag = "false";
					btnAddSignature.Tag = "false";
               
					nudSealYOffset.Tag = "true";
					nudSealXOffset.Tag = "true";
					nudSealZoom.Tag = "false";
					panelZoomColorControls.Tag = "true";
					btnZoomIn.Tag = "true";
					btnZoomOut.Tag = "true";
					cmbSealColor.Tag = "true";
					btnDeleteSeal.Tag = "true";

					btnClearZoom.Visible = false;

					if(this.picSeal.Image != null)
						this.panel2.BackgroundImage = Image.FromFile( Application.StartupPath + @"\images\signaturebox.gif");
					else
						this.panel2.BackgroundImage = Image.FromFile( Application.StartupPath + @"\images\sealbox.gif");
					
					
					btnSealSetup.Font = new Font(btnSealSetup.Font, FontStyle.Bold);
					btnSigSetup.Font = new Font(btnSigSetup.Font.FontFamily, 9, FontStyle.Regular);

					btnSigSetup.BackColor = Color.FromArgb(221,221,221);
					btnSealSetup.BackColor = Color.FromArgb(34,181,34);
					btnSureDocsSetup.BackColor = Color.FromArgb(221,221,221);
					btnSigSetup.ForeColor = Color.FromArgb(102,102,102);
					btnSealSetup.ForeColor = Color.FromArgb(254,254,254);
					btnSureDocsSetup.ForeColor = Color.FromArgb(102,102,102);
					cmbSealColor.Enabled = true;

					EnableSignatureControls(false);
					EnableSealControls(true);
					break;

				case frmAddEditLicense.SignatureSetupMode.SureDocs:
					nudSignatureYOffset.Tag = "false";
					nudSignatureXOffset.Tag = "false";
					nudZoom.Tag = "false";
					panelZoomColorControls.Tag = "false";
					btnZoomIn.Tag = "false";
					btnZoomOut.Tag = "false";
					cmbSignatureColor.Tag = "false";
					btnAddSignature.Tag = "false";
               
					nudSealYOffset.Tag = "false";
					nudSealXOffset.Tag = "false";
					nudSealZoom.Tag = "false";
					panelZoomColorControls.Tag = "false";
					btnZoomIn.Tag = "false";
					btnZoomOut.Tag = "false";
					cmbSealColor.Tag = "false";
					btnDeleteSeal.Tag = "false";

					btnClearZoom.Visible = false;
					btnSigSetup.Font = new Font(btnSigSetup.Font.FontFamily, 9, FontStyle.Regular);
					btnSealSetup.Font = new Font(btnSealSetup.Font.FontFamily, 9, FontStyle.Regular);
					btnSureDocsSetup.Font = new Font(btnSureDocsSetup.Font, FontStyle.Bold);

					btnSigSetup.BackColor = Color.FromArgb(221,221,221);
					btnSealSetup.BackColor = Color.FromArgb(221,221,221);
					btnSureDocsSetup.BackColor = Color.FromArgb(34,181,34);
					btnSigSetup.ForeColor = Color.FromArgb(102,102,102);
					btnSealSetup.ForeColor = Color.FromArgb(102,102,102);
					btnSureDocsSetup.ForeColor = Color.FromArgb(254,254,254);
					cmbSealColor.Enabled = true;
				
					EnableSignatureControls(false);
					EnableSealControls(true);

					// The ring image is taken from the overlay only when the licence has none yet.
					if (this.m_oLicense.SureDocsRingImage == null )
					{
                        this.m_oLicense.SureDocsRingImage = this.ctlImageOverlay.GetImage(frmAddEditLicense.SureDocsRingKey);
					}

					// Setting Checked to its current value raises no CheckedChanged, so when the
					// box is already checked the handler is called directly to make sure panel1 is
					// shown.
					if(this.chkShowSureDocs.Checked == false)
					{
						this.chkShowSureDocs.Checked = true;
					}
					else
					{
						chkShowSureDocs_CheckedChanged(null,null);
					}

					break;
    		}
		}

		private void btnSigSetup_Click(object sender, System.EventArgs e)
		{
            // Reapplies the licence's stored signature colour to the picker before switching
            // modes.
            this.cmbSignatureColor.BackColor = Color.FromArgb(this.CertLicense.SignatureColor); 

			SetSignatureSetupMode(frmAddEditLicense.SignatureSetupMode.Signature);
		}

		private void btnSealSetup_Click(object sender, System.EventArgs e)
		{
            this.cmbSealColor.BackColor = Color.FromArgb(this.CertLicense.LicenseSealColor);
			SetSignatureSetupMode(frmAddEditLicense.SignatureSetupMode.Seal);
		}

		private void btnSureDocsSetup_Click(object sender, System.EventArgs e)
		{
			SetSignatureSetupMode(frmAddEditLicense.SignatureSetupMode.SureDocs);
		}

        #endregion

		/// <summary>
		/// Resets only the signature offsets; the zoom and the seal offsets keep their values.
		/// </summary>
		private void btnClearZoom_Click(object sender, System.EventArgs e)
		{
			nudHorz.Value = 0;
			nudVert.Value = 0;
		}

		/// <summary>
		/// Performs the held step once per tick; with None, set after mouse up or a zoom change,
		/// the tick does nothing even while the timer runs.
		/// </summary>
		private void tmrRepeat_Tick(object sender, System.EventArgs e)
		{
			switch(m_eRepeatAction)
			{
				case RepeatAction.MoveUp:
					MoveUp();
					break;
				case RepeatAction.MoveDown:
					MoveDown();
					break;
				case RepeatAction.MoveLeft:
					MoveLeft();
					break;
				case RepeatAction.MoveRight:
					MoveRight();
					break;
				case RepeatAction.ZoomIn:
					ZoomIn();
					break;
				case RepeatAction.ZoomOut:
					ZoomOut();
					break;
				default:
					break;
			}
		}

        #region Zoom, Offset Movement with Arrow Keys

		/// <summary>
		/// Up lowers nudVert because form coordinates grow downward.
		/// </summary>
		private void MoveUp()
		{
			nudVert.Value--;
		}

		private void MoveDown()
		{
			nudVert.Value++;
		}

		private void MoveLeft()
		{
			nudHorz.Value--;
		}

		private void MoveRight()
		{
			nudHorz.Value++;
		}

		private void ZoomIn()
		{
			nudZoom.Value--;
		}

		private void ZoomOut()
		{
			nudZoom.Value++;
		}

		/// <summary>
		/// Shared MouseUp handler for all six move and zoom buttons: it stops the timer and clears
		/// the step.
		/// </summary>
		private void cmdMoveUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Enabled = false;
			m_eRepeatAction = RepeatAction.None;
		}

		/// <summary>
		/// Takes one step at once, so a quick click still moves one unit before the first tick,
		/// then lets the timer repeat the step until MouseUp.
		/// </summary>
		private void cmdMoveUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Interval = REPEAT_SPEED;
			m_eRepeatAction = RepeatAction.MoveUp;
			tmrRepeat.Enabled = true;
			MoveUp();
		}

		private void cmdMoveDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Interval = REPEAT_SPEED;
			m_eRepeatAction = RepeatAction.MoveDown;
			tmrRepeat.Enabled = true;
			MoveDown();
		}

		private void cmdMoveLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Interval = REPEAT_SPEED;
			m_eRepeatAction = RepeatAction.MoveLeft;
			tmrRepeat.Enabled = true;
			MoveLeft();
		}

		private void cmdMoveRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Interval = REPEAT_SPEED;
			m_eRepeatAction = RepeatAction.MoveRight;
			tmrRepeat.Enabled = true;
			MoveRight();
		}

		private void btnZoomOut_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Interval = REPEAT_SPEED;
			m_eRepeatAction = RepeatAction.ZoomOut;
			tmrRepeat.Enabled = true;
			ZoomOut();
		}

		private void btnZoomIn_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			tmrRepeat.Interval = REPEAT_SPEED;
			m_eRepeatAction = RepeatAction.ZoomIn;
			tmrRepeat.Enabled = true;
			ZoomIn();
		}

        
        #endregion

		/// <summary>
		/// panel1 holds the ring area and is shown only while the box is checked.
		/// </summary>
		private void chkShowSureDocs_CheckedChanged(object sender, System.EventArgs e)
		{
			this.panel1.Visible = this.chkShowSureDocs.Checked;
		}

		/// <summary>
		/// Acts on the controls much like SureDocs mode, but with its own button colours and
		/// without changing tags or fonts. It also records the mode in m_eSetupMode and reloads the
		/// seal boxes from the licence when a ring image exists.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			m_eSetupMode = frmAddEditLicense.SignatureSetupMode.SureDocs;

			this.btnSigSetup.BackColor = Color.FromArgb(238,238,238);
			this.btnSealSetup.BackColor = Color.FromArgb(238,238,238);
			this.btnSureDocsSetup.BackColor = Color.FromArgb(119,144,119);

			this.EnableSignatureControls(false);
			this.EnableSealControls(true);

			if (this.m_oLicense.SureDocsRingImage != null && !this.m_oLicense.SureDocsRingImage.Equals(""))
			{
				this.nudSealHorz.Value = this.m_oLicense.SealOffSetX;
				this.nudSealVert.Value = this.m_oLicense.SealOffSetY;
				this.nudSealZoom.Value = this.m_oLicense.SealOffSetZoom;
			}

			if ( this.chkShowSureDocs.Checked == false )
			{
				this.chkShowSureDocs.Checked = true;
			}
			else
			{
				this.chkShowSureDocs_CheckedChanged(null,null);
			}
		}

		/// <summary>
		/// Sets the overlay control's delete and highlight flags as the form closes, after OK and
		/// Cancel alike.
		/// </summary>
		private void frmAddEditLicense_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.ctlImageOverlay.DeleteImageOverlay = true;
			this.ctlImageOverlay.HighlightImageOverlay = false;
		}//frmAddEditLicense_FormClosing

		/// <summary>
		/// Frees the designer container, which owns the binding source and the repeat timer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The offset boxes get their -1000 to 1000 ranges and the zoom boxes
		/// 0 to 100 with two decimals here, before the constructor fills them.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.headerPanel1 = new HeaderPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.btnOK = new GlassButton();
			this.btnCancel = new GlassButton();
			this.dtpExpiration = new System.Windows.Forms.DateTimePicker();
			this.cmbState = new System.Windows.Forms.ComboBox();
			this.txtLicense = new System.Windows.Forms.TextBox();
			this.btnDeleteSeal = new GlassButton();
			this.certLicenseBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.dlgSelectImage = new System.Windows.Forms.OpenFileDialog();
			this.pnlLicensed = new RadioButtonPanel();
			this.shadowLine3 = new ShadowLine();
			this.shadowLine4 = new ShadowLine();
			this.picSignature = new System.Windows.Forms.PictureBox();
			this.picSeal = new System.Windows.Forms.PictureBox();
			this.rbCertified = new System.Windows.Forms.RadioButton();
			this.rbLicensed = new System.Windows.Forms.RadioButton();
			this.cbxApplyWithoutPassword = new alaCheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAddSignature = new GlassButton();
			this.ctlImageOverlay = new ImageOverlayCtl();
			this.viewerOriginal = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
			this.cmdMoveDown = new GlassButton();
			this.cmdMoveUp = new GlassButton();
			this.cmdMoveLeft = new GlassButton();
			this.cmdMoveRight = new GlassButton();
			this.nudSealYOffset = new System.Windows.Forms.NumericUpDown();
			this.nudSealXOffset = new System.Windows.Forms.NumericUpDown();
			this.viewerMasterCropped = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
			this.viewerCommandWorker = new Atalasoft.Imaging.WinControls.WorkspaceViewer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSureDocsSetup = new System.Windows.Forms.Button();
			this.btnSealSetup = new System.Windows.Forms.Button();
			this.btnSigSetup = new System.Windows.Forms.Button();
			this.panelZoomColorControls = new System.Windows.Forms.Panel();
			this.cmbSealColor = new ColorPickerComboBox();
			this.btnZoomIn = new System.Windows.Forms.Button();
			this.btnZoomOut = new System.Windows.Forms.Button();
			this.cmbSignatureColor = new ColorPickerComboBox();
			this.btnDeleteSignature = new GlassButton();
			this.nudSealVert = new System.Windows.Forms.NumericUpDown();
			this.nudSealHorz = new System.Windows.Forms.NumericUpDown();
			this.nudSealZoom = new System.Windows.Forms.NumericUpDown();
			this.btnClearZoom = new GlassButton();
			this.tmrRepeat = new System.Windows.Forms.Timer(this.components);
			this.grpSignature = new System.Windows.Forms.GroupBox();
			this.nudVert = new System.Windows.Forms.NumericUpDown();
			this.nudHorz = new System.Windows.Forms.NumericUpDown();
			this.nudZoom = new System.Windows.Forms.NumericUpDown();
			this.nudSignatureYOffset = new System.Windows.Forms.NumericUpDown();
			this.nudSignatureXOffset = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.chkShowSureDocs = new alaCheckBox();
			this.picDebug = new System.Windows.Forms.PictureBox();
			this.picDebugSeal = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			//
			// offsets and zoom
			//
			this.nudHorz.Minimum = -1000;
			this.nudHorz.Maximum = 1000;
			this.nudHorz.ValueChanged += new System.EventHandler(this.nudHorz_ValueChanged);
			this.nudVert.Minimum = -1000;
			this.nudVert.Maximum = 1000;
			this.nudVert.ValueChanged += new System.EventHandler(this.nudVert_ValueChanged);
			this.nudZoom.DecimalPlaces = 2;
			this.nudZoom.Maximum = 100;
			this.nudZoom.ValueChanged += new System.EventHandler(this.nudZoom_ValueChanged);
			this.nudSignatureXOffset.Minimum = -1000;
			this.nudSignatureXOffset.Maximum = 1000;
			this.nudSignatureXOffset.ValueChanged += new System.EventHandler(this.nudSignatureOffset_ValueChanged);
			this.nudSignatureYOffset.Minimum = -1000;
			this.nudSignatureYOffset.Maximum = 1000;
			this.nudSignatureYOffset.ValueChanged += new System.EventHandler(this.nudSignatureOffset_ValueChanged);
			this.nudSealHorz.Minimum = -1000;
			this.nudSealHorz.Maximum = 1000;
			this.nudSealVert.Minimum = -1000;
			this.nudSealVert.Maximum = 1000;
			this.nudSealZoom.DecimalPlaces = 2;
			this.nudSealZoom.Maximum = 100;
			this.nudSealXOffset.Minimum = -1000;
			this.nudSealXOffset.Maximum = 1000;
			this.nudSealXOffset.ValueChanged += new System.EventHandler(this.nudSealOffset_ValueChanged);
			this.nudSealYOffset.Minimum = -1000;
			this.nudSealYOffset.Maximum = 1000;
			this.nudSealYOffset.ValueChanged += new System.EventHandler(this.nudSealOffset_ValueChanged);
			//
			// buttons
			//
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnAddSignature.Name = "btnAddSignature";
			this.btnAddSignature.Click += new System.EventHandler(this.btnAddSignature_Click);
			this.btnDeleteSignature.Name = "btnDeleteSignature";
			this.btnDeleteSignature.Click += new System.EventHandler(this.btnDeleteSignature_Click);
			this.btnDeleteSeal.Name = "btnDeleteSeal";
			this.btnDeleteSeal.Click += new System.EventHandler(this.btnAddSeal_Click);
			this.btnSigSetup.Name = "btnSigSetup";
			this.btnSigSetup.Click += new System.EventHandler(this.btnSigSetup_Click);
			this.btnSealSetup.Name = "btnSealSetup";
			this.btnSealSetup.Click += new System.EventHandler(this.btnSealSetup_Click);
			this.btnSureDocsSetup.Name = "btnSureDocsSetup";
			this.btnSureDocsSetup.Click += new System.EventHandler(this.btnSureDocsSetup_Click);
			this.btnClearZoom.Name = "btnClearZoom";
			this.btnClearZoom.Click += new System.EventHandler(this.btnClearZoom_Click);
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseDown);
			this.cmdMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseUp);
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdMoveDown_MouseDown);
			this.cmdMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseUp);
			this.cmdMoveLeft.Name = "cmdMoveLeft";
			this.cmdMoveLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdMoveLeft_MouseDown);
			this.cmdMoveLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseUp);
			this.cmdMoveRight.Name = "cmdMoveRight";
			this.cmdMoveRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cmdMoveRight_MouseDown);
			this.cmdMoveRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseUp);
			this.btnZoomIn.Name = "btnZoomIn";
			this.btnZoomIn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoomIn_MouseDown);
			this.btnZoomIn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseUp);
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnZoomOut_MouseDown);
			this.btnZoomOut.MouseUp += new System.Windows.Forms.MouseEventHandler(this.cmdMoveUp_MouseUp);
			//
			// other controls
			//
			this.txtLicense.Name = "txtLicense";
			this.txtLicense.Validating += new System.ComponentModel.CancelEventHandler(this.txtLicense_Validating);
			this.cmbSignatureColor.Name = "cmbSignatureColor";
			this.cmbSignatureColor.SelectedColorChanged += this.cmbSignatureColor_SelectedColorChanged;
			this.cmbSealColor.Name = "cmbSealColor";
			this.cmbSealColor.SelectedColorChanged += this.cmbSealColor_SelectedColorChanged;
			this.chkShowSureDocs.Name = "chkShowSureDocs";
			this.chkShowSureDocs.CheckedChanged += new System.EventHandler(this.chkShowSureDocs_CheckedChanged);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.picSignature.Location = frmAddEditLicense.SignatureBaseline;
			this.picSignature.Size = new System.Drawing.Size(144, 72);
			this.picSignature.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picSeal.Location = frmAddEditLicense.SealBaseline;
			this.picSeal.Size = new System.Drawing.Size(144, 72);
			this.picSeal.SizeMode = PictureBoxSizeMode.StretchImage;
			this.picDebug.Visible = false;
			this.picDebugSeal.Visible = false;
			this.viewerCommandWorker.Visible = false;
			this.viewerMasterCropped.Visible = false;
			this.viewerOriginal.Visible = false;
			this.tmrRepeat.Interval = REPEAT_SPEED;
			this.tmrRepeat.Tick += new System.EventHandler(this.tmrRepeat_Tick);
			//
			// layout: the licence fields on the left, the signature and seal previews (panel2) on the
			// right, the offset and zoom groups below the fields, the setup buttons along the bottom
			//
			this.headerPanel1.Location = new Point(0, 0);
			this.headerPanel1.Size = new Size(880, 40);
			this.headerPanel1.Text = "State License / Certification";
			this.label1.Text = "License #:";
			this.label1.Location = new Point(16, 56);
			this.label1.Size = new Size(96, 20);
			this.txtLicense.Location = new Point(120, 54);
			this.txtLicense.Size = new Size(200, 20);
			this.label2.Text = "State:";
			this.label2.Location = new Point(16, 84);
			this.label2.Size = new Size(96, 20);
			this.cmbState.Name = "cmbState";
			this.cmbState.Location = new Point(120, 82);
			this.cmbState.Size = new Size(80, 21);
			this.label3.Text = "Expires:";
			this.label3.Location = new Point(16, 112);
			this.label3.Size = new Size(96, 20);
			this.dtpExpiration.Name = "dtpExpiration";
			this.dtpExpiration.Location = new Point(120, 110);
			this.dtpExpiration.Size = new Size(200, 20);
			this.label4.Text = "Type:";
			this.label4.Location = new Point(16, 140);
			this.label4.Size = new Size(96, 20);
			this.pnlLicensed.Location = new Point(120, 138);
			this.pnlLicensed.Size = new Size(200, 24);
			this.rbLicensed.Name = "rbLicensed";
			this.rbLicensed.Text = "Licensed";
			this.rbLicensed.Location = new Point(0, 2);
			this.rbLicensed.Size = new Size(90, 20);
			this.rbCertified.Name = "rbCertified";
			this.rbCertified.Text = "Certified";
			this.rbCertified.Location = new Point(96, 2);
			this.rbCertified.Size = new Size(90, 20);
			this.cbxApplyWithoutPassword.Name = "cbxApplyWithoutPassword";
			this.cbxApplyWithoutPassword.Text = "Apply the signature without a password";
			this.cbxApplyWithoutPassword.Location = new Point(120, 166);
			this.cbxApplyWithoutPassword.Size = new Size(260, 20);
			this.label5.Text = "Description:";
			this.label5.Location = new Point(16, 194);
			this.label5.Size = new Size(96, 20);
			this.label6.Location = new Point(120, 194);
			this.label6.Size = new Size(220, 20);
			this.grpSignature.Text = "Signature offset / zoom";
			this.grpSignature.Location = new Point(16, 224);
			this.grpSignature.Size = new Size(320, 110);
			this.label8.Text = "Horz:"; this.label8.Location = new Point(8, 22); this.label8.Size = new Size(40, 20);
			this.nudHorz.Location = new Point(52, 20); this.nudHorz.Size = new Size(60, 20);
			this.label9.Text = "Vert:"; this.label9.Location = new Point(120, 22); this.label9.Size = new Size(40, 20);
			this.nudVert.Location = new Point(160, 20); this.nudVert.Size = new Size(60, 20);
			this.label13.Text = "Zoom:"; this.label13.Location = new Point(8, 52); this.label13.Size = new Size(40, 20);
			this.nudZoom.Location = new Point(52, 50); this.nudZoom.Size = new Size(60, 20);
			this.label10.Text = "X:"; this.label10.Location = new Point(8, 82); this.label10.Size = new Size(40, 20);
			this.nudSignatureXOffset.Location = new Point(52, 80); this.nudSignatureXOffset.Size = new Size(60, 20);
			this.label11.Text = "Y:"; this.label11.Location = new Point(120, 82); this.label11.Size = new Size(40, 20);
			this.nudSignatureYOffset.Location = new Point(160, 80); this.nudSignatureYOffset.Size = new Size(60, 20);
			this.groupBox1.Text = "Seal offset / zoom";
			this.groupBox1.Location = new Point(16, 340);
			this.groupBox1.Size = new Size(320, 110);
			this.label16.Text = "Horz:"; this.label16.Location = new Point(8, 22); this.label16.Size = new Size(40, 20);
			this.nudSealHorz.Location = new Point(52, 20); this.nudSealHorz.Size = new Size(60, 20);
			this.label17.Text = "Vert:"; this.label17.Location = new Point(120, 22); this.label17.Size = new Size(40, 20);
			this.nudSealVert.Location = new Point(160, 20); this.nudSealVert.Size = new Size(60, 20);
			this.label18.Text = "Zoom:"; this.label18.Location = new Point(8, 52); this.label18.Size = new Size(40, 20);
			this.nudSealZoom.Location = new Point(52, 50); this.nudSealZoom.Size = new Size(60, 20);
			this.label14.Text = "X:"; this.label14.Location = new Point(8, 82); this.label14.Size = new Size(40, 20);
			this.nudSealXOffset.Location = new Point(52, 80); this.nudSealXOffset.Size = new Size(60, 20);
			this.label15.Text = "Y:"; this.label15.Location = new Point(120, 82); this.label15.Size = new Size(40, 20);
			this.nudSealYOffset.Location = new Point(160, 80); this.nudSealYOffset.Size = new Size(60, 20);
			this.panel2.Location = new Point(0, 40);
			this.panel2.Size = new Size(880, 520);
			this.btnAddSignature.Location = new Point(516, 206);
			this.btnAddSignature.Size = new Size(120, 26);
			this.btnDeleteSignature.Text = "Delete";
			this.btnDeleteSignature.Location = new Point(642, 206);
			this.btnDeleteSignature.Size = new Size(80, 26);
			this.btnDeleteSeal.Location = new Point(453, 432);
			this.btnDeleteSeal.Size = new Size(120, 26);
			this.ctlImageOverlay.Location = new Point(360, 56);
			this.ctlImageOverlay.Size = new Size(90, 90);
			this.panelZoomColorControls.Location = new Point(360, 470);
			this.panelZoomColorControls.Size = new Size(500, 30);
			this.label12.Text = "Signature:"; this.label12.Location = new Point(0, 6); this.label12.Size = new Size(64, 20);
			this.cmbSignatureColor.Location = new Point(66, 4); this.cmbSignatureColor.Size = new Size(110, 21);
			this.label7.Text = "Seal:"; this.label7.Location = new Point(184, 6); this.label7.Size = new Size(40, 20);
			this.cmbSealColor.Location = new Point(226, 4); this.cmbSealColor.Size = new Size(110, 21);
			this.btnZoomIn.Text = "+"; this.btnZoomIn.Location = new Point(344, 3); this.btnZoomIn.Size = new Size(28, 24);
			this.btnZoomOut.Text = "-"; this.btnZoomOut.Location = new Point(376, 3); this.btnZoomOut.Size = new Size(28, 24);
			this.btnSigSetup.Text = "Signature"; this.btnSigSetup.Location = new Point(16, 566); this.btnSigSetup.Size = new Size(90, 26);
			this.btnSealSetup.Text = "Seal"; this.btnSealSetup.Location = new Point(110, 566); this.btnSealSetup.Size = new Size(90, 26);
			this.btnSureDocsSetup.Text = "SureDocs"; this.btnSureDocsSetup.Location = new Point(204, 566); this.btnSureDocsSetup.Size = new Size(90, 26);
			this.btnClearZoom.Text = "Clear"; this.btnClearZoom.Location = new Point(298, 566); this.btnClearZoom.Size = new Size(70, 26);
			this.cmdMoveUp.Text = "Up"; this.cmdMoveUp.Location = new Point(372, 566); this.cmdMoveUp.Size = new Size(50, 26);
			this.cmdMoveDown.Text = "Down"; this.cmdMoveDown.Location = new Point(426, 566); this.cmdMoveDown.Size = new Size(50, 26);
			this.cmdMoveLeft.Text = "Left"; this.cmdMoveLeft.Location = new Point(480, 566); this.cmdMoveLeft.Size = new Size(50, 26);
			this.cmdMoveRight.Text = "Right"; this.cmdMoveRight.Location = new Point(534, 566); this.cmdMoveRight.Size = new Size(50, 26);
			this.chkShowSureDocs.Text = "Show SureDocs ring"; this.chkShowSureDocs.Location = new Point(16, 604); this.chkShowSureDocs.Size = new Size(160, 20);
			this.linkLabel1.Text = "SureDocs setup"; this.linkLabel1.Location = new Point(180, 606); this.linkLabel1.Size = new Size(120, 20);
			this.panel1.Location = new Point(360, 506);
			this.panel1.Size = new Size(200, 50);
			this.btnOK.Location = new Point(684, 600);
			this.btnOK.Size = new Size(88, 28);
			this.btnCancel.Location = new Point(780, 600);
			this.btnCancel.Size = new Size(88, 28);
			this.Text = "Add/Edit License";
			//
			// containers
			//
			this.pnlLicensed.Controls.Add(this.rbLicensed);
			this.pnlLicensed.Controls.Add(this.rbCertified);
			this.grpSignature.Controls.Add(this.label8);
			this.grpSignature.Controls.Add(this.label9);
			this.grpSignature.Controls.Add(this.label13);
			this.grpSignature.Controls.Add(this.nudHorz);
			this.grpSignature.Controls.Add(this.nudVert);
			this.grpSignature.Controls.Add(this.nudZoom);
			this.grpSignature.Controls.Add(this.label10);
			this.grpSignature.Controls.Add(this.label11);
			this.grpSignature.Controls.Add(this.nudSignatureXOffset);
			this.grpSignature.Controls.Add(this.nudSignatureYOffset);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.nudSealHorz);
			this.groupBox1.Controls.Add(this.nudSealVert);
			this.groupBox1.Controls.Add(this.nudSealZoom);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.label15);
			this.groupBox1.Controls.Add(this.nudSealXOffset);
			this.groupBox1.Controls.Add(this.nudSealYOffset);
			this.panelZoomColorControls.Controls.Add(this.label7);
			this.panelZoomColorControls.Controls.Add(this.cmbSealColor);
			this.panelZoomColorControls.Controls.Add(this.label12);
			this.panelZoomColorControls.Controls.Add(this.cmbSignatureColor);
			this.panelZoomColorControls.Controls.Add(this.btnZoomIn);
			this.panelZoomColorControls.Controls.Add(this.btnZoomOut);
			this.panel2.Controls.Add(this.picSignature);
			this.panel2.Controls.Add(this.picSeal);
			//
			// frmAddEditLicense
			//
			this.ClientSize = new System.Drawing.Size(880, 640);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.headerPanel1, this.label1, this.label2, this.label3, this.label4, this.label5, this.label6,
				this.btnOK, this.btnCancel, this.dtpExpiration, this.cmbState, this.txtLicense, this.btnDeleteSeal,
				this.pnlLicensed, this.shadowLine3, this.shadowLine4, this.cbxApplyWithoutPassword, this.panel1,
				this.btnAddSignature, this.ctlImageOverlay, this.viewerOriginal, this.cmdMoveDown, this.cmdMoveUp,
				this.cmdMoveLeft, this.cmdMoveRight, this.viewerMasterCropped, this.viewerCommandWorker, this.panel2,
				this.btnSureDocsSetup, this.btnSealSetup, this.btnSigSetup, this.panelZoomColorControls,
				this.btnDeleteSignature, this.btnClearZoom, this.grpSignature, this.groupBox1, this.linkLabel1,
				this.chkShowSureDocs, this.picDebug, this.picDebugSeal });
			this.panel2.SendToBack();
			this.Name = "frmAddEditLicense";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmAddEditLicense_Load);
			this.Activated += new System.EventHandler(this.frmAddEditLicense_Activated);
			this.FormClosing += new FormClosingEventHandler(this.frmAddEditLicense_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
