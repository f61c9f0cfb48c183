namespace eldefen.Common.Appraisal.XSOM
{
    partial class AuthorizeUser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSave = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.pnlAuthorizeUser = new eldefen.Common.Controls.HeaderPanel();
            this.lblHeading = new System.Windows.Forms.Label();
            this.txtWAFFileLocation = new System.Windows.Forms.TextBox();
            this.btnBrowse = new eldefen.Common.Controls.GlassButton();
            this.pnlAuthorizeUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = true;
            this.btnSave.Enabled = false;
            this.btnSave.Location = new System.Drawing.Point( 286, 109 );
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size( 100, 25 );
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler( this.btnSave_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point( 405, 109 );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size( 100, 25 );
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // pnlAuthorizeUser
            // 
            this.pnlAuthorizeUser.ChildControl = null;
            this.pnlAuthorizeUser.ChildForm = null;
            this.pnlAuthorizeUser.ChildPanel = null;
            this.pnlAuthorizeUser.Controls.Add( this.btnBrowse );
            this.pnlAuthorizeUser.Controls.Add( this.txtWAFFileLocation );
            this.pnlAuthorizeUser.Controls.Add( this.lblHeading );
            this.pnlAuthorizeUser.Controls.Add( this.btnCancel );
            this.pnlAuthorizeUser.Controls.Add( this.btnSave );
            this.pnlAuthorizeUser.DisplayClose = false;
            this.pnlAuthorizeUser.DisplayMaximize = false;
            this.pnlAuthorizeUser.DisplayMinimize = false;
            this.pnlAuthorizeUser.DisplayOptions = true;
            this.pnlAuthorizeUser.DisplaySeparator = true;
            this.pnlAuthorizeUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAuthorizeUser.Location = new System.Drawing.Point( 0, 0 );
            this.pnlAuthorizeUser.Name = "pnlAuthorizeUser";
            this.pnlAuthorizeUser.Size = new System.Drawing.Size( 514, 150 );
            this.pnlAuthorizeUser.TabIndex = 4;
            this.pnlAuthorizeUser.Text = "Authorize User";
            // 
            // lblHeading
            // 
            this.lblHeading.Location = new System.Drawing.Point( 25, 21 );
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size( 480, 40 );
            this.lblHeading.TabIndex = 2;
            // 
            // txtWAFFileLocation
            // 
            this.txtWAFFileLocation.Location = new System.Drawing.Point( 28, 70 );
            this.txtWAFFileLocation.Name = "txtWAFFileLocation";
            this.txtWAFFileLocation.ReadOnly = true;
            this.txtWAFFileLocation.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtWAFFileLocation.Size = new System.Drawing.Size( 359, 20 );
            this.txtWAFFileLocation.TabIndex = 3;
            this.txtWAFFileLocation.TabStop = false;
            this.txtWAFFileLocation.WordWrap = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point( 405, 68 );
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size( 100, 25 );
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Click += new System.EventHandler( this.btnBrowse_Click );
            // 
            // AuthorizeUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 14F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size( 514, 150 );
            this.Controls.Add( this.pnlAuthorizeUser );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AuthorizeUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "XSOM Authorization";
            this.Load += new System.EventHandler( this.AuthorizeUser_Load );
            this.pnlAuthorizeUser.ResumeLayout( false );
            this.pnlAuthorizeUser.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private eldefen.Common.Controls.GlassButton btnSave;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.HeaderPanel pnlAuthorizeUser;
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.TextBox txtWAFFileLocation;
        private eldefen.Common.Controls.GlassButton btnBrowse;
    }
}
