namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// The report being delivered: its reference file number and, among the orders found under that
    /// number, its one-based sequence number; DeliveryReportInfo names the order it answers.
    /// </summary>
    public partial class DeliveryTrackingData
    {
        public string ReferenceFileNumber { get; set; }
        public int ReportSequenceNumber { get; set; }
        public DeliveryReportInfo DeliveryReportInfo { get; set; } = new DeliveryReportInfo();

        /// <summary>A copy of DeliveryReportInfo with its values trimmed of white space.</summary>
        public DeliveryReportInfo DeliveryReportInfo_Trimmed
        {
            get { return new DeliveryReportInfo { OrderIdentifier = DeliveryReportInfo?.OrderIdentifier?.Trim() }; }
        }
    }

    public class DeliveryReportInfo
    {
        public string OrderIdentifier { get; set; }
    }

    /// <summary>The host's wizard view: the tracking data of the report it delivers.</summary>
    public class DeliveryHostView
    {
        public DeliveryTrackingData TrackingData { get; set; } = new DeliveryTrackingData();
    }

    public partial interface IDeliveryPluginHost
    {
        /// <summary>The host's wizard view, holding the delivery's tracking data.</summary>
        DeliveryHostView View { get; }
    }
}
