using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

// Members of eldefen.Common.Library that the Chat plug-in (033) names: the application data folder and
// version, the common dialog, the user configuration and the splash screen.
namespace eldefen.Common.Library
{
    public static class Instance
    {
        public static class ApplicationData
        {
            /// <summary>True when the program runs with administrator rights.</summary>
            public static bool HasAdministrativeRights
            {
                get { return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator); }
            }
        }

        public static class ApplicationVersion
        {
            /// <summary>The running program's version, "major.minor.build.revision".</summary>
            public static string Version
            {
                get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(); }
            }
        }
    }

    public static class dialog
    {
        /// <summary>
        /// Tells the user the licence has expired: Yes renews it (an order at the monthly price),
        /// No restarts the program as a normal user to download the free chat, Cancel leaves it.
        /// </summary>
        public static DialogResult ShowExpirationDialog(decimal decPrice, IWin32Window owner)
        {
            return MessageBox.Show(owner,
                "Your chat license has expired.\n\nYes: renew it for " + decPrice.ToString("C") + " a month.\nNo: download the free chat.\nCancel: continue without chat.",
                "License Expired", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
        }
    }

    public enum UserLevel
    {
        Normal,
        Admin
    }

    /// <summary>How to start the program at a user level.</summary>
    public class UserConfig
    {
        private readonly UserLevel m_nLevel;

        private UserConfig(UserLevel nLevel)
        {
            m_nLevel = nLevel;
        }

        public static UserConfig Create(UserLevel nLevel)
        {
            return new UserConfig(nLevel);
        }

        /// <summary>The shell verb: "runas" asks for administrator rights, "" starts normally.</summary>
        public string GetVerb()
        {
            return m_nLevel == UserLevel.Admin ? "runas" : "";
        }

        public string GetExe()
        {
            return Application.ExecutablePath;
        }
    }

    public static class Splash
    {
        /// <summary>Opens one of the program's AWS pages (under its AWS folder).</summary>
        public static void BeginAWS(string strPage)
        {
            Process.Start(Path.Combine(Path.Combine(Application.StartupPath, "AWS"), strPage));
        }
    }
}
