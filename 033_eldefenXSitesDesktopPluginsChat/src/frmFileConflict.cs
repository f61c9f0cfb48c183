/*
 * A two-button prompt that names a file by its file name only. Either button sets Keep and closes
 * the form: true keeps your copy and false keeps the remote copy. Keep starts as false.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    public partial class frmFileConflict : Office2007Form                   
    {
        public bool Keep;

        public frmFileConflict(string strFile)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            lblFile.Text = "File: " + System.IO.Path.GetFileName(strFile);
        }

        private void btnKeep_Click(object sender, System.EventArgs e)
        {
            Keep = true;
            this.Close();
        }

        private void btnRemote_Click(object sender, System.EventArgs e)
        {
            Keep = false;
            this.Close();
        }
    }
}
