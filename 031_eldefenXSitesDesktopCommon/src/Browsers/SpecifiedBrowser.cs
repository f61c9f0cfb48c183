// Stands in for eldefen.Common.Library.Browsers.SpecifiedBrowser, which frmUpgrade calls and no
// part holds (asked of 013 in /work/helpers/013-notes.md): opens a link in the named browser.
namespace eldefen.Common.Library.Browsers
{
    internal static class SpecifiedBrowser
    {
        /// <summary>
        /// Starts strBrowserPath with the URL, or the system's handler of the URL when no browser
        /// path is set.
        /// </summary>
        internal static void Launch(string strURL, string strBrowser, string strBrowserPath)
        {
            if (string.IsNullOrEmpty(strBrowserPath))
                System.Diagnostics.Process.Start(strURL);
            else
                System.Diagnostics.Process.Start(strBrowserPath, "\"" + strURL + "\"");
        }
    }
}
