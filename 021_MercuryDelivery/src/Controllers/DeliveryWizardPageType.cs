namespace Mercury.Delivery.Controllers
{
    /// <summary>
    /// A wizard page type. This might lead to a redundancy, since it means subtly
    /// defining pages that are merely set up for its task - edit order wizard even calls
    /// the builder a page... - though looking ahead, this will allow the wizard to be
    /// more functional, e.g. to easily arrange the order of pages.
    /// </summary>
    public enum DeliveryWizardPageType
    {
        /// <summary>
        /// The source plugin page.
        /// </summary>
        SourcePlugin,

        /// <summary>
        /// The destination plugin page.
        /// </summary>
        DestinationPlugin,

        /// <summary>
        /// The select destination page.
        /// </summary>
        SelectDeliveryDestination
    }
}
