using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Text;

using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.ScriptParts;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>Text command.</summary>
	/// <remarks>This command writes one line of simple non-proportional text.</remarks>
	public partial class TextCommand : BaseGraphicCommand
	{
		/// <summary>Maximum space that can be used while creating justified text.</summary>
        /// <remarks>Used by the <b>TextContent</b> classes.</remarks>
		public const double MAXJUSTIFYWIDTH = 0.25D;
        /// <summary>
        /// Minimum length for a word to be eligible to have extra space inserted between
        /// letters to justify the string.
        /// </summary>
        /// <remarks>
        /// Helps keep gaps between short words from being very obvious.
        /// </remarks>
        /// <remarks>Used by the <b>TextContent</b> classes.</remarks>
		public const int MINJUSTIFYWORDLENGTH = 4;

        /// <summary>
        /// Since this is used a lot, we will cache it and updte accordingly
        /// </summary>
        static StringFormat sm_TextStringFormat = null;
        /// <summary>
        /// Since this is used a lot, we will cache it and updte accordingly
        /// </summary>
        public static StringFormat TextStringFormat
        {
            // This is one static instance shared by every TextCommand. It is null until something
            // assigns it.
            get { return sm_TextStringFormat; }
            set { sm_TextStringFormat = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TextCommand()
        {
        }



		#region "Text properties"

        /// <summary>
        /// URI that can be used to click this hyperlink text just as it would be
        /// selected from a browser.
        /// </summary>
		string m_strURL = null;
        /// <summary>
        /// URI that can be used to click this hyperlink text just as it would be
        /// selected from a browser.
        /// </summary>
		public string URL
		{
			get
			{
				return m_strURL;
			}
			set
			{
				m_strURL = value;
			}
		}

        /// <summary>
        /// True if this text is a hypertext link and is underlined.
        /// </summary>
		bool m_bHyperlink = false; 
        /// <summary>
        /// True if this text is a hypertext link and is underlined.
        /// </summary>
		public bool Hyperlink
		{
			get
			{
				return m_bHyperlink;
			}
			set
			{
				m_bHyperlink = value;
			}
		}

        /// <summary>
        /// Array or words when the optional MaxWidthRatio is specified.
        /// </summary>
        /// <remarks>
        /// This array is calculated by the engine and should not be modified.
        /// </remarks>
        string[] m_strJustifyWords;
        /// <summary>
        /// Array or words when the optional MaxWidthRatio is specified.
        /// </summary>
        /// <remarks>
        /// This array is calculated by the engine and should not be modified.
        /// </remarks>
		public string[] JustifyWords
		{
			get
			{
				return m_strJustifyWords;
			}
			set
			{
				m_strJustifyWords = value;
			}
		}

        /// <summary>
        /// The simple text of this command.
        /// </summary>
        string m_strSimpleText = null;
        /// <summary>
        /// The simple text of this command.
        /// </summary>
        public string SimpleText
        {
            get 
            {
                return m_strSimpleText;
            }
            set
            {
                m_strSimpleText = value;
            }
        }

        /// <summary>
        /// Determines whether a specified string is present in a text command.
        /// </summary>
        /// <param name="a_strContent">The string value you need to check for.</param>
        /// <param name="a_bIgnoreCase">Ignore the case during the search.</param>
        /// <returns>True if the string is found, false otherwise</returns>
        /// <remarks>
        /// This method checks a simple text or plain content type, but encoded content can step around
        /// it if they overwrite the object.
        /// </remarks>
        public override bool ContainsContent(string a_strContent, bool a_bIgnoreCase)
        {
            // Checks SimpleText, then Content, then a PlainTextContent instance, and stops at the
            // first match. a_strContent must not be null, because String.Contains throws on a null
            // argument.
            bool bRet = false;

            // Handle Text
            if (SimpleText != null)
            {
                if (a_bIgnoreCase == false)
                {
                    if (SimpleText.Contains(a_strContent) == true)
                    {
                        bRet = true;
                    }
                }
                else
                {
                    // ToLower uses the current culture, so case-insensitive matches follow that
                    // culture's casing rules.
                    string strContent = SimpleText.ToLower();
                    string strFind = a_strContent.ToLower();

                    if (strContent.Contains(strFind) == true)
                    {
                        bRet = true;
                    }
                }
            }

            // Handle Content
            if (bRet == false)
            {
                if (Content != null)
                {
                    if (a_bIgnoreCase == false)
                    {
                        if (Content.Contains(a_strContent) == true)
                        {
                            bRet = true;
                        }
                    }
                    else
                    {
                        string strContent = Content.ToLower();
                        string strFind = a_strContent.ToLower();

                        if (strContent.Contains(strFind) == true)
                        {
                            bRet = true;
                        }
                    }
                }
            }

            // Handle TextContent
            if (bRet == false)
            {
                // Only a PlainTextContent instance is searched here. Encoded and scripted content
                // is not matched by this method.
                if (TextContentInstance is PlainTextContent)
                {
                    if (TextContentInstance != null)
                    {
                        if (a_bIgnoreCase == false)
                        {
                            if (TextContentInstance.FullText().Contains(a_strContent) == true)
                            {
                                bRet = true;
                            }
                        }
                        else
                        {
                            string strContent = TextContentInstance.FullText().ToLower();
                            string strFind = a_strContent.ToLower();

                            if (strContent.Contains(strFind) == true)
                            {
                                bRet = true;
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Nested font command property value.
        /// </summary>
        /// <remarks>
        /// This exists to make it easier to maintain all the fonts in one class to re-use original
        /// measured font values and not re-measure renderering matches.
        /// </remarks>
        FontCommand m_SimpleFontCommand;
        /// <summary>
        /// Nested font command property value.
        /// </summary>
        public FontCommand SimpleFontCommand
        {
            get
            {
                return m_SimpleFontCommand;
            }
            set
            {
                m_SimpleFontCommand = value;
            }
        }

        /// <summary>
        /// Text content property value.
        /// </summary>
        TextContent m_TextContentInstance;
        /// <summary>
        /// Text content property value.
        /// </summary>
        public TextContent TextContentInstance
        {
            get
            {
                return m_TextContentInstance;
            }
            set
            {
                m_TextContentInstance = value;
            }
        }
        #endregion

        #region "SimpleProperties"

        /// <summary>
        /// Implements the protected property of this name from the base class.
        /// </summary>
        /// <remarks>
        /// This value is case sensitive as shown.
        /// </remarks>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand"/>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseGraphicCommand"/>
        protected override void SetGraphicCommandTypeHelper() { GraphicCommandType = BaseGraphicCommand.GraphicCommandTypes.Simple; }

        /// <summary>
        /// Used to uniquely identify the command during debug and other operations.
        /// </summary>
        /// <returns>A string nicely describing the command.</returns>
        /// <remarks>
        /// *NEVER* From inside ToString(), call any other code that calls ToString().  Even
        /// if it's exclusively for debugging.
        /// </remarks>
        public override string ToString()
        {
            // SimpleText is appended in full with no truncation, for example
            // "ReportLibrary.Engines.Reporting.Commands.TextCommand[SimpleText=Total]".
            string strTemp = GetType().ToString();

            if (SimpleText != null)
            {
                strTemp = strTemp + "[SimpleText=" + SimpleText + "]";
            }

            return strTemp;
        }

        #endregion

        #region "Command Helpers"

        /// <summary>
        /// Called to make sure that the XML attribute that pertain to the <b>Text</b>
        /// class are added to the object.
        /// </summary>
        /// <param name="a_ReportEngine">Called only so it can validate the file name (when applicable).</param>
        /// <param name="a_FutureParentCommand">This command has not been added yet or this command does not have a physical parent yet, but it's value is not nullable.</param>
        /// <param name="a_XmlAttribute">The XML attribute to be added to this class.</param>
        /// <returns>True if the attribute is correct and was added, false otherwise.</returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            return ProcessReflectedXmlAttribute(this, a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }
        #endregion

        #region "Sub commands"

        /// <summary>Implements the protected property of this name from the base class.</summary>
        /// <remarks>This routine must not return a null.</remarks>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseCommand"/>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.BaseGraphicCommand"/>
        /// <remarks>Only the font command is allowed as a sub command.</remarks>
        private static ThreadSafeList<Type> m_SubCommandTypes;

        /// <summary>
        /// Built on first read and stored in a static field shared by all TextCommand instances.
        /// FontCommand is the only subcommand type allowed.
        /// </summary>
        internal override ThreadSafeList<Type> AllowedSubCommandTypes 
        {
            get
            {
                if (m_SubCommandTypes == null)
                {
                    m_SubCommandTypes = new ThreadSafeList<Type>();
                    m_SubCommandTypes.Add(typeof(FontCommand));
                }

                return m_SubCommandTypes;
            }
        }

        #endregion

        #region"Explicit Member Properties"

        /// <summary>The string representing the text you are adding to the report.</summary>
        string m_strContent = null;
        /// <summary>The string representing the text you are adding to the report.</summary>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.String, RefCmdInfoAttribute.CmdRequired.Required,
            false, Int32.MinValue, Int32.MaxValue)]
        public string Content
        {
            get
            {
                return m_strContent;
            }
            set
            {
                m_strContent = value;
            }
        }

        /// <summary>The angular value to rotate.</summary>
        double? m_dblRotate = null;
        /// <summary>The angular value to rotate.</summary>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Float, RefCmdInfoAttribute.CmdRequired.Optional,
            true, -360, 360)]
        public double Rotate
        {
            // An unset rotation reads as 0. The attribute limits assigned values to -360 through
            // 360.
            get
            {
                if (m_dblRotate == null)
                {
                    return 0.0D;
                }
                else
                {
                    return (double)m_dblRotate;
                }
            }
            set
            {
                m_dblRotate = value;
            }
        }

        /// <summary>True if you want the text to match the height or width of the container.</summary>
        /// <remarks>Default is false.</remarks>
        bool? m_bAutoReduce = null;
        /// <summary>True if you want the text to match the height or width of the container.</summary>
        /// <remarks>Default is false.</remarks>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Boolean, RefCmdInfoAttribute.CmdRequired.Optional, true, 0, 360)]
        public bool AutoReduce
        {
            get
            {
                // Unset reads as false, which matches the documented default.
                if (m_bAutoReduce == null)
                {
                    return false;
                }
                else
                {
                    return (bool)m_bAutoReduce;
                }
            }
            set
            {
                m_bAutoReduce = value;
            }
        }

        /// <summary>The horozontal alignment.</summary>
        /// <remarks>Default is Left.</remarks>
        HorzAligns? m_HorzAlign = null;
        /// <summary>The horozontal alignment.</summary>
        /// <remarks>Default is Left.</remarks>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Enum, RefCmdInfoAttribute.CmdRequired.Optional, "HorzAligns.Left")]
        public HorzAligns HorzAlign
        {
            get
            {
                // Unset reads as HorzAligns.Left, the default named in the attribute.
                if (m_HorzAlign == null)
                {
                    return HorzAligns.Left;
                }
                else
                {
                    return (HorzAligns)m_HorzAlign;
                }
            }
            set
            {
                m_HorzAlign = value;
            }
        }

        /// <summary>The vertical alignment.</summary>
        /// <remarks>Default is Top.</remarks>
        VertAligns? m_vertAlign = null;
        /// <summary>The vertical alignment.</summary>
        /// <remarks>Default is Top.</remarks>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.Enum, RefCmdInfoAttribute.CmdRequired.Optional, "VertAligns.Top")]
        public VertAligns VertAlign
        {
            get
            {
                // Unset reads as VertAligns.Top, the default named in the attribute.
                if (m_vertAlign == null)
                {
                    return VertAligns.Top;
                }
                else
                {
                    return (VertAligns)m_vertAlign;
                }
            }
            set
            {
                m_vertAlign = value;
            }
        }

        #endregion

        #region "Testing for size"

        /// <summary>True if the Width was set during the last constructor call.</summary>
        public bool HadWidth
        {
            get
            {
                // Convert.ToBoolean returns false for a null object, so an unset value reads as
                // false.
                return (Convert.ToBoolean(m_bHadWidth));
            }
        }
        /// <summary>True if the Width was set during the last constructor call.</summary>
        bool? m_bHadWidth = null;

        /// <summary>True if the Height was set during the last constructor call.</summary>
        public bool HadHeight
        {
            get
            {
                // An unset value reads as false, just as in HadWidth.
                return (Convert.ToBoolean(m_bHadHeight));
            }
        }
        /// <summary>True if the Height was set during the last constructor call.</summary>
        bool? m_bHadHeight = null;
        #endregion

        #region "Misc properties"

        /// <summary>The name of the font to use.</summary>
        /// <remarks>Added to make it easier for external sources to change the font.</remarks>
        string m_strFontName = null;
        /// <summary>The name of the font to use.</summary>
        /// <remarks>Added to make it easier for external sources to change the font.</remarks>
        public string FontName
        {
            get
            {
                return m_strFontName;
            }
            set
            {
                m_strFontName = value;
            }
        }

        /// <summary>Used to identify the color we wish to use.</summary>
        /// <param name="a_bAsPrinter">Used for all Color values to force the rendering to use the printer colors which is important on custom background colored reports.</param>
        /// <returns>The actual color.</returns>
        public Color GetTextColor(bool a_bAsPrinter)
        {
            // The stored key is resolved through BaseCommand.GetColor, with Color.Black passed as
            // the fallback.
            return BaseCommand.GetColor(a_bAsPrinter, m_strTextColorKey, Color.Black);
        }

        /// <summary>Sets the text color.</summary>
        /// <param name="a_Color">The color to use.</param>
        public void SetTextColor(Color a_Color)
        {
            // The color is stored as a key built by ReportEngine.MakeColorKey, not as a Color, and
            // is read back only through GetTextColor.
            m_strTextColorKey = ReportEngine.MakeColorKey(a_Color);
        }

        /// <summary>The text color of the command.</summary>
        string m_strTextColorKey = null;
        #endregion

        #region"Rendering implementation"

        /// <summary>
        /// Called to see if this command uses the SizeDimensions update.
        /// </summary>
        /// <remarks>
        /// If it doesn't need it, the engine can skip calling update size dimensions for the pass6 size calculations.
        /// </remarks>
        /// <returns>True if this command and it's subcommands need size calculations, false otherwise.</returns>
        public override bool RequiresSizeDimensions { get { return true; } }
        #endregion
    }
}
