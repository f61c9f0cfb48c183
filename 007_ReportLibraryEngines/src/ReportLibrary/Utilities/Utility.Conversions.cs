using System.Xml;

namespace ReportLibrary.Utilities
{
    public partial class Utility
    {
        /// <summary>
        /// Screen pixels are taken at 96 per inch.
        /// </summary>
        private const double PIXELS_PER_INCH = 96.0;

        private static double UnitsPerInch(MeasurementUnits a_Unit)
        {
            switch (a_Unit)
            {
                case MeasurementUnits.Millimeters: return 25.4;
                case MeasurementUnits.Centimeters: return 2.54;
                case MeasurementUnits.Points: return 72.0;
                default: return 1.0;
            }
        }

        public static double PixelsToPoints(int a_iPixels)
        {
            return a_iPixels * 72.0 / PIXELS_PER_INCH;
        }

        public static double PixelsToInches(int a_iPixels)
        {
            return a_iPixels / PIXELS_PER_INCH;
        }

        /// <summary>
        /// The text as points (ConvertToInches: as inches); a plain number is in a_ValueUnit, or in
        /// a_DefaultMeasurementUnit when a_ValueUnit is Unknown.
        /// </summary>
        public static double ConvertToPoints(string a_strValue, double a_dDefault, MeasurementUnits a_DefaultMeasurementUnit, MeasurementUnits a_ValueUnit)
        {
            return ObjectToPoints(a_strValue, a_dDefault, a_ValueUnit == MeasurementUnits.Unknown ? a_DefaultMeasurementUnit : a_ValueUnit);
        }

        public static double ConvertToInches(string a_strValue, double a_dDefault, MeasurementUnits a_DefaultMeasurementUnit, MeasurementUnits a_ValueUnit)
        {
            return ObjectToInch(a_strValue, a_dDefault, a_ValueUnit == MeasurementUnits.Unknown ? a_DefaultMeasurementUnit : a_ValueUnit);
        }

        public static string ObjectToString(object a_Object)
        {
            return ObjectToString(a_Object, null, false);
        }

        /// <summary>
        /// The node's attribute of that name, added when missing.
        /// </summary>
        public static XmlAttribute AddAttributeNode(XmlDocument a_Document, XmlNode a_Node, string a_strName)
        {
            XmlAttribute attr = a_Node.Attributes[a_strName];
            if (attr == null)
                attr = a_Node.Attributes.Append(a_Document.CreateAttribute(a_strName));
            return attr;
        }
    }
}
