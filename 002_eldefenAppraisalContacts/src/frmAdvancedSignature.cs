using eldefen.Common.Library;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Advanced signature settings of the licence form, opened with the application's settings
    /// manager (EldefenForm.SettingsManager).
    /// </summary>
    public class frmAdvancedSignature : EldefenForm
    {
        public frmAdvancedSignature()
        {
            this.Text = "Advanced Signature Settings";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        }
    }
}
