using System;
using System.Windows.Forms;



using eldefen.XSitesDesktop.Common;


namespace eldefen.XSitesDesktop.Plugins.Chat {
    /// <summary>
    /// A toast shown when a colleague performs a search.
    /// </summary>
    public class frmListingsToast : frmToastBase {

        #region Class Data

        #region Events

        private ToastClickedDelegate m_oToastClicked;
        public override event ToastClickedDelegate ToastClicked
        {
            add { m_oToastClicked += value; }
            remove { m_oToastClicked -= value; }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblName;
        #endregion

        #endregion

        #region Constructor and Destructor

        public frmListingsToast()
        {
            InitializeComponent();

#if !ACE
            lblName.ForeColor = System.Drawing.Color.FromArgb(44,11,120);
#endif
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListingsToast));
            this.lblText = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblText.Location = new System.Drawing.Point(3, 28);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(124, 13);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "performed a search on";
            this.lblText.Click += new System.EventHandler(this.lblText_Click);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(149)))), ((int)(((byte)(65)))), ((int)(((byte)(3)))));
            this.lblName.Location = new System.Drawing.Point(3, 6);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(37, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "lblName";
            this.lblName.Click += new System.EventHandler(this.lblText_Click);
            // 
            // frmListingsToast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblText);
            this.Name = "frmListingsToast";
            this.Size = new System.Drawing.Size(155, 45);
            this.Controls.SetChildIndex(this.lblText, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		#endregion



		#region Private Methods

		private void lblText_Click(object sender, EventArgs e)
		{
			if (m_oToastClicked != null)
				this.m_oToastClicked(this, e);
		}

		#endregion
	}
}
