namespace Mercury.Library
{
    /// <summary>
    /// Hands out the Mercury web service clients, set up by WebServices (proxy, timeout, URL from
    /// the settings).
    /// </summary>
    public static class WebServiceUtils
    {
        public static MercuryDesktopSvc.Mercury GetMercuryService()
        {
            return WebServices._MercuryDesktopSvc_Mercury();
        }
    }
}
