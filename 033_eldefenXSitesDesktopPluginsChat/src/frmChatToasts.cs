using System;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>A toast about a colleague: their name and what happened.</summary>
    internal class frmColleagueToast : frmToastBase
    {
        public frmColleagueToast(string strName, string strDescription)
        {
            ctlContent.lblTitle.Text = strName;
            ctlContent.lblDescription.Text = strDescription;
        }
    }

    /// <summary>
    /// The toast of a file a colleague shared: Preview opens the file, Open Folder the chat files
    /// folder; ClickedButton says which was pressed when ToastClicked fires.
    /// </summary>
    internal class frmFileToast : frmToastBase
    {
        public enum Clicked
        {
            Preview,
            OpenFolder
        }

        private Clicked m_nClicked = Clicked.Preview;

        public frmFileToast(string strID, string strName, string strFile, bool bUpdated)
        {
            ctlContent.lblTitle.Text = strName;
            ctlContent.lblDescription.Text = (bUpdated ? "updated the shared file " : "shared the file ") + strFile;

            LinkLabel lnkPreview = new LinkLabel { Text = "Preview", AutoSize = true, Location = new System.Drawing.Point(6, 84) };
            LinkLabel lnkFolder = new LinkLabel { Text = "Open Folder", AutoSize = true, Location = new System.Drawing.Point(80, 84) };
            lnkPreview.LinkClicked += delegate { m_nClicked = Clicked.Preview; };
            lnkFolder.LinkClicked += delegate { m_nClicked = Clicked.OpenFolder; };
            ctlContent.Controls.Add(lnkPreview);
            ctlContent.Controls.Add(lnkFolder);
        }

        public Clicked ClickedButton
        {
            get { return m_nClicked; }
        }
    }
}
