#region

using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace eldefen.Common.Appraisal.XSOM
{
    /// <summary>
    /// Form for users to use to set their XSOM authorization file
    /// </summary>
    public partial class AuthorizeUser : eldefen.Common.Library.EldefenForm
    {
        #region Member Variables

        //XSOM Authorization File Location
        private String m_strWAFFileLocation;

        #endregion

        #region Properties

        /// <summary>
        /// Read by the caller after ShowDialog returns OK. It holds the textbox text at the moment
        /// Save was clicked. Set it before showing the form to prefill the location.
        /// </summary>
        public string WAFFileLocation
        {
            get { return m_strWAFFileLocation; }
            set { m_strWAFFileLocation = value; }
        }

        #endregion

        #region Constructors

        public AuthorizeUser()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Displays a file browser when the user clicks the Browse button
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            //Creates and initializes a FileDialog instance
            var dialog = new OpenFileDialog();
            // The dialog result is not checked. A cancelled dialog leaves SafeFileName empty, so
            // neither branch below runs and nothing changes.
            dialog.CheckFileExists = true;
            dialog.Filter = "XSOM Authorization files|*.waf|All Files|*.*";
            dialog.Multiselect = false;

            dialog.Title = "Set XSOM Authorization File Location";
            dialog.DefaultExt = ".waf";

            //Select the File
            dialog.ShowDialog();
            //Assign the path of the selected file to the textbox
            if (dialog.SafeFileName != "" &&
                String.Equals("" + System.IO.Path.GetExtension(dialog.SafeFileName), "" + ".waf", StringComparison.OrdinalIgnoreCase))
            {
                // The extension test ignores case, so only a .waf name gets here.
                // Until then Save stays disabled unless a location was preset.
                this.txtWAFFileLocation.Text = dialog.FileName;
                btnSave.Enabled = true;
            }
            else if (dialog.SafeFileName != "")
            {
                MessageBox.Show("The file you selected is not an XSOM Authorization File.",
                    "Invalid File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Saves the Location selected in the Browser
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            //Sets the member variable
            m_strWAFFileLocation = txtWAFFileLocation.Text;
            //Sets the Dialog Result
            this.DialogResult = DialogResult.OK;
            //Closes the form
            this.Close();

        }

        /// <summary>
        /// Loads the current WAF file location (if any)
        /// </summary>
        private void AuthorizeUser_Load(object sender, EventArgs e)
        {
            // A location appears here only if WAFFileLocation was assigned before the form was
            // shown. Otherwise a placeholder is shown and Save waits for a valid browse.
            if (!String.IsNullOrEmpty(m_strWAFFileLocation))
            {
                this.txtWAFFileLocation.Text = m_strWAFFileLocation;
            }
            else
            {
                //Enables user to select a new default WAF if he does not have a valid one.
                this.txtWAFFileLocation.Text = "<Select WAF File>";
                this.btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Tells Eldefen the user canceled
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion
    }
}
