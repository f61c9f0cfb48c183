/*
 * Turns a legacy option string into a list of option objects. Parse repeatedly takes the next
 * option name from the front of the text with GetLeadOption and maps it to an Options member by
 * reflection. It then looks up the expected argument type in the static OptionTypes table and,
 * depending on that type, adds the option with no value, lets LegacyRgbColorOption read a colour,
 * or reads the raw value with ParseHelper and converts it with ValueHelper. ParseHelper takes the
 * string by reference and cuts the consumed value off its front, leaving the rest for the next
 * option. The type table is shared by all instances and must hold an entry for every option name
 * that can occur.
 */
using System;

using System.Collections;
using System.Drawing;
using System.Diagnostics;
using System.Reflection;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public partial class LegacyOption
    {
        /// <summary>
        /// Null marks an option with no argument; Parse adds such an option without reading any
        /// value.
        /// </summary>
        public enum OptionDataTypes
        {
            Null = 0,
            Text,
            Number,
            Color,
            RGBColor,
            FillPattern,
            Dash,
            Field,
            FieldList,
            FieldRange,
        };

        //Options contains all possible options (draw, page, and text)
        //may include leading '=' and exclude '='
        //if multiple names are the same their order here is priority
        public enum Options
        {
            /// <summary>
            /// Parse resolves names against these members through reflection with
            /// BindingFlags.GetField and no IgnoreCase, so a name must match a member exactly, case
            /// included.
            /// </summary>
            NULL = 0,
            HIDDEN,
            NOPRINT,
            FRAME,
            LEFT,
            RIGHT,
            CENTER,
            ITALIC,
            UNDERLINE,
            STRIKEOUT,
            THIN,
            LIGHT,
            MEDIUM,
            SEMIBOLD,
            BOLD,
            HEAVY,
            FONT,
            LARROW,
            RARROW,
            UARROW,
            DARROW,
            SZ,
            FG,
            BG,
            LINKS,
            FULLBOX,
            GROUP,
            NOLINE,
            NOROUND,
            ROUNDA,
            ROUNDB,
            ROUNDC,
            ROUND10,
            ROUND100,
            ROUND1000,
            ROUND5,
            ROUND50,
            ROUND500,
            ROUNDWHL,
            SHOWZEROS,
            PLUS,
            NUMBER,
            DIGITS2,
            COMMAS,
            ENTERSKIP,
            JUSTIFY,
            NOEDIT,
            NOCRLF,
            MAXCHARS,
            UPPERCASE,
            LOWERCASE,
            PASSFOCUS,
            UPPAGE,
            DOWNPAGE,
            UPSIDEDOWN,
            NORESIZE,
            EXNAVFIRSTFIELD,
            EXNAVLASTFIELD,
            EXNAVNEXTFIELD,
            EXNAVPREVFIELD,
            EXNAVNEXTDNFLD,
            EXNAVPREVUPFLD,
            EXNAVNEXTTABFLD,
            EXNAVPREVTABFLD,

            //from 460 dataform code
            BORDER,
            BORDERCOLOR,
            RGB,
            FILL, //FILL=
            FRGB,
            BRGB,
            DASH, //DASH=
            FRM, //FRM=
            NARROW//NARROW=
        }

        // Can be adjusted as new options 
        // are discovered?!
        private static Hashtable sm_htOptionTypes = new Hashtable();

        public static Hashtable OptionTypes
        {
            get { return sm_htOptionTypes; }
            set { sm_htOptionTypes = value; }
        }

        /// <summary>
        /// Stays NULL until Parse assigns the resolved member.
        /// </summary>
        private Options m_Option = LegacyOption.Options.NULL;
        public Options Option
        {
            get { return m_Option; }
            set { m_Option = value; }
        }

        private OptionDataTypes m_OptionDataType = OptionDataTypes.Null;

        public OptionDataTypes OptionDataType
        {
            get { return m_OptionDataType; }
            set { m_OptionDataType = value; }
        }

        private object m_Value = null;

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        #region Parse Code
        public LegacyOption()
        {
        }

        public virtual bool ParseHelper(ref string ar_strPostOptionNameContent)
        {
            // Only Text and RGBColor values are delimited; every other data type reads the next
            // whitespace-delimited word (a number, colour or field name).
            if (m_OptionDataType == OptionDataTypes.Text || m_OptionDataType == OptionDataTypes.RGBColor)
            {
                try
                {
                    // The first character is the delimiter. For "|Arial| SZ 10" the value is
                    // "Arial" and " SZ 10" is left for the next option. A leading letter means no
                    // delimiter, so false is returned. An empty string throws from the indexer.
                    char splitter = ar_strPostOptionNameContent[0];
                    if ((splitter != '\0') && (char.IsLetter(splitter)))
                    {
                        return false;
                    }
                    int endIndex = ar_strPostOptionNameContent.IndexOf(splitter, 1);
                    // Without a closing delimiter, false is returned and the content is left
                    // unchanged.
                    if (endIndex == -1)
                        return false;
                    string strValue = ar_strPostOptionNameContent.Substring(1, endIndex - 1);
                    ar_strPostOptionNameContent = ar_strPostOptionNameContent.Substring(endIndex + 1);
                    m_Value = strValue;
                    return true;
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    string strMessage = "Quinn fears the worst may have happened in LegacyOption.cs";
                    // Writes a trace line, removes one trace indent level and rethrows the
                    // exception to the caller.
                    Trace.WriteLine(strMessage);
                    Trace.Unindent();
                    throw ex;
                }
            }
            return ParseValue(ref ar_strPostOptionNameContent, false);
        }

        public static bool Parse(string a_strLegacyContent, System.Collections.ArrayList a_OptionList)
        {
            // The list is cleared first, so it holds only the options from this call.
            a_OptionList.Clear();

            bool bResult = false;
            string strEnumName;

            string strLegacyContent = a_strLegacyContent;
            
            while (null != (strEnumName = GetLeadOption(ref strLegacyContent)))
            {

                LegacyOption opt = new LegacyOption();
                // Reads the enum member named strEnumName as a static field; a name with no
                // matching member makes InvokeMember throw.
                opt.Option = (Options)LegacyOption.Options.NULL.GetType().InvokeMember(strEnumName, BindingFlags.GetField, null, null, null);
                opt.OptionDataType = (OptionDataTypes)sm_htOptionTypes[opt.Option];

                if (opt.OptionDataType == OptionDataTypes.Null)
                {
                    //
                    // Know no argument to follow
                    //
                    bResult = true;
                    a_OptionList.Add(opt);
                }
                else if (opt.OptionDataType == OptionDataTypes.RGBColor)
                {
                    // RGB colour options are read by the derived type, which stores a Color rather
                    // than text in Value.
                    LegacyRgbColorOption rgbOpt = new LegacyRgbColorOption();
                    rgbOpt.Option = opt.Option;
                    rgbOpt.OptionDataType = opt.OptionDataType;
                    // On failure the loop stops and false is returned; options added before this
                    // one stay in the list.
                    if (!(bResult = rgbOpt.ParseHelper(ref strLegacyContent)))
                    {
                        // ERROR ***
                        break;
                    }

                    a_OptionList.Add(rgbOpt);
                }
                else
                {
                    // A temporary option holds the raw text. Only opt, whose Value is converted by
                    // ValueHelper, is added to the list.
                    LegacyOption optSplitText = new LegacyOption();
                    optSplitText.Option = opt.Option;
                    optSplitText.OptionDataType = opt.OptionDataType;
                    if (!(bResult = optSplitText.ParseHelper(ref strLegacyContent)))
                    {
                        // ERROR ***
                        break;
                    }

                    // Handled for the RGBColor ( the color specific derived
                    // type) because it needs to make a call to TryParse using
                    // the Split text.
                    // Everything else resolves the option type in addition to
                    // the value.
                    opt.Value = ValueHelper(optSplitText.Option,
                                            opt.OptionDataType,
                                            (string)optSplitText.m_Value);

                    a_OptionList.Add(opt);

                }
            }
            // The result reflects the last option parsed; input with no options returns false.
            return bResult;
        }
        #endregion
    }
}
