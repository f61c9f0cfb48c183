using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Security.Policy;

namespace eldefen.Appraisal.Reviewer {
    public class ReviewExclusions
    {
        public enum ReviewExclusionType
        {
            None    = 0,
            Report  = 1,
            User    = 2,
            Global  = 3
        }


        #region Properties
        public Dictionary<string, bool> UserExcludedRules
        {
            set;
            get;
        } = new Dictionary<string, bool>();


        public Dictionary<string, bool> ReportExcludedRules
        {
            set;
            get;
        } = new Dictionary<string, bool>();
        #endregion


        #region Fields
        //<summary>
        //The file path for the new setting file
        //</summary>
        string m_strSettingsFile;
        UserSettings m_oUserSettings;
        string m_strFormCode;
        string m_strSecCode;
        alaReport m_oReport;
        #endregion
        
        
        #region Constructors
        public ReviewExclusions( alaReport a_Report )
        {
            m_oReport               = a_Report;
            // The settings of the editor the report is open in (WinTOTAL), as ReviewEngine takes them.
            m_oUserSettings         = SettingsManager.GetSettingsManager(ProductInfo.Applications.WinTOTAL).UserSettings;
            m_strFormCode           = m_oReport.FormCode; 
            m_strSecCode            = a_Report.ReportData["OVERRIDE_FORM_CODE"].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries)[1];
        }


        /// <summary>
        /// The ReviewExclusions constructor
        /// </summary>
        public ReviewExclusions( UserSettings a_UserSettings, string strFormCode, string strSecCode )
        {
            m_oUserSettings             = a_UserSettings;
            m_strFormCode               = strFormCode;
            m_strSecCode                = strSecCode;
        }
        #endregion


        public bool IsRuleExcluded( string strRuleID )
        {
            bool bExcluded              = false;
            bool bUserExcluded          = false;
            bool bReportExcluded        = false;


            if (ReportExcludedRules.Count > 0)
            {
                if (ReportExcludedRules.ContainsKey( strRuleID ) == true)
                {
                    ReportExcludedRules.TryGetValue( strRuleID, out bReportExcluded );
                }
            }

            if (UserExcludedRules.Count > 0)
            {
                if (UserExcludedRules.ContainsKey( strRuleID ) == true)
                {
                    UserExcludedRules.TryGetValue( strRuleID, out bUserExcluded );
                }
            }


            bExcluded   = ( bUserExcluded == true || bReportExcluded == true );


            return bExcluded;
        }


        public ReviewExclusionType GetRuleExclusionType(string a_strRuleID)
        {
            ReviewExclusionType eType   = ReviewExclusionType.None;
            bool bUserExcluded          = false;
            bool bReportExcluded        = false;


            if (ReportExcludedRules.Count > 0)
            {
                if (ReportExcludedRules.ContainsKey( a_strRuleID ) == true)
                {
                    ReportExcludedRules.TryGetValue( a_strRuleID, out bReportExcluded );

                    if (bReportExcluded == true)
                    {
                        eType = ReviewExclusionType.Report;
                    }
                  }
            }


            if (eType == ReviewExclusionType.None)
            {
                if (UserExcludedRules.Count > 0)
                {
                    if (UserExcludedRules.ContainsKey( a_strRuleID ) == true)
                    {
                        UserExcludedRules.TryGetValue( a_strRuleID, out bUserExcluded );

                        if (bUserExcluded == true)
                        {
                            eType = ReviewExclusionType.User;
                        }
                  }
                }
            }


            return eType;
        }


        public bool SetExcludedRuleState(string a_strRuleID, ReviewExclusionType a_ExclusionType, bool a_bExcludedValue)
        {
            bool bChanged       = false;
            alaReport oReport   = null;
            string strFormCode  = null;
            string strSecCode   = null;


            switch (a_ExclusionType)
            {
                case ReviewExclusionType.Report:
                    oReport     = this.m_oReport;
                    strFormCode = null;
                    strSecCode  = null;
                    break;


                case ReviewExclusionType.User:
                    oReport     = null;
                    strFormCode = m_strFormCode;
                    strSecCode  = m_strSecCode;
                    break;
            }


            if (oReport != null || (strFormCode != null && strSecCode != null))
            {
                if (a_bExcludedValue != IsRuleExcluded( a_strRuleID ))
                {
                    switch (a_ExclusionType)
                    {
                        case ReviewExclusionType.Report:
                            if (a_bExcludedValue == true)
                            {
                                bool bFakeOut;
                                if (!ReportExcludedRules.TryGetValue(a_strRuleID, out bFakeOut))
                                {
                                    ReportExcludedRules.Add( a_strRuleID, true );
                                    bChanged        = true;
                                }
                            }
                            else
                            {
                                if (ReportExcludedRules.Remove( a_strRuleID ) == true)
                                {
                                    bChanged        = true;
                                }
                            }
                            break;
                


                        case ReviewExclusionType.User:
                            if (a_bExcludedValue == true)
                            {
                                bool bFakeOut;
                                if (!UserExcludedRules.TryGetValue(a_strRuleID, out bFakeOut))
                                {
                                    UserExcludedRules.Add( a_strRuleID, true );
                                    bChanged        = true;
                                }
                            }
                            else
                            {
                                if (UserExcludedRules.Remove( a_strRuleID ) == true)
                                {
                                    bChanged        = true;
                                }
                            }
                            break;
                  }


                    if (bChanged == true)
                    {

                        try
                        {
                            string strXmlName   = this.m_oUserSettings.ReportReviewRuleFile;

                            if (DialogResult.No != MessageBoxEx.Show(Main.messageText, "EldeFen Reviewer", MessageBoxButtons.YesNo))
                                if (File.Exists(strXmlName))
                                    File.Delete(strXmlName);
                        }
                        catch
                        {
                        }
                    }
                }
            }


            return bChanged;
        }

        //<summary>
        //Retrieve the user defined review exclusions
        //</summary>
        public int LoadSettings()
        {
            int nRes                = 0;
            XmlDocument oXmlDoc     = new XmlDocument();
            StreamReader oReader    = null;
            string strFilePath      = m_oUserSettings.ReportReviewRuleFile;


            if (strFilePath == null)
            {
                nRes                = 1;
                return nRes;
            }


            oReader                 = File.OpenText( strFilePath );


            using (oReader)
            if (oReader != null)
            {
                if (m_oUserSettings.ScriptLanguage.Contains("VBScript"))
                {

                    string strSrcCode       = null;
                    object[] objResults     = null;

                    strSrcCode              = oReader.ReadToEnd();

                    object[] args           = { strSrcCode };
                    object result           = Common.Script.Controller.GetScriptRunner(Common.Script.Language.VBScript)
                        .CallMethod(strSrcCode, "GetExcludedRules", new Type[] { typeof(string) }, args);

                    if (result != null && result is object[])
                    {
                        objResults          = (object[])result;

                        if (objResults[1] != null && objResults[1] is bool)
                        {

                            if ((bool)objResults[1] == true)
                            {
                                string[] scriptResult   = ((string[])objResults[2]);
                                string[] final          = scriptResult[0].Split(',');
                                Dictionary<string, bool> k      = new Dictionary<string,bool>();

                                foreach (var f in final)
                                {
                                    Trace.WriteLine(f);
                                    if (!k.ContainsKey(f))
                                        k.Add(f, true);
                                }

                                // Built from user settings alone there is no report: the rules are the user's.
                                if (m_oReport == null)
                                    UserExcludedRules       = k;
                                else
                                {
                                    m_oReport.AddExcludedRules(k);
                                    m_oReport.AddOriginalExceptions(k);
                                }

                                nRes = 0;
                                return nRes;

                            }
                            else
                            {
                                if ((bool)objResults[1] == false)
                                {
                                    nRes                        = 0;
                                    return nRes;
                                }
                            }
                        }
                        else
                        {
                            nRes                                = 1;
                            return nRes;
                        }
                    }

                }
                else
                {
                    //Load in the Ucd
                    string strSrcCode               = null;

                    oXmlDoc.LoadXml(oReader.ReadToEnd());
                    if (oXmlDoc.InnerXml == null || oXmlDoc.InnerXml == "")
                    {
                        nRes                        = 1;
                        return nRes;
                    }

#if DEBUG
                    UcdLib u                        = new UcdLib();
                    if (u.UcdBehavior != null)
                    {
                        object result               = u.UcdBehavior.CallMethod(oXmlDoc.InnerXml, "GetExcludedRules", null);

                        if (result != null && result is object[])
                        {
                            object[] objResults     = (object[])result;

                            if ((bool)objResults[1] == true)
                            {
                                m_oReport.ExcludedRules     = ((string[])objResults[2]);
                                nRes                        = 0;
                                return nRes;
                            }
                        }
                    }
#else
                    XmlNode node                    = oXmlDoc.SelectSingleNode("REPORT_SETTINGS/UCD_RULES");


                    if (node != null)
                    {
                        strSrcCode                  = node.InnerText;

                        object strResult            = new UcdScript(m_oReport).CallMethod(strSrcCode, "GetExcludedRules", new object [] { strSrcCode });
                        string[] strTokens          = (string[])strResult;
                        m_oReport.ExcludedRules     = strTokens;
                    }
#endif
                }
            
            
            }
            else
            {
                nRes                                = 1;
            }


            return nRes;
        }


        //<summary>
        //Save the excluded settings
        //</summary>
        public int SaveSettings()
        {
            int nRes                        = 0;


            return nRes;
        }
    }
}
