/*
 * Declares only static fields and a private enum of argument kinds. Because every field is static,
 * all instances share them, and the empty instance constructor leaves them untouched.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class LegacyScriptConverter
    {
        /// <summary>
        /// Static state is shared by every converter on every thread, so a value set through one
        /// instance is seen by all of them.
        /// </summary>
        private static Guid REFLECTSIGNUSERID;
        private static Guid REFLECTSIGNUSERID2;
        private static Guid CALCBEGINLABELUSERID;
        private static FormCommand m_Form;
        private static ArrayList m_PagesToAddToForm;
        private static StringCollection m_ImaginaryFieldNames;
        private static bool m_bIsGridlet;
        private static Regex rxPart1;
        private static Regex rxPart1Sign;
        private static Regex rxPart1Label;
        private static Regex rxPart1PrecDot;
        private static Regex rxPart1PrecSign;
        private static Regex rxPart1PrecInt;

        public LegacyScriptConverter()
        {
        }

        /// <summary>
        /// Names five kinds of script argument, two of which are optional variants.
        /// </summary>
        private enum ArgumentTypes
        {
            QuotedText,
            String,
            Number,
            Optionals,
            OptionalQuotedText
        }
    }
}
