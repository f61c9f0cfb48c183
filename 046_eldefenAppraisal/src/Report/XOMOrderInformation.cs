/*
 * Holds one plugin's order details as string properties plus a list of XOMStatus entries, and
 * writes them into an XML document. Save builds an OrderInformation element under the document's
 * first child and fills a DataItem with the order fields. It then adds a StatusList element and
 * has each XOMStatus append its own DataItem to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// Encapsulation of the order information for a single Plugin for a single 
    /// order, and enough status for immediate processing while in the Order 
    /// Manager
    /// </summary>
    public class XOMOrderInformation
    {
        private String m_strProductItemID;
        public String ProductItemID
        {
            get { return m_strProductItemID; }
            set { m_strProductItemID = value; }
        }

        private String m_strPluginCode;
        public String PluginCode
        {
            get { return m_strPluginCode; }
            set { m_strPluginCode = value; }
        }

        private String m_strConfigCode;
        public String ConfigCode
        {
            get { return m_strConfigCode; }
            set { m_strConfigCode = value; }
        }

        private String m_strVersion;
        public String Version
        {
            get { return m_strVersion; }
            set { m_strVersion = value; }
        }

        private String m_strActiveStatusTypeID;
        public String ActiveStatusTypeID
        {
            get { return m_strActiveStatusTypeID; }
            set { m_strActiveStatusTypeID = value; }
        }

        private String m_strSourceCode;
        public String SourceCode
        {
            get { return m_strSourceCode; }
            set { m_strSourceCode = value; }
        }

        private String m_strSourceName;
        public String SourceName
        {
            get { return m_strSourceName; }
            set { m_strSourceName = value; }
        }

        private String m_strAssignedContactGUID;
        public String AssignedContactGUID
        {
            get { return m_strAssignedContactGUID; }
            set { m_strAssignedContactGUID = value; }
        }

        private String m_strOrderType;
        public String OrderType
        {
            get { return m_strOrderType; }
            set { m_strOrderType = value; }
        }

        /// <summary>
        /// Save writes this through String.Format, so it appears in the XML as True or False.
        /// </summary>
        private Boolean m_bXSiteEnabled;
        public Boolean XSiteEnabled
        {
            get { return m_bXSiteEnabled; }
            set { m_bXSiteEnabled = value; }
        }

        private String m_strOtherTrackingNumber;
        public String OtherTrackingNumber
        {
            get { return m_strOtherTrackingNumber; }
            set { m_strOtherTrackingNumber = value; }
        }

        private String m_strLastSyncDate;
        public String LastSyncDate
        {
            get { return m_strLastSyncDate; }
            set { m_strLastSyncDate = value; }
        }

        private String m_strXMLVersion;
        public String XMLVersion
        {
            get { return m_strXMLVersion; }
            set { m_strXMLVersion = value; }
        }

        private String m_strAssignedPassportID;
        public String AssignedPassportID
        {
            get { return m_strAssignedPassportID; }
            set { m_strAssignedPassportID = value; }
        }

        private String m_strSecureORD;
        public String SecureORD
        {
            get { return m_strSecureORD; }
            set { m_strSecureORD = value; }
        }

        /// <summary>
        /// Save iterates over this list, so it must be set before Save is called; an empty list
        /// yields an empty StatusList element.
        /// </summary>
        private List<XOMStatus> m_lstStatus;
        public List<XOMStatus> StatusList
        {
            get { return m_lstStatus; }
            set { m_lstStatus = value; }
        }

        /// <summary>
        /// Set only by the XmlNode constructor.
        /// </summary>
        private XmlNode m_xOrderInfoNode;

        public XOMOrderInformation()
        {
        }

        public XOMOrderInformation(XmlNode xOrderInfoNode)
        {
            m_xOrderInfoNode = xOrderInfoNode;
        }

        /// <summary>
        /// Returns true whenever it completes; failures surface as exceptions rather than as a
        /// false result. Calling it twice on one document appends a second OrderInformation
        /// element.
        /// </summary>
        public Boolean Save(XmlDocument xDoc)
        {
            // Create the OrderInformation node first
            XmlNode orderInfoNode = xDoc.CreateElement("OrderInformation");
            // The new element goes under xDoc.FirstChild, so the document must already contain a
            // first node that can take child elements.
            xDoc.FirstChild.AppendChild(orderInfoNode);

            // Create the DataItem that holds our product order information
            XmlNode datItem = xDoc.CreateElement("DataItem");
            orderInfoNode.AppendChild(datItem);

            // Create the Xml string
            StringBuilder sbData = new StringBuilder();
            // Values are formatted straight into the markup and then assigned through InnerXml, so
            // each value becomes parsed XML content; a null property formats as an empty element.
            sbData.Append(String.Format("<ProductItemID>{0}</ProductItemID>", this.ProductItemID));
            sbData.Append(String.Format("<PluginCode>{0}</PluginCode>", this.PluginCode));
            sbData.Append(String.Format("<ConfigCode>{0}</ConfigCode>", this.ConfigCode));
            sbData.Append(String.Format("<Version>{0}</Version>", this.Version));
            sbData.Append(String.Format("<ActiveStatusTypeID>{0}</ActiveStatusTypeID>", this.ActiveStatusTypeID));
            sbData.Append(String.Format("<SourceCode>{0}</SourceCode>", this.SourceCode));
            sbData.Append(String.Format("<OrderType>{0}</OrderType>", this.OrderType));
            sbData.Append(String.Format("<AssignedContactGUID>{0}</AssignedContactGUID>", this.AssignedContactGUID));
            sbData.Append(String.Format("<XSiteEnabled>{0}</XSiteEnabled>", this.XSiteEnabled));
            // The SecureORD property is written under the element name RequestSecureORD.
            sbData.Append(String.Format("<RequestSecureORD>{0}</RequestSecureORD>", this.SecureORD));

            // These three properties are optional in the output: an empty string omits the
            // element, but Length is read directly, so each property must be non-null.
            if (this.OtherTrackingNumber.Length != 0)
                sbData.Append(String.Format("<OtherTrackingNumber>{0}</OtherTrackingNumber>", this.OtherTrackingNumber));

            if (this.LastSyncDate.Length != 0)
                sbData.Append(String.Format("<LastSyncDate>{0}</LastSyncDate>", this.LastSyncDate));

            if (this.AssignedPassportID.Length != 0)
                sbData.Append(String.Format("<AssignedPassportID>{0}</AssignedPassportID>", this.AssignedPassportID));

            // Assigning InnerXml parses the concatenated string as a fragment of sibling elements
            // under DataItem; if a value makes the fragment malformed, the assignment throws
            // XmlException.
            datItem.InnerXml = sbData.ToString();

            // StatusList is a sibling of DataItem inside OrderInformation and is appended after
            // it, so the order fields come first.
            XmlNode statNode = xDoc.CreateElement("StatusList");
            orderInfoNode.AppendChild(statNode);
            // Each status appends its own DataItem with TimeStamp, TypeID and Comments children,
            // in that order.
            foreach (XOMStatus xStat in this.StatusList)
                xStat.Save(statNode);

            return true;
        }
    }
}
