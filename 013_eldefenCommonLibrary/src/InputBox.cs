/*
 * A modal prompt that shows a message, a caption and a default text, and hands back the trimmed
 * entry through InputBoxText. The constructor fills in the controls built by InitializeComponent.
 * btnOK_Click accepts the entry only when it is non-empty and contains none of the characters in
 * InvalidCharacters, and only then sets DialogResult.OK; any other close leaves DialogResult
 * unset.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using eldefen.Common.Controls;
using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    public class InputBox : EldefenForm
    {
        /// <summary>
        /// Null until InvalidCharacters is assigned, and while it is null btnOK_Click rejects no
        /// character.
        /// </summary>
        private string m_strInvalidCharacters;

        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;

        /// <summary>
        /// Initializes a new InputBox, prompting for user input.
        /// </summary>
        public InputBox(string strMessage, string strCaption, string strDefault, bool bInstructional)
        {
            InitializeComponent();

            lblMessage.Text = strMessage;
            Text = strCaption;
            txtMessage.Text = strDefault;

            // Without instructions the buttons are hidden and the client height drops from 185 to
            // 143, so the button row at y=146 also falls outside the visible area.
            if (!bInstructional)
            {
                btnOK.Visible = false;
                btnCancel.Visible = false;
                ClientSize = new Size(254, 143);
            }
            else
            {
                ClientSize = new Size(254, 185);
            }
        }

        /// <summary>
        /// btnOK_Click writes the trimmed text here even when it then rejects that text, so callers
        /// should check DialogResult before using this value.
        /// </summary>
        public string InputBoxText { get; set; }

        // ReSharper disable once UnusedMember.Global
        public int MaxLength
        {
            set
            {
                txtMessage.MaxLength = value;
            }
        }

        public string InvalidCharacters
        {
            get
            {
                return (m_strInvalidCharacters);
            }
            // ReSharper disable once ValueParameterNotUsed
            set
            {
                m_strInvalidCharacters = "\\/:*?\"<>|";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int nChar;
            char chChar;

            InputBoxText = txtMessage.Text.Trim();
            // Blank or rejected input closes the form without setting DialogResult.OK, so a modal
            // ShowDialog call reports Cancel.
            if (InputBoxText == "")
            {
                Close();
                return;
            }

            for (nChar = 0; nChar < InputBoxText.Length; nChar++)
            {
                chChar = InputBoxText[nChar];
                if (m_strInvalidCharacters != null && m_strInvalidCharacters.IndexOf(chChar) > -1)
                {
                    Close();
                    return;
                }
            }

            DialogResult = DialogResult.OK;

            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.headerPanel1 = new eldefen.Common.Controls.HeaderPanel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.btnOK = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.SuspendLayout();
            // 
            // headerPanel1
            // 
            this.headerPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel1.Location = new System.Drawing.Point(0, 0);
            this.headerPanel1.Name = "headerPanel1";
            this.headerPanel1.Size = new System.Drawing.Size(254, 40);
            this.headerPanel1.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 50);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(230, 50);
            this.lblMessage.TabIndex = 1;
            // 
            // txtMessage
            // 
            this.txtMessage.Location = new System.Drawing.Point(12, 108);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(230, 20);
            this.txtMessage.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(86, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(167, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // InputBox
            // 
            this.ClientSize = new System.Drawing.Size(254, 185);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.headerPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
