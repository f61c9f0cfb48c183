using System;
using System.IO;
using System.Xml;

namespace eldefen.Common.Library
{
    /// <summary>
    /// An XML document with the load, save, copy and query helpers the form builders use.
    /// A new XmlDoc holds an empty "xfdf" root element (the root of a form file).
    /// </summary>
    public class XmlDoc
    {
        public static readonly XmlNode NullNode = null;

        public XmlDocument Doc { get; private set; }

        public XmlNode RootNode
        {
            get { return Doc.DocumentElement; }
        }

        public XmlDoc()
        {
            Doc = new XmlDocument();
            Doc.AppendChild(Doc.CreateElement("xfdf"));
        }

        public bool LoadFromFile(string a_strFileName)
        {
            if (string.IsNullOrEmpty(a_strFileName) || !File.Exists(a_strFileName))
                return false;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(a_strFileName);
                Doc = doc;
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public bool Save(string a_strFileName)
        {
            try
            {
                Doc.Save(a_strFileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Appends copies of the source's child nodes to the target; with a_bCopyAttributes the
        /// source's own attributes are set on the target too.
        /// </summary>
        public bool CopyChildren(XmlNode a_Target, XmlNode a_Source, bool a_bCopyAttributes = false)
        {
            if (a_Target == null || a_Source == null)
                return false;
            XmlDocument targetDoc = a_Target as XmlDocument ?? a_Target.OwnerDocument;
            if (a_bCopyAttributes && a_Source.Attributes != null)
                foreach (XmlAttribute attr in a_Source.Attributes)
                    ((XmlElement)a_Target).SetAttribute(attr.Name, attr.Value);
            foreach (XmlNode child in a_Source.ChildNodes)
                a_Target.AppendChild(targetDoc.ImportNode(child, true));
            return true;
        }

        /// <summary>
        /// Appends copies of the source's child nodes to the target for grid column a_iColumn:
        /// the token "%col%" in the copies' attribute values becomes the column number.
        /// </summary>
        public bool CopyChildren(XmlNode a_Target, XmlNode a_Source, int a_iColumn)
        {
            if (a_Target == null || a_Source == null)
                return false;
            XmlDocument targetDoc = a_Target as XmlDocument ?? a_Target.OwnerDocument;
            foreach (XmlNode child in a_Source.ChildNodes)
            {
                XmlNode copy = targetDoc.ImportNode(child, true);
                ReplaceColumnToken(copy, a_iColumn.ToString());
                a_Target.AppendChild(copy);
            }
            return true;
        }

        private static void ReplaceColumnToken(XmlNode a_Node, string a_strColumn)
        {
            if (a_Node.Attributes != null)
                foreach (XmlAttribute attr in a_Node.Attributes)
                    attr.Value = attr.Value.Replace("%col%", a_strColumn);
            foreach (XmlNode child in a_Node.ChildNodes)
                ReplaceColumnToken(child, a_strColumn);
        }

        /// <summary>
        /// An attribute of the root element converted to T, or the default when missing or not convertible.
        /// </summary>
        public T GetAttributeValue<T>(string a_strName, T a_Default)
        {
            return RootNode.GetAttributeValue(a_strName, a_Default);
        }

        /// <summary>
        /// Selects below the root element; a leading "root:" qualifier names the root itself.
        /// </summary>
        public XmlNode SelectSingleNode(string a_strXPath)
        {
            int iColon = a_strXPath.IndexOf(':');
            if (iColon >= 0 && a_strXPath.Substring(0, iColon) == RootNode.Name)
                a_strXPath = a_strXPath.Substring(iColon + 1);
            return RootNode.SelectSingleNode(a_strXPath);
        }

        /// <summary>
        /// The value (or text) of the node the XPath selects, or the default when none.
        /// </summary>
        public static string SelectSingleNode(XmlNode a_Node, string a_strXPath, string a_strDefault)
        {
            XmlNode node = a_Node?.SelectSingleNode(a_strXPath);
            if (node == null)
                return a_strDefault;
            return node.Value ?? node.InnerText;
        }
    }
}
