using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>The field's drop-down: its choices and the control that shows them.</summary>
    public abstract partial class BaseFieldCommand
    {
        /// <summary>What the field's drop-down shows (None: the field has none).</summary>
        public ComboBoxModes ComboBoxMode { get; set; }

        /// <summary>The field's choices as the form gives them, separated by '|'.</summary>
        public string ListValue { get; set; }

        /// <summary>The state of the control showing the field's drop-down (set when it opens it).</summary>
        public RenderingState RenderingState { get; set; }

        /// <summary>The field's value as text; setting it sets the field's value.</summary>
        public string Value
        {
            get { return GetFieldDataValueAsString(false); }
            set { SetFieldDataValueFromString(null, value, true); }
        }

        /// <summary>
        /// The choices of a list value ("a|b|c") as the drop-down shows them; the report engine's
        /// OnPopulateComboBoxListValues handlers may change them.
        /// </summary>
        public object[] ListViewValues(string a_strListValue)
        {
            List<object> values = new List<object>();
            foreach (string value in a_strListValue.Split('|'))
                if (value.Trim().Length > 0)
                    values.Add(value.Trim());
            if (ParentReportEngine != null)
                ParentReportEngine.PopulateComboBoxListValue(this, values);
            return values.ToArray();
        }
    }
}
