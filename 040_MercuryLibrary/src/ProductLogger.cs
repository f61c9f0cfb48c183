namespace Mercury.Library
{
    public static class ProductLogger
    {
        public enum Context
        {
            MainApplicationException = -7777,
            PrimaryMethodContext = 1,
            SecondaryMethodContext = 2,
            ProgramFirstRun = 1010,
            InvalidLogin = 1011,
            UnableToDecryptOrderData = 1012,
            UnsupportedVendorSoftwareExport = 1013,

            DeliveryPluginBaseContextCode = 31330,
            DeliveryPluginGetAvailablePluginsService = 31331,
            DeliveryPluginRemoveTempDirectory = 31332,
            DeliveryPluginInstallPackageReplaceFolder = 31333,
            DeliveryPluginGetCoreLibraryPackageService = 31334,
            DeliveryPluginPackageUpdateProcess = 31335,
            DeliveryPluginGetPluginPackageService = 31336,
            DeliveryPluginGetPluginSummaryUrl = 31337,
            DeliveryPluginMismoXmlConversionFailed = 31338
        }

        public const eldefen.Common.Library.Logging.eLogProducts LoggingID = eldefen.Common.Library.Logging.eLogProducts.Mercury;
        private static string ProductName = eldefen.Common.Library.Logging.GetLoggingProductName(LoggingID);

        public static void ErrorLog(System.Exception ex)
        {
            ErrorLog(ex, Context.MainApplicationException);
        }

        public static void ErrorLog(System.Exception ex, Context contextCode)
        {
            eldefen.Common.Library.Logging.LogException(ex, eldefen.Common.Library.Logging.eLogPriority.HIGH_PRIORITY, LoggingID, ProductName, (int)contextCode);
        }

        public static void ErrorLog(System.Exception ex, Context contextCode, string message)
        {
            ErrorLog(new System.Exception(message, ex), contextCode);
        }



        public static void Log(Context contextCode)
        {
            Log(contextCode, null);
        }

        public static void Log(Context contextCode, string strMessage)
        {
            string strEntry = ProductName + " context " + (int)contextCode + ": " + strMessage;
#if DEBUG
            System.Diagnostics.Debug.WriteLine(strEntry);
#else
            eldefen.Common.Library.Logging.Logger.LogIOEventToFile(strEntry, LoggingID, eldefen.Common.Library.Logging.eLogOutputType.file);
#endif
        }


        /// <summary>
        /// to use this method, lwo must be turned on in log4net configs.
        /// </summary>
        /// <param name="strModuleName">the module name calling this</param>
        /// <param name="strMethodName">the method name calling this</param>
        /// <param name="contextCode">the IVI context code</param>
        /// <param name="strMessage">additional info to be written to log</param>
        public static void Log(string strModuleName, string strMethodName, Context contextCode, string strMessage)
        {
            Log(contextCode, strModuleName + "." + strMethodName + ": " + strMessage);
        }

    }

}
