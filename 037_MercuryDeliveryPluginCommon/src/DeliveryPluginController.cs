/*
 * Loads a delivery plug-in from its AvailablePlugin entry and PluginConfiguration, then creates
 * its optional source or destination controller and one page object per configured page. The full
 * constructor runs in a fixed order. It first loads the plug-in assembly for reflection only and
 * creates the controller, then creates and composes the pages. Next it builds the index lookups
 * and lets the controller initialize its pages. Last it fixes PageCount and groups the pages by
 * base type. InitializePages later copies the configured properties, title and logo onto every
 * page. Dispose detaches the controller from the host. The two static caches are shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

using eldefen.Common.Library;

using Mercury.DeliveryPlugin.Common.Configuration;


namespace Mercury.DeliveryPlugin.Common
{
	public partial class DeliveryPluginController : IDisposable
	{
		/// <summary>
		/// Loaded once from an embedded resource, then returned as the same Image to every page of
		/// every controller.
		/// </summary>
		private static Image m_defaultLogoImage;
		/// <summary>
		/// Reflection-only assemblies keyed by canonical full path, compared case-insensitively;
		/// every access is made under a lock on the dictionary.
		/// </summary>
		private static Dictionary<string, Assembly> m_pluginAssemblyCache = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);

		private IDeliveryPluginHost m_deliveryPluginHost;
		/// <summary>
		/// Keyed by page Index; a later page with the same Index replaces an earlier one.
		/// </summary>
		private Dictionary<int, PluginPageConfiguration> m_pageConfigLookup;
		/// <summary>
		/// Holds Type.GetType results, which are null when a name can't be resolved; only the key
		/// count is read, for PageCount.
		/// </summary>
		private Dictionary<int, Type> m_typeLookup;
		/// <summary>
		/// Groups pages by the direct base class of their runtime type.
		/// </summary>
		private ILookup<Type, DeliveryPluginPageBase> m_pageLookup;
		private bool m_bDisposed;

		private Type m_sourcePluginControllerType;
		private Type m_destinationPluginControllerType;


		public AvailablePlugin AvailablePlugin
		{
			get;
			private set;
		}

		public PluginConfiguration PluginConfiguration
		{
			get;
			private set;
		}

		public string BasePath
		{
			get;
			private set;
		}

		/// <summary>
		/// Counts distinct page indexes, not created pages: pages numbered 1, 2, 2 give 2.
		/// </summary>
		public int PageCount
		{
			get;
			private set;
		}

		/// <summary>
		/// Looks a page up by its Index, not by list position, and returns null when no page has
		/// that number.
		/// </summary>
		public DeliveryPluginPageBase this[ int index ]
		{
			get { return GetPage( index ); }
		}

		private List<DeliveryPluginPageBase> ImportedPages
		{
			get;
			set;
		}

		public SourcePluginControllerBase SourcePluginController
		{
			get;
			set;
		}

		public DestinationPluginControllerBase DestinationPluginController
		{
			get;
			set;
		}


		/// <summary>
		/// A controller of the host with no plug-in loaded yet: no pages.
		/// </summary>
		public DeliveryPluginController( IDeliveryPluginHost deliveryPluginHost )
		{
			// With empty collections, GetPage returns null, PageCount is 0, and the plug-in and
			// configuration stay null.
			m_deliveryPluginHost = deliveryPluginHost;
			ImportedPages = new List<DeliveryPluginPageBase>();
			m_pageConfigLookup = new Dictionary<int, PluginPageConfiguration>();
			m_typeLookup = new Dictionary<int, Type>();
			m_pageLookup = ImportedPages.ToLookup( p => p.GetType().BaseType, p => p );
		}

		/// <summary>
		/// Same as the full constructor with a null base path.
		/// </summary>
		public DeliveryPluginController
		(
			IDeliveryPluginHost deliveryPluginHost,
			AvailablePlugin availablePlugin,
			PluginConfiguration pluginConfiguration
		)
			: this( deliveryPluginHost, availablePlugin, pluginConfiguration, null )
		{
		}

		public DeliveryPluginController
		(
			IDeliveryPluginHost deliveryPluginHost,
			AvailablePlugin availablePlugin,
			PluginConfiguration pluginConfiguration,
			string strBasePath
		)
		{
			m_deliveryPluginHost = deliveryPluginHost;

			AvailablePlugin = availablePlugin;
			PluginConfiguration = pluginConfiguration;

			// ONLY for designer triggered runs!
			BasePath = PathUtilities.Canonicalize(strBasePath);

			// We might have source or destination page controllers
			InitializeControllers( strBasePath );
            // Must follow InitializeControllers, which replaces ImportedPages with a new empty
            // list; pages added before that call would be lost.
            InitializePageLookup();

			m_pageConfigLookup = new Dictionary<int, PluginPageConfiguration>();
			m_typeLookup = new Dictionary<int, Type>();
			foreach( PluginPageConfiguration pageConfig in PluginConfiguration.Pages )
			{
				m_pageConfigLookup[ pageConfig.Index ] = pageConfig;
				// A case-insensitive lookup that returns null instead of throwing when the type
				// isn't found.
				m_typeLookup[ pageConfig.Index ] = Type.GetType( pageConfig.TypeName, false, true );
			}

			// Let the Source and Destination PageControllers do the integration page initialization
			if( SourcePluginController != null )
				SourcePluginController.InitializePages();
			if( DestinationPluginController != null )
				DestinationPluginController.InitializePages();

			// Taken from the lookup keys, so duplicate indexes reduce the count.
			PageCount = m_typeLookup.Count;

            // Built once every page exists; ToLookup makes a snapshot, so pages added later don't
            // appear in it.
            m_pageLookup = ImportedPages.ToLookup(p => p.GetType().BaseType, p => p); // meaning: baseType : childPage
		}

        #region Find Plugin Assembly
        /// <summary>
        /// Loads the plug-in assembly and its references for reflection only. The result is cached
        /// by full path and reused while the file's last write time is unchanged.
        /// </summary>
        private static Assembly GetPluginAssembly(string strAssemblyPath)
		{
			DefaultAssemblyResolver assemblyResolver = null;

			// Try to get a list of all files that can be imported
			List<string> importFilenameList;
			string strKey = PathUtilities.Canonicalize(Path.GetDirectoryName(strAssemblyPath));
			// A resolver is created only on the first visit to a folder. Later calls for that
			// folder get the cached file list and no resolver, so they skip the fallback below.
			if( !DefaultAssemblyResolver.GlobalImportNameCache.TryGetValue( strKey, out importFilenameList ) )
			{
				// Disable usage (meaning dll loading) of building the cache, the resolver object will be cached globally
				assemblyResolver = new DefaultAssemblyResolver( strAssemblyPath, false );
				DefaultAssemblyResolver.GlobalImportNameCache[ strKey ] = assemblyResolver.ImportFiles;
			}

			string strAssemblyFullPath = PathUtilities.Canonicalize( Path.GetFullPath( strAssemblyPath ) );

			Assembly returnedPluginAssembly;
			lock( m_pluginAssemblyCache )
			{
				// If the file was rewritten since it was cached, the times differ and the assembly
				// is loaded again.
				if( m_pluginAssemblyCache.TryGetValue( strAssemblyFullPath, out returnedPluginAssembly ) &&
					File.GetLastWriteTimeUtc( returnedPluginAssembly.Location ) == File.GetLastWriteTimeUtc( strAssemblyFullPath ) )
				{
					return returnedPluginAssembly;
				}
			}


			// A reflection-only load: types can be inspected but not run.
			Assembly assembly = Assembly.ReflectionOnlyLoadFrom( strAssemblyFullPath );

			foreach( AssemblyName referencedAssemblyName in assembly.GetReferencedAssemblies() )
			{
				// Skips a reference that names the assembly itself.
				if( referencedAssemblyName.FullName == assembly.FullName )
				{
					continue;
				}

				Assembly referencedAssembly = null;
				try
				{
					// Looks the reference up by its full name. A missing file leaves it null; any
					// other exception propagates.
					referencedAssembly = Assembly.ReflectionOnlyLoad( referencedAssemblyName.FullName );
				}
				catch( FileNotFoundException )
				{
				}

				// Falls back to the resolver's file search by name and version, which happens only
				// when this call created the resolver.
				if( referencedAssembly == null && assemblyResolver != null )
				{
					referencedAssembly = Assembly.ReflectionOnlyLoadFrom( assemblyResolver.ResolveAssemblyByNameAndVersion( referencedAssemblyName.Name, referencedAssemblyName.Version ) );
				}
			}

			lock( m_pluginAssemblyCache )
			{
				// Replaces any older entry for the same path.
				m_pluginAssemblyCache[ strAssemblyFullPath ] = assembly;
			}

			return assembly;
		}
		#endregion
		
		#region Initialize Controllers
		private void InitializeControllers( string strBasePath )
		{
			// AssemblyPath is stored relative to AvailablePluginsPath, which must be in the same folder as assembly
			string strAssemblyPath = Path.GetDirectoryName( AvailablePlugin.AvailablePluginsPath );
			// Example: AvailablePluginsPath plugins/list.xml with AssemblyPath bin/Main.dll gives
			// plugins/bin/Main.dll.
			strAssemblyPath = Path.Combine( strAssemblyPath, AvailablePlugin.AssemblyPath );

			GetPluginAssembly( strAssemblyPath );

			// Starts a new, empty page list; InitializePageLookup fills it afterwards.
			ImportedPages = new List<DeliveryPluginPageBase>();

			// The plug-in's own controller, when its configuration names one, is a source or a
			// destination controller made for this host.
			if( !String.IsNullOrEmpty( PluginConfiguration.ControllerType ) )
			{
				// Throws if the configured type is missing from that assembly.
				Type controllerType = LoadPluginAssembly( PluginConfiguration.ControllerAssembly ).GetType( PluginConfiguration.ControllerType, true );
				// The type needs a constructor that takes the host as its only argument.
				object controller = Activator.CreateInstance( controllerType, m_deliveryPluginHost );
				// An object that is neither kind is discarded, and both controller properties stay
				// null.
				if( controller is SourcePluginControllerBase )
				{
					m_sourcePluginControllerType = controllerType;
					SourcePluginController = (SourcePluginControllerBase)controller;
				}
				else if( controller is DestinationPluginControllerBase )
				{
					m_destinationPluginControllerType = controllerType;
					DestinationPluginController = (DestinationPluginControllerBase)controller;
				}
			}
		}

		/// <summary>
		/// Loads (to run) an assembly of the plug-in: the file of that name in the folder of the
		/// plug-in's assembly, or the plug-in's assembly itself when no name is given.
		/// </summary>
		private Assembly LoadPluginAssembly( string strAssemblyPath )
		{
			string strPluginAssemblyPath = Path.Combine( Path.GetDirectoryName( AvailablePlugin.AvailablePluginsPath ), AvailablePlugin.AssemblyPath );
			// Backslashes become slashes before the file name is taken. A configured sub\Pages.dll
			// therefore becomes Pages.dll, placed beside the plug-in's assembly.
			if( !String.IsNullOrEmpty( strAssemblyPath ) )
				strPluginAssemblyPath = Path.Combine( Path.GetDirectoryName( strPluginAssemblyPath ), Path.GetFileName( strAssemblyPath.Replace( '\\', '/' ) ) );
			return Assembly.LoadFrom( PathUtilities.Canonicalize( strPluginAssemblyPath ) );
		}
		#endregion

        #region Initialize Page Lookup
		private void InitializePageLookup()
		{
			// Each configured page is made from its type in the plug-in's assemblies, for this
			// host, with its index, name and settings; then the pages are composed.
			foreach( PluginPageConfiguration pageConfig in PluginConfiguration.Pages ?? new PluginPageConfigurationCollection() )
			{
				// Throws if the type is missing, which stops construction of the controller.
				Type pageType = LoadPluginAssembly( pageConfig.AssemblyPath ).GetType( pageConfig.TypeName, true );
				// Every page type needs a constructor that takes the host as its only argument.
				DeliveryPluginPageBase page = (DeliveryPluginPageBase)Activator.CreateInstance( pageType, m_deliveryPluginHost );
				page.Index = pageConfig.Index;
				page.Name = pageConfig.Name;
				page.PluginCode = AvailablePlugin.PluginCode;
				page.ButtonSettings = pageConfig.ButtonSettings;
				page.Properties = pageConfig.Properties;
				ImportedPages.Add( page );
			}

			// Runs only after every configured page has been created.
			Compose();
		}
		#endregion

		#region Compose
		/// <summary>
		/// Calls each page's Compose in configuration order.
		/// </summary>
		private void Compose()
		{
			foreach( DeliveryPluginPageBase page in ImportedPages )
				page.Compose();
		}
		#endregion

		/// <summary>
		/// Sets a property found by name on the page's runtime type. Primitive types go through
		/// Convert.ChangeType, so the value "3" becomes 3 for an int, and non-numeric text throws.
		/// Strings are assigned as they are; missing properties and other types are skipped.
		/// </summary>
		private void SetProperty( DeliveryPluginPageBase page, Type pageType, CustomProperty property )
		{
			PropertyInfo propertyInfo = pageType.GetProperty( property.Name );
			if( propertyInfo != null )
			{
				if( propertyInfo.PropertyType.IsPrimitive )
				{
					propertyInfo.SetValue( page, Convert.ChangeType( property.Value, propertyInfo.PropertyType ), null );
				}
				else if( propertyInfo.PropertyType == typeof( string ) )
				{
					propertyInfo.SetValue( page, property.Value, null );
				}
			}
		}

		/// <summary>
		/// Needs page.Index to be present in m_pageConfigLookup, otherwise the indexer throws.
		/// PageIndex is set last, so it overrides a custom property of the same name.
		/// </summary>
		private void SetProperties( DeliveryPluginPageBase page )
		{
			Type pageType = page.GetType();
			ButtonSettings buttonSettings = m_pageConfigLookup[ page.Index ].ButtonSettings;
			CustomPropertyCollection columnCollection = m_pageConfigLookup[ page.Index ].Properties;

			if( buttonSettings != null )
			{
				// Takes effect only when the page type has a string or primitive property named
				// ButtonSettings.
				SetProperty( page, pageType, new CustomProperty { Name = "ButtonSettings", Value = buttonSettings.ToString() } );
			}

			if( columnCollection != null )
			{
				columnCollection.ForEach( property => SetProperty( page, pageType, property ) );
			}

			SetProperty( page, pageType, new CustomProperty { Name = "PageIndex", Value = m_pageConfigLookup[ page.Index ].Index.ToString() } );
		}

		/// <summary>
		/// A custom logo is read from its file on every call, giving a new Image each time. Any
		/// failure falls back to the shared default.
		/// </summary>
		private Image GetLogoImage()
		{
			if( !String.IsNullOrEmpty( PluginConfiguration.CustomLogo ) )
			{
				try
				{
					return Image.FromFile( PluginConfiguration.CustomLogo );
				}
				catch
				{
				}
			}

			if( m_defaultLogoImage == null )
				m_defaultLogoImage = Bitmap.FromStream( typeof( DeliveryPluginController ).Assembly.GetManifestResourceStream( "Mercury.DeliveryPlugin.Common.Resources.PluginLogo.png" ) );

			return m_defaultLogoImage;
		}

		#region Dispose
		/// <summary>
		/// Only the first call does anything. With disposing false it just marks the object
		/// disposed.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			if( !m_bDisposed )
			{
				if( disposing && m_deliveryPluginHost != null )
				{
					// DiscardAllPanels calls, which calls Deactivate, which might depend on this
					// object only to close on of its children, so we need to set this to null first
					m_deliveryPluginHost.CurrentPluginController = null;
					m_deliveryPluginHost.DiscardAllPanels();
				}
				m_bDisposed = true;
			}
		}
		#endregion

		/// <summary>
		/// Scans the pages in order and returns the first one with that Index, or null.
		/// </summary>
		public DeliveryPluginPageBase GetPage( int nPageIndex )
		{
			return ImportedPages.FirstOrDefault( p => p.Index == nPageIndex );
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Applies each page's configured properties, title and logo. Every page's Index must be in
		/// m_pageConfigLookup, and a custom logo file is opened once per page.
		/// </summary>
		public void InitializePages()
		{
			foreach( DeliveryPluginPageBase importedPage in ImportedPages )
			{
				SetProperties( importedPage );
				importedPage.PageTitle = m_pageConfigLookup[ importedPage.Index ].Name;
				importedPage.LogoImage = GetLogoImage();
			}
		}
	}
}
