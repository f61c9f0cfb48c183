using System;
using System.Configuration;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// The delivery SDK's settings. DownloadHours: how many hours back the order searches look
    /// (appSettings "DownloadHours"; 0, all dates, when unset).
    /// </summary>
    public class Settings
    {
        private static Settings s_instance;

        public static Settings Instance
        {
            get { return s_instance ?? (s_instance = new Settings()); }
        }

        public int DownloadHours { get; set; }

        public Settings()
        {
            int nHours;
            DownloadHours = Int32.TryParse(ConfigurationManager.AppSettings["DownloadHours"], out nHours) ? nHours : 0;
        }
    }

    /// <summary>The values used where the Mercury settings table has none.</summary>
    public static class DefaultValues
    {
        /// <summary>Report_Tracking_Type: "S", standard reports, which are not recorded.</summary>
        public const string ReportTrackingType = "S";
    }
}
