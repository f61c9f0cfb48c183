using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Appraisal.XSOM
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
            this.btnSave.Font = new System.Drawing.Font("Verdana", 7.8F);
            this.btnSave.Location = new System.Drawing.Point(244, 75);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 7.8F);
            this.btnCancel.Location = new System.Drawing.Point(325, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlAuthorizeUser
            // 
            this.pnlAuthorizeUser.AllowPinning = false;
            this.pnlAuthorizeUser.ButtonPressed = null;
            this.pnlAuthorizeUser.Collapsed = true;
            this.pnlAuthorizeUser.Controls.Add(this.btnBrowse);
            this.pnlAuthorizeUser.Controls.Add(this.txtWAFFileLocation);
            this.pnlAuthorizeUser.Controls.Add(this.lblHeading);
            this.pnlAuthorizeUser.Controls.Add(this.btnCancel);
            this.pnlAuthorizeUser.Controls.Add(this.btnSave);
            this.pnlAuthorizeUser.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAuthorizeUser.EnableSlide = true;
            this.pnlAuthorizeUser.ExpandedSize = 0;
            this.pnlAuthorizeUser.Location = new System.Drawing.Point(0, 0);
            this.pnlAuthorizeUser.Name = "pnlAuthorizeUser";
            this.pnlAuthorizeUser.Pinned = false;
            this.pnlAuthorizeUser.ShowPinButton = false;
            this.pnlAuthorizeUser.Size = new System.Drawing.Size(433, 131);
            this.pnlAuthorizeUser.TabIndex = 0;
            // 
            // lblHeading
            // 
            this.lblHeading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeading.Location = new System.Drawing.Point(36, 12);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(364, 23);
            this.lblHeading.TabIndex = 3;
            this.lblHeading.Text = "The license file does not exist in the default XSOM location. Please locate the f" +
                "ile on your system.";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtWAFFileLocation
            // 
            this.txtWAFFileLocation.Location = new System.Drawing.Point(56, 45);
            this.txtWAFFileLocation.Name = "txtWAFFileLocation";
            this.txtWAFFileLocation.Size = new System.Drawing.Size(296, 20);
            this.txtWAFFileLocation.TabIndex = 2;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBrowse.Font = new System.Drawing.Font("Verdana", 7.8F);
            this.btnBrowse.Location = new System.Drawing.Point(16, 44);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(32, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // AuthorizeUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 131);
            this.Controls.Add(this.pnlAuthorizeUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(0, 165);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(0, 165);
            this.MinimizeBox = false;
            this.Name = "AuthorizeUser";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.AuthorizeUser_Load);
            this.pnlAuthorizeUser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private eldefen.Common.Controls.GlassButton btnSave;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.HeaderPanel pnlAuthorizeUser;
        private TextBox txtWAFFileLocation;
        private Label lblHeading;
        private eldefen.Common.Controls.GlassButton btnBrowse;
    }
}
