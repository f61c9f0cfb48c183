using System;
using System.Globalization;
using System.Xml;

namespace eldefen.Appraisal.Legacy
{
    /// <summary>
    /// The document halves of the Android sketch conversion.
    ///
    /// The desktop sketch is the one the iPhone converter reads (&lt;Sketch&gt; with Label, Wall and
    /// Area elements). The Android sketch is &lt;Canvas&gt;&lt;CanvasNode&gt; holding
    /// &lt;LabelNode Position="x,y"&gt;&lt;LabelText&gt;lines&lt;/LabelText&gt;&lt;/LabelNode&gt; (lines joined with the
    /// platform's line end), &lt;LineNode Start="x,y" End="x,y"/&gt; and &lt;AreaNode Num Val/&gt;.
    /// </summary>
    public static partial class AndroidSketchConverter
    {
        /// <summary>
        /// The desktop form of an Android sketch; null when mobileDoc is not a Canvas or a point
        /// is not two numbers.
        /// </summary>
        public static XmlDocument ConvertAndroidSketchToDesk(XmlDocument mobileDoc)
        {
            if (mobileDoc?.DocumentElement == null || mobileDoc.DocumentElement.Name != "Canvas")
                return null;

            XmlDocument deskDoc = new XmlDocument();
            XmlElement sketch = (XmlElement)deskDoc.AppendChild(deskDoc.CreateElement("Sketch"));

            foreach (XmlElement item in mobileDoc.DocumentElement.SelectNodes("CanvasNode/*"))
            {
                XmlElement element;
                switch (item.Name)
                {
                    case "LabelNode":
                        element = deskDoc.CreateElement("Label");
                        if (!SplitPoint(item.GetAttribute("Position"), element, "X", "Y"))
                            return null;
                        element.InnerText = (item.SelectSingleNode("LabelText")?.InnerText ?? string.Empty).Replace(System.Environment.NewLine, "\n");
                        break;
                    case "LineNode":
                        element = deskDoc.CreateElement("Wall");
                        if (!SplitPoint(item.GetAttribute("Start"), element, "X1", "Y1") || !SplitPoint(item.GetAttribute("End"), element, "X2", "Y2"))
                            return null;
                        break;
                    case "AreaNode":
                        element = deskDoc.CreateElement("Area");
                        element.SetAttribute("Num", item.GetAttribute("Num"));
                        element.SetAttribute("Val", item.GetAttribute("Val"));
                        break;
                    default:
                        continue;
                }
                sketch.AppendChild(element);
            }

            return deskDoc;
        }

        /// <summary>
        /// The Android form of a desktop sketch; null when deskDoc is not a desktop sketch or a
        /// coordinate is not a number.
        /// </summary>
        public static XmlDocument ConvertDeskSketchToAndroid(XmlDocument deskDoc)
        {
            if (deskDoc?.DocumentElement == null || deskDoc.DocumentElement.Name != "Sketch")
                return null;

            XmlDocument mobileDoc = new XmlDocument();
            XmlElement canvasNode = (XmlElement)mobileDoc.AppendChild(mobileDoc.CreateElement("Canvas")).AppendChild(mobileDoc.CreateElement("CanvasNode"));

            foreach (XmlElement item in deskDoc.DocumentElement.SelectNodes("*"))
            {
                XmlElement node;
                switch (item.Name)
                {
                    case "Label":
                        node = mobileDoc.CreateElement("LabelNode");
                        string strPosition = JoinPoint(item, "X", "Y");
                        if (strPosition == null)
                            return null;
                        node.SetAttribute("Position", strPosition);
                        node.AppendChild(mobileDoc.CreateElement("LabelText")).InnerText = item.InnerText.Replace("\r\n", "\n").Replace("\n", System.Environment.NewLine);
                        break;
                    case "Wall":
                        node = mobileDoc.CreateElement("LineNode");
                        string strStart = JoinPoint(item, "X1", "Y1"), strEnd = JoinPoint(item, "X2", "Y2");
                        if (strStart == null || strEnd == null)
                            return null;
                        node.SetAttribute("Start", strStart);
                        node.SetAttribute("End", strEnd);
                        break;
                    case "Area":
                        node = mobileDoc.CreateElement("AreaNode");
                        node.SetAttribute("Num", item.GetAttribute("Num"));
                        node.SetAttribute("Val", item.GetAttribute("Val"));
                        break;
                    default:
                        continue;
                }
                canvasNode.AppendChild(node);
            }

            return mobileDoc;
        }

        /// <summary>
        /// "x,y" from two coordinate attributes, written invariantly; null when one is not a number.
        /// </summary>
        private static string JoinPoint(XmlElement element, string strX, string strY)
        {
            if (!double.TryParse(element.GetAttribute(strX), NumberStyles.Float, CultureInfo.InvariantCulture, out double x)
                || !double.TryParse(element.GetAttribute(strY), NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                return null;
            return x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets two coordinate attributes from "x,y"; false when it is not two numbers.
        /// </summary>
        private static bool SplitPoint(string strPoint, XmlElement element, string strX, string strY)
        {
            string[] parts = strPoint.Split(',');
            if (parts.Length != 2
                || !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x)
                || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                return false;
            element.SetAttribute(strX, x.ToString(CultureInfo.InvariantCulture));
            element.SetAttribute(strY, y.ToString(CultureInfo.InvariantCulture));
            return true;
        }
    }
}
