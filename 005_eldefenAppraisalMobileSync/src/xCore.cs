using System;
using System.Data;
using System.IO;
using System.Xml;

namespace eldefen.Appraisal.MobileSync
{
    /// <summary>
    /// The XML file helpers the sync file is read and written with: a file is read into a DataSet, a
    /// document is made from the DataSet, and a document is written back to its file.
    /// </summary>
    internal static class xCore
    {
        /// <summary>
        /// Reads the file into the DataSet. A file that is not well-formed XML raises an exception whose
        /// message holds "IS CORRUPTED AND I'LL HAVE TO OVERWRITE IT", the text its readers look for.
        /// </summary>
        public static void ReadXmlIntoDataSet(string strFile, DataSet ds)
        {
            try
            {
                ds.ReadXml(strFile);
            }
            catch (XmlException ex)
            {
                throw new Exception("The file " + strFile + " IS CORRUPTED AND I'LL HAVE TO OVERWRITE IT. (" + ex.Message + ")", ex);
            }
        }

        /// <summary>
        /// A document of the DataSet's XML, or an empty document for null. A document element that was
        /// read as a one-row table of its own is given back as the document element, not wrapped in the
        /// DataSet's element.
        /// </summary>
        public static XmlDocument CreateXmlDocument(DataSet ds)
        {
            XmlDocument xDoc = new XmlDocument();
            if (ds == null)
                return xDoc;

            xDoc.LoadXml(ds.GetXml());
            XmlElement xRoot = xDoc.DocumentElement;
            if (xRoot.LocalName == ds.DataSetName && xRoot.Attributes.Count == 0 && xRoot.ChildNodes.Count == 1
                && xRoot.FirstChild is XmlElement)
            {
                DataTable oTable = ds.Tables[xRoot.FirstChild.LocalName];
                if (oTable != null && oTable.ParentRelations.Count == 0 && oTable.Rows.Count == 1)
                {
                    XmlNode xInner = xRoot.FirstChild;
                    xDoc.RemoveChild(xRoot);
                    xDoc.AppendChild(xInner);
                }
            }
            return xDoc;
        }

        /// <summary>
        /// Writes the document to the file; false when it cannot be written (read-only file or folder).
        /// </summary>
        public static bool WriteXmlFileFromXmlDocument(XmlDocument xDoc, string strFile)
        {
            try
            {
                xDoc.Save(strFile);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets an attribute of the given name and value on the node.
        /// </summary>
        public static XmlAttribute CreateAttribute(this XmlDocument xDoc, XmlNode xNode, string strName, string strValue)
        {
            XmlAttribute xAttrib = xDoc.CreateAttribute(strName);
            xAttrib.Value = strValue;
            xNode.Attributes.SetNamedItem(xAttrib);
            return xAttrib;
        }
    }
}
