/*
 * Pairs a Handled flag with an optional exception; defaults are false and null.
 */
using System;

namespace Mercury.DeliveryPlugin.Common
{
    public class DestinationValidationState
    {
        public bool Handled { get; set; }
        public Exception Exception { get; set; }
    }
}
