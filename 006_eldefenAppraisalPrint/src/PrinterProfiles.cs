/*
 * Keeps named printer profiles as PRINTPROFILE elements under SETTINGS/WINTOTAL/PRINTPROFILES in
 * the settings XML document that CommonSettings holds, and edits that shared document in place.
 * The constructor makes sure the container and at least one profile exist, then caches the node
 * list. A name list is filled lazily from the nodes' name attributes. A current profile is chosen
 * by name with SetCurrentProfile or by node with the Profile setter, and the getter properties
 * then read its attributes; while no profile is chosen they return empty strings. Save writes to
 * the database only after SetCurrentProfile has marked the object dirty. BeginTrans takes a
 * snapshot of the whole container, and Restore puts that snapshot back and persists it.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;

using eldefen.Common.Library;

namespace eldefen.Appraisal.Print
{
    /// <summary>
    /// Summary description for PrinterProfiles.
    /// </summary>
    public class PrinterProfiles
    {
        /// <summary>
        /// Element names and absolute XPath paths for the container and its children; every lookup
        /// and the container creation resolve against these, so profiles are only found under
        /// SETTINGS/WINTOTAL.
        /// </summary>
        private const string PRINT_PROFILES_NODE = "PRINTPROFILES";
        private const string PRINT_PROFILE_NODE = "PRINTPROFILE";
        private const string PRINT_PROFILES = "SETTINGS/WINTOTAL/" + PRINT_PROFILES_NODE;
        private const string PRINT_PROFILE = "SETTINGS/WINTOTAL/" + PRINT_PROFILES_NODE + "/" + PRINT_PROFILE_NODE;
        /// <summary>
        /// Cached result of selecting all PRINTPROFILE nodes; it is selected again after each add,
        /// delete and restore so it matches the document.
        /// </summary>
        private XmlNodeList m_ProfileNodeList = null;
        private XmlNode m_OldProfiles = null;
        private XmlNode m_Profiles = null;
        /// <summary>
        /// Deep copy of the container, taken by BeginTrans and put back by Restore.
        /// </summary>
        private XmlNode m_ProfilesRestore = null;
        /// <summary>
        /// The current profile node; it stays null until SetCurrentProfile or the Profile setter
        /// picks one, and while null the attribute getters return empty strings.
        /// </summary>
        private XmlNode m_Profile = null;
        private XmlDocument m_Xml = null;
        private CommonSettings m_CommonSettings = null;
        /// <summary>
        /// Profile names, filled lazily by ProfileList and kept in step by add, rename, delete and
        /// Restore.
        /// </summary>
        private List<string> m_ProfileList;
        private string m_strCurrentProfileName;
        /// <summary>
        /// Set only by SetCurrentProfile and never cleared; it decides whether Save writes the
        /// settings to the database.
        /// </summary>
        private bool m_bIsDirty = false;

        //*******************************************************************************
        public PrinterProfiles(CommonSettings a_CommonSettings)
        {
            // If SettingsDoc is null, m_Xml and the node list stay null and none of the setup
            // below runs.
            m_CommonSettings = a_CommonSettings;
            m_ProfileList = new List<string>();

            if (m_CommonSettings.SettingsDoc != null)
            {
                m_Xml = m_CommonSettings.SettingsDoc;
                var node = m_Xml.SelectSingleNode(PRINT_PROFILES);
                // A missing container is built together with its own Default Profile child.
                if (node == null)
                    CreatePrinterProfilesNode();

                m_ProfileNodeList = m_Xml.SelectNodes(PRINT_PROFILE);

                // Zero nodes can only occur when the container already existed but was empty; the
                // list is selected again afterwards so it includes the new default.
                if (m_ProfileNodeList.Count == 0)
                {
                    CreateDefaultProfile();
                    m_ProfileNodeList = m_Xml.SelectNodes(PRINT_PROFILE);
                }
            }
        }

        //*******************************************************************************
        public string GetDefaultPrinter()
        {
            // The three loops run in this order, and each later match overwrites an earlier one,
            // so Adobe PDF wins over Acrobat Distiller, which wins over WinFax; within a loop the
            // first installed name containing the text is kept. Example: with "WinFax Pro" and
            // "Adobe PDF" installed, the result is "Adobe PDF".
            string strPrinterName = "";
            System.Drawing.Printing.PrinterSettings.StringCollection coll = System.Drawing.Printing.PrinterSettings.InstalledPrinters;

            //check for winfax driver, search there first
            foreach (string s in coll)
                if (s.Contains("WinFax"))
                {
                    strPrinterName = s;
                    break;
                }
            //check for acrobat distiller
            foreach (string s in coll)
                if (s.Contains("Acrobat Distiller"))
                {
                    strPrinterName = s;
                    break;
                }

            //now check for the lasts
            foreach (string s in coll)
            {
                if (s.Contains("Adobe PDF"))
                {
                    strPrinterName = s;
                    break;
                }
            }

            // No installed printer matched, so the printer named by a new PrintDocument's
            // settings, the system default, is returned instead.
            if (strPrinterName == "")
            {
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                strPrinterName = pd.PrinterSettings.PrinterName;
            }

            return strPrinterName;
        }

        //*******************************************************************************
        private void CreateDefaultProfile()
        {
            // Margins are written as "0.50" here, while CreatePrinterProfilesNode writes "0.5";
            // the photo and PDF printer names start empty, and AddProfile makes this call do
            // nothing if a "Default Profile" already exists.
            AddProfile("Default Profile", GetDefaultPrinter(), "0.0", "0.50", "0.50", "False",
                            "", "0.0", "0.50", "0.50", "False",
                            "", "0.0", "0.50", "0.50");
        }

        //*******************************************************************************
        public List<string> ProfileList
        {
            get
            {
                // The scan runs only while the cache is empty, so if no node has a name every read
                // scans again; the returned list is the cache itself, so a caller that changes it
                // changes what later calls see.
                if (m_ProfileList.Count == 0)
                {
                    foreach (XmlNode oNode in ProfileNodeList)
                    {
                        // Nodes without a name attribute are skipped instead of being listed.
                        if (oNode.Attributes["name"] == null)
                            continue;
                        m_ProfileList.Add(oNode.Attributes["name"].Value);
                    }
                }
                return m_ProfileList;
            }
        }

        //*******************************************************************************
        public XmlNodeList ProfileNodeList
        {
            get
            {
                return m_ProfileNodeList;
            }
        }

        //*******************************************************************************
        public XmlNode Profiles
        {
            get
            {
                return m_Profiles;
            }
            set
            {
                m_Profiles = value;
            }
        }

        //*******************************************************************************
        public XmlNode Profile
        {
            get
            {
                return m_Profile;
            }
            set
            {
                // The node must carry a name attribute, since its Value is read directly;
                // assigning null clears the node but keeps the last name, and unlike
                // SetCurrentProfile this does not mark the object dirty.
                if (value != null)
                    m_strCurrentProfileName = value.Attributes["name"].Value;
                m_Profile = value;
            }
        }

        //*******************************************************************************
        public string CurrentProfileName
        {
            get
            {
                return m_strCurrentProfileName;
            }
            set
            {
                // Changes only the stored name, not m_Profile; Restore uses this name to find the
                // current node again.
                m_strCurrentProfileName = value;
            }
        }

        //*******************************************************************************
        public void DeleteProfile(string a_Name)
        {
            // Save runs whether or not the name was found, and it writes only if the object was
            // already marked dirty.
            var oNode = GetProfileByName(a_Name);
            if (oNode != null)
            {
                // Removing the node from its parent changes the shared settings document itself;
                // the name cache and node list are then brought in line.
                oNode.ParentNode.RemoveChild(oNode);
                m_ProfileList.Remove(a_Name);
                m_ProfileNodeList = m_Xml.SelectNodes(PRINT_PROFILE);
            }
            Save();
        }


        //*******************************************************************************
        public void SaveProfileSetting(XmlNode a_Profile, string a_Attribute, string a_Value)
        {
            // A name change always renames m_Profile, the current profile, whatever node is passed
            // in; its entry in the name cache is replaced in place, so the list order is kept.
            if (a_Attribute == "Name" || a_Attribute == "name")
            {
                int iIndex = m_ProfileList.IndexOf(m_Profile.Attributes["name"].Value);
                if (iIndex >= 0)
                    m_ProfileList[iIndex] = a_Value;
                m_Profile.Attributes["name"].Value = a_Value;
                m_strCurrentProfileName = a_Value;
            }
            else
                if (a_Profile != null && a_Profile.Attributes[a_Attribute] != null)
                    a_Profile.Attributes[a_Attribute].Value = a_Value;
                else
                    AddAttribute(m_Xml, a_Profile, a_Attribute, a_Value);
        }

        //*******************************************************************************
        private void AddAttribute(XmlDocument a_Xml, XmlNode a_Node, string a_AttributeName, string a_AttributeValue)
        {
            // Adds a new attribute to the node; an XmlException is swallowed, which leaves the
            // node without the attribute and gives the caller no sign of it.
            XmlAttribute oName;

            try
            {
                XmlNameTable ntbl = a_Xml.NameTable;

                // The name is atomized through the document's name table before the attribute is
                // created.
                oName = a_Xml.CreateAttribute(ntbl.Add(a_AttributeName));
                oName.Value = a_AttributeValue;

                a_Node.Attributes.Append(oName);
            }
            catch (System.Xml.XmlException)
            {
            }
        }

        //*******************************************************************************
        private void CreatePrinterProfilesNode()
        {
            // SETTINGS/WINTOTAL must exist as an element; the new container and its single default
            // profile are appended there.
            var telementlistNode = m_Xml.SelectSingleNode("SETTINGS/WINTOTAL") as XmlElement;

            // The 15 attributes below are the same set AddProfile writes, with margin defaults of
            // "0.5" and empty photo and PDF printer names.
            XmlNode oRootProfile = m_Xml.CreateElement(PRINT_PROFILES_NODE);
            XmlElement oProfileNode = m_Xml.CreateElement(PRINT_PROFILE_NODE);

            XmlNameTable ntbl = m_Xml.NameTable;

            XmlAttribute oAttrib = m_Xml.CreateAttribute(ntbl.Add("name"));
            oAttrib.Value = "Default Profile";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("MainPrinter"));
            oAttrib.Value = GetDefaultPrinter();
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("MainScale"));
            oAttrib.Value = "0.0";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("MainLeftMargin"));
            oAttrib.Value = "0.5";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("MainTopMargin"));
            oAttrib.Value = "0.5";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("MainReverseOrder"));
            oAttrib.Value = "False";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoPrinter"));
            oAttrib.Value = "";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoScale"));
            oAttrib.Value = "0.0";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoLeftMargin"));
            oAttrib.Value = "0.5";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoTopMargin"));
            oAttrib.Value = "0.5";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoReverseOrder"));
            oAttrib.Value = "False";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFPrinter"));
            oAttrib.Value = "";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFScale"));
            oAttrib.Value = "0.0";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFLeftMargin"));
            oAttrib.Value = "0.5";
            oProfileNode.Attributes.Append(oAttrib);

            oAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFTopMargin"));
            oAttrib.Value = "0.5";
            oProfileNode.Attributes.Append(oAttrib);

            oRootProfile.AppendChild(oProfileNode);
            telementlistNode.AppendChild(oRootProfile);
        }

        //*******************************************************************************
        public bool AddProfile(string a_Name, string a_MainPrinter, string a_MainScale, string a_MainLeftMargin, string a_MainTopMargin, string a_MainReverseOrder,
            string a_PhotoPrinter, string a_PhotoScale, string a_PhotoLeftMargin, string a_PhotoTopMargin, string a_PhotoReverseOrder,
            string a_PdfPrinter, string a_PdfScale, string a_PdfLeftMargin, string a_PdfTopMargin)
        {
            // Names are unique: if a profile with this name already exists, the method returns
            // false without touching the document.
            var oExistingProfil = GetProfileByName(a_Name);

            if (oExistingProfil == null)
            {
                XmlElement xePrintProfile;
                XmlAttribute xaAttrib;

                try
                {
                    XmlNameTable ntbl = m_Xml.NameTable;

                    xePrintProfile = m_Xml.CreateElement(m_Xml.NameTable.Add(PRINT_PROFILE_NODE));

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("name"));
                    xaAttrib.Value = a_Name;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("MainPrinter"));
                    xaAttrib.Value = a_MainPrinter;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("MainScale"));
                    xaAttrib.Value = a_MainScale;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("MainLeftMargin"));
                    xaAttrib.Value = a_MainLeftMargin;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("MainTopMargin"));
                    xaAttrib.Value = a_MainTopMargin;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("MainReverseOrder"));
                    xaAttrib.Value = a_MainReverseOrder;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoPrinter"));
                    xaAttrib.Value = a_PhotoPrinter;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoScale"));
                    xaAttrib.Value = a_PhotoScale;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoLeftMargin"));
                    xaAttrib.Value = a_PhotoLeftMargin;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoTopMargin"));
                    xaAttrib.Value = a_PhotoTopMargin;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PhotoReverseOrder"));
                    xaAttrib.Value = a_PhotoReverseOrder;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFPrinter"));
                    xaAttrib.Value = a_PdfPrinter;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFScale"));
                    xaAttrib.Value = a_PdfScale;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFLeftMargin"));
                    xaAttrib.Value = a_PdfLeftMargin;
                    xePrintProfile.Attributes.Append(xaAttrib);

                    xaAttrib = m_Xml.CreateAttribute(ntbl.Add("PDFTopMargin"));
                    xaAttrib.Value = a_PdfTopMargin;
                    xePrintProfile.Attributes.Append(xaAttrib);


                    // The new profile goes at the end of the container, so it is listed after all
                    // existing ones.
                    XmlNode xnParent = m_Xml.SelectSingleNode(PRINT_PROFILES);
                    xnParent.AppendChild(xePrintProfile);

                    // Keeps the node list, and the cached name list once loaded, in step with the document.
                    m_ProfileNodeList = m_Xml.SelectNodes(PRINT_PROFILE);
                    // If the cache is still empty, it is not touched here; the next ProfileList
                    // read fills it from the document, which already contains this profile, so the
                    // name appears exactly once.
                    if (m_ProfileList.Count > 0)
                        m_ProfileList.Add(a_Name);
                    return true;
                }
                catch (System.Xml.XmlException)
                {
                }
            }

            // False means a duplicate name or an XmlException while the node was being built.
            return false;
        }


        //*******************************************************************************
        public void SetCurrentProfile(string a_Name)
        {
            // An empty name leaves the current profile unchanged; any other name must exist,
            // because a null from GetProfileByName makes the next line throw.
            if (a_Name != "")
            {
                m_Profile = GetProfileByName(a_Name);
                m_strCurrentProfileName = m_Profile.Attributes["name"].Value;
                // This is the only place the dirty flag is set, so a later Save or DeleteProfile
                // persists the settings.
                m_bIsDirty = true;
            }
        }

        //*******************************************************************************
        public string GetCurrentProfile()
        {
            return m_strCurrentProfileName;
        }

        //*******************************************************************************
        public XmlNode GetProfileByName(string a_Name)
        {
            // Searches the document again instead of using m_ProfileNodeList, and returns the
            // first node whose name matches exactly, case included.
            foreach (XmlNode profileNode in m_Xml.SelectNodes(PRINT_PROFILE))
            {
                if (profileNode.Attributes["name"] != null && profileNode.Attributes["name"].Value == a_Name)
                    return profileNode;
            }
            return null;
        }

        //*******************************************************************************
        public void Save()
        {
            // Persists through CommonSettings; since the flag is never reset, every Save after the
            // first SetCurrentProfile writes.
            if (m_bIsDirty)
                m_CommonSettings.DBSave();
        }

        //*******************************************************************************
        public void BeginTrans()
        {
            // Deep copy of the whole container, taken before edits; Restore depends on it, so
            // BeginTrans must be called first, and the container must exist, which the constructor
            // ensures.
            m_ProfilesRestore = m_CommonSettings.SettingsDoc.SelectSingleNode("SETTINGS/" + "WINTOTAL" + "/" + "PRINTPROFILES").CloneNode(true);
        }

        //*******************************************************************************
        public void Restore()
        {
            XmlNode oRoot = m_CommonSettings.SettingsDoc.SelectSingleNode("SETTINGS/" + "WINTOTAL");

            var oRootReport = m_CommonSettings.SettingsDoc.SelectSingleNode("SETTINGS/WINTOTAL/PRINTPROFILES");
            // The live container is removed and the snapshot node itself is appended, so the
            // document returns to its state at BeginTrans.
            oRoot.RemoveChild(oRootReport);

            oRoot.AppendChild(m_ProfilesRestore);
            m_ProfileNodeList = m_CommonSettings.SettingsDoc.SelectNodes(PRINT_PROFILE);
            // The current node is looked up again by name in the restored tree; it becomes null if
            // that profile did not exist at BeginTrans.
            if (m_Profile != null)
                m_Profile = GetProfileByName(m_strCurrentProfileName);

            // Unlike the lazy getter, this rebuilds the name cache at once.
            m_ProfileList.Clear();
            foreach (XmlNode oNode in ProfileNodeList)
            {
                if (oNode.Attributes["name"] == null)
                    continue;
                m_ProfileList.Add(oNode.Attributes["name"].Value);
            }
            // Restore persists through the SettingsManager whatever the dirty flag says.
            m_CommonSettings.SettingsManager.SaveSettings();
        }

        //*******************************************************************************
        public string Name
        {
            get
            {
                // "Default" is only a fallback when no profile is chosen, and it differs from the
                // "Default Profile" name that created profiles carry.
                if (m_Profile != null)
                    return m_Profile.Attributes["name"].Value;
                else
                    return "Default";
            }
        }

        #region MainPrinter

        //*******************************************************************************
        public string MainScale
        {
            get
            {
                // Scale and margin values come back as the stored strings, such as "0.50", and
                // callers must parse them.
                return GetAttributeValue("MainScale");
            }
        }

        //*******************************************************************************
        public string MainLeftMargin
        {
            get
            {
                return GetAttributeValue("MainLeftMargin");
            }
        }

        //*******************************************************************************
        public string MainTopMargin
        {
            get
            {
                return GetAttributeValue("MainTopMargin");
            }
        }

        //*******************************************************************************
        public string MainReverseOrder
        {
            get
            {
                return GetAttributeValue("MainReverseOrder");
            }
        }

        #endregion

        #region PhotoPrinter
        //*******************************************************************************
        public string PhotoPrinter
        {
            get
            {
                return GetAttributeValue("PhotoPrinter");
            }
        }

        //*******************************************************************************
        public string PhotoScale
        {
            get
            {
                return GetAttributeValue("PhotoScale");
            }
        }

        //*******************************************************************************
        public string PhotoLeftMargin
        {
            get
            {
                return GetAttributeValue("PhotoLeftMargin");
            }
        }

        //*******************************************************************************
        public string PhotoTopMargin
        {
            get
            {
                return GetAttributeValue("PhotoTopMargin");
            }
        }

        //*******************************************************************************
        public string PhotoReverseOrder
        {
            get
            {
                return GetAttributeValue("PhotoReverseOrder");
            }
        }

        #endregion

        #region PdfPrinter
        //*******************************************************************************
        public string PdfPrinter
        {
            get
            {
                // The property is spelled PdfPrinter, but the stored attribute is PDFPrinter, as
                // AddProfile and CreatePrinterProfilesNode write it; the other Pdf getters use the
                // same spelling.
                return GetAttributeValue("PDFPrinter");
            }
        }

        //*******************************************************************************
        public string PdfScale
        {
            get
            {
                return GetAttributeValue("PDFScale");
            }
        }

        //*******************************************************************************
        public string PdfLeftMargin
        {
            get
            {
                return GetAttributeValue("PDFLeftMargin");
            }
        }

        //*******************************************************************************
        public string PdfTopMargin
        {
            get
            {
                return GetAttributeValue("PDFTopMargin");
            }
        }
        #endregion

        //*******************************************************************************
        public string MainPrinter
        {
            get
            {
                return GetAttributeValue("MainPrinter");
            }
        }


        //*******************************************************************************
        private string GetAttributeValue(string a_Attribute)
        {
            // With no current profile, every getter returns an empty string; with one, the
            // attribute must exist, because a missing one yields null and reading its Value
            // throws.
            if (m_Profile != null)
                return m_Profile.Attributes[a_Attribute].Value;
            else
                return "";
        }

        //*******************************************************************************
        public int ConvertPrintMargin(string a_Value)
        {
            // Expects inches, a degree sign, centimeters and three trailing characters, and
            // returns thousandths of an inch. Example: in "1.5°3.81 cm" the sign is at index 3, so
            // the inches part is "1.5", the centimeter part is the 4 characters "3.81", and the
            // result is floor(1.5 × 1000) = 1500.
            try
            {
                int iDegree = a_Value.IndexOf(("°"));

                double dInches = Convert.ToDouble(a_Value.Substring(0, iDegree));
                double dCentimeters = Convert.ToDouble(a_Value.Substring(iDegree + 1, a_Value.Length - iDegree - 4));

                return (int)Math.Floor(dInches * 1000);
            }
            catch (Exception e)
            {
                // Any failure returns -1 instead, such as a missing degree sign that makes
                // Substring throw or text that does not parse.
                return -1;
            }
        }
    }
}
