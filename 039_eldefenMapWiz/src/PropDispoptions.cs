using System;
using System.Collections.Generic;
using System.Xml;

using Atalasoft.Annotate;

namespace eldefen.MapWiz
{
	/// <summary>
	/// Encapsulate display-related formatting.
	/// </summary>
	public partial class PropDispOptions 
	{
		/// <summary>
		/// One style per address type, filled in the constructor. GetPropStyle throws
		/// KeyNotFoundException for any other type.
		/// </summary>
		Dictionary<PropAddrBase.PropAddrType, PropStyle> m_PropStyles;
		Config m_Config;

		bool m_bDisplayBlocks;
		int m_nBlocksPerMile = 0;
		int m_nMaxBlockMiles = 0;
		bool m_bDisplayThumbnails;

		/// <summary>
		/// Constructor receives config obects
		/// </summary>
		/// <param name="config">Config object</param>
		public PropDispOptions(Config config) 
		{
			m_Config = config;
			m_PropStyles = new Dictionary<PropAddrBase.PropAddrType, PropStyle>();

			// Each tag becomes the config key prefix, as in "PropStyle.Comp.FontName".
			AddPropStyle(PropAddrBase.PropAddrType.Subject, "Subject");
			AddPropStyle(PropAddrBase.PropAddrType.Comparable_Sales, "Comp");
			AddPropStyle(PropAddrBase.PropAddrType.Comparable_Rentals, "Rental");
			AddPropStyle(PropAddrBase.PropAddrType.Listings, "Listing");
		}

		/// <summary>
		/// Simple private helper method to instantiate each PropStyle collection item and
		/// place it into the PropStyles collection.
		/// </summary>
		/// <param name="proptype"></param>
		/// <param name="tag"></param>
		private void AddPropStyle(PropAddrBase.PropAddrType proptype, string tag)
		{
			// Dictionary.Add throws if the same type is added twice.
			PropStyle style = new PropStyle(proptype, m_Config, tag);
			m_PropStyles.Add(proptype, style);
		}

		/// <summary>
		/// Return the PropStyle for a specific prop address type
		/// </summary>
		/// <param name="proptype">PropAddAbse.PropadType type</param>
		/// <returns>PropAddrBase object</returns>
		public PropStyle GetPropStyle(PropAddrBase.PropAddrType proptype) 
		{
			return m_PropStyles[proptype];
		}

		/// <summary>
		/// Display blocks tagged 'data' attribute.
		/// Default = false.
		/// </summary>
		public bool DisplayBlocks 
		{
			get { return m_bDisplayBlocks; }
			set { m_bDisplayBlocks = value; }
		}

		/// <summary>
		/// Blocks per mile
		/// </summary>
		public int BlocksPerMile 
		{
			get { return m_nBlocksPerMile; }
			set { m_nBlocksPerMile = value; }
		}

		/// <summary>
		/// Max number of block miles
		/// </summary>
		public int MaxBlockMiles 
		{
			get { return m_nMaxBlockMiles; }
			set { m_nMaxBlockMiles = value; }
		}

		/// <summary>
		/// Save the recorded blocks per mile in storage
		/// </summary>
		/// <returns>bool indicating succeed (or not)</returns>
		public bool Save() 
		{
			// Only BlocksPerMile and MaxBlockMiles are stored, not the display flags. A missing
			// config node throws before the document is saved; the error is logged and false is
			// returned.
			try 
			{
				XmlDocument m_IqDoc = IQServiceCommon.GetXmlDocCommon();

				XmlNode node = m_IqDoc.SelectSingleNode("//Config/BlocksPerMile/Value");
				node.InnerText = m_nBlocksPerMile.ToString();
				node = m_IqDoc.SelectSingleNode("//Config/MaxBlockMiles/Value");
				node.InnerText = m_nMaxBlockMiles.ToString();

				IQServiceCommon.SaveXmlDocCommon();
				return true;
			}
			catch (Exception ex) 
			{
				ManageableAgentPublic.LogError(ex, "Saving the blocks per mile configuration in MapWiz::PropDispOptions::Save.");
				return false;
			}
		}

		/// <summary>
		/// When true, thumbnail images are shown when user hovers over a pushpin.
		/// </summary>
		public bool DisplayThumbnails 
		{
			get { return m_bDisplayThumbnails; }
			set { m_bDisplayThumbnails = value; }
		}
	}

	/// <summary>
	/// An element that describing pushpin display 
	/// </summary>
	public class PropStyle 
	{
		/// <summary>
		/// These are bit flags in DisplayOptions, and bit value 1 is not read. For example, 10 = 8
		/// + 2 shows proximity and city/state/zip but not direction.
		/// </summary>
		const int SHOW_DISTANCE = 2;
		const int SHOW_DIRECTION = 4;
		const int SHOW_CITYSTATEZIP = 8;

		string m_strTag;

		PropAddrBase.PropAddrType m_type;

		System.Drawing.Color m_clrBackColor;

		System.Drawing.Color m_clrTextColor;

		AnnotationFont m_font;

		bool m_bDisplayProximity;
		bool m_bDisplayDirection;
		bool m_bDisplayCityStateZip;

		/// <summary>
		/// Identify the type of listing (subject, sales comp, etc)
		/// as well as related config object and tag property
		/// </summary>
		/// <param name="proptype">property identiying the type of the collection item</param>
		/// <param name="config">Armstrong Config object</param>
		/// <param name="tag">Tag associated with XML RAWIQREPORT Property Address node</param>
		public PropStyle(PropAddrBase.PropAddrType proptype, Config config, string tag) 
		{
			m_strTag = tag;

			m_type = proptype;

			string szSectionPrefix = "PropStyle." + tag;
			
			int n = config.ReadInt("Style", szSectionPrefix + ".DisplayOptions", 0);

			m_bDisplayProximity = (n & SHOW_DISTANCE) == SHOW_DISTANCE;
			m_bDisplayDirection = (n & SHOW_DIRECTION) == SHOW_DIRECTION;
			m_bDisplayCityStateZip = (n & SHOW_CITYSTATEZIP) == SHOW_CITYSTATEZIP;

			// The size is read as pixels, not points.
			System.Drawing.Font oFont = new System.Drawing.Font(
				config.ReadString("Style", szSectionPrefix + ".FontName", "Arial"),
				config.ReadFloat("Style", szSectionPrefix + ".FontSize", 10.0f),
				System.Drawing.GraphicsUnit.Pixel);
				
			this.Font = new AnnotationFont(oFont);

			// The default -1 is 0xFFFFFFFF, which gives opaque white.
			int nColorTxt = config.ReadInt("Style", szSectionPrefix + ".TextColor", -1);
			this.TextColor = System.Drawing.Color.FromArgb(nColorTxt);

			int nColorBack = config.ReadInt("Style", szSectionPrefix + ".BackColor", -1);
			this.BackColor = System.Drawing.Color.FromArgb(nColorBack);
		}

		/// <summary>
		/// Background color
		/// </summary>
		public System.Drawing.Color BackColor 
		{
			get { return m_clrBackColor; }
			set { m_clrBackColor = value; }
		}

		/// <summary>
		/// CityStateZip Text
		/// </summary>
		public bool DisplayCityStateZip 
		{
			get { return m_bDisplayCityStateZip; }
		}

		public bool DisplayDirection 
		{
			get { return m_bDisplayDirection; }
		}

		/// <summary>
		/// Distance from subjecet property to property
		/// </summary>
		public bool DisplayProximity 		 
		{
			get { return m_bDisplayProximity; }
		}

		/// <summary>
		/// Font of the text
		/// </summary>
		public AnnotationFont Font 
		{
			get { return m_font; }
			set { m_font = value; }
		}

		/// <summary>
		/// Save the associated tags of the prop collection item to storage 
		/// </summary>
		/// <param name="config">Config object</param>
		public void Save(Config config) 
		{
			String szSectionPrefix = "PropStyle." + m_strTag;

			// Adding each set flag once gives the same value the constructor decodes with bit
			// tests. Colors are written with ToArgb, which FromArgb reads back.
			int nOptions = 0;

			if (this.DisplayProximity)
				nOptions += SHOW_DISTANCE;
			if (this.DisplayDirection)
				nOptions += SHOW_DIRECTION;
			if (this.DisplayCityStateZip)
				nOptions += SHOW_CITYSTATEZIP;

			config.Write("Style", szSectionPrefix + ".DisplayOptions", nOptions);
			config.Write("Style", szSectionPrefix + ".FontName", this.Font.Name);
			config.Write("Style", szSectionPrefix + ".FontSize", this.Font.Size);
			config.Write("Style", szSectionPrefix + ".TextColor", this.TextColor.ToArgb());
			config.Write("Style", szSectionPrefix + ".BackColor", this.BackColor.ToArgb());
		}

		/// <summary>
		/// Text color
		/// </summary>
		public System.Drawing.Color TextColor 
		{
			get { return m_clrTextColor; }
			set { m_clrTextColor = value; }
		}
	}
}
