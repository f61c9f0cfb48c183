using System;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
    /// <summary>The editor dialogs' log: entries go to the product log (013's Logging) as WinTOTAL's.</summary>
    internal static class Logger
    {
        public static void LogWarning(string strMessage, Exception ex)
        {
            Logging.Logger.LogWarning(strMessage + (ex == null ? "" : ": " + ex), Logging.eLogProducts.WINTOTAL);
        }
    }
}
