/*
 * Holds a package's update number, name and source package name, stored as PackageDetails.xml.
 * Through ISavable it is loaded from and saved to that file. The installer and the update status
 * code compare Update numbers to decide compatibility and whether an update is available.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Mercury.DeliveryPlugin.Common.Configuration;
using eldefen.Common.Library;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    public class PackageDetails : ISavable
    {
        #region Fields

        public const string FileName = "PackageDetails.xml";

        private int m_nUpdate;
        private string m_strName;
        private string m_strSourcePackageName;

        #endregion Fields

        #region Properties

        /// <summary>
        /// This integer is the package version compared everywhere: the Core Library's value must
        /// equal a plug-in's value when that plug-in is installed.
        /// </summary>
        [XmlAttribute]
        [Category("Package Details")]
        public int Update
        {
            get { return m_nUpdate; }
            set { m_nUpdate = value; }
        }

        [XmlAttribute]
        [Category("Package Details")]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// Hidden from property grids and designer serialization, but still written by XML
        /// serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SourcePackageName
        {
            get { return m_strSourcePackageName; }
            set { m_strSourcePackageName = value; }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// An empty instance is created only to call the ISavable FromFile, and its result is cast
        /// back to PackageDetails.
        /// </summary>
        public static PackageDetails FromFile(string strFilePath)
        {
            PackageDetails ret = new PackageDetails();
            ret = (PackageDetails)ret.FromFile(strFilePath, true);
            return ret;
        }

        public void Save(string strFilePath)
        {
            this.SaveAs(strFilePath);
        }

        #endregion Functions
    }//end of class
}
