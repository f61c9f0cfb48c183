using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace eldefen.Appraisal.XSOM
{
    public partial class XSOMInterface
    {
        /// <summary>The extension of the report file an integrated plug-in is given.</summary>
        private const string strIntegratedPluginXapExt = ".xap";

        /// <summary>
        /// Hands the report's XAP to the plug-in through Mercury.Desktop's integration (MercuryDesktopInterface);
        /// false when Mercury.Desktop is not installed or the delivery failed.
        /// </summary>
        public bool LaunchIntegratedPlugin(XSOMPluginInfo oPluginInfo, string strXapPath, int nProductItemId, bool bUseAssociatedPlugin)
        {
            return new MercuryDesktopInterface().LaunchIntegratedPlugin(oPluginInfo, strXapPath, nProductItemId, bUseAssociatedPlugin);
        }

        /// <summary>Shows that the plug-in launcher is starting: the wait cursor until the launcher has run.</summary>
        private void Show()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
    }

    /// <summary>The Mercury.Desktop products an integrated UAD plug-in is launched for (their product item ids).</summary>
    public enum MDProductCode
    {
        None = 0,
        UAD = 10,
        UADReview = 11,
        UADCommercial = 12,
        UADOther = 13
    }

    /// <summary>Launches Mercury.Desktop's integration for a product.</summary>
    public static class MercuryDesktopModule
    {
        /// <summary>Starts the integration helper for the product; 1 when it ran and reported success, else 0.</summary>
        public static int Launch(MDProductCode eProduct)
        {
            var installation = eldefen.Common.LSSInstaller.FindInstallation(eldefen.Common.LSSInstaller.MERCURY);
            if (installation == null)
                return 0;

            ProcessStartInfo info = new ProcessStartInfo(System.IO.Path.Combine(installation.BaseDirectory, "bin", "mercuryDesktopHelper.exe"),
                "/product " + (int)eProduct);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process helper = Process.Start(info))
            {
                string strOutput = helper.StandardOutput.ReadToEnd();
                helper.WaitForExit();
                return new MercuryDesktopIntegrationResult(strOutput).Successful ? 1 : 0;
            }
        }
    }
}
