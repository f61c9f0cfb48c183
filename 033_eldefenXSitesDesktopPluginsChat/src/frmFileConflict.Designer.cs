namespace eldefen.XSitesDesktop.Plugins.Chat
{
    partial class frmFileConflict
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
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label5;
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRemote = new eldefen.Common.Controls.GlassButton();
            this.btnKeep = new eldefen.Common.Controls.GlassButton();
            this.lblFile = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.LightGray;
            label6.Location = new System.Drawing.Point(2, 1);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(509, 1);
            label6.TabIndex = 27;
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.Color.LightGray;
            label5.Location = new System.Drawing.Point(1, 2);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(1, 458);
            label5.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.GhostWhite;
            this.label2.Location = new System.Drawing.Point(2, 459);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(509, 1);
            this.label2.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DarkGray;
            this.label3.Location = new System.Drawing.Point(510, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(1, 458);
            this.label3.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DarkGray;
            this.label1.Location = new System.Drawing.Point(2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(509, 1);
            this.label1.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.GhostWhite;
            this.label4.Location = new System.Drawing.Point(3, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(1, 458);
            this.label4.TabIndex = 23;
            // 
            // btnRemote
            // 
            this.btnRemote.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Grey;
            this.btnRemote.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRemote.FocusCuesEnabled = false;
            this.btnRemote.FreezeBackground = false;
            this.btnRemote.Location = new System.Drawing.Point(39, 127);
            this.btnRemote.Name = "btnRemote";
            this.btnRemote.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnRemote.Physics.FooterHeight = 0F;
            this.btnRemote.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnRemote.Physics.HeaderHeight = 0F;
            this.btnRemote.Size = new System.Drawing.Size(150, 23);
            this.btnRemote.TabIndex = 31;
            this.btnRemote.Text = "Keep Remote Copy";
            this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
            // 
            // btnKeep
            // 
            this.btnKeep.Colour = eldefen.Common.Controls.GlassButton.ColourScheme.Orange;
            this.btnKeep.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKeep.FocusCuesEnabled = false;
            this.btnKeep.FreezeBackground = false;
            this.btnKeep.Location = new System.Drawing.Point(39, 158);
            this.btnKeep.Name = "btnKeep";
            this.btnKeep.Physics.FooterColor = System.Drawing.Color.Empty;
            this.btnKeep.Physics.FooterHeight = 0F;
            this.btnKeep.Physics.HeaderColor = System.Drawing.Color.Empty;
            this.btnKeep.Physics.HeaderHeight = 0F;
            this.btnKeep.Size = new System.Drawing.Size(150, 23);
            this.btnKeep.TabIndex = 30;
            this.btnKeep.Text = "Keep Your Copy";
            this.btnKeep.Click += new System.EventHandler(this.btnKeep_Click);
            // 
            // lblFile
            // 
            this.lblFile.Font = new System.Drawing.Font("Segoe UI Semibold", 10.25F, System.Drawing.FontStyle.Bold);
            this.lblFile.Location = new System.Drawing.Point(9, 61);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(485, 45);
            this.lblFile.TabIndex = 29;
            this.lblFile.Text = "File:";
            // 
            // frmFileConflict
            // 
            this.AcceptButton = this.btnKeep;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnRemote;
            this.ClientSize = new System.Drawing.Size(512, 460);
            this.ControlBox = false;
            this.Controls.Add(this.btnRemote);
            this.Controls.Add(this.btnKeep);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmFileConflict";
            this.Text = "File Conflict";
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private eldefen.Common.Controls.GlassButton btnRemote;
        private eldefen.Common.Controls.GlassButton btnKeep;
        private System.Windows.Forms.Label lblFile;
    }
}
