using System;
using System.Xml;

namespace eldefen.Appraisal.XSOM
{
    /// <summary>
    /// A XSOM plugin xml object [which will allow for code reuse], and also alows us to continue to make modifications to the xsom
    /// without the need for recompiling.
    /// </summary>
    public class XSOMPluginInfo : System.IComparable
    {
        /// <summary>
        /// Every value is kept as the raw text from the XML, with no parsing or checking; an
        /// element that is absent leaves its property null.
        /// </summary>
        private string m_strCode;
        private string m_strConfigCode;


        /// <summary>
        /// This is quoted as the first launcher argument and passed as xsomPluginInfoXmlPath for
        /// integrated launches.
        /// </summary>
        private string m_strMpiFilePath;
        private string m_strVersion;
        private string m_strDate;
        private string m_strChecksum;
        private string m_strCustomerNumber;

        private string m_strName;
        private string m_strDescription;
        private string m_strHeaderVersion;
        private string m_strCommand;
        private string m_strExeName;
        /// <summary>
        /// This is compared as text against the name of comboItem.XSOM_UAD.
        /// </summary>
        private string m_strType;
        /// <summary>
        /// This is expected to end with ExeName; ShellMercuryPlugin strips the file name to find
        /// icon.ico in the same folder.
        /// </summary>
        private string m_strPluginDir;
        private string m_strRegCode;
        private string m_strDataAttribute;
        private string m_strProductCode;
        private string m_strEldefensPI;
        private string m_strPublisher;
        private string m_strCategory;
        private string m_strUnused1;
        private string m_strUnused2;

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public XSOMPluginInfo() {}



        /// <summary>
        /// Creates and initializes a new XSOMPluginInfo object using a list of xml plugins.
        /// </summary>
        /// <param name="node">The list of plugins from XSOM.</param>
        public XSOMPluginInfo(XmlNode node)
        {
            // Only direct children are read, with element names matched case-insensitively.
            // Unknown elements are ignored, and a repeated element keeps its last value. InnerText
            // flattens any nested markup into plain text, and a null node throws.
            foreach (XmlNode n in node.ChildNodes)
            {
                switch (n.Name.ToLower())
                {
                    case "code" :
                        this.Code = n.InnerText;
                        break;
                    case "configcode" :
                        this.ConfigCode = n.InnerText;
                        break;
                    case "mpifilepath" :
                        this.MpiFilePath = n.InnerText;
                        break;
                    case "version" :
                        this.Version = n.InnerText;
                        break;
                    case "date" :
                        this.Date = n.InnerText;
                        break;
                    case "checksum":
                        this.Checksum = n.InnerText;
                        break;
                    case "customernumber":
                        this.Customernumber = n.InnerText;
                        break;

                    case "name" :
                        this.Name = n.InnerText;
                        break;
                    case "description" :
                        this.Description = n.InnerText;
                        break;
                    case "headerversion" :
                        this.HeaderVersion = n.InnerText;
                        break;
                    case "command" :
                        this.Command = n.InnerText;
                        break;
                    case "exename" :
                        this.ExeName = n.InnerText;
                        break;
                    case "type" :
                        this.Type = n.InnerText;
                        break;
                    case "plugindir" :
                        this.PluginDir = n.InnerText;
                        break;
                    case "regcode" :
                        this.RegCode = n.InnerText;
                        break;
                    case "dataattribute" :
                        this.DataAttribute = n.InnerText;
                        break;
                    case "productcode" :
                        this.ProductCode = n.InnerText;
                        break;
                    case "eldefenspi" :
                        this.EldefensPI = n.InnerText;
                        break;
                    case "publisher" :
                        this.Publisher = n.InnerText;
                        break;
                    case "category" :
                        this.Category = n.InnerText;
                        break;
                    case "unused1" :
                        this.Unused1 = n.InnerText;
                        break;
                    case "unused2" :
                        this.Unused2 = n.InnerText;
                        break;
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and Sets the Code value.
        /// </summary>
        public string Code
        {
            get { return m_strCode; }
            set { m_strCode = value; }
        }

        /// <summary>
        /// Gets and sets the ConfigCode value.
        /// </summary>
        public string ConfigCode
        {
            get { return m_strConfigCode; }
            set { m_strConfigCode = value; }
        }

        /// <summary>
        /// Gets and sets the MpiFilePath value.
        /// </summary>
        public string MpiFilePath
        {
            get { return m_strMpiFilePath; }
            set { m_strMpiFilePath = value; }
        }

        /// <summary>
        /// Gets and sets the Version value.
        /// </summary>
        public string Version
        {
            get { return m_strVersion; }
            set { m_strVersion = value; }
        }

        /// <summary>
        /// Gets and sets the Date value.
        /// </summary>
        public string Date
        {
            get { return m_strDate; }
            set { m_strDate = value; }
        }

        /// <summary>
        /// Gets and sets the checksum value.
        /// </summary>
        public string Checksum
        {
            get { return m_strChecksum; }
            set { m_strChecksum = value; }
        }

        /// <summary>
        /// Gets and sets the CustomerNumber value.
        /// </summary>
        public string Customernumber
        {
            get { return m_strCustomerNumber; }
            set { m_strCustomerNumber = value; }
        }

        /// <summary>
        /// Gets and sets the Name value.
        /// </summary>
        public string Name
        {
            get { return m_strName;}
            set { m_strName = value; }
        }

        /// <summary>
        /// Gets and sets the Description value.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// Gets and sets the HeaderVersion value.
        /// </summary>
        public string HeaderVersion
        {
            get { return m_strHeaderVersion; }
            set { m_strHeaderVersion = value; }
        }

        /// <summary>
        /// Gets and sets the Command value.
        /// </summary>
        public string Command
        {
            get { return m_strCommand; }
            set { m_strCommand = value; }
        }

        /// <summary>
        /// Gets and sets the ExeName value.
        /// </summary>
        public string ExeName
        {
            get { return m_strExeName; }
            set { m_strExeName = value; }
        }

        /// <summary>
        /// Gets and sets the Type value.
        /// </summary>
        public string Type
        {
            get { return m_strType; }
            set { m_strType = value;}
        }

        /// <summary>
        /// Gets and sets the PluginDir value.
        /// </summary>
        public string PluginDir
        {
            get { return m_strPluginDir; }
            set { m_strPluginDir = value;}
        }

        /// <summary>
        /// Gets and sets the RegCode value.
        /// </summary>
        public string RegCode
        {
            get { return m_strRegCode; }
            set { m_strRegCode = value; }
        }

        /// <summary>
        /// Gets and sets the DataAttribute value.
        /// </summary>
        public string DataAttribute
        {
            get { return m_strDataAttribute; }
            set { m_strDataAttribute = value; }
        }

        /// <summary>
        /// Gets and sets the EldefensPI value.
        /// </summary>
        public string EldefensPI
        {
            get { return m_strEldefensPI; }
            set { m_strEldefensPI = value; }
        }

        /// <summary>
        /// Gets and sets the Publisher value.
        /// </summary>
        public string Publisher
        {
            get { return m_strPublisher; }
            set { m_strPublisher = value; }
        }

        /// <summary>
        /// Gets and sets the Category value.
        /// </summary>
        public string Category
        {
            get { return m_strCategory; }
            set { m_strCategory = value; }
        }

        /// <summary>
        /// Gets and sets the Unused1 value.
        /// </summary>
        public string Unused1
        {
            get { return m_strUnused1; }
            set { m_strUnused1 = value; }
        }

        /// <summary>
        /// Gets and sets the Unused2 value.
        /// </summary>
        public string Unused2
        {
            get { return m_strUnused2; }
            set { m_strUnused2 = value; }
        }

        /// <summary>
        /// Gets and sets the ProductCode item.
        /// </summary>
        public string ProductCode
        {
            get { return m_strProductCode;}
            set { m_strProductCode = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the item as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This is null when the XML had no name element.
            return m_strName;
        }

        /// <summary>
        /// Sorts by Name.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // The comparison is ordinal and case-sensitive, and a null Name sorts before any other
            // name. An argument that is not an XSOMPluginInfo throws InvalidCastException.
            return String.Compare(this.Name, ((XSOMPluginInfo)obj).Name, StringComparison.Ordinal);
        }
        #endregion
    }
}
