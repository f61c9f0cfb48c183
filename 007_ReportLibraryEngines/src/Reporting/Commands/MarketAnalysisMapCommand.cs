using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// A market analysis map on a page. Its form element names the kind of map in a MapType
    /// child element ("Map" or "Costar").
    /// </summary>
    public class MarketAnalysisMapCommand : BaseGraphicCommand
    {
        public enum MarketAnalysisMapType
        {
            Map,
            Costar
        }

        public MarketAnalysisMapType MapType { get; set; }

        protected override bool PostTrackCommand(XmlNode a_Node)
        {
            XmlNode xnType = (a_Node != null) ? a_Node.SelectSingleNode("MapType") : null;
            if (xnType != null && xnType.InnerText.Trim().ToLowerInvariant() == "costar")
                MapType = MarketAnalysisMapType.Costar;
            return base.PostTrackCommand(a_Node);
        }
    }
}
