/*
 * Carries settable tracking values for a delivery: product, software and version strings,
 * destination version, update and build numbers, user, order and vendor IDs, and an
 * AIReadyRequired flag.
 */
using System;

namespace Mercury.DeliveryPlugin.Common
{
    public partial class DeliveryTrackingData
    {
        public string ProductItemID { get; set; }
        public string Software { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// These ints default to 0 when unset, while the strings default to null.
        /// </summary>
        public int DestinationVersion { get; set; }
        public int DestinationUpdate { get; set; }
        public int DestinationBuild { get; set; }
        public string Username { get; set; }
        public string OrderID { get; set; }
        public string VendorID { get; set; }
        public bool AIReadyRequired { get; set; }
    }
}
