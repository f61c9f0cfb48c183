using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// Window that shows one contact's message history, taken from the clsMessageHistory passed to
    /// the constructor.
    /// </summary>
    public class frmMessageHistory : DevComponents.DotNetBar.Office2007Form
    {
        #region Private Objects
        private System.ComponentModel.IContainer components;
        private Panel pnl;

        private clsMessageHistory m_oHistory;
        #endregion

        #region Internal Methods
        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
        #endregion

        #region Private Methods
        public frmMessageHistory(clsMessageHistory oHistory)
        {
        }

        private void BuildHistory()
        {
        }

        /// <summary>
        /// Handles the text box's ContentsResized event, which reports the size its contents need.
        /// </summary>
        private void txt_ContentsResized(object sender, ContentsResizedEventArgs e)
        {
        }

        private void frmMessageHistory_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
