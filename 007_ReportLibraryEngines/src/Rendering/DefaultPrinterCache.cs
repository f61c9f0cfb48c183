/*
 * Keeps one default printer for the whole process, taken from CreateDefaultPrinter through a Lazy
 * wrapper. It also makes a named printer the system default, skipping the native call when the
 * name matches the last one set here.
 */
using System;
using System.ComponentModel;

using eldefen.Common.Library;
using static eldefen.Common.Library.Logging;
using eldefen.Common.Win32;

namespace ReportLibrary.Engines.Rendering
{
    internal static class DefaultPrinterCache
    {
        /// <summary>
        /// The factory returns null when the default printer cannot be read, so DefaultPrinter can
        /// be null.
        /// </summary>
        private static readonly eldefen.Common.Library.Lazy<NativePrinter> defaultPrinter =
            new eldefen.Common.Library.Lazy<NativePrinter>(CreateDefaultPrinter);

        private static readonly object defaultPrinterLock = new object();

        public static NativePrinter DefaultPrinter
        {
            get { return DefaultPrinterCache.defaultPrinter.Value; }
        }

        private static string defaultPrinterName;

        /// <summary>
        /// An expensive call that is not needed when running in the WPF controls
        /// </summary>
        public static void SetDefaultPrinter(string printerName)
        {
            // The lock makes the compare and the store of the name one step, so two threads
            // passing the same name make a single native call.
            lock (DefaultPrinterCache.defaultPrinterLock)
            {
                if (printerName == defaultPrinterName)
                {
                    return;
                }

                defaultPrinterName = printerName;
                NativeMethods.SetDefaultPrinter(printerName);
            }            
        }

        private static NativePrinter CreateDefaultPrinter()
        {
            NativePrinter printer;
            try
            {
                printer = NativePrinterInfo.GetDefaultPrinter();
            }
            catch (PrinterApiException)
            {
                // caller must produce valid printer...
                printer = null;

                // Only logged at information level and not thrown; the Win32Exception carries the
                // last error code as context.
                Exception ex = new InvalidOperationException("This machine does not have a default printer.",
                    new Win32Exception(NativeMethods.GetLastError()));

                ALogger.Write(eLogProducts.L3ViewerControls, ex,
                    eLogLevels.eServerLogLevelInformation,
                    "Cannot load printer.",
                    null);
            }

            return printer;
        }
    }
}
