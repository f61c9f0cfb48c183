/*
 * Declares the winspool DocumentPropertiesW entry point and the managed DEVMODE layout it fills.
 * Callers go through IntAPIManager.DocumentProperties, which turns null buffer pointers into
 * IntPtr.Zero before the native call. A DEVMODE buffer written by the driver is read back into the
 * managed struct with DEVMODE.FromPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// winspool printer driver settings (DocumentProperties / DEVMODE).
    /// </summary>
    public static class NativeWin32
    {
        /// <summary>
        /// [Flags] lets DM_IN values be or-ed together; the combined value, cast to int, goes to
        /// the int overload of DocumentProperties.
        /// </summary>
        [Flags]
        public enum DM_IN
        {
            DM_IN_BUFFER = 8,
            DM_IN_PROMPT = 4
        }

        public enum DM_OUT
        {
            DM_OUT_BUFFER = 2
        }

        /// <summary>
        /// PtrToStructure copies fields by position, so the order, types and Unicode string width
        /// here must match the native wide-character DEVMODE; moving or retyping one field shifts
        /// every field after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DEVMODE
        {
            public enum DM
            {
                Form = 0x10000
            }

            public enum DMDUP
            {
                DMDUP_SIMPLEX = 1
            }

            public enum DMTT
            {
                DMTT_DOWNLOADOUTLINE = 4
            }

            /// <summary>
            /// Device and form names are fixed 32-character strings stored inline in the struct
            /// (ByValTStr), not pointers.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;

            /// <summary>
            /// Copies only the fixed-size fields declared here; any driver-private bytes after them
            /// in the native buffer are not read.
            /// </summary>
            public static DEVMODE FromPtr(IntPtr a_Ptr)
            {
                return (DEVMODE)Marshal.PtrToStructure(a_Ptr, typeof(DEVMODE));
            }
        }

        public static class IntAPIManager
        {
            [DllImport("winspool.drv", EntryPoint = "DocumentPropertiesW", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern int NativeDocumentProperties(IntPtr hWnd, IntPtr hPrinter, string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

            /// <summary>
            /// A null buffer argument becomes IntPtr.Zero, so a caller can leave out the output or
            /// input DEVMODE without building a zero pointer itself.
            /// </summary>
            public static int DocumentProperties(IntPtr hWnd, IntPtr hPrinter, string pDeviceName, IntPtr? pDevModeOutput, IntPtr? pDevModeInput, int fMode)
            {
                return NativeDocumentProperties(hWnd, hPrinter, pDeviceName, pDevModeOutput ?? IntPtr.Zero, pDevModeInput ?? IntPtr.Zero, fMode);
            }

            /// <summary>
            /// Casts the DM_OUT mode to int and forwards; to combine it with DM_IN flags, call the
            /// int overload instead.
            /// </summary>
            public static int DocumentProperties(IntPtr hWnd, IntPtr hPrinter, string pDeviceName, IntPtr? pDevModeOutput, IntPtr? pDevModeInput, DM_OUT fMode)
            {
                return DocumentProperties(hWnd, hPrinter, pDeviceName, pDevModeOutput, pDevModeInput, (int)fMode);
            }
        }
    }
}
