using System.Collections.Generic;
using System.Xml;

#if (RESAREVIEW != true)
using eldefen.Common.Library;
using eldefen.Appraisal.Report;
#endif

namespace eldefen.Appraisal.Report

{
    /// <summary>
    /// Represents the global data for a eldefen review.
    /// </summary>
    public partial class ReviewSettings
    {
        /// <summary>
        /// Used to save or load global review settings for the order.
        /// </summary>
        private XmlDocument m_xDoc;

        private XmlNode m_xReviewSettingsNode;

        /// <summary>
        /// Holds a list of rule sets that have been excluded for this report.
        /// </summary>
        private XmlNode m_xReviewRuleSetsNode;

        /// <summary>
        /// Holds a list of rule ids that have been excluded for this report.
        /// </summary>
        private XmlNode m_xReviewRuleExclusionsNode;

        /// <summary>
        /// Holds a list of rule ids that have been excluded for this report.
        /// </summary>
        private Dictionary<string, bool> m_oReviewRuleExclusions;

        /// <summary>
        /// Holds a list of rule sets that have been excluded for this report.
        /// </summary>
        private Dictionary<string, RuleSetInfo> m_oReviewRuleSets;

        /// <summary>
        /// The user that last exported a review.
        /// </summary>
        private string m_strReviewedByUser;

        /// <summary>
        /// The UTC time and date the order was last exported for review.
        /// </summary>
        private string m_strReviewedDateTime;
        
        public ReviewSettings(XmlDocument oXMLDoc)
        {
            m_xDoc = oXMLDoc;

            Load();
        }

        /// <summary>
        /// Holds a list of rule ids that have been excluded for this report.
        /// </summary>
        public Dictionary<string, bool> ReviewRuleExclusions
        {
            get
            {
                return m_oReviewRuleExclusions;
            }
            set
            {
                m_oReviewRuleExclusions = value;
            }
        }

        /// <summary>
        /// Holds a list of rule sets that have been excluded for this report.
        /// </summary>
        public Dictionary<string, RuleSetInfo> ReviewRuleSets
        {
            get
            {
                return m_oReviewRuleSets;
            }
            set
            {
                m_oReviewRuleSets = value;
            }
        }

        /// <summary>
        /// The user that last exported a review.
        /// </summary>
        public string ReviewedByUser
        {
            get
            {
                return m_strReviewedByUser;
            }
            set
            {
                m_strReviewedByUser = value;
            }
        }

        /// <summary>
        /// The UTC time and date the order was last exported for review.
        /// </summary>
        public string ReviewedDateTime
        {
            get
            {
                return m_strReviewedDateTime;
            }
            set
            {
                m_strReviewedDateTime = value;
            }
        }

        /// <summary>
        /// Saves the review settings (rule and rule set exclusions) to the order file.
        /// </summary>
        public bool Save()
        {
            //if this is the XSLT mark-up viewer, abort
            if (m_xDoc == null) return false;

            //make xml node settings
            eldefen.Common.Imaging.OrderFileUtility.CheckCreateNode(m_xDoc, "appraisal/reviewSettings/reviewRuleExclusions");
            eldefen.Common.Imaging.OrderFileUtility.CheckCreateNode(m_xDoc, "appraisal/reviewSettings/reviewRuleSets");

            //init the exclusion nodes and record the last user and time
            XmlNode xSettings = m_xDoc.SelectSingleNode("appraisal/reviewSettings");
            xSettings.RemoveAll(); //clear now before adding below
            xSettings.Attributes.Append(m_xDoc.CreateAttribute("userID")).Value = eldefen.Common.LibraryClient.Security.LoginSession.UserId;
            xSettings.Attributes.Append(m_xDoc.CreateAttribute("userFullName")).Value = eldefen.Common.LibraryClient.Security.LoginSession.FullName;
            xSettings.Attributes.Append(m_xDoc.CreateAttribute("dateTime")).Value = System.DateTime.UtcNow.ToString("M/d/yyyy h:mm tt", System.Globalization.CultureInfo.InvariantCulture);

            //process review rule exclusions
            XmlNode oRulesNode = xSettings.AppendChild(m_xDoc.CreateElement("reviewRuleExclusions"));
            if (m_oReviewRuleExclusions != null)
            {
                foreach (KeyValuePair<string, bool> oPair in m_oReviewRuleExclusions)
                {
                    XmlNode oNewRuleNode = m_xDoc.CreateNode(XmlNodeType.Element, "ruleExcluded", null);
                    XmlAttribute oNewRuleAttr = m_xDoc.CreateAttribute("ruleID");
                    switch (this.Application)
                    {
                        case ProductInfo.Applications.SCMust:
                        case ProductInfo.Applications.SCOut:
#if (RESAREVIEW != true)
                            eldefen.Appraisal.Report.ReportGenerator.URARule oURARuleExcluded = eldefen.Appraisal.Report.ReportGenerator.SCAPIRuleStore[oPair.Key];
                            oNewRuleAttr.Value = oPair.Key + " - " + oURARuleExcluded.DefectCategory + ": " + oURARuleExcluded.Detail.Replace((char)160, ' ');  //replaces HTML (lo-char) nbsp with a normal space
#endif
                            break;
                        case ProductInfo.Applications.SCOut_PLA:
#if (RESAREVIEW != true)
                            eldefen.Appraisal.Report.ReportGenerator.URARule oPLARuleExcluded = eldefen.Appraisal.Report.ReportGenerator.AuraRuleStore[oPair.Key];
                            oNewRuleAttr.Value = oPair.Key + " - Summary: " + oPLARuleExcluded.Summary + " - Comment: " + oPLARuleExcluded.Comment;
#endif
                            break;
                        default:
                            break;
                    }
                    oNewRuleAttr.Value = oNewRuleAttr.Value.Replace("DEFECT TYPE 1", "").Replace("DEFECT TYPE 2", "").Trim();
                    if (oNewRuleAttr.Value.EndsWith(":"))
                    {
                        // The above section didn't correctly setup a detail or summary matching that of the Rule to be saved, so will create a matching 
                        // attribute from the ruleset prefix that should match.
                        string strRuleIDPrefix = oPair.Key.Substring(0, oPair.Key.IndexOf(" - "));
                        RuleSetInfo oRuleSet;
                        if (this.ReviewRuleSets != null && this.ReviewRuleSets.TryGetValue(strRuleIDPrefix, out oRuleSet))
                            oNewRuleAttr.Value = oPair.Key + oRuleSet.RuleSetSummary;
                    }
                    oNewRuleAttr.Value = oNewRuleAttr.Value.Trim();
                    if (oNewRuleAttr.Value.EndsWith(" -"))
                        oNewRuleAttr.Value = oNewRuleAttr.Value.Substring(0, oNewRuleAttr.Value.LastIndexOf("-")).Trim();
                    oNewRuleAttr.Value = oNewRuleAttr.Value.Replace(" – Summary:", "");
                    oNewRuleAttr.Value = oNewRuleAttr.Value.Trim();

                    if (oNewRuleAttr.Value.EndsWith("Comment: -"))
                        oNewRuleAttr.Value = oNewRuleAttr.Value.Substring(0, oNewRuleAttr.Value.LastIndexOf("Comment:")).Trim();
                    else if (oNewRuleAttr.Value.EndsWith("–"))
                        oNewRuleAttr.Value = oNewRuleAttr.Value.Substring(0, oNewRuleAttr.Value.LastIndexOf("–")).Trim();

                    if (oNewRuleAttr.Value.EndsWith("–"))
                        oNewRuleAttr.Value = oNewRuleAttr.Value.Substring(0, oNewRuleAttr.Value.LastIndexOf("–")).Trim();
                    else if (oNewRuleAttr.Value.EndsWith("Comment:"))
                        oNewRuleAttr.Value = oNewRuleAttr.Value.Substring(0, oNewRuleAttr.Value.LastIndexOf("Comment:")).Trim();

                    oNewRuleNode.Attributes.Append(oNewRuleAttr);
                    oRulesNode.AppendChild(oNewRuleNode);
                }
            }

            //process review rule set exclusions
            XmlNode oRuleSetsNode = xSettings.AppendChild(m_xDoc.CreateElement("reviewRuleSets"));
            if (m_oReviewRuleSets != null)
            {
                foreach (KeyValuePair<string, RuleSetInfo> oPair in m_oReviewRuleSets)
                {
                    XmlNode oNewRuleSetNode = m_xDoc.CreateNode(XmlNodeType.Element, "ruleSetExcluded", null);
                    XmlAttribute oNewRuleSetAttr = m_xDoc.CreateAttribute("ruleSetID");
                    oNewRuleSetAttr.Value = oPair.Key;
                    oNewRuleSetNode.Attributes.Append(oNewRuleSetAttr);
                    oRuleSetsNode.AppendChild(oNewRuleSetNode);
                }
            }

            //save for scout
            Save(eldefen.Common.Library.ProductInfo.Name);
            return true;
        }
    }
}
