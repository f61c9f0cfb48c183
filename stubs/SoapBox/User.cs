// Stand-in for Coversant.SoapBox's presence constants (XMPP client library): the online status
// numbers a client stores.
namespace Coversant.SoapBox
{
    public static class User
    {
        /// <summary>Available (the XMPP presence with no show element).</summary>
        public const int ONLINE = 0;
    }
}
