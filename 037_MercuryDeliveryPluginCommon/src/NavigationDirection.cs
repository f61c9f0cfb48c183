namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Determines the direction of page navigation.
    /// </summary>
    public enum NavigationDirection
    {
        /// <summary>
        /// Navigates to the previous page.
        /// </summary>
        Back,

        /// <summary>
        /// Navigates to the next page.
        /// </summary>
        Next
    }

}
