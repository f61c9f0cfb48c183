namespace eldefen.Common.Library.Interop.Models
{
    /// <summary>Outcome of an APS link-account request.</summary>
    public enum ApsLinkAccountResponseStatus
    {
        Unknown = 0,
        Success,
        InvalidCredentials,
        AlreadyLinked,
        Failed
    }
}
