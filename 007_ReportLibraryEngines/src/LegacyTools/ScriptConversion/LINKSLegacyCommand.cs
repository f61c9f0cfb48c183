using System.Collections.Generic;
#region ".NET Port Crap"
using System.Collections.Specialized;
using System.Text.RegularExpressions;
#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    internal class LINKSLegacyCommand : LegacyCommand
    {
        #region FIELDS and PROPERTIES

        private StringCollection m_scTriggerFields;
        public StringCollection TriggerFields 
        {
            get { return m_scTriggerFields; }
            set { m_scTriggerFields = value; }
        }

        private string m_strLinksAsTyped;
        public string LinksAsTyped
        {
            get { return m_strLinksAsTyped; }
            set { m_strLinksAsTyped = value; }
        }

        #endregion

        #region CONSTRUCTORS and DESTRUCTORS

        public LINKSLegacyCommand()
        {
        }

        #endregion

        #region METHODS

        #region .NET Port extension methods

        //The following Method was required because .net groups the a capture
        //Groups are the total matches to the regular expression, and Capture is
        //a captures associated with those groups, which will be more than one match
        //to the regular expression, if that regular expression captured is quantified (+,*)
        //but there is is not support for finding all the Captures of each group, so this static
        //method has been added to support it.
        private static string[] HelpGetRegexGroupCaptures(Match m)
        {
            List<string> captures = new List<string>();

            foreach (Group mg in m.Groups)
            {
                // A group that did not participate has no captures and adds an empty string, so
                // positions in the result stay aligned with the groups.
                if (mg.Captures.Count > 1)
                {
                    foreach (Capture c in mg.Captures)
                    {
                        captures.Add(c.Value);
                    }
                }
                else
                {
                    captures.Add(mg.Value);
                }
            }

            return captures.ToArray();
        }

        #endregion

        #endregion
    }
}
