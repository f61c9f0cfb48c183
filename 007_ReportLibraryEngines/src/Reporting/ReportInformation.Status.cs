// ReportInformation status, user and property-calculation members the engine sets in Init/Dispose.
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting
{
    public enum ReportStatuses
    {
        Empty,
        Open,
        Closed
    }

    public partial class ReportInformation
    {
        private readonly ReportUser m_AppUser = new ReportUser();
        private readonly PropertyCalculations m_PropCalcs = new PropertyCalculations();

        public ReportStatuses ReportStatus { get; set; }

        /// <summary>The user working on the report.</summary>
        public ReportUser AppUser
        {
            get { return m_AppUser; }
        }

        /// <summary>The value calculations of the report's properties, with the highest and lowest.</summary>
        public PropertyCalculations PropCalcs
        {
            get { return m_PropCalcs; }
        }

        public class ReportUser
        {
            public string FName { get; set; }
            public string LName { get; set; }
            public string UID { get; set; }
        }

        public class PropertyCalculations
        {
            public List<double> Calculations { get; set; }
            public double HighestCalculation { get; set; }
            public double LowestCalculation { get; set; }
        }
    }
}
