using System;
using System.Collections.Generic;
using System.Xml;

namespace eldefen.Appraisal.XSOM
{
    /// <summary>
    /// The results from a call to MercuryDesktopInterface.LaunchIntegratedPlugin or MercuryDesktop::LaunchIntegratedPlugin.
    /// </summary>
    public class MercuryDesktopIntegrationResult
    {
        public bool Successful { get; set; }
        public String ErrorMessage { get; set; }
        public String Xml { get; set; }
        public Dictionary<String, String> AdditionalXml { get; set; }

        /// <summary>
        /// Creates a new <see cref="MercuryDesktopIntegrationResult"/> using <paramref name="strInput"/>.
        /// </summary>
        /// <remarks>
        /// <paramref name="strInput"/> is expected to be a valid Xml string in the format specified by the ITP
        /// documentation.  There may be times when the string is not valid Xml.
        /// </remarks>
        /// <param name="strInput">The Xml document string to parse.</param>
        public MercuryDesktopIntegrationResult(string strInput)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strInput);
                // Successful is true only when SuccessfulCode equals 1. A missing SuccessfulCode
                // or Errormsg node, or an empty SuccessfulCode element, throws, which
                // sends the whole result to the catch branch. An empty Errormsg gives an empty message.
                this.Successful = Convert.ToInt16(xmlDoc.SelectSingleNode("//result/SuccessfulCode").FirstChild.Value) == 1;
                this.ErrorMessage = xmlDoc.SelectSingleNode("//result/Errormsg").InnerText;
                this.Xml = xmlDoc.OuterXml;
                this.AdditionalXml = new Dictionary<String, String>();
                XmlNodeList nl = xmlDoc.SelectNodes("//result/UpdatedXMLData");
                foreach (XmlNode n in nl)
                {
                    // UpdatedXMLData entries without an xmldata child are skipped. A repeated name
                    // makes Add throw, and that also sends the result to the catch branch.
                    XmlNode nNode = n.SelectSingleNode("xmldata");
                    if (nNode != null)
                    {
                        this.AdditionalXml.Add(n.SelectSingleNode("name").FirstChild.Value, nNode.FirstChild.Value);
                    }
                }
            }
            catch (Exception e)
            {
                // On any failure Xml and AdditionalXml are null, so callers must check Successful
                // first; the raw input is appended to the message to help diagnosis.
                this.Successful = false;
                this.ErrorMessage = "An error occurred when attempting to read the integration result.  Please try again.\n\n" + e.ToString() + "\n\nContents of result: " + strInput + "\n\n";
                this.Xml = null;
                this.AdditionalXml = null;
            }
        }

    }
}
