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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            XSDSettings oSettings = new XSDSettings(Library.Paths.User.Settings_XML);
            UserData oUserData = LoadUserData(oSettings);

            frmMain oMain = new frmMain(oSettings, oUserData);
            oMain.StartProductMessages();
            Application.Run(oMain);
        }

        /// <summary>
        /// The user of the desktop: logged in at the XSites web site with the account kept in the
        /// settings; a refused or failed login leaves the user without account data.
        /// </summary>
        internal static UserData LoadUserData(XSDSettings oSettings)
        {
            UserData oUserData = new UserData();
            oUserData.Settings = oSettings;
            try
            {
                if (oSettings.UserName != "")
                    oUserData.Load(oSettings.UserName, oSettings.Password, oSettings.WebSite);
            }
            catch (System.Net.WebException ex)
            {
                System.Diagnostics.Trace.WriteLine("XSites login failed: " + ex.Message);
            }
            return oUserData;
        }
    }
}
