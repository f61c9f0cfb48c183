/*
 * Runs a script statement as a report command, and can skip it when the statement carries a null
 * argument. Execute first checks the base conditional, then checks that a statement exists, then,
 * if SkipOnNullParameter is set, scans the statement's parts with ContainsNullParameter. Only
 * after those checks does it run the statement. Execute returns true on every path, so a skipped
 * statement never shows up as a failure. The statement is saved as the text of a Statement
 * element. The skip flag is read back from an XML attribute of the same name.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
	public class ExecuteCommand : BaseCommand
	{
        #region ExecuteCommand private variables...
        /// <summary>
        /// The script that Execute runs. While it is null, Execute does nothing, and the save adds
        /// no Statement element.
        /// </summary>
        private ReportLibrary.Engines.Reporting.ScriptParts.ScriptPart m_Statement = null;

        /// <summary>
        /// When true, Execute skips the statement if any part of it is null, as decided by
        /// ContainsNullParameter.
        /// </summary>
        private bool m_bSkipOnNullParameter = false;

        #endregion ExecuteCommand private variables...
        #region Constructor methods...
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecuteCommand()
        {
        }

        #endregion Constructor methods...

        // METHOD : AddBracketsToScriptedParameters
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool AddBracketsToScriptedParameters(string a_strMember)
        {
            return false;
        }

        // METHOD : ContainsNullParameter
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ContainsNullParameter(ReportLibrary.Engines.Reporting.ScriptParts.ScriptPart a_Part)
        {
            // Only the direct parts are walked here; nested ObjectParts are handled by recursion.
            for (int i = 0; i < a_Part.NumParts; ++i)
            {
                // An ObjectPart is never text-checked itself. Its wrapped object is searched
                // recursively, and only a null found inside ends the scan with true; otherwise the
                // scan moves to the next part.
                if (a_Part[i] is ReportLibrary.Engines.Reporting.ScriptParts.ObjectPart)
                    if (this.ContainsNullParameter((ReportLibrary.Engines.Reporting.ScriptParts.ScriptPart)((ReportLibrary.Engines.Reporting.ScriptParts.ObjectPart)a_Part[i]).Object))
                        return true;
                    else
                        continue;

                // Any other part counts as null when it is missing or when its trimmed text is
                // exactly "null". For example, " null " matches but "nullable" does not.
                if (a_Part[i] == null || a_Part[i].ToString().Trim() == "null")
                    return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsNullParameter()
        {
            // Execute checks m_Statement for null before it calls this.
            return this.ContainsNullParameter(this.m_Statement);
        }

        #region IParameterContainer Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            // A false conditional skips the statement but still returns true, as every path in
            // this method does.
            if (!this.EvaluateConditional(a_Navigation))
                return true;

            if (this.m_Statement == null || (m_bSkipOnNullParameter && this.ContainsNullParameter()))
                return true;

            this.m_Statement.Execute();

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool CommandToXmlNodeSaveParametersHelper(System.Xml.XmlDocument a_ParentDocument, System.Xml.XmlNode a_FutureParentXmlNode, System.Xml.XmlNode a_NewXmlNode)
        {
            // With no statement, no element is written and the save still reports success.
            if (this.m_Statement == null)
                return true;

            XmlNode node = a_ParentDocument.CreateNode(System.Xml.XmlNodeType.Element, "Statement", "");
            node.InnerText = this.m_Statement.ToString();
            a_NewXmlNode.AppendChild(node);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, System.Xml.XmlAttribute a_XmlAttribute)
        {
            if (a_XmlAttribute.Name.ToLower() == "skiponnullparameter")
            {
                bool bResult;
                // Boolean.TryParse ignores case, so "True" and "false" both parse. Text such as
                // "yes" leaves the flag false instead of throwing.
                this.m_bSkipOnNullParameter = Boolean.TryParse(a_XmlAttribute.Value, out bResult) ? bResult : false;

                return true;
            }

            return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }

        [Category("Misc"),
        Editor(typeof(ScriptPartUITypeEditor), typeof(UITypeEditor)),
        TypeConverter(typeof(ScriptPartTypeConverter))
        ]
        public ReportLibrary.Engines.Reporting.ScriptParts.ScriptPart Statement
        {
            get
            {
                return this.m_Statement;
            }
            set
            {
                this.m_Statement = value;
            }
        }

        // PROPERTY: SkipOnNullParameter - CATEGORY: Misc
        [Category("Misc"),
        Description("Skip this command if there is a null object being passed to this..."),
        ]
        public bool SkipOnNullParameter
        {
            get
            {
                return this.m_bSkipOnNullParameter;
            }
            set
            {
                this.m_bSkipOnNullParameter = value;
            }
        }
        #endregion IParameterContainer Members

    }
}
