namespace eldefen.Common.Library.Browsers
{
    /// <summary>
    /// Opens a link in the browser the user chose (031 frmUpgrade).
    /// </summary>
    public static class SpecifiedBrowser
    {
        /// <summary>
        /// Starts strBrowserPath with the URL, or the system's handler of the URL when no browser
        /// path is set.
        /// </summary>
        public static void Launch(string strURL, string strBrowser, string strBrowserPath)
        {
            if (string.IsNullOrEmpty(strBrowserPath))
                System.Diagnostics.Process.Start(strURL);
            else
                System.Diagnostics.Process.Start(strBrowserPath, "\"" + strURL + "\"");
        }
    }
}
