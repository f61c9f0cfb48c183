using System.ComponentModel;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.UI
{
    /// <summary>
    /// Starts a background worker when constructed. Instances are created only through
    /// ShowToastBackground and are not kept, and the form and user data are not stored.
    /// </summary>
    public class clsToastBackground
    {
        private bool m_bCheckCount = false;

        private clsToastBackground(frmToastBase frm, UserData UserData, bool CheckCount)
        {
            m_bCheckCount = CheckCount;
            DoToast();
        }

        private void DoToast()
        {
            BackgroundWorker oBWDoToast = new BackgroundWorker();
            oBWDoToast.DoWork += new DoWorkEventHandler(oBWDoToast_DoWork);
            oBWDoToast.RunWorkerAsync();
        }

        private void oBWDoToast_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        public static void ShowToastBackground(frmToastBase frm, UserData UserData)
        {
            new clsToastBackground(frm, UserData, false);
        }

        public static void ShowToastBackground(frmToastBase frm, UserData UserData, bool CheckCount)
        {
            new clsToastBackground(frm, UserData, CheckCount);
        }
    }
}
