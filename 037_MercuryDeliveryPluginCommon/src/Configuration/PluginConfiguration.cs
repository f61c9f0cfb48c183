using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Mercury.DeliveryPlugin.Common.Design;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>
    /// Root Plugin element; reading and writing go through the hand-written IXmlSerializable
    /// methods below, not the default serializer layout.
    /// </summary>
    [XmlRoot( "Plugin" )]
    public partial class PluginConfiguration : ISavable, IXmlSerializable
    {
        #region Private Members
        /// <summary>
        /// Static, so it is shared by every configuration instance rather than loaded from XML.
        /// </summary>
        private static bool m_bEnforceAuthentication = false;
        private string m_strName;
        private string m_strLogoPath;
        private string m_strControllerAssembly;
        private string m_strControllerType;
        private PluginPageConfigurationCollection m_pageCollection;
        private PluginPrecheckPageConfigurationCollection m_precheckPageCollection;
        private int m_nUpdate;
        #endregion

        #region Public Properties
        [Category( "Plugin" )]
        public string Name { get { return m_strName; } set { m_strName = value; } }
        [Category( "Plugin" )]
        public string LogoPath { get { return m_strLogoPath; } set { m_strLogoPath = value; } }
        [Category( "Plugin" )]
        public string ControllerAssembly { get { return m_strControllerAssembly; } set { m_strControllerAssembly = value; } }
        [Category( "Plugin" )]
        public string ControllerType { get { return m_strControllerType; } set { m_strControllerType = value; } }
        [XmlArrayItem( "Page" )]
        [Category( "Plugin" )]
        [Editor( typeof( SizableCollectionEditor ), typeof( UITypeEditor ) )]
        public PluginPageConfigurationCollection Pages
        {
            get { return m_pageCollection; }
            set { m_pageCollection = value; }
        }

        [XmlArrayItem( "Page" )]
        [Category("Plugin")]
        [Editor(typeof(SizableCollectionEditor), typeof(UITypeEditor))]
        public PluginPrecheckPageConfigurationCollection PrecheckPages
        {
            get { return m_precheckPageCollection; }
            set { m_precheckPageCollection = value; }
        }
        [Category("Updates")]
        public int Update
        {
            get {return m_nUpdate;}
            set { m_nUpdate = value; }
        }

        #endregion


        #region Constructor
        /// <summary>
        /// Parameterless constructor is required by XmlSerializer; the page collections stay null
        /// until read or assigned.
        /// </summary>
        public PluginConfiguration()
        {
        }
        #endregion

        #region Public Methods
        public static PluginConfiguration FromFile( string filePath )
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            doc.Load( filePath );
            XmlSerializer serializer = new XmlSerializer( typeof( PluginConfiguration ) );
            // Deserializing from the root element hands control to ReadXml, which walks the whole
            // document from there.
            return (PluginConfiguration)serializer.Deserialize( new XmlNodeReader( doc.DocumentElement ) );
        }

        public static PluginConfiguration FromAvailablePlugin( AvailablePlugin availablePlugin )
        {
            // load the plugin configuration on the fly - we didn't expect to have this layer of access so it's happening on the fly
            // to save some serious code duplication. Right now the system is set to at least load the plugin configuration the first time
            // a plugin is created which is a good level to create the instance of the object.  If a GUI stage is called fast enough it will
            // cause improper loading/instanciation of the GUI rather than just a plugin.  This will make sure the app is serving the GUI to the plugin correctly
            // and that it is getting it too.  This will also ensure that we don't have to fill a GUI only to discard it and create another one later.  The man hours going into this
            // make it the best solution for the priority level we are being assigned.
            return PluginConfiguration.FromFile( availablePlugin.PluginPath + "\\" + availablePlugin.PluginCode + "\\" + availablePlugin.PackageConfig );
        }

        public static PluginConfiguration FromPackageName( string strPackageName )
        {
            List<AvailablePlugin> plugins = PluginManager.GetAvailablePlugins();

            // Get the plugin with the matching package name
            AvailablePlugin plugin = plugins.Find( delegate( AvailablePlugin p ) { return p.PackageName == strPackageName; } );

            return FromAvailablePlugin( plugin );
        }

        public static PluginConfiguration FromPluginCode( string strPluginCode )
        {
            List<AvailablePlugin> plugins = PluginManager.GetAvailablePlugins();

            // Matches on plugin code; a missing code gives a null plugin in the same way.
            AvailablePlugin plugin = plugins.Find( delegate( AvailablePlugin p ) { return p.PluginCode == strPluginCode; } );

            return FromAvailablePlugin( plugin );
        }
        
        public void Save( string filePath )
        {
            XmlSerializer serializer = new XmlSerializer( typeof( PluginConfiguration ) );
            // The writer is closed only on success, so an exception from Serialize leaves the file
            // handle open.
            TextWriter writer = new StreamWriter( filePath );
            serializer.Serialize( writer, this );
            writer.Close();
        }
        #endregion

        #region IXmlSerializable Methods
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            // Returning null is the documented expectation for IXmlSerializable implementations.
            return null;
        }

        void IXmlSerializable.ReadXml( XmlReader reader )
        {
            XmlSerializer pageSer = new XmlSerializer( typeof( PluginPageConfigurationCollection ) );
            XmlSerializer preCheckSer = new XmlSerializer( typeof(PluginPrecheckPageConfigurationCollection) );
            XmlSerializer propSer = new XmlSerializer( typeof( CustomPropertyCollection ) );


            XmlReader subReader;
            // Starts on the Plugin element itself (its attributes come first) and reads every node
            // to the end of the input rather than stopping at the Plugin end element, so sibling
            // content after it would also be scanned.
            do
            {

                if ( reader.IsStartElement() )
                    switch ( reader.LocalName )
                    {
                        case "Plugin":
                            // Attributes are matched by name, so their order in the file does not
                            // matter and unknown attributes are ignored.
                            if ( reader.MoveToFirstAttribute() )
                            {
                                do
                                {
                                    switch ( reader.LocalName )
                                    {
                                        case "Name":
                                            m_strName = reader.Value;
                                            break;
                                        case "LogoPath":
                                            m_strLogoPath = reader.Value;
                                            break;
                                        case "ControllerAssembly":
                                            m_strControllerAssembly = reader.Value;
                                            break;
                                        case "ControllerType":
                                            m_strControllerType = reader.Value;
                                            break;
                                        case "Update":
                                            // An Update value that is missing a number or is
                                            // non-numeric, for example "abc", becomes 0 instead of
                                            // failing the load.
                                            if ( int.TryParse( reader.Value, out m_nUpdate ) == false )
                                            {
                                                m_nUpdate = 0;
                                            }
                                            break;
                                    }
                                } while ( reader.MoveToNextAttribute() );
                            }
                            break;
                        case "Pages":
                            // The subtree reader is confined to this element, and the extra Read
                            // positions it on the start tag the serializer expects.
                            subReader = reader.ReadSubtree();
                            subReader.Read();
                            m_pageCollection = (PluginPageConfigurationCollection)pageSer.Deserialize( subReader );
                            subReader.Close();
                            break;
                        case "PrecheckPages":
                            subReader = reader.ReadSubtree();
                            subReader.Read();
                            m_precheckPageCollection = (PluginPrecheckPageConfigurationCollection)preCheckSer.Deserialize(subReader);
                            subReader.Close();
                            break;
                        case "Options":
                            subReader = reader.ReadSubtree();
                            subReader.Read();
                            // The deserialized properties are discarded; Options content is read
                            // only to move past it.
                            propSer.Deserialize( subReader );
                            subReader.Close();
                            break;
                    }
            } while ( reader.Read() );
        }


        /// <summary>
        /// Writes only the Plugin attributes and the two page lists, so custom Options are never
        /// written back out.
        /// </summary>
        void IXmlSerializable.WriteXml( XmlWriter writer )
        {
            XmlSerializer pageSer = new XmlSerializer(typeof(PluginPageConfigurationCollection));
            XmlSerializer preCheckSer = new XmlSerializer(typeof(PluginPrecheckPageConfigurationCollection));

            // write out this element
            writer.WriteAttributeString("Name", m_strName);
            writer.WriteAttributeString("LogoPath", m_strLogoPath);
            writer.WriteAttributeString("ControllerAssembly", m_strControllerAssembly);
            writer.WriteAttributeString("ControllerType", m_strControllerType);
            // Update is written unconditionally, so a file saved without that attribute comes back
            // with it set to 0.
            writer.WriteAttributeString("Update", m_nUpdate.ToString());
            // Each serializer writes its collection's own Pages or PrecheckPages element, the one
            // ReadXml hands back to it; a null collection is written as a nil element.
            pageSer.Serialize(writer, m_pageCollection);



            preCheckSer.Serialize(writer, m_precheckPageCollection);
        }
        #endregion
    }
}
