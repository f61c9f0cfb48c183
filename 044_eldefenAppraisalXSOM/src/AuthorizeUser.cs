/*
 * A modal dialog for locating a license file, either through a file picker or by typing a path.
 * Save checks that the path is non-empty, that the file and its folder exist, and that the file's
 * version resource carries the expected internal name. Only when every check passes does it set
 * DialogResult to OK, store the file's directory in WAFFileLocation and close. Any failed check
 * shows a warning and leaves the dialog open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using eldefen.Common.Controls;
using eldefen.Common.Library;

namespace eldefen.Appraisal.XSOM
{
    public partial class AuthorizeUser : EldefenForm
    {
        /// <summary>
        /// Holds the directory of the accepted file, not its full path, and stays null unless Save
        /// succeeds.
        /// </summary>
        private string m_strWAFFileLocation;
        public string WAFFileLocation
        {
            get { return m_strWAFFileLocation; }
            set { m_strWAFFileLocation = value; }
        }

        public AuthorizeUser()
        {
            InitializeComponent();
        }

        #region Events
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlgInputFile = new OpenFileDialog();
            dlgInputFile.Title = "Select license location";
            dlgInputFile.Multiselect = false;
            dlgInputFile.Filter = "Smart Appraisal license file (*.waf)|*.waf";
            // Cancelling the picker leaves the text box unchanged.
            DialogResult res = dlgInputFile.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                FileInfo fi = new FileInfo(dlgInputFile.FileName);
                txtWAFFileLocation.Text = fi.FullName;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Empty text skips every file check and only warns.
            if (txtWAFFileLocation.Text.Length > 0)
            {
                try
                {
                    FileInfo fi = new FileInfo(txtWAFFileLocation.Text);

                    if ((fi.Exists == true) && fi.Directory.Exists == true)
                    {
                        System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(fi.FullName);

                        // InternalName is the software name the selected file must carry.
                        const string strInternalName = "Mercury Information Systems Plugin's Helper DLL";
                        // The null and empty tests reject files whose version data has no internal
                        // name; String.Compare is case-sensitive, so only an exact match returns
                        // 0.
                        if (myFileVersionInfo.InternalName != null && myFileVersionInfo.InternalName.Length > 0 && 0==String.Compare(myFileVersionInfo.InternalName, strInternalName))
                        {
                            // DialogResult is set before Close so ShowDialog returns OK; picking
                            // C:\Lic\a.waf stores C:\Lic.
                            DialogResult = DialogResult.OK;
                            m_strWAFFileLocation = fi.DirectoryName;
                            Close();
                        }
                        else
                        {
                            MessageBox.Show(string.Concat("Warning: The selected file is not for the software named: \"", strInternalName, ".\""), "Authorization File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Warning: The selected authorization file does not exist.", "Authorization File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // Errors from bad path syntax or reading version data end here; the dialog
                    // stays open.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
                MessageBox.Show("Warning: You must select a file with a valid authorization.", "Authorization File Error", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
        }

        private void AuthorizeUser_Load(object sender, EventArgs e)
        {
            txtWAFFileLocation.Text = string.Empty;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is never set to OK here, so a modal caller sees Cancel and
            // WAFFileLocation stays unchanged.
            Close();
        }
        #endregion
    }
}
