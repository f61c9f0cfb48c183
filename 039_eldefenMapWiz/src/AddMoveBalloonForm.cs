/*
 * A dialog that builds one new balloon item from either a typed custom caption or a property type
 * picked in a combo box, and exposes the result through CreateNew and SelectedPropAddr. The two
 * radio buttons, the text box and the combo box keep each other in step through their change
 * handlers, which share the mbIgnoreChanges flag so that control changes made inside a handler do
 * not run the handlers again. On OK, CreateCustomBalloon or CreateProperty wraps the caption in
 * angle brackets through GetCaption. For a property type, the caption is first edited in a
 * CustomAddrCaption dialog. The data constructor stores the mode and a DPI scale that AddItem
 * applies to its pixel offsets.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Atalasoft.Annotate;

using eldefen.Common.Library;
using eldefen.MapWiz.Controls;

namespace eldefen.MapWiz
{
	public class AddMoveBalloonForm : EldefenForm
	{
		#region declare form variables

		// if the number of properties in the list is higher than this numer a scrollbar will be added automatically!
		private const int MAX_COUNT_BEFORE_SCROLLBAR = 11;
		/// <summary>
		/// Set true while a handler changes other controls, so the change events those writes raise
		/// return at once instead of looping between the handlers.
		/// </summary>
		private	bool mbIgnoreChanges;
		private MapWizData	moMapWizData;
		private ModeConstants  mnMode;
		private	PropAddrBase	moSelectedPropAddr;
		/// <summary>
		/// Stays false unless CreateCustomBalloon or CreateProperty get far enough to build a new
		/// address object.
		/// </summary>
		private	bool	mbCreateNew;
		private int VERTICAL_SPACING;
        /// <summary>
        /// Screen DPI divided by 96, so 144 DPI gives 1.5. It stays 1.0 when the parameterless
        /// constructor is used.
        /// </summary>
        private float m_fDPIFactor = 1.0f;
        private IContainer components;
		private MapButton btnCancel;
		private MapButton btnOK;
		private Label lblText1;
		private Label lblText2;
		private RadioButton optCustom;
		private TextBox txtCustom;
		private RadioButton optProperty;
		private Panel pnlProperties;
        private System.Windows.Forms.ComboBox cboAddressType;
        private System.Windows.Forms.Label lblNoProperties;
        private System.Windows.Forms.Label lblInstructions;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private eldefen.Common.Controls.GlassButton btnOKGlass;
        private eldefen.Common.Controls.GlassButton btnCancelGlass;
        private System.Windows.Forms.Panel pnlMove;
        private eldefen.Common.Controls.ShadowLine shadowLine1;
        private DevComponents.DotNetBar.LabelX lblChangeBalloonText;
        private System.Windows.Forms.Panel pnlCreate;
        private eldefen.Common.Controls.ShadowLine shadowLine3;
        private DevComponents.DotNetBar.LabelX lblCreateNewBalloon;
		#endregion

		public AddMoveBalloonForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

        public AddMoveBalloonForm(MapWizData oMapWizData, ModeConstants Mode)
		{
			InitializeComponent();

			moMapWizData = oMapWizData;
			mnMode = Mode;

            Graphics g = this.CreateGraphics();
            // 96 DPI is the unscaled baseline: 120 DPI gives 1.25, which AddItem multiplies into
            // its 10 and 30 pixel offsets.
            m_fDPIFactor = g.DpiX / 96.0f;
            g.Dispose();
            g = null;
		}

		public bool CreateNew	{ get { return mbCreateNew; } }
		public PropAddrBase SelectedPropAddr { get { return moSelectedPropAddr; } }

		#region control event handling functions
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The property option is checked first. If neither option is checked, nothing is built
			// but the dialog still closes with OK.
			if( optProperty.Checked == true )
			{
				CreateProperty();
			}
			else if( optCustom.Checked == true )
				CreateCustomBalloon();

			// The result is OK even when no item was built, so CreateNew is what tells whether
			// SelectedPropAddr holds a new item.
			this.DialogResult = DialogResult.OK;
		}

        private void cboAddressType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( mbIgnoreChanges == true ) 
				return;

			// Picking a type checks the property option, and opt_CheckedChanged then enables the
			// combo box and unchecks the custom option.
			optProperty.Checked = true;
		}

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

		/// <summary>
		/// Both radio buttons share this handler. The flag stops the second button's event, raised
		/// by the writes below, from undoing the first.
		/// </summary>
		private void opt_CheckedChanged(object sender, EventArgs e)
		{
			if( mbIgnoreChanges == true ) 
				return;

			if( optProperty.Checked == true )
			{
				mbIgnoreChanges = true;

				cboAddressType.Enabled = true;
				pnlProperties.Enabled = false;

				optCustom.Checked = false;

				mbIgnoreChanges = false;
			}
			else
			{
				mbIgnoreChanges = true;

				cboAddressType.Enabled = false;
				pnlProperties.Enabled = false;

				optProperty.Checked = false;
                // Any state where the property option is unchecked ends with the custom option
                // checked, so one of the two is always selected afterwards.
                optCustom.Checked = true;

				mbIgnoreChanges = false;
			}
		}

		private void txtCustom_TextChanged(object sender, EventArgs e)
		{
			if( mbIgnoreChanges == true ) 
				return;

			// Typing a caption selects the custom option.
			optCustom.Checked = true;
		}
		#endregion

		private void AddBalloonCaptions()
		{
            // Custom items show their caption and address. Any other item shows its parcel number
            // and a multi-line address.
            if (moSelectedPropAddr is CustomAddr)
            {
                CustomAddr oCustomAddr = (CustomAddr)moSelectedPropAddr;

                // some cleanup - get rid of any < > characters
                string szCaption = oCustomAddr.Caption;
                if (szCaption != null)
                {
                    // The brackets are removed only when both are present: "<Lot 4>" becomes "Lot
                    // 4", while "<Lot 4" is left unchanged.
                    if (szCaption.StartsWith("<") == true && szCaption.EndsWith(">") == true)
                        szCaption = szCaption.Substring(1, szCaption.Length - 2);
                }

                lblText1.Text = szCaption;
                lblText2.Text = oCustomAddr.Address;
            }
            else
            {
                lblText2.Visible = true;

                lblText1.Text = moSelectedPropAddr.AssessorsParcelNo;
                lblText2.Text = moSelectedPropAddr.GetPropAddrText(PropAddrBase.TextFormatConstants.CarriageReturn);
            }
		}
		
		private void AddItem( PropAddrBase oProperyBase, string szCaption, Point ptLocation )
		{
            AddPropertyPanel oPanel = new AddPropertyPanel();
            oPanel.Initialize(oProperyBase, szCaption, ptLocation);
			// AutoScrollPosition.Y is zero or negative, so in a panel scrolled by 40 the item is
			// placed at ptLocation.Y - 40 in view coordinates, which keeps it at ptLocation.Y in
			// the scrolled content.
			oPanel.Location = new Point( (int)(10 * m_fDPIFactor), pnlProperties.AutoScrollPosition.Y + ptLocation.Y );
			// Leaves a DPI-scaled margin of 30 pixels on the right.
			oPanel.Width = pnlProperties.ClientSize.Width - (int)(30 * m_fDPIFactor);
			oPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			pnlProperties.Controls.Add( oPanel );
		}

		private void CreateCustomBalloon()
		{
			string szText = txtCustom.Text;
			// Blank or whitespace-only text shows a message and returns with CreateNew unchanged.
			if( szText == null || szText.Trim() == "" )
			{
                MapWizApp.ShowMessage("No balloon item was created", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			//build the caption a little better
			szText = szText.Trim();
			// "Lot 4" becomes "<Lot 4>". GetCaption below then finds both brackets present and
			// adds nothing.
			if( szText.StartsWith("<") == false )
				szText = "<" + szText;
			if( szText.EndsWith(">") == false )
				szText = szText + ">";

			mbCreateNew = true;
			moSelectedPropAddr = new CustomAddr( GetCaption(szText), "" );
		}

		private void CreateProperty()
		{	
			// When no type is selected, SelectedItem is null and nothing is built.
			PropAddrBase propaddr = (PropAddrBase) cboAddressType.SelectedItem;
			if( propaddr == null )
				return;
			mbCreateNew = true;
			// If the caption dialog is cancelled, Create is still called, with a null caption.
			moSelectedPropAddr = propaddr.Create( GetCaption_Property(propaddr), "" );
		}

		private string GetCaption_Property( PropAddrBase propaddr )
		{
			CustomAddrCaption captionDlg = new CustomAddrCaption();
            captionDlg.SetCaption(propaddr.Caption);
			if( captionDlg.ShowDialog( this ) != DialogResult.OK )
				return null;

            return GetCaption(captionDlg.GetCaption());
        }


		/// <summary>
		/// Each bracket is added on its own: "A&gt;" becomes "&lt;A&gt;", "&lt;A&gt;" stays as it
		/// is, and "" becomes "&lt;&gt;". Null is returned unchanged.
		/// </summary>
		private string GetCaption( string szCaption )
		{
			if( szCaption == null )
				return null;

            if (szCaption.StartsWith("<") == false)
                szCaption = "<" + szCaption;
            if (szCaption.EndsWith(">") == false)
                szCaption = szCaption + ">";

            return szCaption;
		}

		/// <summary>
		/// Same steps as btnOK_Click, for the glass-style OK button.
		/// </summary>
		private void btnOKGlass_Click(object sender, EventArgs e)
		{
			if( optProperty.Checked == true )
			{
				CreateProperty();
			}
			else if( optCustom.Checked == true )
				CreateCustomBalloon();

			this.DialogResult = DialogResult.OK;
		}

		private void lblText1_Move(object sender, EventArgs e)
		{
			
		}

		private void lblText2_Move(object sender, EventArgs e)
		{
			
		}
		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMoveBalloonForm));
            this.btnCancel = new eldefen.MapWiz.Controls.MapButton();
            this.lblText2 = new System.Windows.Forms.Label();
            this.optCustom = new System.Windows.Forms.RadioButton();
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.optProperty = new System.Windows.Forms.RadioButton();
            this.pnlProperties = new System.Windows.Forms.Panel();
            this.lblNoProperties = new System.Windows.Forms.Label();
            this.cboAddressType = new System.Windows.Forms.ComboBox();
            this.lblText1 = new System.Windows.Forms.Label();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.headerPanel1 = new eldefen.Common.Controls.HeaderPanel();
            this.btnOKGlass = new eldefen.Common.Controls.GlassButton();
            this.btnCancelGlass = new eldefen.Common.Controls.GlassButton();
            this.pnlCreate = new System.Windows.Forms.Panel();
            this.shadowLine3 = new eldefen.Common.Controls.ShadowLine();
            this.lblCreateNewBalloon = new DevComponents.DotNetBar.LabelX();
            this.pnlMove = new System.Windows.Forms.Panel();
            this.shadowLine1 = new eldefen.Common.Controls.ShadowLine();
            this.lblChangeBalloonText = new DevComponents.DotNetBar.LabelX();
            this.btnOK = new eldefen.MapWiz.Controls.MapButton();
            this.pnlCreate.SuspendLayout();
            this.pnlMove.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(553, 474);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 26);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            // 
            // lblText2
            // 
            this.lblText2.AllowDrop = true;
            this.lblText2.Font = new System.Drawing.Font("Arial", 9F);
            this.lblText2.Location = new System.Drawing.Point(11, 128);
            this.lblText2.Name = "lblText2";
            this.lblText2.Size = new System.Drawing.Size(605, 128);
            this.lblText2.TabIndex = 10;
            this.lblText2.Text = "Address1 Address2 City State Zip";
            this.lblText2.Visible = false;
            this.lblText2.Move += new System.EventHandler(this.lblText2_Move);
            // 
            // optCustom
            // 
            this.optCustom.Cursor = System.Windows.Forms.Cursors.Default;
            this.optCustom.Font = new System.Drawing.Font("Arial", 9.75F);
            this.optCustom.Location = new System.Drawing.Point(32, 264);
            this.optCustom.Name = "optCustom";
            this.optCustom.Size = new System.Drawing.Size(104, 16);
            this.optCustom.TabIndex = 3;
            this.optCustom.Text = "Custom balloon:";
            this.optCustom.UseVisualStyleBackColor = false;
            this.optCustom.Visible = false;
            this.optCustom.CheckedChanged += new System.EventHandler(this.opt_CheckedChanged);
            // 
            // txtCustom
            // 
            this.txtCustom.Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtCustom.Location = new System.Drawing.Point(138, 260);
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(355, 23);
            this.txtCustom.TabIndex = 4;
            this.txtCustom.Visible = false;
            this.txtCustom.TextChanged += new System.EventHandler(this.txtCustom_TextChanged);
            // 
            // optProperty
            // 
            this.optProperty.Font = new System.Drawing.Font("Arial", 9.75F);
            this.optProperty.Location = new System.Drawing.Point(32, 384);
            this.optProperty.Name = "optProperty";
            this.optProperty.Size = new System.Drawing.Size(104, 16);
            this.optProperty.TabIndex = 5;
            this.optProperty.Text = "Property Type";
            this.optProperty.CheckedChanged += new System.EventHandler(this.opt_CheckedChanged);
            // 
            // pnlProperties
            // 
            this.pnlProperties.AutoScroll = true;
            this.pnlProperties.BackColor = System.Drawing.Color.White;
            this.pnlProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProperties.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlProperties.Location = new System.Drawing.Point(32, 416);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Size = new System.Drawing.Size(588, 34);
            this.pnlProperties.TabIndex = 7;
            // 
            // lblNoProperties
            // 
            this.lblNoProperties.BackColor = System.Drawing.SystemColors.Control;
            this.lblNoProperties.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblNoProperties.Location = new System.Drawing.Point(40, 423);
            this.lblNoProperties.Name = "lblNoProperties";
            this.lblNoProperties.Size = new System.Drawing.Size(572, 16);
            this.lblNoProperties.TabIndex = 9;
            this.lblNoProperties.Text = "There are no other properties on this invoice that can be added as an annotation." +
                "";
            this.lblNoProperties.Visible = false;
            // 
            // cboAddressType
            // 
            this.cboAddressType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddressType.Font = new System.Drawing.Font("Arial", 9.75F);
            this.cboAddressType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cboAddressType.Location = new System.Drawing.Point(136, 384);
            this.cboAddressType.Name = "cboAddressType";
            this.cboAddressType.Size = new System.Drawing.Size(484, 24);
            this.cboAddressType.TabIndex = 6;
            this.cboAddressType.SelectedIndexChanged += new System.EventHandler(this.cboAddressType_SelectedIndexChanged);
            // 
            // lblText1
            // 
            this.lblText1.AllowDrop = true;
            this.lblText1.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblText1.Location = new System.Drawing.Point(11, 100);
            this.lblText1.Name = "lblText1";
            this.lblText1.Size = new System.Drawing.Size(605, 28);
            this.lblText1.TabIndex = 2;
            this.lblText1.Text = "Select a property type for the new balloon.";
            this.lblText1.Visible = false;
            this.lblText1.Move += new System.EventHandler(this.lblText1_Move);
            // 
            // lblInstructions
            // 
            this.lblInstructions.AutoEllipsis = true;
            this.lblInstructions.AutoSize = true;
            this.lblInstructions.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblInstructions.Location = new System.Drawing.Point(9, 73);
            this.lblInstructions.Margin = new System.Windows.Forms.Padding(3);
            this.lblInstructions.Name = "lblInstructions";
            this.lblInstructions.Padding = new System.Windows.Forms.Padding(3);
            this.lblInstructions.Size = new System.Drawing.Size(406, 16);
            this.lblInstructions.TabIndex = 8;
            this.lblInstructions.Text = "Insert an annotation at the clicked point of the map to indicate specified point." +
                " Select:";
            // 
            // headerPanel1
            // 
            this.headerPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel1.Header = null;
            this.headerPanel1.HeaderImage = ((System.Drawing.Image)(resources.GetObject("headerPanel1.HeaderImage")));
            this.headerPanel1.Location = new System.Drawing.Point(2, 0);
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.Padding = new System.Windows.Forms.Padding(14);
            this.headerPanel1.Size = new System.Drawing.Size(629, 64);
            this.headerPanel1.TabIndex = 15;
            // 
            // btnOKGlass
            // 
            this.btnOKGlass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOKGlass.BackColor = System.Drawing.Color.Transparent;
            this.btnOKGlass.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(140)))), ((int)(((byte)(201)))));
            this.btnOKGlass.Function = null;
            this.btnOKGlass.HotImage = ((System.Drawing.Image)(resources.GetObject("btnOKGlass.HotImage")));
            this.btnOKGlass.Image = ((System.Drawing.Image)(resources.GetObject("btnOKGlass.Image")));
            this.btnOKGlass.Location = new System.Drawing.Point(442, 468);
            this.btnOKGlass.Name = "btnOKGlass";
            this.btnOKGlass.Size = new System.Drawing.Size(79, 30);
            this.btnOKGlass.State = eldefen.Common.Controls.GlassButton.ButtonState.Enabled;
            this.btnOKGlass.TabIndex = 17;
            this.btnOKGlass.Tag = "OK";
            this.btnOKGlass.Text = "OK";
            this.btnOKGlass.Visible = false;
            this.btnOKGlass.Click += new System.EventHandler(this.btnOKGlass_Click);
            // 
            // btnCancelGlass
            // 
            this.btnCancelGlass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancelGlass.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelGlass.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(140)))), ((int)(((byte)(201)))));
            this.btnCancelGlass.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelGlass.Function = null;
            this.btnCancelGlass.HotImage = ((System.Drawing.Image)(resources.GetObject("btnCancelGlass.HotImage")));
            this.btnCancelGlass.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelGlass.Image")));
            this.btnCancelGlass.Location = new System.Drawing.Point(527, 468);
            this.btnCancelGlass.Name = "btnCancelGlass";
            this.btnCancelGlass.Size = new System.Drawing.Size(79, 30);
            this.btnCancelGlass.State = eldefen.Common.Controls.GlassButton.ButtonState.Enabled;
            this.btnCancelGlass.TabIndex = 16;
            this.btnCancelGlass.Tag = "Cancel";
            this.btnCancelGlass.Text = "Cancel";
            this.btnCancelGlass.Visible = false;
            // 
            // pnlCreate
            // 
            this.pnlCreate.Controls.Add(this.shadowLine3);
            this.pnlCreate.Controls.Add(this.lblCreateNewBalloon);
            this.pnlCreate.Location = new System.Drawing.Point(2, 96);
            this.pnlCreate.Name = "pnlCreate";
            this.pnlCreate.Size = new System.Drawing.Size(629, 75);
            this.pnlCreate.TabIndex = 93;
            this.pnlCreate.Visible = false;
            // 
            // shadowLine3
            // 
            this.shadowLine3.BackColor = System.Drawing.Color.Transparent;
            this.shadowLine3.Direction = eldefen.Common.Controls.ShadowLine.DirectionenumConstants.BottomUp;
            this.shadowLine3.ErrorIcon = false;
            this.shadowLine3.GradientColor = System.Drawing.Color.DimGray;
            this.shadowLine3.Location = new System.Drawing.Point(-3, 63);
            this.shadowLine3.Name = "shadowLine3";
            this.shadowLine3.Size = new System.Drawing.Size(638, 14);
            this.shadowLine3.SolidColor = System.Drawing.Color.Transparent;
            this.shadowLine3.TabIndex = 94;
            // 
            // lblCreateNewBalloon
            // 
            this.lblCreateNewBalloon.BackColor = System.Drawing.Color.Transparent;
            this.lblCreateNewBalloon.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblCreateNewBalloon.Location = new System.Drawing.Point(11, 14);
            this.lblCreateNewBalloon.Name = "lblCreateNewBalloon";
            this.lblCreateNewBalloon.Size = new System.Drawing.Size(616, 49);
            this.lblCreateNewBalloon.TabIndex = 93;
            this.lblCreateNewBalloon.TextAlignment = DevComponents.DotNetBar.eTextAlignment.Center;
            this.lblCreateNewBalloon.WordWrap = true;
            // 
            // pnlMove
            // 
            this.pnlMove.Controls.Add(this.shadowLine1);
            this.pnlMove.Controls.Add(this.lblChangeBalloonText);
            this.pnlMove.Location = new System.Drawing.Point(2, 85);
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(629, 75);
            this.pnlMove.TabIndex = 94;
            this.pnlMove.Visible = false;
            // 
            // shadowLine1
            // 
            this.shadowLine1.BackColor = System.Drawing.Color.Transparent;
            this.shadowLine1.Direction = eldefen.Common.Controls.ShadowLine.DirectionenumConstants.BottomUp;
            this.shadowLine1.ErrorIcon = false;
            this.shadowLine1.GradientColor = System.Drawing.Color.DimGray;
            this.shadowLine1.Location = new System.Drawing.Point(-3, 63);
            this.shadowLine1.Name = "shadowLine1";
            this.shadowLine1.Size = new System.Drawing.Size(638, 14);
            this.shadowLine1.SolidColor = System.Drawing.Color.Transparent;
            this.shadowLine1.TabIndex = 94;
            // 
            // lblChangeBalloonText
            // 
            this.lblChangeBalloonText.BackColor = System.Drawing.Color.Transparent;
            this.lblChangeBalloonText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblChangeBalloonText.Location = new System.Drawing.Point(13, 10);
            this.lblChangeBalloonText.Name = "lblChangeBalloonText";
            this.lblChangeBalloonText.Size = new System.Drawing.Size(616, 49);
            this.lblChangeBalloonText.TabIndex = 93;
            this.lblChangeBalloonText.TextAlignment = DevComponents.DotNetBar.eTextAlignment.Center;
            this.lblChangeBalloonText.WordWrap = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(465, 474);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 26);
            this.btnOK.TabIndex = 13;
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // AddMoveBalloonForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(633, 502);
            this.Controls.Add(this.lblInstructions);
            this.Controls.Add(this.pnlMove);
            this.Controls.Add(this.pnlCreate);
            this.Controls.Add(this.btnOKGlass);
            this.Controls.Add(this.btnCancelGlass);
            this.Controls.Add(this.headerPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblText2);
            this.Controls.Add(this.optCustom);
            this.Controls.Add(this.txtCustom);
            this.Controls.Add(this.optProperty);
            this.Controls.Add(this.pnlProperties);
            this.Controls.Add(this.lblNoProperties);
            this.Controls.Add(this.cboAddressType);
            this.Controls.Add(this.lblText1);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AddMoveBalloonForm";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Map Balloon";
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.headerPanel1, 0);
            this.Controls.SetChildIndex(this.pnlCreate, 0);
            this.Controls.SetChildIndex(this.pnlMove, 0);
            this.Controls.SetChildIndex(this.btnOKGlass, 0);
            this.Controls.SetChildIndex(this.btnCancelGlass, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblText1, 0);
            this.Controls.SetChildIndex(this.cboAddressType, 0);
            this.Controls.SetChildIndex(this.lblNoProperties, 0);
            this.Controls.SetChildIndex(this.pnlProperties, 0);
            this.Controls.SetChildIndex(this.optProperty, 0);
            this.Controls.SetChildIndex(this.txtCustom, 0);
            this.Controls.SetChildIndex(this.optCustom, 0);
            this.Controls.SetChildIndex(this.lblText2, 0);
            this.Controls.SetChildIndex(this.lblInstructions, 0);
            this.pnlCreate.ResumeLayout(false);
            this.pnlMove.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		#endregion

		/// <summary>
		/// Pairs an address type with a display text.
		/// </summary>
		private struct PropertyType
		{
			private PropAddrBase.PropAddrType mnType;
			private string mszDescription;
			
			public PropertyType( PropAddrBase.PropAddrType Type )
			{
				mnType = Type;
				// The description is the enum member's name, as given by ToString.
				mszDescription = Type.ToString();
			}

			public string Description { get { return mszDescription; } }
			public PropAddrBase.PropAddrType Type { get { return mnType; } }
		}

        public enum ModeConstants
        {
            AddMoveBalloons,
            AddProperty,
            AddCreateProperty
        }
    }
}
