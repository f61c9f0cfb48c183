namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>The field's value as the caret of ReportEngineControl reads it.</summary>
    public abstract partial class BaseFieldCommand
    {
        /// <summary>True when the field holds no value.</summary>
        public bool IsNull
        {
            get { return GetFieldDataValueAsString(true) == null; }
        }

        /// <summary>True when the field is locked against editing.</summary>
        public bool IsProtected
        {
            get { return Locked; }
        }

        /// <summary>Number of characters of the field's value.</summary>
        public int FieldValueLength
        {
            get { return (GetFieldDataValueAsString(false) ?? string.Empty).Length; }
        }
    }
}
