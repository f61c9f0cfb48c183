using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// The state a field shows on its page (its text, read-only and enabled flags), kept apart
    /// from the command that owns it.
    /// </summary>
    public class BaseControl
    {
        public BaseControl(BaseCommand a_ReportCommand)
        {
            ReportCommand = a_ReportCommand;
            Text = "";
            Enabled = true;
        }

        public BaseCommand ReportCommand { get; private set; }
        public string Text { get; set; }
        public bool ReadOnly { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>A check box or radio button: its check character ('\0' when not checked).</summary>
    public class CheckBoxRadioButtonBaseControl : BaseControl
    {
        public CheckBoxRadioButtonBaseControl(BaseCommand a_ReportCommand)
            : base(a_ReportCommand)
        {
        }

        public char Checked { get; set; }
    }

    /// <summary>The pages of a form as shown: loaded once the form has pages.</summary>
    public class BasePageFlowControl
    {
        public BasePageFlowControl(FormCommand a_Form)
        {
            Form = a_Form;
        }

        public FormCommand Form { get; private set; }

        public bool IsLoaded
        {
            get { return Form.GetPages().Count > 0; }
        }
    }

    public class PageFlowControl : BasePageFlowControl
    {
        public PageFlowControl(FormCommand a_Form)
            : base(a_Form)
        {
            LinkedAssignments = new LinkedAssignments(a_Form);
        }

        public LinkedAssignments LinkedAssignments { get; private set; }
    }

    /// <summary>Finds the control of a field of the form by the field's name.</summary>
    public class LinkedAssignments
    {
        private readonly FormCommand m_Form;

        public LinkedAssignments(FormCommand a_Form)
        {
            m_Form = a_Form;
        }

        public BaseControl GetControlByFieldName(string a_strFieldName)
        {
            BaseCommand bc;
            if (a_strFieldName == null || !m_Form.FieldRelaxedNameList.TryGetValue(a_strFieldName, out bc))
                return null;
            CheckBoxRadioButtonBaseCommand crbbc = bc as CheckBoxRadioButtonBaseCommand;
            return (crbbc != null) ? crbbc.RenderControl : null;
        }
    }
}

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>Field names in the order they were added (a field group's members).</summary>
    public class FieldNameList
    {
        private readonly List<string> m_lsNames = new List<string>();
        private readonly Dictionary<string, object> m_dcValues = new Dictionary<string, object>();

        public ReadOnlyCollection<string> Keys
        {
            get { return m_lsNames.AsReadOnly(); }
        }

        public bool ContainsKey(string a_strName)
        {
            return a_strName != null && m_dcValues.ContainsKey(a_strName);
        }

        public void Add(string a_strName, object a_Value)
        {
            m_dcValues.Add(a_strName, a_Value);
            m_lsNames.Add(a_strName);
        }

        public bool Remove(string a_strName)
        {
            m_lsNames.Remove(a_strName);
            return m_dcValues.Remove(a_strName);
        }
    }

    /// <summary>A value whose changes go to the undo list unless set through ValueNoUndo.</summary>
    public class UndoableDataValue<T>
    {
        private readonly List<T> m_lsUndo = new List<T>();

        public T CurrentData { get; private set; }

        public T Value
        {
            get { return CurrentData; }
            set { m_lsUndo.Add(CurrentData); CurrentData = value; }
        }

        public T ValueNoUndo
        {
            set { CurrentData = value; }
        }
    }

    /// <summary>How a field is exported: its protected text and its default value.</summary>
    public class ExportElement
    {
        public string Text { get; set; }
        public UndoableDataValue<string> Default { get; set; }
    }

    /// <summary>Reports problems met while a form is read (to the trace log).</summary>
    public class ReportLoader
    {
        public int ErrorCount { get; private set; }

        public void OnParseError(string a_strMessage)
        {
            ErrorCount++;
            System.Diagnostics.Trace.TraceError("Form parse error: " + a_strMessage);
        }

        public void OnParseCommandInvalid()
        {
            ErrorCount++;
        }
    }

    public static class CharKeys
    {
        public const char SPACE = ' ';
    }
}
