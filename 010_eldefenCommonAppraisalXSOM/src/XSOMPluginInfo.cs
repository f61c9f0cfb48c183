/*
 * Data holder for one plugin manifest entry; each property reads and writes its own backing field
 * with no checks or conversions. XSOMInterface.ReadMPIFile fills it from the binary header and
 * configuration records, GetMPIFiles then adjusts Name, Description, Code and Customernumber, and
 * MercuryDesktopInterface looks plugins up by Code and ConfigCode. IComparable lets plugin lists
 * be sorted by Description, and ToString joins customer number and description with a space.
 */
#region

using System;
using System.Xml;

#endregion

namespace eldefen.Common.Appraisal.XSOM
{
    /// <summary>Describes the information available within an MPI file</summary>
    public class XSOMPluginInfo : IComparable
    {
        #region Member Variables

        /// <summary>
        /// Compared by MercuryDesktopInterface, e.g. against "UAD" in GetUADPlugin; ReadMPIFile
        /// sets it to Customernumber plus Description and GetMPIFiles extends it.
        /// </summary>
        private String m_strCode;
        /// <summary>
        /// FindPlugInFromCode returns this for a matching Code, and GetPluginFromReport then
        /// selects the plugin whose ConfigCode equals it.
        /// </summary>
        private String m_strConfigCode;
        /// <summary>
        /// Path of the manifest the object was read from, set by ReadMPIFile.
        /// </summary>
        private String m_strMpiFilePath;

        private String m_strVersion;       		// cfg : Main.HeaderInfo.Version + "." + cfg : Config.Version
        private String m_strDate;              	// cfg : Main.HeaderInfo.Date
        private String m_strChecksum;          		// cfg : Main.HeaderInfo.CheckSum + "-" + Right$(cfg : Main.HeaderInfo.CustNumber, 10)
        private String m_strCustomerNumber;    		// cfg : Main.HeaderInfo.CustNumber
        private String m_strName;              	// cfg : Config.Name
        private String m_strDescription;       	// cfg : Config.Description
        private String m_strHeaderVersion;       	// cfg : Main.HeaderInfo.Version
        private String m_strCommand;           	// cfg : Config.Command
        private String m_strExeName;           	// cfg : Config.ExeName
        private String m_strType;              		// cfg : Config.Type
        private String m_strPluginDir;         	// cfg : Config.PlugInDir
        private String m_strRegCode;           	// cfg : Config.RegCode
        private String m_strDataAttribute;     // cfg : Config.DataAttr
        private String m_strProductCode;       // cfg : Config.ProductCode
        private String m_strEldefensPI;        // cfg : Config.EldefensPI
        private String m_strPublisher;         	// cfg : Config.Publisher
        private String m_strCategory;          		// cfg : Config.Category
        private String m_strUnused1;          		// cfg : Config.Unused1
        private String m_strUnused2;          		// cfg : Config.Unused2

        #endregion

        #region Properties

        public String Code
        {
            get { return m_strCode; }
            set { m_strCode = value; }
        }

        public String ConfigCode
        {
            get { return m_strConfigCode; }
            set { m_strConfigCode = value; }
        }

        public String MpiFilePath
        {
            get { return m_strMpiFilePath; }
            set { m_strMpiFilePath = value; }
        }

        public String Version
        {
            get { return m_strVersion; }
            set { m_strVersion = value; }
        }

        public String Date
        {
            get { return m_strDate; }
            set { m_strDate = value; }
        }

        public String Checksum
        {
            get { return m_strChecksum; }
            set { m_strChecksum = value; }
        }

        public String Customernumber
        {
            get { return m_strCustomerNumber; }
            set { m_strCustomerNumber = value; }
        }

        public String Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public String Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public String HeaderVersion
        {
            get { return m_strHeaderVersion; }
            set { m_strHeaderVersion = value; }
        }

        public String Command
        {
            get { return m_strCommand; }
            set { m_strCommand = value; }
        }

        public String ExeName
        {
            get { return m_strExeName; }
            set { m_strExeName = value; }
        }

        public String Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        public String PluginDir
        {
            get { return m_strPluginDir; }
            set { m_strPluginDir = value; }
        }

        public String RegCode
        {
            get { return m_strRegCode; }
            set { m_strRegCode = value; }
        }

        public String DataAttribute
        {
            get { return m_strDataAttribute; }
            set { m_strDataAttribute = value; }
        }

        public String EldefensPI
        {
            get { return m_strEldefensPI; }
            set { m_strEldefensPI = value; }
        }

        public String Publisher
        {
            get { return m_strPublisher; }
            set { m_strPublisher = value; }
        }

        public String Category
        {
            get { return m_strCategory; }
            set { m_strCategory = value; }
        }

        public String Unused1
        {
            get { return m_strUnused1; }
            set { m_strUnused1 = value; }
        }

        public String Unused2
        {
            get { return m_strUnused2; }
            set { m_strUnused2 = value; }
        }

        public String ProductCode
        {
            get { return m_strProductCode; }
            set { m_strProductCode = value; }
        }

        #endregion

        #region Constructors

        public XSOMPluginInfo()
        {
        }

        public XSOMPluginInfo( XmlNode node )
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Trims both parts and joins them with one space, e.g. " 123" and "UAD " give "123 UAD"; a
        /// null Customernumber or Description throws NullReferenceException.
        /// </summary>
        override public String ToString()
        {
            return Customernumber.Trim() + " " + Description.Trim();
        }

        /// <summary>
        /// Orders plugins by Description with String.CompareTo, which is culture-sensitive;
        /// List.Sort uses this in GetMPIFiles and GetAvailablePlugins. A null or non-plugin
        /// argument throws ArgumentException.
        /// </summary>
        public int CompareTo( Object obj )
        {
            if( !( obj is XSOMPluginInfo ) )
            {
                throw new ArgumentException( "expected a PluiginInfo", "obj" );
            }

            return this.Description.CompareTo( ( (XSOMPluginInfo)obj ).Description );
        }

        #endregion
    }
}
