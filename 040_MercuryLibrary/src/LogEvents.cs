namespace Mercury.Library
{
    /// <summary>The event ids the Mercury programs write their event log entries under.</summary>
    public enum LogEvents
    {
        DeliveryError = 1000
    }
}
