namespace Mercury.Library
{
    /// <summary>Codes the orders power view (041) hands to the order service.</summary>
    public static class Constants
    {
        public static class OrderStatusCodes
        {
            /// <summary>The status of a deleted order (Complete is 820).</summary>
            public const string Deleted = "830";
        }

        /// <summary>Where imported orders come from (Legacy: the .ORD files of vendor software).</summary>
        public enum OrderSources { Legacy }
    }
}
