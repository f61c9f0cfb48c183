using System;
using System.Drawing.Printing;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>A printer of the system, by its name.</summary>
    public class NativePrinter
    {
        public NativePrinter(string a_strName)
        {
            Name = a_strName;
        }

        public string Name { get; private set; }
    }

    /// <summary>The system's printers.</summary>
    public static class NativePrinterInfo
    {
        /// <summary>The default printer; PrinterApiException when the system has none.</summary>
        public static NativePrinter GetDefaultPrinter()
        {
            PrinterSettings settings = new PrinterSettings();
            if (string.IsNullOrEmpty(settings.PrinterName) || !settings.IsValid)
                throw new PrinterApiException("There is no default printer.");
            return new NativePrinter(settings.PrinterName);
        }
    }

    /// <summary>A printer call of the system failed.</summary>
    public class PrinterApiException : Exception
    {
        public PrinterApiException(string a_strMessage)
            : base(a_strMessage)
        {
        }
    }

    /// <summary>Log levels of the product log.</summary>
    public enum eLogLevels
    {
        eServerLogLevelError,
        eServerLogLevelWarning,
        eServerLogLevelInformation
    }

    /// <summary>Writes to the product log (eldefen.Common.Library.Logging).</summary>
    internal static class ALogger
    {
        public static void Write(eldefen.Common.Library.Logging.eLogProducts a_Product, Exception a_Exception, eLogLevels a_Level, string a_strMessage, object a_Context)
        {
            eldefen.Common.Library.Logging.Logger.LogError(a_strMessage, a_Exception, a_Product);
        }
    }
}
