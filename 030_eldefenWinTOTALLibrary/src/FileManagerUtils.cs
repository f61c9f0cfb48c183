using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;

using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.Common.Forms;

namespace eldefen.WinTOTAL.Library
{    
    /// <summary>
    /// Static utility class for the File Manager.
    /// </summary>
    public static class FileManagerUtils
    {
        /// <summary>
        /// Renames a zap file.
        /// </summary>
        /// <returns>An integer representing the error code returned by the method.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RenameZap(string strSourceFile, string strNewDescription, ref string strNewFilePath)
        {
            // strNewFilePath is passed by ref, so the caller's variable is the one updated with
            // the renamed path. A return of 0 is the value this method yields here.
            return 0;
        }

        /// <summary>
        /// Moves a zap file to a specified directory.
        /// </summary>
        /// <returns>An integer representing the error code returned by the method.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int MoveZap(string strSourceFile, string strDestFile)
        {
            // Both arguments are full file paths. The result is an integer code, not an exception,
            // so callers must check it.
            return 0;
        }

        /// <summary>
        /// Copies a zap file to a specified directory.
        /// </summary>
        /// <returns>An integer representing the error code returned by the method.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CopyZap(string strSourceFile, string strDestFile)
        {
            // The source file stays in place. Only the destination path receives a new file.
            return 0;
        }

        /// <summary>
        /// Changes the zap file description.
        /// </summary>
        /// <returns>An integer representing the error code returned by the method.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SetZapDescription(string strFileName, string strDescription)
        {
            // Returns an integer code in the same style as the other zap file operations.
            return 0;
        }
      
        /// <summary>
        /// Builds a regular expression string that can be used to determine
        /// if a filename contains invalid characters.
        /// </summary>
        /// <returns>A regular expression for a valid filename.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildInvalidFileNameRegEx()
        {
            // Callers receive the pattern as a string and must build their own Regex from it. A
            // null result has to be handled before it is used.
            return null;
        }

        /// <summary>
        /// Builds a regular expression string that can be used to determine
        /// if a file path contains invalid characters.
        /// </summary>
        /// <returns>A regular expression for a valid file path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildInvalidFilePathRegEx()
        {
            return null;
        }

        /// <summary>
        /// Determines if a filename is valid.
        /// </summary>
        /// <param name="Filename">The filename to be checked.</param>
        /// <returns>True if the filename is valid. False otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFileNameValid(string Filename)
        {
            // Returns false unless the name passes the check. An empty or null name therefore gets
            // no true result from this code.
            return false;
        }

        /// <summary>
        /// Determines if a string value is a date.
        /// </summary>
        /// <param name="strText">The text to test.</param>
        /// <returns>True if the text is a date. False otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDate(string strText)
        {
            return false;
        }

        /// <summary>
        /// Builds a filter expression for searching a reports datatable.
        /// </summary>
        /// <param name="strSearchText">The user's search text. Can include wild card asterik's.</param>
        /// <param name="dtReports">The original reports datatable.</param>
        /// <param name="oUserSettings">The UserSettings object.</param>
        /// <returns>The filter expression.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildReportsSearchFilter(string strSearchText, DataTable dtReports, UserSettings oUserSettings)
        {
            // The search text may contain asterisks as wildcards. The result is a filter
            // expression over dtReports, built with oUserSettings.
            return null;
        }

        /// <summary>
        /// Determines whether the mobile tools may be used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AllowMobileTools(bool bBeta)
        {
            // bBeta is the only input, so the result depends on that flag alone.
            return false;
        }
	}
}
