using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Collections.Generic;
using System.Xml;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.LegacyTools.DataConversion;
using System.Security.Cryptography;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// This command represents the font directive of the report specification.  It
	/// provides the font name to be used when processing all DrawTextCommands embedded
	/// beneath it.  This command can be embedded inside of another Font command to
	/// allow for embedded fonts to be used.
	/// </summary>
	public partial class FontCommand : BaseCommand
	{
		#region Construction

		private string m_strFontName = null;
		private double m_dLastFontScale = 1;

		private string fontFamilyName = null;
		private bool? legacyFont = null;
		private double? fontSize = null;
		private FontStyle? fontStyle = null;

		/// <summary>
		/// This is the constructor for this class.
		/// </summary>
		public FontCommand() : base()
		{
		}

		/// <summary>
		/// This is the primary constructor for this command when attributes are supplied
		/// from a legacy file.
		/// </summary>
		/// <param name="a_AT">The structure containing attributes to be used when creating this instance.</param>
		/// <param name="a_Engine">This is the engine used, until attribute processing is completed we can not reliably suck in the engine.</param>
		public FontCommand(LegacyAttributeInfo a_AT, ReportEngine a_Engine) : this()
		{
		}

		/// <summary>
		/// This function attempts to find an appropriately scaled in a cached list
		/// of fonts that will appropriately fit a string to the container if the font is considered cache-able.
		/// </summary>
		/// <param name="a_Current">The key to the font at the Zero Index.</param>
		/// <param name="a_dScale">This is the default scale to size the font size by.</param>
		/// <returns>The Key to the new font.</returns>
		public FontCacheKey GetAutoSizedVersion(FontCacheKey a_Current, double a_dScale)
		{
			// Autofits text to blocks by stepping through the ratio table.  Scales below 1
			// keep the original font.
			if (a_dScale < 1) return a_Current;

			// Throws if the font name is not installed, since FontFamily fails on unknown names.
			FontFamily FF = new FontFamily(m_strFontName);
			Font RefFont = new Font(FF, 12, FontStyleMatcher(FontStyle.Regular), GraphicsUnit.Point);

			// If the font does not have a regular style, try another:
			if(!RefFont.FontFamily.IsStyleAvailable(FontStyle.Regular)){
				// Families that lack a regular face are retried under these suffixed names, and
				// the first that loads becomes the reference font. If none loads, RefFont stays
				// the family's own font.
				string[] FontStyles = new string[] {"Demibold Roman", "Light", "ExtraBold", "Italic", "Medium", "SemiBold", "Thin", "Ultra", "UltraLight"};
				foreach(string style in FontStyles)
				{
					string FamilyName = string.Concat(FF.Name, " ", style);
					FontFamily test = null;

					try
					{
						test = new FontFamily(FamilyName);
					}
						// if we can't load this name, its not valid, and we'll move on.
					catch { test = null; }
					if(test != null)
					{
						RefFont.Dispose();
						RefFont = new Font(test, 12, FontStyleMatcher(FontStyle.Regular), GraphicsUnit.Point);
						break;
					}
				}
			}
			double RatioCursor = 1;
			double BestSoFar = -1;
			int Index = PointSizeRatios.Length / 2;
			// The step halves each pass; a step that moves further from the target is undone, so
			// the cursor settles on the nearest ratio found.
			while (Index > 0)
			{
				if (PointSizeRatios[Index] > a_dScale){
					Index /= 2;
					while (PointSizeRatios[Index] > a_dScale)
						Index--;
				}
				RatioCursor += Index;
				double NewDistance = Math.Abs(a_dScale - PointSizeRatios[(int) RatioCursor]);
				if ((NewDistance < BestSoFar)||(BestSoFar < 0))
					BestSoFar = NewDistance;
				else if (NewDistance > BestSoFar)
				{
					RatioCursor -= Index;
				}
				Index /= 2;
			}
			int NewSize = (int)(RatioCursor + 0.5);
			double BestScale = PointSizeRatios[(int)RatioCursor];
			// A best ratio of exactly 1 means no scaling, so the current key is returned
			// unchanged.
			if (BestScale == 1)
			{
				return a_Current;
			}
			else
			{
				// Scale it up slightly - as there is a considerable spacing difference from 1.25 to 1.
				int ActualSize = NewSize;
				// Walks down to the last ratio above 1, so the reference scale is the smallest one
				// greater than 1.
				while (PointSizeRatios[--ActualSize] > 1)
				{
				}
				++ActualSize;
				double RefScale = PointSizeRatios[ActualSize];
				
				Font TestFont = new Font(FF, NewSize, FontStyleMatcher(FontStyle.Regular), GraphicsUnit.Point); ;
				// The width of "N.N" in the reference and test fonts is compared after undoing
				// their scales, and the difference nudges the size by 0.15% per unit.
				double Diff = (GetActualStringSize(RefFont, "N.N", new PointF(0f,0f)).X / RefScale) - (GetActualStringSize(TestFont, "N.N", new PointF(0f,0f)).X * BestScale);
				double ExtraScale = (a_dScale * (1 + 0.0015 * Diff));
				// Rounded to the nearest whole point: a size of 10 with an extra scale of 1.26
				// gives 13.
				int InnerSize = (int)(NewSize * ExtraScale + 0.5);
				TestFont.Dispose();

				return new FontCacheKey(a_Current.FamilyName, InnerSize, a_Current.Style, a_Current.UseGdiVerticalFont);
			}

		}

		#endregion

		#region ATTRIBUTES

		public double LastFontScale
		{
			get { return m_dLastFontScale; }
			set { m_dLastFontScale = value; }
		}

		public double NativeGDIFontSize 
		{
			// The GDI size is 80% of the stored size, for example 15 becomes 12.
			get {return ((double)(FontSize) * 0.8f); }
		}

		#endregion

		#region Font Cache Functionality

		/// <summary>
		/// This function returns a key for the font that this command represents.  No
		/// explicit font load attempt is done, this merely makes a key that can be used
		/// to find/load the font if necessary.
		/// </summary>
		/// <returns>A FontCacheKey to the appropriate font.</returns>
		public FontCacheKey GetFontKey()
		{
			FontCacheKey kFCK = new FontCacheKey(m_strFontName, (float)FontSize, FontStyle);
			// The font link is cached each time a key is built, and again during validation.
			CacheCommandFontLink();
			return kFCK;
		}

		#endregion FONTCOMMAND.PUBLIC.FONT_CACHE

		#region Miscellaneous Helper Functions

		public override string ToString()
		{
			return "DRAW FONT CHANGE TO: " + m_strFontName + ":" + FontFamilyName + "(LEGACY:" + LegacyFont + "):" + FontSize + ":" + FontStyle + " \r\n";
		}

		#endregion		  

		#region BaseCommand Stuff

		internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
		{
			// An unknown font is reported but validation still succeeds, so the command keeps
			// loading.
			FontFamily ff = ValidateFont(m_strFontName, false);
			if (ff == null)
			{
				System.Diagnostics.Trace.WriteLine("Unknown font supplied for DrawText, defaulting to last known.  Name=" + m_strFontName);
			}
			CacheCommandFontLink();
			return true;
		}

		protected override void UnloadCommandHelper()
		{
			// This is a quick Command.Dispose() call so that fonts are unloaded when rendering a new report.
			// Since the fonts are cateloged by name (and the Handler/FontCacheKeys are applied to managed font objects)
			// all the instances should die when the report is cleaned up.
			ParentReportEngine?.RemoveFont(this);
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			SaveXmlAttribute(a_NewXmlNode, "name", m_strFontName);
			return true;
		}

		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			if (a_XmlAttribute.Name == "name")
			{
				m_strFontName = a_XmlAttribute.Value;
				return true;
			}

			return false;
		}

		internal override ThreadSafeList<Type> AllowedSubCommandTypes
		{
			get
			{
				if (sm_AllowedSubCommandTypes == null)
				{
					sm_AllowedSubCommandTypes = new ThreadSafeList<Type>();
					sm_AllowedSubCommandTypes.Add(typeof(BaseCommand));
					sm_AllowedSubCommandTypes.Add(typeof(BaseFieldCommand));
					sm_AllowedSubCommandTypes.Add(typeof(InitVariableCommand));
				}
				return sm_AllowedSubCommandTypes;
			}
		}
	
		#endregion

		#region Public Helper Properties

		public string FontName
		{
			get { return m_strFontName; }
			set { m_strFontName = value; }
		}

		public string FontFamilyName
		{
			get { return fontFamilyName ?? m_strFontName; }
			set { fontFamilyName = value; }
		}

		public bool LegacyFont
		{
			get { return legacyFont != null && legacyFont == true; }
			set { legacyFont = value; }
		}

		public double FontSize
		{
			// An unset size reads as 0 and an unset style as Regular, so these defaults reach the
			// font cache key.
			get { return fontSize ?? 0; }
			set { fontSize = value; }
		}

		public FontStyle FontStyle
		{
			get { return fontStyle ?? FontStyle.Regular; }
			set { fontStyle = value; }
		}

		#endregion
	}
}
