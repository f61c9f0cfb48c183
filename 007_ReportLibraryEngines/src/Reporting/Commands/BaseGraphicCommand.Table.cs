using ReportLibrary.Engines.Reporting.XmlConstants;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class BaseGraphicCommand
    {
        /// <summary>
        /// Executing a graphic command lays it out from its position attributes when a layout (a
        /// table's PositionSubCommand, which marks them with the x "increases" flag) set them:
        /// x/y its corner, x2/y2 its extent, in points.
        /// </summary>
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            if (!HasAttribute(XmlString.A_X_INCREASES))
                return true;
            double d;
            AttributeValue av;
            if (Attributes.TryGetValue(XmlString.A_X, out av) && ProcessAttributeAsDouble(ParentReportEngine, av.StringValue, X, out d))
                X = d;
            if (Attributes.TryGetValue(XmlString.A_Y, out av) && ProcessAttributeAsDouble(ParentReportEngine, av.StringValue, Y, out d))
                Y = d;
            if (Attributes.TryGetValue(XmlString.A_X2, out av) && ProcessAttributeAsDouble(ParentReportEngine, av.StringValue, Width, out d))
                Width = d;
            if (Attributes.TryGetValue(XmlString.A_Y2, out av) && ProcessAttributeAsDouble(ParentReportEngine, av.StringValue, Height, out d))
                Height = d;
            return true;
        }
    }
}
