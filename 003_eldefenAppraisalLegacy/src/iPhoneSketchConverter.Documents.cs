using System;
using System.Globalization;
using System.Xml;

namespace eldefen.Appraisal.Legacy
{
    /// <summary>
    /// The document halves of the iPhone sketch conversion.
    ///
    /// A desktop sketch is &lt;Sketch&gt; holding &lt;Label X Y&gt;text&lt;/Label&gt;, &lt;Wall X1 Y1 X2 Y2/&gt; and
    /// &lt;Area Num Val/&gt; elements. The iPhone sketch is &lt;Canvas&gt;&lt;CanvasNode&gt; holding
    /// &lt;LabelNode X Y&gt;&lt;LabelText&gt;text&lt;/LabelText&gt;&lt;/LabelNode&gt;, &lt;LineNode X1 Y1 X2 Y2/&gt; and
    /// &lt;AreaNode Num Val/&gt;, in the order of the desktop sketch.
    /// </summary>
    public static partial class iPhoneSketchConverter
    {
        /// <summary>
        /// The iPhone form of a desktop sketch; null when deskXDoc is not a desktop sketch or a
        /// coordinate is not a number.
        /// </summary>
        public static XmlDocument ConvertDeskSketchToiPhone_XMLDoc(XmlDocument deskXDoc)
        {
            if (deskXDoc?.DocumentElement == null || deskXDoc.DocumentElement.Name != "Sketch")
                return null;

            XmlDocument mobileXDoc = new XmlDocument();
            XmlElement canvasNode = (XmlElement)mobileXDoc.AppendChild(mobileXDoc.CreateElement("Canvas")).AppendChild(mobileXDoc.CreateElement("CanvasNode"));

            foreach (XmlElement item in deskXDoc.DocumentElement.SelectNodes("*"))
            {
                XmlElement node;
                switch (item.Name)
                {
                    case "Label":
                        node = mobileXDoc.CreateElement("LabelNode");
                        if (!CopyNumbers(item, node, "X", "Y"))
                            return null;
                        node.AppendChild(mobileXDoc.CreateElement("LabelText")).InnerText = item.InnerText;
                        break;
                    case "Wall":
                        node = mobileXDoc.CreateElement("LineNode");
                        if (!CopyNumbers(item, node, "X1", "Y1", "X2", "Y2"))
                            return null;
                        break;
                    case "Area":
                        node = mobileXDoc.CreateElement("AreaNode");
                        node.SetAttribute("Num", item.GetAttribute("Num"));
                        node.SetAttribute("Val", item.GetAttribute("Val"));
                        break;
                    default:
                        continue;
                }
                canvasNode.AppendChild(node);
            }

            return mobileXDoc;
        }

        /// <summary>
        /// The desktop form of an iPhone sketch; null when mobileXDoc is not a Canvas or a
        /// coordinate is not a number.
        /// </summary>
        public static XmlDocument ConvertiPhoneSketchToDesk_XMLDoc(XmlDocument mobileXDoc)
        {
            if (mobileXDoc?.DocumentElement == null || mobileXDoc.DocumentElement.Name != "Canvas")
                return null;

            XmlDocument deskXDoc = new XmlDocument();
            XmlElement sketch = (XmlElement)deskXDoc.AppendChild(deskXDoc.CreateElement("Sketch"));

            foreach (XmlElement item in mobileXDoc.DocumentElement.SelectNodes("CanvasNode/*"))
            {
                XmlElement element;
                switch (item.Name)
                {
                    case "LabelNode":
                        element = deskXDoc.CreateElement("Label");
                        if (!CopyNumbers(item, element, "X", "Y"))
                            return null;
                        element.InnerText = item.SelectSingleNode("LabelText")?.InnerText ?? string.Empty;
                        break;
                    case "LineNode":
                        element = deskXDoc.CreateElement("Wall");
                        if (!CopyNumbers(item, element, "X1", "Y1", "X2", "Y2"))
                            return null;
                        break;
                    case "AreaNode":
                        element = deskXDoc.CreateElement("Area");
                        element.SetAttribute("Num", item.GetAttribute("Num"));
                        element.SetAttribute("Val", item.GetAttribute("Val"));
                        break;
                    default:
                        continue;
                }
                sketch.AppendChild(element);
            }

            return deskXDoc;
        }

        /// <summary>
        /// Copies the named coordinates from one element to the other, written invariantly; false
        /// when one is missing or not a number.
        /// </summary>
        private static bool CopyNumbers(XmlElement from, XmlElement to, params string[] names)
        {
            foreach (string name in names)
            {
                if (!double.TryParse(from.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    return false;
                to.SetAttribute(name, value.ToString(CultureInfo.InvariantCulture));
            }
            return true;
        }
    }
}
