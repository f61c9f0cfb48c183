namespace eldefen.XSitesDesktop.Plugins.Chat
{
    partial class ctlContentPages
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.XSDPodBox1 = new eldefen.XSitesDesktop.UI.Controls.XSDPodBox();
            this.btnRedirect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cboListings = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPages = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // XSDPodBox1
            // 
            this.XSDPodBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(70)))), ((int)(((byte)(110)))));
            this.XSDPodBox1.Location = new System.Drawing.Point(3, 16);
            this.XSDPodBox1.Name = "XSDPodBox1";
            this.XSDPodBox1.Padding = new System.Windows.Forms.Padding(6);
            this.XSDPodBox1.Size = new System.Drawing.Size(223, 89);
            this.XSDPodBox1.TabIndex = 0;
            this.XSDPodBox1.Title = "Redirect Options";
            // 
            // btnRedirect
            // 
            this.btnRedirect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.btnRedirect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRedirect.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnRedirect.Location = new System.Drawing.Point(129, 116);
            this.btnRedirect.Name = "btnRedirect";
            this.btnRedirect.Size = new System.Drawing.Size(66, 20);
            this.btnRedirect.TabIndex = 5;
            this.btnRedirect.Text = "Redirect";
            this.btnRedirect.UseVisualStyleBackColor = false;
            this.btnRedirect.Click += new System.EventHandler(this.btnRedirect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.btnCancel.Location = new System.Drawing.Point(58, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 20);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(20, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Pages:";
            // 
            // cboListings
            // 
            this.cboListings.Enabled = false;
            this.cboListings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboListings.FormattingEnabled = true;
            this.cboListings.Location = new System.Drawing.Point(93, 59);
            this.cboListings.Name = "cboListings";
            this.cboListings.Size = new System.Drawing.Size(123, 21);
            this.cboListings.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Location = new System.Drawing.Point(20, 62);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Listings:";
            // 
            // cboPages
            // 
            this.cboPages.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cboPages.FormattingEnabled = true;
            this.cboPages.Location = new System.Drawing.Point(93, 86);
            this.cboPages.Name = "cboPages";
            this.cboPages.Size = new System.Drawing.Size(123, 21);
            this.cboPages.TabIndex = 0;
            // 
            // ctlContentPages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(70)))), ((int)(((byte)(110)))));
            this.Controls.Add(this.btnRedirect);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboListings);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboPages);
            this.Controls.Add(this.XSDPodBox1);
            this.Name = "ctlContentPages";
            this.Size = new System.Drawing.Size(230, 139);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private eldefen.XSitesDesktop.UI.Controls.XSDPodBox XSDPodBox1;
        private System.Windows.Forms.Button btnRedirect;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboListings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboPages;
    }
}
