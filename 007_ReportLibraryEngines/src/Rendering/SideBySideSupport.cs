using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Names used in side-by-side form (xfdf) files.
    /// </summary>
    public static class Schema
    {
        /// <summary>
        /// Script event names of grid fields (entered/changed, per column) and the attribute
        /// that marks a field driven by a tool.
        /// </summary>
        public static class Attribute
        {
            public const string EnteredSubject = "enteredSubject";
            public const string EnteredComp1 = "enteredComp1";
            public const string EnteredComp2 = "enteredComp2";
            public const string EnteredComp3 = "enteredComp3";
            public const string EnteredComp4 = "enteredComp4";
            public const string ChangedSubject = "changedSubject";
            public const string ChangedComp1 = "changedComp1";
            public const string ChangedComp2 = "changedComp2";
            public const string ChangedComp3 = "changedComp3";
            public const string ChangedComp4 = "changedComp4";
            public const string ChangedComp5 = "changedComp5";
            public const string ChangedComp6 = "changedComp6";
            public const string AutoTool = "autoTool";
        }
    }

    /// <summary>
    /// The keyboard navigation script of a side-by-side layout (property type, arrow side,
    /// comparable count) and its per-event scripts. The host registers them; a layout without
    /// one has empty scripts.
    /// </summary>
    public class CurrScriptInfo
    {
        private static readonly Dictionary<string, CurrScriptInfo> s_Registered = new Dictionary<string, CurrScriptInfo>();

        private readonly Dictionary<string, string> m_ScriptEvents = new Dictionary<string, string>();

        public string Script { get; set; } = string.Empty;

        public void SetScriptEvent(string a_strEvent, string a_strScript)
        {
            m_ScriptEvents[a_strEvent] = a_strScript;
        }

        public string GetScriptEvent(string a_strEvent)
        {
            string script;
            return m_ScriptEvents.TryGetValue(a_strEvent, out script) ? script : string.Empty;
        }

        private static string Key(PropertyType a_PropertyType, SideBySideFormBuilder.QuickListArrowSide a_Side, int a_iCompCount)
        {
            return a_PropertyType + "|" + a_Side + "|" + a_iCompCount;
        }

        public static void Register(PropertyType a_PropertyType, SideBySideFormBuilder.QuickListArrowSide a_Side, int a_iCompCount, CurrScriptInfo a_Info)
        {
            lock (s_Registered)
                s_Registered[Key(a_PropertyType, a_Side, a_iCompCount)] = a_Info;
        }

        public static CurrScriptInfo RetrieveCurrScriptInfo(PropertyType a_PropertyType, SideBySideFormBuilder.QuickListArrowSide a_Side, int a_iCompCount)
        {
            CurrScriptInfo info;
            lock (s_Registered)
                return s_Registered.TryGetValue(Key(a_PropertyType, a_Side, a_iCompCount), out info) ? info : new CurrScriptInfo();
        }
    }

    /// <summary>
    /// Script text helpers of grid commands.
    /// </summary>
    public static class NewBaseCommand
    {
        /// <summary>
        /// Moves the row references of a grid script (text[@y='n']) by the row's standard
        /// offset; a_bAdd false moves them back.
        /// </summary>
        public static string ProcessScriptData(int a_iStandardOffset, string a_strScript, bool a_bAdd)
        {
            if (a_iStandardOffset == 0 || string.IsNullOrEmpty(a_strScript))
                return a_strScript;
            int iDelta = a_bAdd ? a_iStandardOffset : -a_iStandardOffset;
            return Regex.Replace(a_strScript, @"@y='(-?\d+)'", m =>
                "@y='" + (int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) + iDelta).ToString(CultureInfo.InvariantCulture) + "'");
        }
    }

    /// <summary>
    /// Gives a gridlet's fields the command numbers its navigation XML assigns
    /// (&lt;field commandNumber="old" newCommandNumber="new"/&gt;), so they do not clash with
    /// other forms.
    /// </summary>
    public class GridletRenumber
    {
        private readonly XmlDoc m_Gridlet;
        private readonly Dictionary<string, string> m_NewNumbers = new Dictionary<string, string>();

        public GridletRenumber(XmlDoc a_Gridlet)
        {
            m_Gridlet = a_Gridlet;
        }

        public void SetupRenumberFields(ref XmlDocument ar_Navigation)
        {
            m_NewNumbers.Clear();
            foreach (XmlElement field in ar_Navigation.SelectNodes("//field[@commandNumber and @newCommandNumber]"))
                m_NewNumbers[field.GetAttribute("commandNumber")] = field.GetAttribute("newCommandNumber");
        }

        public void RenumberNav(ref XmlDoc ar_Gridlet)
        {
            foreach (XmlAttribute attr in ar_Gridlet.Doc.SelectNodes("//@commandNumber"))
            {
                string strNew;
                if (m_NewNumbers.TryGetValue(attr.Value, out strNew))
                    attr.Value = strNew;
            }
        }
    }
}
