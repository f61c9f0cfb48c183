using System;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;

using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    public abstract class FileAssociation
    {
        /// <summary>
        /// This is a fixed marker string. Code that compares against it must use exactly this text.
        /// </summary>
        const string FORCE_OPEN = "FORCE_OPEN";
        /// <summary>
        /// SetLastError = true makes Marshal.GetLastWin32Error meaningful after a failed call.
        /// pcchOut passes the buffer size in characters and returns the required or written length.
        /// CharSet.Auto selects the Unicode entry point on current Windows.
        /// </summary>
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern UInt32 AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra, [Out] StringBuilder pszOut, [In][Out] ref UInt32 pcchOut);

        /// <summary>
        /// Get the extension of the default application that Windows uses to open the specified extension.<br />
        /// Uses SHAssocEnumHandlers similar to what we do in 'OpenDocument' of 'Utilities.cs'.
        /// </summary>
        public static string Get (string pstrExtension)
        {
            return Get(pstrExtension, AssocStr.Executable);
        }

        /// <summary>
        /// Get the specified value for the default application that Windows uses to open the specified extension.<br />
        /// Uses SHAssocEnumHandlers similar to what we do in 'OpenDocument' of 'Utilities.cs'.
        /// The empty string when nothing is associated with the extension.
        /// </summary>
        public static string Get (string pstrExtension, AssocStr eAssocStr)
        {
            StringBuilder sbOut = new StringBuilder(1024);
            UInt32 nLength = (UInt32)sbOut.Capacity;
            if (AssocQueryString(AssocF.Verify, eAssocStr, pstrExtension, null, sbOut, ref nLength) != 0)
                return string.Empty;
            return Windows8and10PDFfix(sbOut.ToString(), pstrExtension);
        }

        /// <summary>
        /// This takes the raw AssocQueryString result together with the extension being looked up,
        /// and returns the string that Get hands back to its caller. Windows 8 and 10 name their
        /// app launcher or the "Open with" chooser for PDFs that no program is set for; the caller
        /// is then told to open the document itself (FORCE_OPEN).
        /// </summary>
        private static string Windows8and10PDFfix (string AssocQueryStringReturn, string pstrExtension)
        {
            string strProgram = System.IO.Path.GetFileName(AssocQueryStringReturn.Replace('\\', '/'));
            if (string.Equals(pstrExtension, ".pdf", StringComparison.OrdinalIgnoreCase)
                && (string.Equals(strProgram, "LaunchWinApp.exe", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(strProgram, "OpenWith.exe", StringComparison.OrdinalIgnoreCase)))
                return FORCE_OPEN;
            return AssocQueryStringReturn;
        }

        /// <summary>
        /// Create an association - if you need to they will probably also have to turn off the 'Always Ask' open file in 'Folder Options' / 'File Types' tab / 'Advanced'.
        /// </summary>
        public static bool Set (
            string strDescription, 
            string strDocumentName, 
            string strExtension, 
            string strMimeType, 
            string strCommandLine, 
            string strDefaultIcon)
        {
            return false;
        }

        /// <summary>
        /// Remove an association.
        /// </summary>
        public static void Remove (string strExtension)
        {
        }

        /// <summary>
        ///  If you do make a change force Windows to reload the shell file associations.
        /// </summary>
        private static void NotifyOfChange ()
        {
        }
    }
}
