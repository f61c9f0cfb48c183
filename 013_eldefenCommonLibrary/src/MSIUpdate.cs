/*
 * Downloads a file from a URL while a status dialog shows progress and can offer a Cancel button.
 * The constructor only stores the dialog settings. Each DownloadFile call creates a fresh INet and
 * dialog and subscribes InetProgress to the transfer events. InetProgress forwards each percentage
 * to the dialog and turns a cancel click into INet.CancelDownload. The finally block undoes this
 * setup even when GetURLAsFile throws.
 */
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

        private bool m_bAllowCancel;

        public MSIUpdate(string strCaption, IWin32Window winOwner, bool bTopMost, bool bTimer, bool bAllowCancel)
        {
            m_strCaption = strCaption;
            m_winOwner = winOwner;
            m_bTopMost = bTopMost;
            m_bTimer = bTimer;
            m_bAllowCancel = bAllowCancel;
        }

        /// <summary>
        /// Runs on each INet TransferProgress event and is the only place where a cancel click in
        /// the dialog reaches the download, so a cancel is noticed only when the next progress
        /// event arrives.
        /// </summary>
        private void InetProgress(object sender, TransferEventArgs e)
        {
            // m_oStatus is null outside DownloadFile because the finally block clears it, so an
            // event raised after the download has finished is ignored.
            if (m_oStatus == null)
                return;
            m_oStatus.StatusProgress((int)e.PercentDownloaded);
            if (m_oStatus.Cancelled)
                m_oINet.CancelDownload = true;
        }

        /// <summary>
        /// Downloads the installer at strURL to strFile while a status dialog shows the progress;
        /// false when the download fails or the user cancels it.
        /// </summary>
        public bool DownloadFile(string strURL, string strFile)
        {
            // A new INet on each call means progress and cancel state from an earlier download do
            // not carry over.
            m_oINet = new INet();
            m_oINet.TransferProgress += InetProgress;
            m_oStatus = CreateStatusDialog(m_strCaption, m_winOwner, m_bTopMost, m_bTimer);
            try
            {
                m_oStatus.ShowCancelButton = m_bAllowCancel;
                m_oStatus.StatusText("Downloading " + System.IO.Path.GetFileName(strFile) + "...");
                m_oStatus.StatusShow(true);
                return m_oINet.GetURLAsFile(strURL, strFile);
            }
            finally
            {
                // Unsubscribing before m_oStatus is cleared stops the handler from being called
                // again for this instance.
                m_oINet.TransferProgress -= InetProgress;
                m_oStatus.Stop();
                m_oStatus = null;
            }
        }

        private static StatusDialog CreateStatusDialog(string strCaption, IWin32Window winOwner, bool bTopMost, bool bTimer)
        {
            StatusDialog oStatus = new StatusDialog(strCaption, winOwner, bTopMost, bTimer);
            // When no timer is used, the bar is made continuous with a maximum of 100, so the 0 to
            // 100 values passed in by InetProgress fill it in proportion. With a timer, the bar
            // keeps the style StatusDialog sets.
            if (!bTimer)
            {
                oStatus.StatusBarStyle = ProgressBarStyle.Continuous;
                oStatus.MaxProgress = 100;
            }
            return oStatus;
        }
    }
}
