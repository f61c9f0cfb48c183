/*
 * Holds the settings of one report form, read from the children of an XML element, and writes
 * edited values back to XML. LoadAttributes fills two maps keyed by child name: one with a
 * detached clone of each child and one with the live node. The typed properties read the clones,
 * and their setters write to both. TextFile, TextOverflow and TextHeaderVisible come from elements
 * under TextOutput, and TextFile is resolved against several folders. SaveAttributes pushes the
 * values into the live nodes and then swaps matching children of a given parent for clones of
 * them, while a separate Data table stores arbitrary values by key.
 */
using System;
using System.Collections;

using System.Xml;

namespace ReportLibrary.Engines.Reporting
{
    public class FormInformation
    {
        /// <summary>
        /// Maps a child name to a detached clone of that child. It also holds a "TextFile" entry
        /// with the resolved path string when TextFile found a file. The typed getters read from
        /// this map.
        /// </summary>
        private Hashtable m_htAttributes;
        private string m_strFormCode;
        private string m_strSecCode;
        private int m_nFirstComp;
        private int m_nFirstRental;
        private int m_nFirstListing;

        private object m_oTXTextObject;
        private Hashtable m_htData;

        private object m_oTag;

        private string m_strTextFile;
        private bool m_bTextOverflow;
        private bool m_bTextHeaderVisible;
        /// <summary>
        /// Maps a child name to the live node from the loaded element. The indexer, GetChildByName
        /// and SaveAttributes use these nodes, and SetChildByName can add entries under any key.
        /// </summary>
        private Hashtable m_htChildren;
        private int m_nTextPageCount;
        private object m_oValidationScriptObject;
        private object m_oUADFormObject;
        private string[,] m_DefaultValues;

        /// <summary>
        /// Starts with empty maps and an empty Data table, so attribute-backed properties such as
        /// PrintFlags throw until matching nodes exist.
        /// </summary>
        public FormInformation()
        {
            this.m_strFormCode = null;
            this.m_strSecCode = null;
            this.m_nFirstComp = 0;
            this.m_nFirstRental = 0;
            this.VerifyAttibutesHashTable();

            this.Data = new Hashtable();
        }
        public FormInformation(System.Xml.XmlNode a_ParentNode)
        {
            // LoadAttributes builds both maps, so VerifyAttibutesHashTable only acts if one of
            // them is left null.
            this.LoadAttributes(a_ParentNode);
            this.VerifyAttibutesHashTable();

            this.Data = new Hashtable();
        }

        public int LoadAttributes(System.Xml.XmlNode a_ParentNode)
        {
            // SelectSingleNode with a bare name returns the first child element with that name.
            XmlNode xndPrintFlags = a_ParentNode.SelectSingleNode("PrintFlags");
            XmlNode xndTOCPages = a_ParentNode.SelectSingleNode("TOCPages");
            XmlNode xndSaveFlags = a_ParentNode.SelectSingleNode("SaveFlags");

            XmlNode xndUserOps = a_ParentNode.SelectSingleNode("UserOps");
            XmlNode xndMsgBoxOps = a_ParentNode.SelectSingleNode("MsgBoxOps");

            XmlNode xndFormEntry = a_ParentNode.SelectSingleNode("FormEntry");
            XmlNode xndFormVersion = a_ParentNode.SelectSingleNode("FormVersion");
            XmlNode xndFormTemplate = a_ParentNode.SelectSingleNode("FormTemplate");
            XmlNode xndFormDate = a_ParentNode.SelectSingleNode("FormDate");

            // These paths below TextOutput are read directly here. They get no map entries of
            // their own, because the general loop only maps the TextOutput child itself.
            XmlNode xndTextFile = a_ParentNode.SelectSingleNode("TextOutput/TextFile");
            XmlNode xndTextOverflow = a_ParentNode.SelectSingleNode("TextOutput/TextOverflow");
            XmlNode xndTextHeaderVisible = a_ParentNode.SelectSingleNode("TextOutput/TextHeaderVisible");

            this.m_htAttributes = new System.Collections.Hashtable();
            this.m_htChildren = new Hashtable();
            // Every child, whether an element or another kind of node, is stored under its Name.
            // When names repeat, the last child wins in both maps.
            foreach (XmlNode xndNode in a_ParentNode.ChildNodes)
            {
                this.m_htAttributes[xndNode.Name] = xndNode.Clone();
                this.m_htChildren[xndNode.Name] = xndNode;
            }

            // For each named setting, the first matching element replaces whatever the loop
            // stored, so with two PrintFlags children the first one is used.
            if (xndPrintFlags != null)
            {
                this.m_htAttributes["PrintFlags"] = xndPrintFlags.Clone();
                if (this.m_htChildren.ContainsKey("PrintFlags"))
                {
                    this.m_htChildren["PrintFlags"] = xndPrintFlags;
                }
                else
                {
                    this.m_htChildren.Add("PrintFlags", xndPrintFlags);
                }
            }
            if (xndTOCPages != null)
            {
                this.m_htAttributes["TOCPages"] = xndTOCPages.Clone();
                if (this.m_htChildren.ContainsKey("TOCPages"))
                {
                    this.m_htChildren["TOCPages"] = xndTOCPages;
                }
                else
                {
                    this.m_htChildren.Add("TOCPages", xndTOCPages);
                }
            }
            if (xndSaveFlags != null)
            {
                this.m_htAttributes["SaveFlags"] = xndSaveFlags.Clone();
                if (this.m_htChildren.ContainsKey("SaveFlags"))
                {
                    this.m_htChildren["SaveFlags"] = xndSaveFlags;
                }
                else
                {
                    this.m_htChildren.Add("SaveFlags", xndSaveFlags);
                }
            }

            if (xndUserOps != null)
            {
                this.m_htAttributes["UserOps"] = xndUserOps.Clone();
                if (this.m_htChildren.ContainsKey("UserOps"))
                {
                    this.m_htChildren["UserOps"] = xndUserOps;
                }
                else
                {
                    this.m_htChildren.Add("UserOps", xndUserOps);
                }
            }
            if (xndMsgBoxOps != null)
            {
                this.m_htAttributes["MsgBoxOps"] = xndMsgBoxOps.Clone();
                if (this.m_htChildren.ContainsKey("MsgBoxOps"))
                {
                    this.m_htChildren["MsgBoxOps"] = xndMsgBoxOps;
                }
                else
                {
                    this.m_htChildren.Add("MsgBoxOps", xndMsgBoxOps);
                }
            }

            if (xndFormEntry != null)
            {
                this.m_htAttributes["FormEntry"] = xndFormEntry.Clone();
                if (this.m_htChildren.ContainsKey("FormEntry"))
                {
                    this.m_htChildren["FormEntry"] = xndFormEntry;
                }
                else
                {
                    this.m_htChildren.Add("FormEntry", xndFormEntry);
                }
            }
            if (xndFormVersion != null)
            {
                this.m_htAttributes["FormVersion"] = xndFormVersion.Clone();
                if (this.m_htChildren.ContainsKey("FormVersion"))
                {
                    this.m_htChildren["FormVersion"] = xndFormVersion;
                }
                else
                {
                    this.m_htChildren.Add("FormVersion", xndFormVersion);
                }
            }
            if (xndFormTemplate != null)
            {
                this.m_htAttributes["FormTemplate"] = xndFormTemplate.Clone();
                if (this.m_htChildren.ContainsKey("FormTemplate"))
                {
                    this.m_htChildren["FormTemplate"] = xndFormTemplate;
                }
                else
                {
                    this.m_htChildren.Add("FormTemplate", xndFormTemplate);
                }
            }
            if (xndFormDate != null)
            {
                this.m_htAttributes["FormDate"] = xndFormDate.Clone();
                if (this.m_htChildren.ContainsKey("FormDate"))
                {
                    this.m_htChildren["FormDate"] = xndFormDate;
                }
                else
                {
                    this.m_htChildren.Add("FormDate", xndFormDate);
                }
            }

            if (xndTextFile != null)
            {
                // The raw text goes through the TextFile setter, which turns it into a full path
                // or clears it when no file is found.
                this.TextFile = xndTextFile.InnerText;
            }
            if (xndTextOverflow != null)
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case; any other text
                // throws FormatException.
                this.TextOverflow = Convert.ToBoolean(xndTextOverflow.InnerText.ToLower());
            }
            if (xndTextHeaderVisible != null)
            {
                this.TextHeaderVisible = Convert.ToBoolean(xndTextHeaderVisible.InnerText.ToLower());
            }

            // The count is the number of distinct child names, plus one when TextFile resolved.
            // For example, children PrintFlags, TOCPages and TextOutput with a found text file
            // give 4.
            return (this.Attributes.Count);
        }
        /// <summary>
        /// Creates an empty map only where one is still null.
        /// </summary>
        private void VerifyAttibutesHashTable()
        {
            if (this.m_htChildren == null)
            {
                this.m_htChildren = new Hashtable();
            }

            if (this.m_htAttributes == null)
            {
                this.m_htAttributes = new Hashtable();
            }
        }

        public Hashtable Attributes
        {
            get
            {
                return (this.m_htAttributes);
            }
        }

        public string FormCode
        {
            get
            {
                return this.m_strFormCode;
            }
            set
            {
                this.m_strFormCode = value;
            }
        }
        public string SecCode
        {
            get
            {
                return this.m_strSecCode;
            }
            set
            {
                this.m_strSecCode = value;
            }
        }
        public int FirstComp
        {
            get
            {
                return this.m_nFirstComp;
            }
            set
            {
                this.m_nFirstComp = value;
            }
        }
        public int FirstRental
        {
            get
            {
                return this.m_nFirstRental;
            }
            set
            {
                this.m_nFirstRental = value;
            }
        }
        public int FirstListing
        {
            get
            {
                return this.m_nFirstListing;
            }
            set
            {
                this.m_nFirstListing = value;
            }
        }
        /// <summary>
        /// The getter reads the cloned node and throws if no PrintFlags child was loaded. The
        /// setter writes the same text to both the clone and the live node so the two stay equal.
        /// </summary>
        public string PrintFlags
        {
            get
            {
                return (((XmlNode)this.m_htAttributes["PrintFlags"]).InnerText);
            }
            set
            {
                ((XmlNode)this.m_htAttributes["PrintFlags"]).InnerText = value;
                ((XmlNode)this.m_htChildren["PrintFlags"]).InnerText = value;
            }
        }
        /// <summary>
        /// The node's text must parse as an int for the getter to succeed.
        /// </summary>
        public int TOCPages
        {
            get
            {
                return Convert.ToInt32(((XmlNode)this.m_htAttributes["TOCPages"]).InnerText);
            }
            set
            {
                ((XmlNode)this.m_htAttributes["TOCPages"]).InnerText = value.ToString();
                ((XmlNode)this.m_htChildren["TOCPages"]).InnerText = value.ToString();
            }
        }
        public int SaveFlags
        {
            get
            {
                return Convert.ToInt32(((XmlNode)this.m_htAttributes["SaveFlags"]).InnerText);
            }
            set
            {
                ((XmlNode)this.m_htAttributes["SaveFlags"]).InnerText = value.ToString();
                ((XmlNode)this.m_htChildren["SaveFlags"]).InnerText = value.ToString();
            }
        }

        /// <summary>
        /// LoadAttributes has no dedicated lookup for ListIcon, so this works only when a ListIcon
        /// child was stored by the general loop.
        /// </summary>
        public int ListIcon
        {
            get
            {
                return Convert.ToInt32(((XmlNode)this.m_htAttributes["ListIcon"]).InnerText);
            }
            set
            {
                ((XmlNode)this.m_htAttributes["ListIcon"]).InnerText = value.ToString();
                ((XmlNode)this.m_htChildren["ListIcon"]).InnerText = value.ToString();
            }
        }
        public string TextFile
        {
            get
            {

                return this.m_strTextFile;
            }
            set
            {
                // Candidate paths are built by plain concatenation, with no separator added:
                // ReportPath + value, then SettingsFolder + "mod/" + value, then SettingsFolder +
                // value. The first existing file wins; for example, with SettingsFolder "cfg/" and
                // value "a.txt", "cfg/mod/a.txt" is tried before "cfg/a.txt". The getter then
                // returns the resolved path, not the value that was given.
                string strFilePath = App.Current.ReportPath + value;
                if (System.IO.File.Exists(strFilePath))
                {
                    this.m_strTextFile = strFilePath;
                    if (this.m_htAttributes.ContainsKey("TextFile"))
                    {
                        this.m_htAttributes["TextFile"] = this.m_strTextFile;
                    }
                    else
                    {
                        this.m_htAttributes.Add("TextFile", this.m_strTextFile);
                    }
                }
                else
                {
                    string strFilePath2 = App.Current.SettingsFolder + "mod/" + value;
                    if (System.IO.File.Exists(strFilePath2))
                    {
                        this.m_strTextFile = strFilePath2;
                        if (this.m_htAttributes.ContainsKey("TextFile"))
                        {
                            this.m_htAttributes["TextFile"] = this.m_strTextFile;
                        }
                        else
                        {
                            this.m_htAttributes.Add("TextFile", this.m_strTextFile);
                        }
                    }
                    else
                    {
                        string strFilePath3 = App.Current.SettingsFolder + value;
                        if (System.IO.File.Exists(strFilePath3))
                        {
                            this.m_strTextFile = strFilePath3;
                            if (this.m_htAttributes.ContainsKey("TextFile"))
                            {
                                this.m_htAttributes["TextFile"] = this.m_strTextFile;
                            }
                            else
                            {
                                this.m_htAttributes.Add("TextFile", this.m_strTextFile);
                            }
                        }
                        else
                        {
                            // When no candidate exists, both the path and its map entry are
                            // cleared.
                            this.m_strTextFile = null;
                            if (this.m_htAttributes.ContainsKey("TextFile"))
                            {
                                this.m_htAttributes.Remove("TextFile");
                            }
                        }
                    }
                }
            }
        }

        public bool TextOverflow
        {
            get
            {
                return (this.m_bTextOverflow);
            }
            set
            {
                this.m_bTextOverflow = value;
                // The flag always changes, but a stored node is updated only when one is kept
                // under the key "TextOverflow". TextHeaderVisible follows the same rule.
                if (this.m_htAttributes["TextOverflow"] != null)
                {
                    ((System.Xml.XmlNode)(this.m_htAttributes["TextOverflow"])).InnerText = value.ToString();
                }
            }
        }

        public bool TextHeaderVisible
        {
            get
            {
                return (this.m_bTextHeaderVisible);
            }
            set
            {
                this.m_bTextHeaderVisible = value;
                if (this.m_htAttributes["TextHeaderVisible"] != null)
                {
                    ((System.Xml.XmlNode)(this.m_htAttributes["TextHeaderVisible"])).InnerText = value.ToString();
                }
            }
        }

        public int TextPageCount
        {
            get
            {
                return (this.m_nTextPageCount);
            }
            set
            {
                this.m_nTextPageCount = value;
            }
        }

        /// <summary>
        /// A free key-value store that GetDataByKey and SetDataByKey read and write.
        /// </summary>
        public Hashtable Data
        {
            get
            {
                return (this.m_htData);
            }
            set
            {
                this.m_htData = value;
            }
        }

        public object TXTextObject
        {
            get
            {
                return (this.m_oTXTextObject);
            }
            set
            {
                this.m_oTXTextObject = value;
            }
        }

        public object Tag
        {
            get
            {
                return (this.m_oTag);
            }
            set
            {
                this.m_oTag = value;
            }
        }
        public object ValidationScriptObject
        {
            get
            {
                return (this.m_oValidationScriptObject);
            }
            set
            {
                this.m_oValidationScriptObject = value;
            }
        }

        public object UADFormObject
        {
            get
            {
                return (this.m_oUADFormObject);
            }
            set
            {
                this.m_oUADFormObject = value;
            }
        }

        public bool SaveAttributes(ref XmlNode a_ParentNode)
        {
            // The typed getters read the clones, so the live nodes receive the clones' text, and
            // an earlier edit made through the indexer is overwritten here.
            XmlNode xndNode = (System.Xml.XmlNode)(this.m_htChildren["PrintFlags"]);
            if (xndNode != null)
            {
                ((XmlElement)(xndNode)).InnerText = this.PrintFlags;
            }
            xndNode = (System.Xml.XmlNode)(this.m_htChildren["TOCPages"]);
            if (xndNode != null)
            {
                ((XmlElement)(xndNode)).InnerText = this.TOCPages.ToString();
            }
            xndNode = (System.Xml.XmlNode)(this.m_htChildren["SaveFlags"]);
            if (xndNode != null)
            {
                ((XmlElement)(xndNode)).InnerText = this.SaveFlags.ToString();
            }

            xndNode = (System.Xml.XmlNode)(this.m_htChildren["ListIcon"]);
            if (xndNode != null)
            {
                ((XmlElement)(xndNode)).InnerText = this.ListIcon.ToString();
            }

            if (this.m_strTextFile != null)
            {
                // An entry under this path key exists only if SetChildByName added it, since
                // LoadAttributes keys nodes by direct child name.
                xndNode = (System.Xml.XmlNode)(this.m_htChildren["TextOutput/TextFile"]);
                if (xndNode != null)
                {
                    ((XmlElement)(xndNode)).InnerText = this.TextFile;
                }
            }

            xndNode = (System.Xml.XmlNode)(this.m_htChildren["TextOutput/TextOverflow"]);
            if (xndNode != null)
            {
                ((XmlElement)(xndNode)).InnerText = this.TextOverflow.ToString();
            }

            xndNode = (System.Xml.XmlNode)(this.m_htChildren["TextOutput/TextHeaderVisible"]);
            if (xndNode != null)
            {
                ((XmlElement)(xndNode)).InnerText = this.TextHeaderVisible.ToString();
            }

            // Each child whose name is stored is removed, and a clone of the stored node is
            // inserted at the same position. After the removal, ChildNodes[x] is the next sibling,
            // or null at the end, in which case InsertBefore appends. For example, children A, B,
            // C with B stored become A, B', C, and the count stays the same.
            for (int x = 0; x < a_ParentNode.ChildNodes.Count; x++)
            {
                XmlNode xndNewChild = (XmlNode)(this.m_htChildren[a_ParentNode.ChildNodes[x].Name]);
                if (xndNewChild != null)
                {
                    xndNewChild = (XmlNode)(xndNewChild.Clone());
                    a_ParentNode.RemoveChild(a_ParentNode.ChildNodes[x]);
                    a_ParentNode.InsertBefore(xndNewChild, a_ParentNode.ChildNodes[x]);
                }
            }

            return (true);
        }

        /// <summary>
        /// The indexer reads and writes only the live nodes, never the clones, so PrintFlags and
        /// the other typed getters do not see a write made here. Unknown names read as null, and
        /// writes to them are ignored.
        /// </summary>
        public string this[string a_strName]
        {
            get
            {
                XmlNode xndNode = this.GetChildByName(a_strName);
                if (xndNode != null)
                {
                    return (xndNode.InnerText);
                }
                else
                {
                    return (null);
                }
            }
            set
            {
                XmlNode xndNode = this.GetChildByName(a_strName);
                if (xndNode != null)
                {
                    XmlElement xelNode = (XmlElement)xndNode;
                    // A null or empty value clears the element with RemoveAll, which drops its
                    // attributes as well as its content.
                    if (value != null && value.Length > 0)
                    {
                        xelNode.InnerText = value;
                    }
                    else
                    {
                        xelNode.RemoveAll();
                    }
                }
            }
        }

        /// <summary>
        /// Hashtable returns null for a name that is not stored.
        /// </summary>
        public XmlNode GetChildByName(string strName)
        {
            return (XmlNode)(this.m_htChildren[strName]);
        }
        /// <summary>
        /// Adds the entry or replaces an existing one, and always returns true.
        /// </summary>
        public bool SetChildByName(string strName, XmlNode a_ChildNode)
        {
            if (this.m_htChildren.ContainsKey(strName))
            {
                this.m_htChildren[strName] = a_ChildNode;
            }
            else
            {
                this.m_htChildren.Add(strName, a_ChildNode);
            }

            return (true);
        }



        public object GetDataByKey(string strKey)
        {
            return this.m_htData[strKey];
        }
        public object GetDataByKey(string strKey, object oDefaultValue)
        {
            // A stored null and a missing key both give the default.
            object oRes = this.m_htData[strKey];
            if (oRes == null)
            {
                oRes = oDefaultValue;
            }

            return (oRes);
        }
        public void SetDataByKey(string strKey, object oData)
        {
            // Replaces an existing entry or adds a new one.
            if (this.m_htData.Contains(strKey))
            {
                this.m_htData[strKey] = oData;
            }
            else
            {
                this.m_htData.Add(strKey, oData);
            }
        }
    }
}
