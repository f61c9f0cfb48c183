namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The file transfer clsConnectionManager holds. The manager's file methods are empty in the
    /// first commit and nothing else uses it, so it holds nothing yet.
    /// </summary>
    internal class clsFileTransfer
    {
    }
}
