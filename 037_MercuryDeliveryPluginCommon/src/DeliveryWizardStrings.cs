namespace Mercury.DeliveryPlugin.Common.Resources
{
    /// <summary>The delivery wizard's texts: the event log source its errors are written under.</summary>
    public static class DeliveryWizardStrings
    {
        public const string EventLog_Source = "Mercury Delivery";
    }
}
