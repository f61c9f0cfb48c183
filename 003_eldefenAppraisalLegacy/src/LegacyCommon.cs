/*
 * Static helpers: a blocking pause through the Windows kernel Sleep call, and one tab-separated
 * line appended per conversion to a log in a given folder.
 */
using System.Runtime.InteropServices;


namespace eldefen.Appraisal.Legacy
{
    public static class LegacyCommon
    {
        public static int Sleep(long dwMilliseconds)
        {
            // unchecked keeps the low 32 bits, so 4294967296 becomes 0 and -1 becomes 4294967295,
            // the Windows INFINITE value, which blocks the thread indefinitely.
            NativeSleep(unchecked((uint)dwMilliseconds));
            return 0;
        }

        [DllImport("KERNEL32.DLL", EntryPoint = "Sleep", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern void NativeSleep(uint dwMilliseconds);

        // -----------------------------------------------------
        //  ConversionHistory function
        // -----------------------------------------------------
        /// <summary>
        /// Appends one tab-separated line (time, versions, description, P2ID, major form,
        /// comments) to ConversionHistory.log in strDir.
        /// </summary>
        public static void ConversionHistory(string strDir, string strSourceVer, string strDestVer, string strRptDesc,
                                      string strRptP2ID, string strMajorForm, string strComments)
        {
            string strLine = string.Join("\t", new[] { System.DateTime.Now.ToString("s"), strSourceVer, strDestVer, strRptDesc, strRptP2ID, strMajorForm, strComments });
            System.IO.File.AppendAllText(System.IO.Path.Combine(strDir, "ConversionHistory.log"), strLine + System.Environment.NewLine);
        }
    }
}
