using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
	/// <summary>
	/// Represents an available plugin
	/// </summary>
	public partial class AvailablePlugin : IXmlSerializable, IComparable
	{
		#region Fields and Constructor

		/// <summary>
		/// This is static, so turning off enforcement affects serialization of every
		/// AvailablePlugin in the process.
		/// </summary>
		private static bool m_bEnforceAuthentication = true;

		private bool m_bHidden;
		private string m_strCode;
		private string m_strConfigCode;
		private int m_nPluginId;
		private int m_nSourceGroupId;
		private AvailablePluginType m_nType;
		private string m_strName;
		private bool m_bLegacy;
		private string m_strPackageName;
		private string m_strSourcePackageName;
		private bool m_bIncludePdf;
		private bool m_bIncludeInvoice;
		private bool m_bIncludeInvoicePdf;
		private bool m_bIncludeOrder;
		private string m_strProductCode;
		private bool m_bExcludeBinaries;
		private bool m_bExcludeWorkfile;
		private bool m_bDefaultAmcAssignment;
		private bool m_bEnvEnabled;
		private bool m_bEnvEnabledOverridesOrder;
		private bool m_bOrderRequired;
		private bool m_bExportTracking;
		private bool m_bOverwriteTracking;
		private bool m_bIncludeReviewResultsOverridesOrder;
		private bool m_bIncludeReviewResults;
		private bool m_bIncludeReviewResultsPdf;
		private bool m_bIncludeBlindReviewResults;
		private int m_nUpdate;
		private int m_nRequiredMercuryDesktopUpdate;
		private MismoXtfKeyCollection m_colMismoXtfKeys;
		private MismoFormCollection m_colMismoForms;
		private bool m_bIncludeMismoUAD;
		private bool m_bMismoFilenameMatchesPdf;
		private bool m_bAllowXmlOnlyDelivery;
		private bool m_bAllowAnyOrderType;
		private bool m_bCustomSend;
		private bool m_bSuggestAssociatedPlugin;
		private bool m_bExcludePdfIfEmbedded;
		private bool m_bCustomPdfPage;
		private bool m_bIncludeZap;
		private string m_strHideFromProduct;
		private CustomPropertyCollection m_colCustomProperties;
		private bool m_bPrecheckEnabled;
		private bool m_bPrecheckRequired;
		private bool m_bIncludePrecheckReturn;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/Sets whether this plugin should only be accessible by the service agent
		/// </summary>
		[Category("Plugin")]
		public bool Hidden
		{
			get { return m_bHidden; }
			set { m_bHidden = value; }
		}

		/// <summary>
		/// Gets/Sets the unique code of this plugin
		/// </summary>
		[Category("Plugin")]
		public string Code
		{
			get { return m_strCode; }
			set { m_strCode = value; }
		}

		/// <summary>
		/// Gets/Sets the unique config code of this plugin
		/// </summary>
		[Category("Plugin")]
		public string ConfigCode
		{
			get { return m_strConfigCode; }
			set { m_strConfigCode = value; }
		}

		/// <summary>
		/// Gets/Sets the plugin's unique identifier
		/// </summary>
		[Category("Plugin")]
		public int PluginId
		{
			get { return m_nPluginId; }
			set { m_nPluginId = value; }
		}

		/// <summary>
		/// Gets/Sets the plugin's source group identifier
		/// </summary>
		[Category("Plugin")]
		public int SourceGroupId
		{
			get { return m_nSourceGroupId; }
			set { m_nSourceGroupId = value; }
		}
		
		/// <summary>
		/// Gets/Sets the type of plugin
		/// </summary>
		[Category("Plugin")]
		public AvailablePluginType Type
		{
			get { return m_nType; }
			set { m_nType = value; }
		}

		/// <summary>
		/// Gets/Sets the name of this plugin
		/// </summary>
		[Category("Plugin")]
		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		/// <summary>
		/// Gets/Sets whether this plugin should include the source
		/// package binaries (not supported for destinations)
		/// </summary>
		[Category("Plugin")]
		public bool IsLegacy
		{
			get { return m_bLegacy; }
			set { m_bLegacy = value; }
		}

		/// <summary>
		/// Gets/Sets the name of the package to include
		/// </summary>
		[Category("Plugin")]
		public string PackageName
		{
			get { return m_strPackageName; }
			set { m_strPackageName = value; }
		}

		/// <summary>
		/// Gets/Sets the alternative source package name.  This was needed
		/// to support the case where two packages in two different source
		/// groups used the same settings.  This field should only be
		/// used within the PackageData class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string SourcePackageName
		{
			get { return m_strSourcePackageName; }
			set { m_strSourcePackageName = value; }
		}

		/// <summary>
		/// Gets/Sets whether the Pdf should be included for this product
		/// </summary>
		[Category("Plugin")]
		public bool IncludePdf
		{
			get { return m_bIncludePdf; }
			set { m_bIncludePdf = value; }
		}

		/// <summary>
		/// Gets/Sets whether the invoice data should be included for this product
		/// </summary>
		[Category("Plugin")]
		public bool IncludeInvoice
		{
			get { return m_bIncludeInvoice; }
			set { m_bIncludeInvoice = value; }
		}

		/// <summary>
		/// Gets/Sets whether or not the pdf invoice data should be included for this product
		/// </summary>
		[Category("Plugin")]
		public bool IncludeInvoicePdf
		{
			get { return m_bIncludeInvoicePdf; }
			set { m_bIncludeInvoicePdf = value; }
		}

		/// <summary>
		/// Gets/Sets whether or not to include order details with the Xml file
		/// </summary>
		[Category("Plugin")]
		public bool IncludeOrder
		{
			get { return m_bIncludeOrder; }
			set { m_bIncludeOrder = value; }
		}

		/// <summary>
		/// Gets/Sets the 4-digit product code that this product site is intended to represent
		/// </summary>
		[Category("Plugin")]
		public string ProductCode
		{
			get { return m_strProductCode; }
			set { m_strProductCode = value; }
		}

		/// <summary>
		/// Gets/Sets whether binaries should be excluded from the package
		/// </summary>
		[Category("Plugin")]
		public bool ExcludeBinaries
		{
			get { return m_bExcludeBinaries; }
			set { m_bExcludeBinaries = value; }
		}

		/// <summary>
		/// Gets/Sets whether to skip including the workfile
		/// </summary>
		[Category("Plugin")]
		public bool ExcludeWorkfile
		{
			get { return m_bExcludeWorkfile; }
			set { m_bExcludeWorkfile = value; }
		}

		/// <summary>
		/// Gets/Sets whether to automatically assign this order to the amc with the order
		/// </summary>
		[Category("Plugin")]
		public bool DefaultAmcAssignment
		{
			get { return m_bDefaultAmcAssignment; }
			set { m_bDefaultAmcAssignment = value; }
		}

		/// <summary>
		/// Gets/Sets whether the delivery destination is ENV enabled
		/// </summary>
		[Category("Plugin")]
		public bool IsEnvEnabled
		{
			get { return m_bEnvEnabled; }
			set { m_bEnvEnabled = value; }
		}

		/// <summary>
		/// Gets/Sets whether the settings forced from the environment
		/// override the order overrides
		/// </summary>
		[Category("Plugin")]
		public bool IsEnvEnabledOverridesOrder
		{
			get { return m_bEnvEnabledOverridesOrder; }
			set { m_bEnvEnabledOverridesOrder = value; }
		}

		/// <summary>
		/// Gets/Sets whether the order is required to be in production before
		/// a package can be sent to this destination
		/// </summary>
		[Category("Plugin")]
		public bool IsOrderRequired
		{
			get { return m_bOrderRequired; }
			set { m_bOrderRequired = value; }
		}

		/// <summary>
		/// Gets/Sets whether or not to post the package to the comments and export tracking data as attachment
		/// </summary>
		[Category("Plugin")]
		public bool ExportTracking
		{
			get { return m_bExportTracking; }
			set { m_bExportTracking = value; }
		}

		/// <summary>
		/// Gets/Sets whether or not the exported tracking data data is completely overwritten each time
		/// </summary>
		[Category("Plugin")]
		public bool OverwriteTracking
		{
			get { return m_bOverwriteTracking; }
			set { m_bOverwriteTracking = value; }
		}

		/// <summary>
		/// Gets/Sets whether the order overrides the include review results flag
		/// </summary>
		[Category("Plugin")]
		public bool IncludeReviewResultsOverridesOrder
		{
			get { return m_bIncludeReviewResultsOverridesOrder; }
			set { m_bIncludeReviewResultsOverridesOrder = value; }
		}

		/// <summary>
		/// Gets/Sets whether review results should be included on the Xml or primary PDF document
		/// </summary>
		[Category("Plugin")]
		public bool IncludeReviewResults
		{
			get { return m_bIncludeReviewResults; }
			set { m_bIncludeReviewResults = value; }
		}

		/// <summary>
		/// Gets/Sets whether a separate review result PDF document should be included 
		/// </summary>
		[Category("Plugin")]
		public bool IncludeReviewResultsPdf
		{
			get { return m_bIncludeReviewResultsPdf; }
			set { m_bIncludeReviewResultsPdf = value; }
		}

		/// <summary>
		/// Gets/Sets whether the risk factors for a blind review should be included
		/// </summary>
		[Category("Plugin")]
		public bool IncludeBlindReviewResults
		{
			get { return m_bIncludeBlindReviewResults; }
			set { m_bIncludeBlindReviewResults = value; }
		}

		/// <summary>
		/// Gets/Sets the plugin version.  This is the minor version
		/// number that should be increased each time any files change
		/// </summary>
		[Category("Updates")]
		public int Update
		{
			get { return m_nUpdate; }
			set { m_nUpdate = value; }
		}

		/// <summary>
		/// Gets/Sets the required Mercury Desktop version which must be greater than
		/// or equal to the installed version otherwise the package cant be sent.  This is for
		/// breaking changes to the Delivery Plugin API or if the version makes other changes
		/// to the database or delivered files which are not backward compatible.
		/// </summary>
		[Category("Updates")]
		public int RequiredMercuryDesktopUpdate
		{
			get { return m_nRequiredMercuryDesktopUpdate; }
			set { m_nRequiredMercuryDesktopUpdate = value; }
		}

		/// <summary>
		/// Gets/Sets the required MISMO xtf keys which must be included
		/// </summary>
		[Category("Plugin")]
		public MismoXtfKeyCollection MismoXtfKeys
		{
			get { return m_colMismoXtfKeys; }
			set { m_colMismoXtfKeys = value; }
		}

		/// <summary>
		/// Gets/Sets the available MISMO forms which the client may select
		/// from
		/// </summary>
		[Category("Plugin")]
		public MismoFormCollection MismoForms
		{
			get { return m_colMismoForms; }
			set { m_colMismoForms = value; }
		}

		/// <summary>
		/// Gets/Sets whether the MISMO UAD field values should be included in the Mismo Xml file.
		/// </summary>
		[Category("Plugin")]
		public bool IncludeMismoUAD
		{
			get { return m_bIncludeMismoUAD; }
			set { m_bIncludeMismoUAD = value; }
		}

		/// <summary>
		/// Gets/Sets whether the MISMO file name should match the PDF file name.
		/// </summary>
		[Category("Plugin")]
		public bool MismoFilenameMatchesPdf
		{
			get { return m_bMismoFilenameMatchesPdf; }
			set { m_bMismoFilenameMatchesPdf = value; }
		}

		/// <summary>
		/// Gets/Sets whether this product allows XML-only delivery.  If it doesn't,
		/// and no delivery files are generated as part of the product, then it cannot
		/// be delivered.
		/// </summary>
		[Category("Plugin")]
		public bool AllowXmlOnlyDelivery
		{
			get { return m_bAllowXmlOnlyDelivery; }
			set { m_bAllowXmlOnlyDelivery = value; }
		}

		/// <summary>
		/// Gets/Sets whether the plugin allows any order type such as the ones that are typically disallowed e.g. SnapShot and WorkupOrder
		/// </summary>
		[Category("Plugin")]
		public bool AllowAnyOrderType
		{
			get { return m_bAllowAnyOrderType; }
			set { m_bAllowAnyOrderType = value; }
		}

		/// <summary>
		/// Gets/Sets whether the plugin handles its own package send operation
		/// or if it uses the default Mercury send behavior
		/// </summary>
		[Category("Plugin")]
		public bool CustomSend
		{
			get { return m_bCustomSend; }
			set { m_bCustomSend = value; }
		}

		/// <summary>
		/// Gets/Sets whether to suggest that the client select the associated
		/// plugin instead of this one
		/// </summary>
		[Category("Plugin")]
		public bool SuggestAssociatedPlugin
		{
			get { return m_bSuggestAssociatedPlugin; }
			set { m_bSuggestAssociatedPlugin = value; }
		}

		/// <summary>
		/// Gets/Sets whether to exclude the pdf when it is embedded in the xml file
		/// </summary>
		[Category("Plugin")]
		public bool ExcludePdfIfEmbedded
		{
			get { return m_bExcludePdfIfEmbedded; }
			set { m_bExcludePdfIfEmbedded = value; }
		}

		/// <summary>
		/// Gets/Sets whether the user should use a custom page to select what
		/// pdf options they would like instead of the default page
		/// </summary>
		[Category("Plugin")]
		public bool CustomPdfPage
		{
			get { return m_bCustomPdfPage; }
			set { m_bCustomPdfPage = value; }
		}

		/// <summary>
		/// Gets/Sets whether to include AMC zap and drivetime details with the Xml
		/// </summary>
		[Category("Plugin")]
		public bool IncludeZap
		{
			get { return m_bIncludeZap; }
			set { m_bIncludeZap = value; }
		}

		/// <summary>
		/// Gets/Sets whether or not to hide this product from the product consumer UI.
		/// Values: None, Web, WinForm, All
		/// </summary>
		[Category("Plugin")]
		public string HideFromProduct
		{
			get { return m_strHideFromProduct; }
			set { m_strHideFromProduct = value; }
		}

		/// <summary>
		/// Gets/Sets any additional properties required to implement a 
		/// specific product or destination plugin.
		/// </summary>
		[XmlArrayItem("Properties")]
		[Category("Plugin")]
		public CustomPropertyCollection CustomProperties
		{
			get { return m_colCustomProperties; }
			set { m_colCustomProperties = value; }
		}

		/// <summary>
		/// Gets/Sets whether this plugin supports prechecks
		/// </summary>
		[Category("Plugin")]
		public bool PrecheckEnabled
		{
			get { return m_bPrecheckEnabled; }
			set { m_bPrecheckEnabled = value; }
		}

		/// <summary>
		/// Gets/Sets whether a source plugin requires a precheck before it can be delivered
		/// </summary>
		[Category("Plugin")]
		public bool PrecheckRequired
		{
			get { return m_bPrecheckRequired; }
			set { m_bPrecheckRequired = value; }
		}

		/// <summary>
		/// Gets/Sets whether to add the precheck return data to the XML file
		/// </summary>
		[Category("Plugin")]
		public bool IncludePrecheckReturn
		{
			get { return m_bIncludePrecheckReturn; }
			set { m_bIncludePrecheckReturn = value; }
		}


		#endregion

		#region IXmlSerializable Members

		/// <summary>
		/// Required by the XmlSerializer
		/// </summary>
		/// <returns></returns>
		System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
		{
			// Returning null is the convention for IXmlSerializable; no schema is published for
			// this type.
			return null;
		} // GetSchema()

		/// <summary>
		/// Called when deserializing this object
		/// </summary>
		///<param name="reader"></param>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			if (reader == null) 
				throw new ArgumentNullException("reader");

			// The whole element is loaded into an XElement first so attributes can be read in any
			// order and child elements looked up by name. Reading the subtree leaves the outer reader
			// on the element's last node (its end tag, or the tag itself when empty), which is why
			// Skip still follows.
			System.Xml.Linq.XElement oPluginElement = System.Xml.Linq.XElement.Load(reader.ReadSubtree());
			// Throws if the element is not an AvailablePlugin, so a mismatched element name fails
			// here rather than being read as a plugin.
			if (oPluginElement.Name.LocalName != "AvailablePlugin")
				throw new XmlException("Expected an AvailablePlugin element, found " + oPluginElement.Name.LocalName);

			m_strCode = oPluginElement.GetRequiredAttributeValue("Code");
			m_strConfigCode = oPluginElement.GetOptionalAttributeValue("ConfigCode");

			m_strName = oPluginElement.GetRequiredAttributeValue("Name");
            m_bLegacy = oPluginElement.GetOptionalAttributeValue("IsLegacy", false);
			m_strPackageName = oPluginElement.GetRequiredAttributeValue("PackageName");
			m_bIncludePdf = oPluginElement.GetOptionalAttributeValue("IncludePdf", false);
			m_bIncludeInvoice = oPluginElement.GetOptionalAttributeValue("IncludeInvoice", false);
			m_bIncludeInvoicePdf = oPluginElement.GetOptionalAttributeValue("IncludeInvoicePdf", false);
			m_bIncludeOrder = oPluginElement.GetOptionalAttributeValue("IncludeOrder", false);
			m_strProductCode = oPluginElement.GetOptionalAttributeValue("ProductCode");
			m_bExcludeBinaries = oPluginElement.GetOptionalAttributeValue("ExcludeBinaries", false);
			m_bExcludeWorkfile = oPluginElement.GetOptionalAttributeValue("ExcludeWorkfile", false);
			m_bDefaultAmcAssignment = oPluginElement.GetOptionalAttributeValue("DefaultAmcAssignment", false);
			m_bMismoFilenameMatchesPdf = oPluginElement.GetOptionalAttributeValue("MismoFilenameMatchesPdf", false);
			m_bEnvEnabled = oPluginElement.GetOptionalAttributeValue("IsEnvEnabled", false);
			m_bEnvEnabledOverridesOrder = oPluginElement.GetOptionalAttributeValue("EnvEnabledOverridesOrder", false);
			m_bOrderRequired = oPluginElement.GetOptionalAttributeValue("OrderRequired", false);
			m_bExportTracking = oPluginElement.GetOptionalAttributeValue("ExportTracking", false);
			m_bOverwriteTracking = oPluginElement.GetOptionalAttributeValue("OverwriteTracking", false);
			m_bIncludeReviewResultsOverridesOrder = oPluginElement.GetOptionalAttributeValue("IncludeReviewResultsOverridesOrder", false);
			m_bIncludeReviewResults = oPluginElement.GetOptionalAttributeValue("IncludeReviewResults", false);
			m_bIncludeReviewResultsPdf = oPluginElement.GetOptionalAttributeValue("IncludeReviewResultsPdf", false);
			m_bIncludeBlindReviewResults = oPluginElement.GetOptionalAttributeValue("IncludeBlindReviewResults", false);
			// IncludeMismoUAD is the only flag that defaults to true when the attribute is
			// missing; every other boolean defaults to false.
			m_bIncludeMismoUAD = oPluginElement.GetOptionalAttributeValue("IncludeMismoUAD", true);
			m_bAllowXmlOnlyDelivery = oPluginElement.GetOptionalAttributeValue("AllowXmlOnlyDelivery", false);
			m_bAllowAnyOrderType = oPluginElement.GetOptionalAttributeValue("AllowAnyOrderType", false);
			m_bCustomSend = oPluginElement.GetOptionalAttributeValue("CustomSend", false);
			m_bSuggestAssociatedPlugin = oPluginElement.GetOptionalAttributeValue("SuggestAssociatedPlugin", false);
			m_bExcludePdfIfEmbedded = oPluginElement.GetOptionalAttributeValue("ExcludePdfIfEmbedded", false);
			m_bCustomPdfPage = oPluginElement.GetOptionalAttributeValue("CustomPdfPage", false);
			m_bIncludeZap = oPluginElement.GetOptionalAttributeValue("IncludeZap", false);
			m_strHideFromProduct = oPluginElement.GetOptionalAttributeValue("HideFromProduct");
			m_bPrecheckEnabled = oPluginElement.GetOptionalAttributeValue("PrecheckEnabled", false);
			m_bPrecheckRequired = oPluginElement.GetOptionalAttributeValue("PrecheckRequired", false);
			m_bIncludePrecheckReturn = oPluginElement.GetOptionalAttributeValue("IncludePrecheckReturn", false);
			Config = AvailablePluginConfig.FromElement(oPluginElement);
			ReadUpdate(oPluginElement);

			// OverwriteTracking only makes sense when tracking is exported, so a file with
			// OverwriteTracking=true and ExportTracking=false is rejected as a whole instead of
			// being loaded with a silent correction. The check sits after both flags are read and
			// before the rest of the fields, so a rejected read leaves the object partly filled.
			if (m_bOverwriteTracking && !m_bExportTracking)
				throw new IOException("Update failed - invalid attributes (cannot set OverwriteTracking=true and ExportTracking=false in plugin details)");

			m_bHidden = oPluginElement.GetOptionalAttributeValue("Hidden", false);
			m_strSourcePackageName = oPluginElement.GetOptionalAttributeValue("SourcePackageName");

			m_nSourceGroupId = oPluginElement.GetOptionalAttributeValue("SourceGroupId", 0);

			// When Type is missing or does not parse, m_nType keeps whatever value it already had;
			// it is not reset to Source. For a new object that is the enum's default value.
			// Parsing ignores case, so "source" and "Source" both match.
			AvailablePluginType nType = AvailablePluginType.Source;
			if (Enum.TryParse(oPluginElement.GetOptionalAttributeValue("Type"), true, out nType))
				m_nType = nType;

			m_nUpdate = oPluginElement.GetOptionalAttributeValue("Update", 0);
			m_nRequiredMercuryDesktopUpdate = oPluginElement.GetOptionalAttributeValue("RequiredMercuryDesktopUpdate", 0);

			int nPluginId = 0;
			// A missing or non-numeric PluginId becomes -1, not 0, so an unset id can be told
			// apart from a real id of 0. SourceGroupId, Update and RequiredMercuryDesktopUpdate
			// default to 0 instead.
			m_nPluginId = Int32.TryParse(oPluginElement.GetOptionalAttributeValue("PluginId"), out nPluginId) ? nPluginId : -1;

			// The collections are always recreated, even when the XML has no matching child
			// elements. After a read they are empty rather than null, which WriteXml relies on
			// when it enumerates them and reads Count.
			m_colMismoXtfKeys = new MismoXtfKeyCollection();
			foreach (System.Xml.Linq.XElement oMismoKeyElement in oPluginElement.Elements("MismoXtfKey"))
			{
				MismoXtfKey oKey = new MismoXtfKey();
				oKey.Section = oMismoKeyElement.GetRequiredAttributeValue("Section");
				oKey.Key = oMismoKeyElement.GetRequiredAttributeValue("Key");
				oKey.Value = oMismoKeyElement.GetRequiredAttributeValue("Value");

				m_colMismoXtfKeys.Add(oKey);
			} // foreach (System.Xml.Linq.XElement oMismoKeyElement in oPluginElement.Elements("MismoXtfKey"))

			m_colMismoForms = new MismoFormCollection();
			foreach (System.Xml.Linq.XElement oMismoFormElement in oPluginElement.Elements("MismoForm"))
			{
				MismoForm oForm = new MismoForm();
				oForm.Code = oMismoFormElement.GetRequiredAttributeValue("Code");
				oForm.EFolderNumber = oMismoFormElement.GetRequiredAttributeValue("EFolderNumber");
				oForm.EFolderName = oMismoFormElement.GetRequiredAttributeValue("EFolderName");
				oForm.EFolderDescription = oMismoFormElement.GetRequiredAttributeValue("EFolderDescription");
				oForm.EFolderFilename = oMismoFormElement.GetRequiredAttributeValue("EFolderFilename");

				m_colMismoForms.Add(oForm);
			} // foreach (System.Xml.Linq.XElement oMismoFormElement in oPluginElement.Elements("MismoForm"))

			m_colCustomProperties = new CustomPropertyCollection();
			// The Properties wrapper is optional. Each child element becomes one property, named
			// by its local element name, so property names must be valid XML names for WriteXml to
			// write them back.
			System.Xml.Linq.XElement oPropertiesElement = oPluginElement.Element("Properties");
			if (oPropertiesElement != null)
			{
				foreach (System.Xml.Linq.XElement oParameterElement in oPropertiesElement.Elements())
				{
					CustomProperty oProp = new CustomProperty();
					oProp.Name = oParameterElement.Name.LocalName;

					//this may be empty
					oProp.Value = oParameterElement.Value;

					m_colCustomProperties.Add(oProp);
				} // foreach (System.Xml.Linq.XElement oParameterElement in oPropertiesElement.Elements())
			}

			//move to next element
			reader.Skip();

		} // ReadXml()

		/// <summary>
		/// Called when serializing this object
		/// </summary>
		///<param name="writer"></param>
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			if (writer == null) 
				throw new ArgumentNullException("writer");

			// When authentication is not valid and enforcement is on, nothing is written for this
			// plugin, not even an empty element. A collection serialized in that state can
			// silently lose entries.
			if (AuthenticationManager.Instance.IsValid == false && m_bEnforceAuthentication == true)
				return;

			// Null strings are written as empty attributes because XAttribute rejects a null
			// value. Code, Name and PackageName are passed as they are, so they must be set before
			// serializing. ReadXml requires all three, so a round trip needs them anyway.
			System.Xml.Linq.XElement oPluginElement = new System.Xml.Linq.XElement("AvailablePlugin",
					new System.Xml.Linq.XAttribute("PluginId", m_nPluginId),
					new System.Xml.Linq.XAttribute("SourceGroupId", m_nSourceGroupId),
					new System.Xml.Linq.XAttribute("Type", m_nType),
					new System.Xml.Linq.XAttribute("Code", m_strCode),
					new System.Xml.Linq.XAttribute("ConfigCode", m_strConfigCode.EmptyIfNull()),
					new System.Xml.Linq.XAttribute("Name", m_strName),
					new System.Xml.Linq.XAttribute("IsLegacy", m_bLegacy),
					new System.Xml.Linq.XAttribute("PackageName", m_strPackageName),
					new System.Xml.Linq.XAttribute("IncludePdf", m_bIncludePdf.ToString()),
					new System.Xml.Linq.XAttribute("IncludeInvoice", m_bIncludeInvoice.ToString()),
					new System.Xml.Linq.XAttribute("IncludeInvoicePdf", m_bIncludeInvoicePdf.ToString()),
					new System.Xml.Linq.XAttribute("IncludeOrder", m_bIncludeOrder.ToString()),
					new System.Xml.Linq.XAttribute("ProductCode", m_strProductCode.EmptyIfNull()),
					new System.Xml.Linq.XAttribute("ExcludeBinaries", m_bExcludeBinaries.ToString()),
					new System.Xml.Linq.XAttribute("ExcludeWorkfile", m_bExcludeWorkfile.ToString()),
					new System.Xml.Linq.XAttribute("DefaultAmcAssignment", m_bDefaultAmcAssignment.ToString()),
					new System.Xml.Linq.XAttribute("MismoFilenameMatchesPdf", m_bMismoFilenameMatchesPdf.ToString()),
					new System.Xml.Linq.XAttribute("IsEnvEnabled", m_bEnvEnabled.ToString()),
					new System.Xml.Linq.XAttribute("EnvEnabledOverridesOrder", m_bEnvEnabledOverridesOrder.ToString()),
					new System.Xml.Linq.XAttribute("OrderRequired", m_bOrderRequired.ToString()),
					new System.Xml.Linq.XAttribute("ExportTracking", m_bExportTracking.ToString()),
					new System.Xml.Linq.XAttribute("OverwriteTracking", m_bOverwriteTracking.ToString()),
					new System.Xml.Linq.XAttribute("IncludeReviewResultsOverridesOrder", m_bIncludeReviewResultsOverridesOrder.ToString()),
					new System.Xml.Linq.XAttribute("IncludeReviewResults", m_bIncludeReviewResults.ToString()),
					new System.Xml.Linq.XAttribute("IncludeReviewResultsPdf", m_bIncludeReviewResultsPdf.ToString()),
					new System.Xml.Linq.XAttribute("IncludeBlindReviewResults", m_bIncludeBlindReviewResults.ToString()),
					new System.Xml.Linq.XAttribute("IncludeMismoUAD", m_bIncludeMismoUAD.ToString()),
					new System.Xml.Linq.XAttribute("AllowXmlOnlyDelivery", m_bAllowXmlOnlyDelivery.ToString()),
					new System.Xml.Linq.XAttribute("AllowAnyOrderType", m_bAllowAnyOrderType.ToString()),
					new System.Xml.Linq.XAttribute("CustomSend", m_bCustomSend.ToString()),
					new System.Xml.Linq.XAttribute("SuggestAssociatedPlugin", m_bSuggestAssociatedPlugin.ToString()),
					new System.Xml.Linq.XAttribute("ExcludePdfIfEmbedded", m_bExcludePdfIfEmbedded.ToString()),
					new System.Xml.Linq.XAttribute("CustomPdfPage", m_bCustomPdfPage.ToString()),
					new System.Xml.Linq.XAttribute("IncludeZap", m_bIncludeZap.ToString()),
					new System.Xml.Linq.XAttribute("HideFromProduct", m_strHideFromProduct ?? string.Empty),
					new System.Xml.Linq.XAttribute("PrecheckEnabled", m_bPrecheckEnabled.ToString()),
					new System.Xml.Linq.XAttribute("PrecheckRequired", m_bPrecheckRequired.ToString()),
					new System.Xml.Linq.XAttribute("IncludePrecheckReturn", m_bIncludePrecheckReturn.ToString()),
					new System.Xml.Linq.XAttribute("Hidden", m_bHidden.ToString()),
					new System.Xml.Linq.XAttribute("Update", m_nUpdate),
					new System.Xml.Linq.XAttribute("RequiredMercuryDesktopUpdate", m_nRequiredMercuryDesktopUpdate),
					new System.Xml.Linq.XAttribute("SourcePackageName", m_strSourcePackageName ?? string.Empty)
					);

			//General serializer writes these elements explicitly after the other attributes to preserve this order
			//so we'll do the same here

            foreach (MismoXtfKey oKey in m_colMismoXtfKeys)
				oPluginElement.Add(new System.Xml.Linq.XElement("MismoXtfKey",
					new System.Xml.Linq.XAttribute("Section", oKey.Section),
					new System.Xml.Linq.XAttribute("Key", oKey.Key),
					new System.Xml.Linq.XAttribute("Value", oKey.Value)
					));

            // MismoForm values are null-guarded, but MismoXtfKey values are not. A key with a null
            // Section, Key or Value makes the XAttribute constructor throw.
            foreach (MismoForm oForm in m_colMismoForms)
				oPluginElement.Add(new System.Xml.Linq.XElement("MismoForm",
					new System.Xml.Linq.XAttribute("Code", oForm.Code ?? String.Empty),
					new System.Xml.Linq.XAttribute("EFolderNumber", oForm.EFolderNumber ?? String.Empty),
					new System.Xml.Linq.XAttribute("EFolderName", oForm.EFolderName ?? String.Empty),
					new System.Xml.Linq.XAttribute("EFolderDescription", oForm.EFolderDescription ?? String.Empty),
					new System.Xml.Linq.XAttribute("EFolderFilename", oForm.EFolderFilename ?? String.Empty)
					));

            // The Properties element is written only when there is at least one property. ReadXml
            // treats a missing Properties element as an empty collection, so the round trip stays
            // the same. The collection must not be null here.
            if (m_colCustomProperties.Count > 0)
            {
				System.Xml.Linq.XElement oPropertiesElement = new System.Xml.Linq.XElement("Properties");
				oPluginElement.Add(oPropertiesElement);

				foreach (CustomProperty oProp in m_colCustomProperties)
					oPropertiesElement.Add(new System.Xml.Linq.XElement(oProp.Name, oProp.Value));
            } // if (m_colCustomProperties.Count > 0)

			// The element is written into the writer's current position. The XmlSerializer has
			// already opened the outer wrapper, so this produces a nested AvailablePlugin element
			// that ReadXml's subtree load reads back.
			oPluginElement.WriteTo(writer);
		} // WriteXml()

		#endregion

		#region IComparable Members

		/// <summary>
		/// Sorts by Name using culture-sensitive string comparison. A null Name on this instance
		/// throws a NullReferenceException, and comparing against any other type throws as well.
		/// </summary>
		public int CompareTo(object obj)
		{
			AvailablePlugin product = obj as AvailablePlugin;
			if (product != null)
				return m_strName.CompareTo(product.m_strName);
			
			// This also throws when obj is null, not only when it is a different type.
			throw new Exception("The object was not a Mercury.DeliveryPlugin.Common.Configuration.AvailablePlugin");
		} // CompareTo()

		#endregion

		#region Support functions

#if RIJNDAEL_KEYS // not built: nothing calls it, and its KeyGenerator (the key material) is in no part of the tree
		/// <summary>
		/// Create an instance of RijndaelManaged ICryptoTransform that can be used to either
		/// encrypt or decrypt data.
		/// </summary>
		/// <param name="bDecryptor">Whether to create an encryption or decryption instance.</param> 
		/// <returns></returns>
		private static ICryptoTransform CreateRijndaelCryptoTransform(bool bDecryptor = false)
		{
			byte[] rgbKey;
			byte[] rgbInitializationVector; 
			ICryptoTransform rmCryptoTransform;
			ICryptoTransform icryptoTransform;
			
			// create the KeyGenerator
			KeyGenerator kg = new KeyGenerator();
			// The key and IV come from a KeyGenerator, so the encryptor and decryptor only pair up
			// when both are built from the same key material.
			kg.Save();    

			// get the information for the RijndaelService block
			rgbKey = kg.RijndaelKey; 
			rgbInitializationVector = kg.RijndaelInitializationVector;

			// create a new RijndaelManaged object using the rijndael block
			var rmCryptProvider = new RijndaelManaged();
			// Both branches use the same key and IV, so data encrypted by one transform can be
			// decrypted by a transform created with bDecryptor=true.
			if (bDecryptor)
			{
				rmCryptoTransform = rmCryptProvider.CreateDecryptor(rgbKey,rgbInitializationVector);
				icryptoTransform = rmCryptoTransform;
			}
			else
			{
				rmCryptoTransform = rmCryptProvider.CreateEncryptor(rgbKey,rgbInitializationVector);
				icryptoTransform = rmCryptoTransform;
			}
                            
			return icryptoTransform;

		} // CreateRijndaelCryptoTransform()	
#endif

		#endregion

		/// <summary>
		/// Returns basic information about this object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns null when Name is unset. The property grid and list display show this text.
			return Name;
		} // ToString()

		/// <summary>
		/// Returns null both when there is no such property and when the collection is null. Use
		/// TryGetCustomPropertyValue to tell a missing property from one whose stored value is
		/// null. The name match is case-sensitive and takes the first match when names repeat.
		/// </summary>
		public string GetCustomPropertyValue(string strName)
		{
			if (m_colCustomProperties == null)
				return null;

			CustomProperty oProp = m_colCustomProperties.FirstOrDefault(cp => cp.Name == strName);
			if (oProp != null)
				return oProp.Value;

			return null;
		} // GetCustomPropertyValue()
		
		
		/// <summary>
		/// Returns true whenever the property exists, even when its value is empty. strValue is
		/// null whenever the result is false.
		/// </summary>
		public bool TryGetCustomPropertyValue(string strName, out string strValue)
		{
			strValue = null;
				
			if (m_colCustomProperties == null)
				return false;

			CustomProperty oProp = m_colCustomProperties.FirstOrDefault(cp => cp.Name == strName);
			if (oProp != null)
			{
				strValue = oProp.Value;
				return true;
			}

			return false;
		} // TryGetCustomPropertyValue()
	} // public class AvailablePlugin : IXmlSerializable, IComparable

} // Mercury.DeliveryPlugin.Common.Configuration
