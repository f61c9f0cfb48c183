/*
 * A redirect panel. The host assigns the site's pages, the user picks one in cboPages, and
 * Redirect or Cancel reports the choice through RedirectClicked or CancelClicked. Only the text
 * inside the square brackets of the chosen entry, the page URL, is passed on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eldefen.XSitesDesktop.UI;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    public partial class ctlContentPages : UserControl
    {
        private List<clsSettings.AWSPage> m_oPages;
        
        public event CancelClickedDelegate CancelClicked;
        public event RedirectClickedDelegate RedirectClicked;
        public delegate void CancelClickedDelegate();
        public delegate void RedirectClickedDelegate(string strPage);

        public ctlContentPages()
        {
            InitializeComponent();
        }

        /// <summary>The site's pages, listed as "Name [URL]" (the part a redirect sends).</summary>
        internal List<clsSettings.AWSPage> Pages
        {
            set
            {
                m_oPages = value;
                // The list is cleared first, so assigning a new list replaces the entries instead
                // of appending to them.
                cboPages.Items.Clear();
                foreach (clsSettings.AWSPage oPage in value)
                    cboPages.Items.Add(oPage.PageName + " [" + oPage.PageURL + "]");
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked();
        }

        private void btnRedirect_Click(object sender, System.EventArgs e)
        {
            // Nothing is raised when no page is selected or when no handler is attached.
            if (cboPages.SelectedItem != null && RedirectClicked != null)
                RedirectClicked(Global.GetSquareBracketText(cboPages.SelectedItem.ToString()));
   
        }
    }
}
