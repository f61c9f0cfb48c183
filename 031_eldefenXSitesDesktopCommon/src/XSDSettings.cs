using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using eldefen.Common.Library;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// Settings kept under the XSITESDESKTOP element of an XML file. Every setter here saves at
    /// once, so each assignment writes the file.
    /// </summary>
    public partial class XSDSettings : UserSettings
    {
        public const string PARENT_NODE = "XSITESDESKTOP";

        /// <summary>
        /// An object that encapsulates XSDSettings, save and recall application settings.
        /// The corresponding createXMLFile function creates standard settings and the saving and recall class based on PARENT_NODE
        /// </summary>
        /// <param name="File"></param>
        public XSDSettings(String File)
            : base(null, null)
        {
            #region Settings

            // All paths below start with PARENT_NODE, so the document is created with that root.
            CreateXMLFile(PARENT_NODE, File);

            #endregion
        }

        #region Properties

        /// <summary>
        /// Gets OR Sets the FilePath property
        /// </summary>
        public override string FilesDir
        {
            get
            {
                // A missing Files node reads as an empty string.
                XmlNode xmlRootNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + "Root" + PATH_SEPERATOR + "Files");
                return (xmlRootNode == null) ? String.Empty : xmlRootNode.InnerText;
            }
            set
            {
                XmlNode xmlRootNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + "Root" + PATH_SEPERATOR + "Files");

                if (xmlRootNode != null)
                {
                    xmlRootNode.InnerText = value;
                }
                else
                {
                    // Only the Files element is created, so the Root element must already exist.
                    XmlNode xmlParentNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + "Root");
                    xmlRootNode = xmlDoc.CreateElement("Files");
                    xmlRootNode.AppendChild(xmlDoc.CreateTextNode(value));
                    xmlParentNode.AppendChild(xmlRootNode);
                }
                // SaveSettings refills an empty FilesDir with the default data path by re-entering
                // this setter, so an empty assignment ends up storing that path.
                this.SaveSettings();
            }
        }

        /// <summary>
        /// Gets the current XML node (full path).
        /// <note>Current node is the last node visited, apend, delete or get value unless changed with GetNode or SetCurrentNode.</note>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Bindable(false), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public string CurrentNode
        {
            get
            {
                return xmlCurrentNode.InnerText;
            }
        }

        /// <summary>
        /// Gets or sets the value for the XML path 'Root/Images'.
        /// </summary>
        public override string ImagesDir
        {
            get
            {
                XmlNode xmlRootNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + "Root" + PATH_SEPERATOR + "Images");
                return (xmlRootNode == null) ? String.Empty : xmlRootNode.InnerText;
            }
            set
            {
                XmlNode xmlRootNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + "Root" + PATH_SEPERATOR + "Images");

                if (xmlRootNode != null)
                {
                    xmlRootNode.InnerText = value;
                }
                else
                {
                    // As with FilesDir, only the leaf is created and Root must exist. An empty
                    // value is replaced by the default data path when saving.
                    XmlNode xmlParentNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + "Root");
                    xmlRootNode = xmlDoc.CreateElement("Images");
                    xmlRootNode.AppendChild(xmlDoc.CreateTextNode(value));
                    xmlParentNode.AppendChild(xmlRootNode);
                }
                this.SaveSettings();
            }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Saves XmlDocument to default location
        /// </summary>
        public override void SaveSettings()
        {
            // When of the Root elements do not exist
            // create the default save path and create the parent Root
            if (String.IsNullOrEmpty(this.FilesDir))
            {
                // This assignment calls the setter, which calls SaveSettings again. That nested
                // call finds FilesDir set and continues, so the base save can run more than once
                // per call.
                this.FilesDir = SystemSupport.GetUniversaDataPath();
            }

            // When of the sub elements do not exist
            // create the default save path and create the parent Root
            if (String.IsNullOrEmpty(this.ImagesDir))
            {
                this.ImagesDir = SystemSupport.GetUniversaDataPath();
            }

            base.SaveSettings();
        }

        /// <summary>
        /// Sets CurrentNode property to the specified path
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="bCreatePathIfNotFound"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(false)]
        public void SetCurrentNode(string strPath, bool bCreatePathIfNotFound)
        {
            // The path is an XPath relative to the root node. When it is not found and creation is
            // off, the current node becomes null.
            XmlNode xmlParentNode = xmlNodeRoot.SelectSingleNode(strPath);

            if (xmlParentNode == null && bCreatePathIfNotFound)
            {
                // Only the last segment is created, under the parent found by GetNode, so every
                // earlier segment must already exist. Example: "Window/Pos" creates Pos under
                // Window. A path without '/' is created directly under the root node.
                xmlParentNode = xmlDoc.CreateElement(strPath.Substring(strPath.LastIndexOf("/") + 1));
                xmlCurrentNode = (strPath.LastIndexOf("/") < 0) ? xmlNodeRoot : GetNode(strPath.Remove(strPath.LastIndexOf("/"), (strPath.Length - (strPath.LastIndexOf("/")))));
                xmlCurrentNode = xmlCurrentNode.AppendChild(xmlParentNode);
            }
            else
            {
                xmlCurrentNode = xmlParentNode;
            }
        }

        /// <summary>
        /// Retrieves boolean value of specified element in {section name}/{element}
        /// based in the parent path.
        /// </summary>
        /// <param name="strParentNode"></param>
        /// <param name="strSubNode"></param>
        /// <param name="bDefault"></param>
        /// <returns></returns>
        public bool GetBooleanValue(string strParentNode, string strSubNode, bool bDefault)
        {
            // The path is prefixed with PARENT_NODE and the configuration section, as in SetValue.
            XmlNode xmlValueNode = this.GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode + PATH_SEPERATOR + strSubNode);

            if (xmlValueNode != null)
            {
                // The text must be "True" or "False" in any letter case, otherwise FormatException
                // is thrown. A missing node gives bDefault.
                return (Convert.ToBoolean(xmlValueNode.InnerText));
            }
            else
            {
                return bDefault;
            }
        }

        /// <summary>
        /// Retrieve Datetime value of string value of specified element
        /// in {section name}/{element} based in the current node.
        /// </summary>
        /// <param name="strSubNode"></param>
        /// <param name="dtDefault"></param>
        /// <returns></returns>
        public DateTime GetDateTimeValue(string strSubNode, DateTime dtDefault)
        {
            // Reads relative to the current node; with no current node the default is returned.
            if (xmlCurrentNode != null)
            {
                XmlNode xmlValueNode = xmlCurrentNode.SelectSingleNode(strSubNode);

                if (xmlValueNode != null)
                {
                    // Parsed with the current culture, like the dtValue.ToString() in SetValue, so
                    // a value only round-trips while the culture stays the same.
                    return (Convert.ToDateTime(xmlValueNode.InnerText));
                }
                else
                {
                    return dtDefault;
                }
            }
            else
            {
                return dtDefault;
            }
        }

        /// <summary>
        /// Retrieve Datetime value of string value of specified element
        /// in {section name}/{element} based in the parent path.
        /// </summary>
        /// <param name="strParentNode"></param>
        /// <param name="strSubNode"></param>
        /// <param name="dtDefault"></param>
        /// <returns></returns>
        public DateTime GetDateTimeValue(string strParentNode, string strSubNode, DateTime dtDefault)
        {
            XmlNode xmlValueNode = this.GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode + PATH_SEPERATOR + strSubNode);

            if (xmlValueNode != null)
            {
                return (Convert.ToDateTime(xmlValueNode.InnerText));
            }
            else
            {
                return dtDefault;
            }
        }

        /// <summary>
        /// Retrieve integer value of string value of specified element in {section name}/{element}
        /// based in the parent path.
        /// </summary>
        /// <param name="strParentNode"></param>
        /// <param name="strSubNode"></param>
        /// <param name="nDefault"></param>
        /// <returns></returns>
        public int GetInt32Value(string strParentNode, string strSubNode, int nDefault)
        {
            XmlNode xmlValueNode = this.GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode + PATH_SEPERATOR + strSubNode);

            if (xmlValueNode != null)
            {
                // Non-numeric or empty text throws FormatException, and values beyond the Int32
                // range throw OverflowException.
                return (Convert.ToInt32(xmlValueNode.InnerText));
            }
            else
            {
                return nDefault;
            }
        }

        /// <summary>
        /// Save bool entry value under a {section name}/{element} under
        /// parent node.
        /// </summary>
        /// <param name="strParentNode"></param>
        /// <param name="strSubNode"></param>
        /// <param name="bValue"></param>
        public void SetValue(string strParentNode, string strSubNode, bool bValue)
        {
            // The section under PARENT_NODE and the configuration section must already exist; only
            // the sub node is created.
            XmlNode xmlSectionNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode);
            XmlNode xmlUpdateNode = xmlSectionNode.SelectSingleNode(strSubNode);

            //Create update node
            if (xmlUpdateNode == null)
            {
                xmlUpdateNode = xmlDoc.CreateElement(strSubNode);
                // The type attribute is written only when the node is created, so an existing node
                // keeps its attribute.
                XMLHelper.CreateAttributeInNode(xmlDoc, xmlUpdateNode, "type", "System.Boolean");
                xmlSectionNode.AppendChild(xmlUpdateNode);
            }

            //Append value
            xmlUpdateNode.InnerText = bValue.ToString();
            // Each call saves the whole file.
            SaveSettings();
        }

        /// <summary>
        /// Save DateTime entry value under an {element} of the
        /// current node.
        /// </summary>
        /// <param name="strSubNode"></param>
        /// <param name="dtValue"></param>
        public void SetValue(string strSubNode, DateTime dtValue)
        {
            // Without a current node, the call does nothing and nothing is saved.
            if (xmlCurrentNode != null)
            {
                XmlNode xmlUpdateNode = xmlCurrentNode.SelectSingleNode(strSubNode);

                // Create update node
                if (xmlUpdateNode == null)
                {
                    xmlUpdateNode = xmlDoc.CreateElement(strSubNode);
                    XMLHelper.CreateAttributeInNode(xmlDoc, xmlUpdateNode, "type", "System.DateTime");
                    xmlCurrentNode.AppendChild(xmlUpdateNode);
                }

                // Append value
                xmlUpdateNode.InnerText = dtValue.ToString();
                SaveSettings();
            }
        }

        /// <summary>
        /// Save DateTime entry value under a {section name}/{element} under
        /// parent node.
        /// </summary>
        /// <param name="strParentNode"></param>
        /// <param name="strSubNode"></param>
        /// <param name="dtValue"></param>
        public void SetValue(string strParentNode, string strSubNode, DateTime dtValue)
        {
            // Same rules as the Boolean overload: the section must exist, and each call saves the
            // file.
            XmlNode xmlSectionNode = GetNode(PARENT_NODE + PATH_SEPERATOR + CONFIGURATION_SECTION + PATH_SEPERATOR + strParentNode);
            XmlNode xmlUpdateNode = xmlSectionNode.SelectSingleNode(strSubNode);

            //Create update node
            if (xmlUpdateNode == null)
            {
                xmlUpdateNode = xmlDoc.CreateElement(strSubNode);
                XMLHelper.CreateAttributeInNode(xmlDoc, xmlUpdateNode, "type", "System.DateTime");
                xmlSectionNode.AppendChild(xmlUpdateNode);
            }

            //Append value
            xmlUpdateNode.InnerText = dtValue.ToString();
            SaveSettings();
        }

        /// <summary>
        /// Save integer entry value under a {section name}/{element} under
        /// parent node.
        /// </summary>
        /// <param name="strParentNode"></param>
        /// <param name="strSubNode"></param>
        /// <param name="nValue"></param>
        public void SetValue(string strParentNode, string strSubNode, int nValue)
        {
            // Same rules for Int32 values.
            XmlNode xmlSectionNode = GetNode(PARENT_NODE + "/" + CONFIGURATION_SECTION + "/" + strParentNode);
            XmlNode xmlUpdateNode = xmlSectionNode.SelectSingleNode(strSubNode);

            // Create update node
            if (xmlUpdateNode == null)
            {
                xmlUpdateNode = xmlDoc.CreateElement(strSubNode);
                XMLHelper.CreateAttributeInNode(xmlDoc, xmlUpdateNode, "type", "System.Int32");
                xmlSectionNode.AppendChild(xmlUpdateNode);
            }

            // Append value
            xmlUpdateNode.InnerText = nValue.ToString();
            SaveSettings();
        }

        #endregion

    }
}
