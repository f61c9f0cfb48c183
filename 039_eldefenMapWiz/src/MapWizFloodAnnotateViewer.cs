using System;
using System.Diagnostics.CodeAnalysis; // Q130967 - don't use search and replace to update these to DiagnosticAttribute
using System.Drawing;
using System.Xml;

using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;

using eldefen.Utility;
using eldefen.Imaging.Legacy;
using eldefen.Mapping.Legacy;

namespace eldefen.MapWiz
{
    /// <summary>
    /// This is an alternate MapWiz Viewer for flood mode when in dot conversion mode only 
    /// presently used for armstrong converted to aurora code
    /// </summary>
    class MapWizFloodAnnotateViewer : MapWizAnnotateViewer
    {
        public MapWizFloodAnnotateViewer()
            : base()
        {
        }

        /// <summary>
        /// The value is ignored; this viewer keeps no reference to the data.
        /// </summary>
        public MapWizData MapWizData
        {
            set { }
        }

        #region Map Interface

        /// <summary>
        /// Scales the offset from the centre by the resource-to-actual size ratio. Latitude maps to
        /// X and longitude to Y. For example, centre 400, latitude 500, resource 1600, actual 800
        /// gives 100 × 2 + 400 = 600. A zero actual size throws DivideByZeroException.
        /// </summary>
        public override PointF LatLongToPoint(eldefen.Common.Mapping.GeoCoordinate latlong)
        {
            PointF returnValue = new PointF();

            // First we get the version of the Map - We must be RawResource1
            Aurora5VisitorMap oAuroraMap = ((Aurora5VisitorMap)ResourceContainerManager.RcVisitor(WizardMain.s_frmWizardMain.AuroraMap));

            // Get our width and height to translate our computed points
            Decimal actualWidth = oAuroraMap.Width;
            Decimal actualHeight = oAuroraMap.Height;

            // These are the respective values for the width and height of the resource image
            Decimal resourceWidth = oAuroraMap.ResourceBitmapSourceWidth;
            Decimal resourceHeight = oAuroraMap.ResourceBitmapSourceHeight;

            returnValue.X = (Single)((((latlong.Latitude - mdCenterX) * resourceWidth) / actualWidth) + mdCenterX);
            returnValue.Y = (Single)((((latlong.Longitude - mdCenterY) * resourceHeight) / actualHeight) + mdCenterY);

            return returnValue;
        }

        public override void MoveCalloutAnnotation(CalloutAnnotation CalloutAnnotation,
            PropAddrBase Property,
            eldefen.Common.Mapping.GeoCoordinate NewCoordinate)
        {
            PointF oPoint = LatLongToPoint(NewCoordinate);

            // The target is set before Location is shifted, so the tail stays on the dot while the
            // body moves.
            CalloutAnnotation.Target = oPoint;

            // Align the balloon so that it flows in the appropriate direction.

            // If we are more than half way to the right edge of the frame, flip the balloon to the left side of the dot
            if (oPoint.X > (Single)(mdCenterX + (mdCenterX / 2)))
            {
                oPoint.X = (oPoint.X - (Single)CalloutAnnotation.Size.Width);
            }

            // If we are in the upper part of the frame, shift the balloon up by its height
            if (oPoint.Y < (Single)(mdCenterY / 2))
            {
                oPoint.Y = (oPoint.Y - (Single)CalloutAnnotation.Size.Height);
            }

            CalloutAnnotation.Location = oPoint;
        }

        /// <summary>
        /// Converts a point to a lat/long pair in this Viewer
        /// </summary>
        /// <param name="point">point to convert</param>
        /// <returns>GeoCoordinate of lat/long pair</returns>
        public override eldefen.Common.Mapping.GeoCoordinate PointToLatLong(PointF point)
        {
            eldefen.Common.Mapping.GeoCoordinate oCoordinate;
            Decimal dLatitude = mgeoDefaultLatitude;                        // Default to center of the world
            Decimal dLongitude = mgeoDefaultLongitude;

            // A point at the centre, within tolerance, returns the default coordinate. Any other
            // point is doubled, so (150, 75) becomes (300, 150).
            if ((Helper.DecimalCloseOrEqual((Decimal)point.X, mdCenterX) == false) || (Helper.DecimalCloseOrEqual((Decimal)point.Y, mdCenterY) == false))
            {
                dLatitude = (Decimal)point.X * 2;                   // we shouldn't have to double this, it's likely a DPI thing
                dLongitude = (Decimal)point.Y * 2;
            }

            oCoordinate = new eldefen.Common.Mapping.GeoCoordinate(dLatitude, dLongitude);

            return oCoordinate;
        }

        #endregion

        #region Balloon Infrastructure

        protected override void LoadLegacyXML_BalloonGetAnnotation(XmlNode nodeObject, ref CalloutAnnotation oCalloutAnnotation, ref PropStyle oPropertyStyle)
        {
            // no implementation  
        }

        protected override void LoadLegacyXML_BalloonGetPosition(XmlNode nodeObject,
            CalloutAnnotation oCalloutAnnotation, ref PointF ptTargetPosition, ref PointF ptLocation, ref SizeF oSize)
        {
            PointF oPoint = oCalloutAnnotation.Location;
            PointF ptUL = PointF.Empty;

            XmlNodeList oChildNodes = nodeObject.SelectNodes("*");

            // Any parse failure is swallowed. Location may already be set from "B" while Target
            // stays unchanged.
            try
            {
                ptUL = LoadLegacyXML_GetTopLeft(oChildNodes);

                oPoint.X = ptUL.X;
                oPoint.Y = ptUL.Y;
                oCalloutAnnotation.Location = oPoint;

                oPoint = oCalloutAnnotation.Target;

                foreach (XmlNode nodeX in oChildNodes)
                {
                    if (0 == String.Compare(nodeX.Name, "T", StringComparison.OrdinalIgnoreCase))
                    {
                        // The first two children are X then Y, parsed in the current culture.
                        // Fewer than two children throws, which the catch hides.
                        oPoint.X = float.Parse(nodeX.ChildNodes[0].InnerText);
                        oPoint.Y = float.Parse(nodeX.ChildNodes[1].InnerText);

                        oCalloutAnnotation.Target = oPoint;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Silent Failure
            } 
        }

        protected override PointF LoadLegacyXML_GetPointF(XmlNode nodeObject, MapWizAnnotateViewer.LayerType nLayerType)
        {
            PointF oReturnValue = PointF.Empty;

            oReturnValue.X = float.Parse(nodeObject.ChildNodes[0].InnerText);
            oReturnValue.Y = float.Parse(nodeObject.ChildNodes[1].InnerText);

            // Balloon-layer values are stored as coordinates and mapped to points. Other layers
            // are read as points directly.
            if (MapWizAnnotateViewer.LayerType.BALLOON == nLayerType)
            {
                oReturnValue = LatLongToPoint(new eldefen.Common.Mapping.GeoCoordinate(
                    (Decimal)oReturnValue.X, (Decimal)oReturnValue.Y));
            }

            return oReturnValue;
        }

        protected override PointF LoadLegacyXML_GetTopLeft(XmlNodeList oChildNodes)
        {
            PointF oReturnValue = PointF.Empty;

            foreach (XmlNode nodeParent in oChildNodes)
            {
                // First "B" child, case-insensitive. PointF.Empty when none exists.
                if (0 == String.Compare(nodeParent.Name, "B", StringComparison.OrdinalIgnoreCase))
                {
                    oReturnValue.X = float.Parse(nodeParent.ChildNodes[0].InnerText);
                    oReturnValue.Y = float.Parse(nodeParent.ChildNodes[1].InnerText);
                    break;
                }
            }

            return oReturnValue;
        }

        #endregion
    }
}
