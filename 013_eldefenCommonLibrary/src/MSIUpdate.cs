using System.Web;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Common.Controls;

namespace eldefen.Common.Library
{
    public class MSIUpdate
    {
        private INet m_oINet;

        private StatusDialog m_oStatus;

        private string m_strCaption;

        private IWin32Window m_winOwner;

        private bool m_bTopMost;

        private bool m_bTimer;

        /// <summary>
        /// Kept separately because CreateStatusDialog takes no cancel flag.
        /// </summary>
        private bool m_bAllowCancel;

        public MSIUpdate(string strCaption, IWin32Window winOwner, bool bTopMost, bool bTimer, bool bAllowCancel)
        {
        }

        /// <summary>
        /// Signature must match an event delegate that passes TransferEventArgs.
        /// </summary>
        private void InetProgress(object sender, TransferEventArgs e)
        {
        }

        public bool DownloadFile(string strURL, string strFile)
        {
            return false;
        }

        /// <summary>
        /// Static, so it depends only on its arguments and not on instance state.
        /// </summary>
        private static StatusDialog CreateStatusDialog(string strCaption, IWin32Window winOwner, bool bTopMost, bool bTimer)
        {
            return null;
        }
    }
}
