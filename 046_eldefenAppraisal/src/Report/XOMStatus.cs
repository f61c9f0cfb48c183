/*
 * Holds one order status entry as three strings and converts it to and from an XML DataItem
 * element with TimeStamp, TypeID and Comments children.
 */
using System;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    public class XOMStatus
    {
        private String m_strTimeStamp;
        public String TimeStamp
        {
            get { return m_strTimeStamp; }
            set { m_strTimeStamp = value; }
        }

        private String m_strTypeID;
        public String TypeID
        {
            get { return m_strTypeID; }
            set { m_strTypeID = value; }
        }

        private String m_strComments;
        public String Comments
        {
            get { return m_strComments; }
            set { m_strComments = value; }
        }

        public XOMStatus()
        {
        }

        /// <summary>
        /// Reads the children by position, not by name, so they must be in the order Save writes
        /// them; with fewer than three children the indexer returns null and reading InnerText
        /// throws NullReferenceException.
        /// </summary>
        public XOMStatus(XmlNode xStatus)
        {
            XmlNodeList lstStatusChildren = xStatus.ChildNodes;
            m_strTimeStamp = lstStatusChildren[0].InnerText;
            m_strTypeID = lstStatusChildren[1].InnerText;
            m_strComments = lstStatusChildren[2].InnerText;
        }

        public XOMStatus(String strTimeStamp, String strTypeID, String strComments)
        {
            m_strTimeStamp = strTimeStamp;
            m_strTypeID = strTypeID;
            m_strComments = strComments;
        }

        /// <summary>
        /// Creates nodes through the parent's owner document so they can be appended to that
        /// parent.
        /// </summary>
        public void Save(XmlNode xParentNode)
        {
            XmlDocument xDoc = xParentNode.OwnerDocument;

            XmlNode datItem = xDoc.CreateElement("DataItem");
            xParentNode.AppendChild(datItem);

            XmlNode timeStamp = xDoc.CreateElement("TimeStamp"); 
            // InnerText stores the value as text, so characters such as < and & are escaped rather
            // than parsed as markup.
            timeStamp.InnerText = this.TimeStamp; 
            datItem.AppendChild(timeStamp);

            XmlNode typeID = xDoc.CreateElement("TypeID"); 
            typeID.InnerText = this.TypeID; 
            datItem.AppendChild(typeID);

            XmlNode comments = xDoc.CreateElement("Comments"); 
            comments.InnerText = this.Comments; 
            datItem.AppendChild(comments);
        }
    }
}
