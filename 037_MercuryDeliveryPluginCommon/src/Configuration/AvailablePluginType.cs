namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>
    /// Determines whether a plugin is a source or desintation plugin.
    /// </summary>
    public enum AvailablePluginType
    {
        /// <summary>
        /// A plugin used to locate and extract an order XAP package for a given order number.
        /// </summary>
        Source,

        /// <summary>
        /// A plugin used to initiate an order delivery based on a pre-established order XAP delivery package.
        /// </summary>
        Destination
    }

}
