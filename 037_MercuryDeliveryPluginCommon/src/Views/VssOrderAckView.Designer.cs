namespace Mercury.DeliveryPlugin.Common.Views
{
    partial class VssOrderAckView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VssOrderAckView));
            this.headerPanel1 = new eldefen.Common.Controls.HeaderPanel();
            this.chkRememberLogin = new eldefen.Common.Controls.alaCheckBox();
            this.lnkRetrieveLogin = new System.Windows.Forms.LinkLabel();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserPassInfo = new System.Windows.Forms.Label();
            this.lblOrderNumber = new System.Windows.Forms.Label();
            this.txtOrderNumber = new System.Windows.Forms.TextBox();
            this.lblVendorId = new System.Windows.Forms.Label();
            this.txtVendorId = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnOK = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.headerPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel1
            // 
            this.headerPanel1.Controls.Add(this.chkRememberLogin);
            this.headerPanel1.Controls.Add(this.lnkRetrieveLogin);
            this.headerPanel1.Controls.Add(this.txtUserName);
            this.headerPanel1.Controls.Add(this.lblUserName);
            this.headerPanel1.Controls.Add(this.txtPassword);
            this.headerPanel1.Controls.Add(this.lblPassword);
            this.headerPanel1.Controls.Add(this.lblUserPassInfo);
            this.headerPanel1.Controls.Add(this.lblOrderNumber);
            this.headerPanel1.Controls.Add(this.txtOrderNumber);
            this.headerPanel1.Controls.Add(this.lblVendorId);
            this.headerPanel1.Controls.Add(this.txtVendorId);
            this.headerPanel1.Controls.Add(this.lblInfo);
            this.headerPanel1.HeaderText = "Confirm Order";
            this.headerPanel1.Location = new System.Drawing.Point(5, 5);
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.Size = new System.Drawing.Size(311, 218);
            this.headerPanel1.TabIndex = 0;
            this.headerPanel1.Text = "headerPanel1";
            // 
            // chkRememberLogin
            // 
            this.chkRememberLogin.AutoSize = true;
            this.chkRememberLogin.Checked = true;
            this.chkRememberLogin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRememberLogin.HasBackground = true;
            this.chkRememberLogin.HasThreeState = false;
            this.chkRememberLogin.Location = new System.Drawing.Point(163, 144);
            this.chkRememberLogin.Name = "chkRememberLogin";
            this.chkRememberLogin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkRememberLogin.Size = new System.Drawing.Size(125, 17);
            this.chkRememberLogin.TabIndex = 11;
            this.chkRememberLogin.Text = "Remember Login Info:";
            this.chkRememberLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkRememberLogin.UseVisualStyleBackColor = true;
            // 
            // lnkRetrieveLogin
            // 
            this.lnkRetrieveLogin.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(114)))), ((int)(((byte)(155)))));
            this.lnkRetrieveLogin.Location = new System.Drawing.Point(174, 166);
            this.lnkRetrieveLogin.Name = "lnkRetrieveLogin";
            this.lnkRetrieveLogin.Size = new System.Drawing.Size(117, 16);
            this.lnkRetrieveLogin.TabIndex = 12;
            this.lnkRetrieveLogin.TabStop = true;
            this.lnkRetrieveLogin.Text = "Retrieve Login Info";
            this.lnkRetrieveLogin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lnkRetrieveLogin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRetrieveLogin_LinkClicked);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(163, 121);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(123, 20);
            this.txtUserName.TabIndex = 9;
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(97, 123);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(63, 16);
            this.lblUserName.TabIndex = 8;
            this.lblUserName.Text = "Username:";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(163, 99);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(123, 20);
            this.txtPassword.TabIndex = 7;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(118, 101);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserPassInfo
            // 
            this.lblUserPassInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblUserPassInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblUserPassInfo.Location = new System.Drawing.Point(12, 71);
            this.lblUserPassInfo.Name = "lblUserPassInfo";
            this.lblUserPassInfo.Size = new System.Drawing.Size(287, 42);
            this.lblUserPassInfo.TabIndex = 4;
            this.lblUserPassInfo.Text = resources.GetString("lblUserPassInfo.Text");
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.AutoSize = true;
            this.lblOrderNumber.Location = new System.Drawing.Point(130, 56);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Size = new System.Drawing.Size(41, 13);
            this.lblOrderNumber.TabIndex = 3;
            this.lblOrderNumber.Text = "Order #";
            this.lblOrderNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOrderNumber
            // 
            this.txtOrderNumber.Location = new System.Drawing.Point(176, 53);
            this.txtOrderNumber.Name = "txtOrderNumber";
            this.txtOrderNumber.ReadOnly = true;
            this.txtOrderNumber.Size = new System.Drawing.Size(123, 20);
            this.txtOrderNumber.TabIndex = 2;
            // 
            // lblVendorId
            // 
            this.lblVendorId.AutoSize = true;
            this.lblVendorId.Location = new System.Drawing.Point(121, 35);
            this.lblVendorId.Name = "lblVendorId";
            this.lblVendorId.Size = new System.Drawing.Size(50, 13);
            this.lblVendorId.TabIndex = 1;
            this.lblVendorId.Text = "VendorId";
            this.lblVendorId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblVendorId.Visible = false;
            // 
            // txtVendorId
            // 
            this.txtVendorId.Location = new System.Drawing.Point(176, 32);
            this.txtVendorId.Name = "txtVendorId";
            this.txtVendorId.ReadOnly = true;
            this.txtVendorId.Size = new System.Drawing.Size(123, 20);
            this.txtVendorId.TabIndex = 1;
            this.txtVendorId.Visible = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(8, 26);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(291, 42);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = resources.GetString("lblInfo.Text");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(253, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Send";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // VssOrderAckView
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(321, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.headerPanel1);
            this.Name = "VssOrderAckView";
            this.Text = "Confirm Order";
            this.headerPanel1.ResumeLayout(false);
            this.headerPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.TextBox txtVendorId;
        private System.Windows.Forms.Label lblVendorId;
        private System.Windows.Forms.Label lblUserPassInfo;
        private System.Windows.Forms.TextBox txtOrderNumber;
        private System.Windows.Forms.Label lblOrderNumber;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.LinkLabel lnkRetrieveLogin;
        private eldefen.Common.Controls.alaCheckBox chkRememberLogin;
    }
}
