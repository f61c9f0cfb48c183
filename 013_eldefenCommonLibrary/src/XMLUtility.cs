/*
 * Helpers for reading and building XML with System.Xml. Lookups take an XPath for the parent node
 * and, optionally, a child name that is matched by hand against the direct children. Writing
 * appends a new element with optional text and attributes given as name, value pairs. File-based
 * lookups load the file into a fresh XmlDocument with no resolver on each call, so nothing is kept
 * between calls; node-based helpers work on the caller's document. File and XPath errors in the
 * file lookup come back as null rather than as exceptions.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using eldefen.Common.Controls;
using System.Drawing.Drawing2D;

namespace eldefen.Common.Library
{
    public class XMLUtility
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int WriteXMLString(string strFileName, string strParentNode, string strSubNode, string strValue)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int WriteXMLString(
          string strFileName,
          string strParentNode,
          string strSubNode,
          string strValue,
          bool bCaseSensitive)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode WriteXMLNodeEx(XmlDocument xDoc, string strFullNodePath, string strValue)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode WriteXMLNodeEx(
          XmlDocument xDoc,
          string strFullNodePath,
          string strValue,
          params string[] strAttribute)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode WriteXMLNode(XmlNode xBaseNode, string strNodeName)
        {
            // Adds a bare element; the empty array keeps the attribute loop from running.
            return WriteXMLNode(xBaseNode, strNodeName, null, new string[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode WriteXMLNode(XmlNode xBaseNode, string strNodeName, string strValue)
        {
            return WriteXMLNode(xBaseNode, strNodeName, strValue, new string[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode WriteXMLNode(
          XmlNode xBaseNode,
          string strNodeName,
          string strValue,
          params string[] strAttribute)
        {
            // When xBaseNode is the document itself its OwnerDocument is null, so the document is
            // used directly; this lets a root element be added to an empty document.
            XmlDocument xDoc = xBaseNode as XmlDocument ?? xBaseNode.OwnerDocument;
            // The new element becomes the last child of xBaseNode and is what the method returns.
            XmlNode xNode = xBaseNode.AppendChild(xDoc.CreateElement(strNodeName));
            // A null value leaves the element without text.
            if (strValue != null)
            {
                xNode.InnerText = strValue;
            }
            // attributes come as name, value pairs
            for (int i = 0; i + 1 < strAttribute.Length; i += 2)
            {
                // An odd trailing name is skipped: with three items only i = 0 runs, because at i
                // = 2 the test 3 < 3 fails. A repeated name overwrites the earlier value.
                WriteXmlAttribute(xNode, strAttribute[i], strAttribute[i + 1]);
            }
            return xNode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(XmlDocument xDoc, string strParentNode, string strDefault)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(
          XmlDocument xDoc,
          string strParentNode,
          string strSubNode,
          string strDefault)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(
          XmlDocument xDoc,
          string strParentNode,
          string strSubNode,
          string strDefault,
          bool bCaseSensitive)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(string strFileName, string strParentNode, string strDefault)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(
          string strFileName,
          string strParentNode,
          string strSubNode,
          string strDefault)
        {
            // Matches the child name case-sensitively and reloads the file on every call.
            return ReadXMLStringEx(strFileName, strParentNode, strSubNode, strDefault, true, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(
          string strFileName,
          string strParentNode,
          string strSubNode,
          string strDefault,
          bool bCaseSensitive)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(XmlNode ParentNode, string strSubNode, string strDefault)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadXMLString(
          XmlNode ParentNode,
          string strSubNode,
          string strDefault,
          bool bCaseSensitive)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadXMLStringEx(
          string strFileName,
          string strParentNode,
          string strSubNode,
          string strDefault,
          bool bCaseSensitive,
          XmlDocument xDoc)
        {
            XmlNode xNode = GetXMLNodeEx(strFileName, strParentNode, strSubNode, bCaseSensitive, xDoc);
            // Falls back to strDefault when the file cannot be loaded, the parent is missing or no
            // child matches; otherwise returns the concatenated text of the node.
            return xNode == null ? strDefault : xNode.InnerText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(XmlDocument xDoc, string strParentNode)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(XmlDocument xDoc, string strParentNode, string strSubNode)
        {
            // The file name is not used, because the given document is searched directly; the
            // child name is matched case-sensitively.
            return GetXMLNodeEx(null, strParentNode, strSubNode, true, xDoc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(XmlDocument xDoc, string strParentNode, string strSubNode, bool bCaseSensitive)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(string strFileName, string strParentNode)
        {
            // With no child name the parent node itself is returned.
            return GetXMLNodeEx(strFileName, strParentNode, null, true, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(string strFileName, string strParentNode, string strSubNode)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(
          string strFileName,
          string strParentNode,
          string strSubNode,
          bool bCaseSensitive)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(XmlNode oParentNode, string strSubNode)
        {
            // Lookup only; a missing child is not created.
            return GetXMLNode(oParentNode, strSubNode, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXMLNode(XmlNode oParentNode, string strSubNode, bool bAddIfNotFound)
        {
            // A null parent gives null even when bAddIfNotFound asks for a new node.
            if (oParentNode == null)
            {
                return null;
            }
            // strSubNode is an XPath relative to the parent, but it also becomes the new element's
            // name, so adding only works when it is a plain element name.
            XmlNode xNode = oParentNode.SelectSingleNode(strSubNode);
            if (xNode == null && bAddIfNotFound)
            {
                xNode = WriteXMLNode(oParentNode, strSubNode);
            }
            return xNode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool AddXmlAttribute(ref XmlNode ar_Node, string a_strAttributeName, string a_strValue)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool WriteXmlAttribute(XmlNode ar_Node, string a_strAttributeName, string a_strValue)
        {
            // A null node reports false and changes nothing.
            if (ar_Node == null)
            {
                return false;
            }
            // An existing attribute is reused and its value overwritten; otherwise a new one is
            // created and appended. The node must be an element, because its attribute collection
            // and owner document are used.
            XmlAttribute xAttr = ar_Node.Attributes[a_strAttributeName] ?? ar_Node.Attributes.Append(ar_Node.OwnerDocument.CreateAttribute(a_strAttributeName));
            xAttr.Value = a_strValue;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode GetXmlChildOfType(XmlNode a_Node, XmlNodeType a_NodeType)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXmlAttributeValue(XmlNode a_Node, string a_strAttributeName)
        {
            // A missing attribute reads as an empty string.
            return GetXmlAttributeValue(a_Node, a_strAttributeName, string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXmlAttributeValue(
          XmlNode a_Node,
          string a_strAttributeName,
          string a_strDefaultValue)
        {
            // A null node, a node without an attribute collection such as a text node, or a
            // missing attribute each give the default.
            XmlAttribute xAttr = a_Node == null || a_Node.Attributes == null ? null : a_Node.Attributes[a_strAttributeName];
            return xAttr == null ? a_strDefaultValue : xAttr.Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static XmlNode VerifyParentPath(XmlDocument xDoc, string strParentNode, bool bCreatePath)
        {
            return (XmlNode)null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string SerializeImage(Image oImg)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Image DeserializeImage(string strBase64Img)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveUTF8XmlDocument(string strFilePath, XmlDocument document)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int WriteXML(
          string strFileName,
          string strParentNode,
          string strSubNode,
          string strValue,
          bool bCaseSensitive,
          bool bCreatePath)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XmlNode GetXMLNodeEx(
          string strFileName,
          string strParentNode,
          string strSubNode,
          bool bCaseSensitive,
          XmlDocument xDoc)
        {
            try
            {
                // When a document is given, strFileName is ignored and the caller's document is
                // searched.
                if (xDoc == null)
                {
                    xDoc = new XmlDocument();
                    // With no resolver, DTDs and external entities referenced by the file are not
                    // fetched.
                    xDoc.XmlResolver = null;
                    // A missing or malformed file throws here and ends in the catch below.
                    xDoc.Load(strFileName);
                }
                // strParentNode is an XPath evaluated from the document, and only its first match
                // is used.
                XmlNode xNode = xDoc.SelectSingleNode(strParentNode);
                // A null or empty child name returns the parent node itself.
                if (xNode != null && !string.IsNullOrEmpty(strSubNode))
                {
                    XmlNode xFound = null;
                    // Scans only the direct children, non-element nodes included, and takes the
                    // first match in document order.
                    foreach (XmlNode xChild in xNode.ChildNodes)
                    {
                        // With bCaseSensitive false the names are compared ignoring case, so Item
                        // matches item; the comparison uses the current culture.
                        if (string.Compare(xChild.Name, strSubNode, !bCaseSensitive) == 0)
                        {
                            xFound = xChild;
                            break;
                        }
                    }
                    // No matching child gives null, not the parent.
                    xNode = xFound;
                }
                return xNode;
            }
            catch (Exception)
            {
                // Any failure (missing file, bad XML, invalid XPath) returns null, so callers
                // cannot tell a failure from a node that is absent.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EscapeXmlNodeName(string Input)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UnescapeXmlNodeName(string Input)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ValidateXMLValue(string strInput)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXPathString(string strInput)
        {
            return null;
        }
    }
}
