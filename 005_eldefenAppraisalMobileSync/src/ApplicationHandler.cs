using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.Appraisal.MobileSync
{
    /// <summary>
    /// What the sync manager asks of the running application: its debug log, where it keeps its
    /// settings, and its splash screen, put aside while a question is asked.
    /// </summary>
    internal static class ApplicationHandler
    {
        internal static class Handler
        {
            public enum ApplicationSettingsType { Registry, File }

            /// <summary>
            /// The suite keeps its settings in XML files (SettingsManager and EldefenSettings).
            /// </summary>
            public static ApplicationSettingsType GetApplicationSettingsType()
            {
                return ApplicationSettingsType.File;
            }
        }

        /// <summary>
        /// Writes the line to the product's log at once when trace logging is on.
        /// </summary>
        public static void LogDebugImmediate(string strMessage, ProductInfo.Applications eProduct)
        {
            if (AppInfo.isTraceLoggingEnabled)
                Logging.Logger.LogIOEventToFile(strMessage, Logging.GetProductInfoType(eProduct), Logging.eLogOutputType.file);
        }

        public static void SplashScreenClose()
        {
            foreach (Form oForm in Application.OpenForms)
                if (oForm is SplashScreen)
                    oForm.Hide();
        }

        public static void SplashScreenOpen()
        {
            foreach (Form oForm in Application.OpenForms)
                if (oForm is SplashScreen)
                    oForm.Show();
        }
    }
}
