using Coversant.SoapBox.Core;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>The chat session of the process: the account that logged in last.</summary>
    internal static class clsISession
    {
        public static JabberID AccountName { get; set; }
    }
}
