namespace Mercury.Library.Infrastructure
{
    /// <summary>A supplementary form of a report that a button jumps to: its form code, security code and number.</summary>
    public class XMLSupplementForm
    {
        public string FormCode { get; set; }
        public string SecurityCode { get; set; }
        public int FormNumber { get; set; }
    }
}
