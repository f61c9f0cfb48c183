using System.ComponentModel;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.UI
{
    /// <summary>
    /// Starts a background worker when constructed. Instances are created only through
    /// ShowToastBackground and are not kept. The worker waits, when CheckCount is set, until no
    /// other toast is showing; the toast is then shown on the thread that asked for it.
    /// </summary>
    public class clsToastBackground
    {
        private bool m_bCheckCount = false;
        private readonly frmToastBase m_frmToast;

        private clsToastBackground(frmToastBase frm, UserData UserData, bool CheckCount)
        {
            m_bCheckCount = CheckCount;
            m_frmToast = frm;
            DoToast();
        }

        private void DoToast()
        {
            BackgroundWorker oBWDoToast = new BackgroundWorker();
            oBWDoToast.DoWork += new DoWorkEventHandler(oBWDoToast_DoWork);
            oBWDoToast.RunWorkerCompleted += delegate { m_frmToast.ShowToast(); };
            oBWDoToast.RunWorkerAsync();
        }

        private void oBWDoToast_DoWork(object sender, DoWorkEventArgs e)
        {
            while (m_bCheckCount && frmToastBase.ToastCount > 0)
                System.Threading.Thread.Sleep(250);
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
