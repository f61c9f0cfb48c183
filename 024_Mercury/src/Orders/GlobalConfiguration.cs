using eldefen.Common;

namespace Mercury.Orders
{
    /// <summary>
    /// Possible double blind comment types
    /// </summary>
    public enum DoubleBlindCommentType
    {
        /// <summary>
        /// No comment
        /// </summary>
        None = 0,

        /// <summary>
        /// Accept comment
        /// </summary>
        Accept = 1,

        /// <summary>
        /// Condition comment
        /// </summary>
        Condition = 2,

        /// <summary>
        /// Decline comment
        /// </summary>
        Decline = 3
    }

    /// <summary>
    /// Possible integration types
    /// </summary>
    public enum IntegrationTypes
    {
        /// <summary>
        /// Unknown yet
        /// </summary>
        Unknown,

        /// <summary>
        /// Client signs in using standard password
        /// </summary>
        ClientLogin,

        /// <summary>
        /// Client provides EntityID during session setup
        /// </summary>
        ProvideEntityID,

        /// <summary>
        /// Client integration posting to its base URL (MercClientIntegrations)
        /// </summary>
        HttpPost,

        /// <summary>
        /// Client integration reached by a GET of its base URL (MercClientIntegrations)
        /// </summary>
        HttpGet
    }
}
