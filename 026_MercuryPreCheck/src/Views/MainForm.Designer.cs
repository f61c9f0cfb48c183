namespace Mercury.PreCheck.Views
{
    partial class MainForm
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
            this.pnlWizardPage = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlWizardPage
            // 
            this.pnlWizardPage.BackColor = System.Drawing.Color.Transparent;
            this.pnlWizardPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWizardPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWizardPage.Location = new System.Drawing.Point(0, 0);
            this.pnlWizardPage.Name = "pnlWizardPage";
            this.pnlWizardPage.Size = new System.Drawing.Size(799, 584);
            this.pnlWizardPage.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 584);
            this.Controls.Add(this.pnlWizardPage);
            this.Name = "MainForm";
            this.ShowIcon = true;
            this.Text = "MERCURY NOTIFICATION";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlWizardPage;
    }
}
