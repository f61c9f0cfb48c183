using Mercury.DeliveryPlugin.Common;

namespace Mercury.DeliveryPlugin.Integration
{
    static class IntegrationController
    {
        /// <summary>
        /// None is the zero value, so an operation that has not been set defaults to None and is
        /// never mistaken for a real task.
        /// </summary>
        private enum IntegrationOperation
        {
            None,

            /// <summary>
            /// Each value names one task. One run of the helper carries out exactly one of them.
            /// </summary>
            RefreshAvailablePlugins,
            GetAvailablePlugins,

            RunReviewScript,
            CheckForAssociatedPlugin,
            LaunchDeliveryPlugin,
            LaunchPreCheck,
            GetOrderLink,
            UpdateClient,
            ShowLoginManager
        }

        /// <summary>
        /// This value is shared by every read that uses it, so changing it affects all of them at
        /// once.
        /// </summary>
        private const int SettingsReadTimeout = 10000;

        /// <summary>
        /// Static state lasts for the whole process and is shared by every operation in this class.
        /// </summary>
        private static eldefen.Common.Library.ProductInfo.Applications m_callingProduct;

        static eldefen.Common.Library.StartupSettings GetStartupSettings(string[] args)
        {
            return null;
        }

        private static IntegrationOperation GetOperation(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return IntegrationOperation.None;
        }

        private static IntegrationResult PerformOperation(IntegrationOperation operation, eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult RefreshAvailablePlugins()
        {
            return null;
        }

        private static IntegrationResult RunLegacyReviewScript(int nProductItemId, string strProductCode, string strReportXml, string strOrderXml)
        {
            return null;
        }

        private static IntegrationResult RunReviewScript(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult CheckForAssociatedPlugin(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult LaunchDeliveryPlugin(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult LaunchPreCheck(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static void ShowTimeRemainingWarning()
        {
        }

        private static IntegrationResult GetOrderLink(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult UpdateClient(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        private static IntegrationResult LaunchLoginManager(eldefen.Common.Library.StartupSettings startupSettings)
        {
            return null;
        }

        /// <summary>
        /// This is the single public entry point. Everything else in the class is private and
        /// reached through it.
        /// </summary>
        public static void Run(string[] args)
        {
        }
    }
}
