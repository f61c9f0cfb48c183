namespace Mercury.DeliveryPlugin.Common.Model
{
    /// <summary>
    /// Represents the endpoint reference for VSS's web services
    /// </summary>
    public enum VSSURL
    {
        /// <summary>
        /// Endpoint that returns the service dataset. The name is used to look up the service's
        /// address.
        /// </summary>
        ProQuality, // Returns service dataset

        /// <summary>
        /// Endpoint that returns user credentials for the request.
        /// </summary>
        RetrieveLogin, // Returns user credentials based on the request
    }

}
