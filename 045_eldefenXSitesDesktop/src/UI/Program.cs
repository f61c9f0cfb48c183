using System;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;
using eldefen.XSitesDesktop.Library;
using eldefen.XSitesDesktop.UI.Forms;

namespace eldefen.XSitesDesktop.UI
{
    /// <summary>
    /// Main is STAThread, which Windows Forms and Outlook COM calls require.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
        }
    }
}
