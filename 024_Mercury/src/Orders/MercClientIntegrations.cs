/*
 * Builds a list of client integration settings from an XML definitions node and lets callers look
 * one up by its numeric source ID. The constructor walks each CLIENTINTEGRATION child, uses its
 * Name attribute to choose HttpPost or HttpGet, and turns every VENDOR child under it into one
 * ClientIntegration with a name, source ID and base URL, plus an optional banner for HttpPost
 * only. The indexer searches only that list, so it sees just the entries the constructor added or
 * a list assigned through Types.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Mercury.Library;

namespace Mercury.Orders
{
    /// <summary>
    /// This gets the client type
    /// </summary>
    public class MercClientIntegrations
    {
        private List<ClientIntegration> m_types;

        public List<ClientIntegration> Types
        {
            get
            {
                return m_types;
            }
            set
            {
                m_types = value;
            }
        }

        /// <summary>
        /// Find returns the first entry whose SourceID matches, so with duplicate IDs the earlier
        /// VENDOR node wins; with no match it returns null instead of throwing.
        /// </summary>
        public ClientIntegration this[int SourceID]
        {
            get
            {
                return Types.Find(a => a.SourceID == SourceID);
            }
        }

        public MercClientIntegrations(XmlNode xDefinitions)
        {
            this.Types = new List<ClientIntegration>();

            // Iterate through the Document, pulling out the pieces we need.
            foreach (XmlNode xTypeNode in xDefinitions.SelectNodes("CLIENTINTEGRATION"))
                switch (xTypeNode.Attributes["Name"].Value)
                {
                    // Name is compared case-sensitively; only "HttpPost" and "HttpGet" are handled
                    // and any other CLIENTINTEGRATION node is skipped, while a node with no Name
                    // attribute throws because the attribute lookup returns null before .Value is
                    // read.
                    case "HttpPost":
                    {
                        foreach (XmlNode xNode in xTypeNode.SelectNodes("VENDOR"))
                        {
                            ClientIntegration oBean = new ClientIntegration();
                            oBean.IntegrationType = IntegrationTypes.HttpPost;
                            oBean.Name = xNode.Attributes["Name"].Value;
                            // Int32.Parse throws on a non-numeric or out-of-range SourceID, so one
                            // bad VENDOR stops construction of the whole object.
                            oBean.SourceID = Int32.Parse(xNode.Attributes["SourceID"].Value);
                            // BASEURL is required: without it SelectSingleNode returns null and
                            // reading InnerText throws.
                            oBean.BaseURL = xNode.SelectSingleNode("BASEURL").InnerText;

                            // BANNER is optional.  First, check to see if this node exists.
                            XmlNode xBannerNode = xNode.SelectSingleNode("BANNER");
                            if (xBannerNode != null)
                                oBean.BannerImage = xBannerNode.InnerText;

                            this.Types.Add(oBean);
                        }
                        break;
                    }
                    case "HttpGet":
                    {
                        foreach (XmlNode xNode in xTypeNode.SelectNodes("VENDOR"))
                        {
                            ClientIntegration oBean = new ClientIntegration();
                            // HttpGet vendors read no BANNER node, so their BannerImage stays
                            // null.
                            oBean.IntegrationType = IntegrationTypes.HttpGet;
                            oBean.Name = xNode.Attributes["Name"].Value;
                            oBean.SourceID = Int32.Parse(xNode.Attributes["SourceID"].Value);
                            oBean.BaseURL = xNode.SelectSingleNode("BASEURL").InnerText;
                            this.Types.Add(oBean);
                        }
                        break;
                    }
                }
        }
    }

    /// <summary>
    /// Holds one vendor's settings, filled from the XML attributes and child text read in the
    /// MercClientIntegrations constructor.
    /// </summary>
    public class ClientIntegration 
    {

        private IntegrationTypes m_integrationType;
        private string m_name;
        private int m_sourceID;
        private string m_baseURL;
        private string m_bannerImage;

        public IntegrationTypes IntegrationType
        {
            get 
            { 
                return m_integrationType; 
            }
            set 
            { 
                m_integrationType = value;
            }
        }

        public string Name
        {
            get 
            { 
                return m_name; 
            }
            set 
            { 
                m_name = value; 
            }
        }

        public int SourceID
        {
            get 
            { 
                return m_sourceID; 
            }
            set 
            { 
                m_sourceID = value; 
            }
        }

        public string BaseURL
        {
            get
            {
                return m_baseURL;
            }
            set
            {
                m_baseURL = value;
            }
        }

        public string BannerImage
        {
            get
            {
                return m_bannerImage;
            }
            set
            {
                m_bannerImage = value;
            }
        }
    }
}
