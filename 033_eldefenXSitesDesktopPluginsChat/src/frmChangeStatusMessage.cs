/*
 * Borderless dialog for editing a status message: the constructor fills the text box and
 * StatusMessage reads it back. OK and Cancel close the form through their DialogResult and set
 * Cancelled, while Ctrl+Enter and Escape in the box run the same click handlers and then close it.
 * Both labels open a web page.
 */
using System;
using System.Diagnostics;

using eldefen.XSitesDesktop.Common;
using eldefen.Common.Library;
using DevComponents.DotNetBar;
using System.Windows.Forms;


namespace eldefen.XSitesDesktop.Plugins.Chat
{
	public class frmChangeStatusMessage : Office2007Form
	{
		#region Class Data
		public bool Cancelled;
		#endregion

		#region UI Controls

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private eldefen.XSitesDesktop.Common.ctlGradientHeader ctlGradientHeader1;
		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.GlassButton btnSave;
		private eldefen.Common.Controls.GlassButton btnCancel;
		
		#endregion

		#region Constructor

		public frmChangeStatusMessage(string strStatusMessage)
		{
			//
			// Constructor
			//
			InitializeComponent();

			this.textBox1.Text = strStatusMessage;

            this.Load += frmChangeStatusMessage_Load;
		} 
		#endregion

		#region Public Properties

		public string StatusMessage
		{
            get
            {
                return this.textBox1.Text;
            }
		}

		#endregion

		#region Methods

        /// <summary>
        /// Selects the box so typing can start at once, then applies the current theme.
        /// </summary>
        private void frmChangeStatusMessage_Load(object sender, EventArgs e)
        {
            this.textBox1.Select();

            this.ApplyTheme(eldefen.Common.PluginLib.ThemeController.CurrentTheme);
        }

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Cancelled = true;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.Cancelled = false;
		}

		private void textBox1_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyValue 13 with Control is Ctrl+Enter, and Handled keeps the key out of the box; a
			// plain Enter is left to AcceptButton.
			if (e.Control && e.KeyValue == 13) 
			{
				e.Handled = true;
				this.btnSave_Click(sender, e);
				this.Close();
			} 
			else if (e.KeyCode == Keys.Escape) 
			{
				this.btnCancel_Click(sender, e);
				this.Close();
			}
		}

		private void label2_Click(object sender, EventArgs e)
		{
			Process.Start("https://www.chatportal.example/chat/notificationsold.cfm");
		}

		#endregion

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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangeStatusMessage));
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.ctlGradientHeader1 = new eldefen.XSitesDesktop.Common.ctlGradientHeader();
            this.btnSave = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(77, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "To display under your name.";
            this.label1.Click += new System.EventHandler(this.label2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(270, -1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(50, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(307, 42);
            this.label2.TabIndex = 9;
            this.label2.Text = "Here\'s what you can do when your customers and employees call, email AND chat.\r\n\r" +
                "\nClick to see new notification features in Chat";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.ForeColor = System.Drawing.Color.DimGray;
            this.textBox1.Location = new System.Drawing.Point(74, 25);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(193, 13);
            this.textBox1.TabIndex = 10;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // ctlGradientHeader1
            // 
            this.ctlGradientHeader1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlGradientHeader1.LargeGradientColor = System.Drawing.Color.Transparent;
            this.ctlGradientHeader1.Location = new System.Drawing.Point(-2, -1);
            this.ctlGradientHeader1.Name = "ctlGradientHeader1";
            this.ctlGradientHeader1.RepeatGradient = false;
            this.ctlGradientHeader1.Size = new System.Drawing.Size(322, 18);
            this.ctlGradientHeader1.SmallGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(186)))), ((int)(((byte)(232)))));
            this.ctlGradientHeader1.TabIndex = 1;
            this.ctlGradientHeader1.Text = "Custom Status Message";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(160, 88);
            this.btnSave.Name = "btnSave";
            this.btnSave.ResizeForm = false;
            this.btnSave.Size = new System.Drawing.Size(66, 22);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "OK";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(235, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ResizeForm = false;
            this.btnCancel.Size = new System.Drawing.Size(66, 22);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmChangeStatusMessage
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(313, 115);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ctlGradientHeader1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmChangeStatusMessage";
            this.Text = "frmChangeStatusMessage";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
