// Types the keyboard handler names: the application-wide date entry state, the validation
// exceptions it throws, the date entry modes of the control and the key data command it skips.
using System;

namespace ReportLibrary.Engines.Contexts
{
    /// <summary>State shared by the whole application.</summary>
    public class ApplicationContext
    {
        private static readonly ApplicationContext s_Instance = new ApplicationContext();

        public static ApplicationContext ApplicationContextInstance
        {
            get { return s_Instance; }
        }

        /// <summary>True while a date field takes its date in the short (partial) style.</summary>
        public bool FullDateEntryShown { get; set; }
    }
}

namespace ReportLibrary.Engines
{
    public enum ParameterValidationFailureType { IsNull }

    public enum FieldValidationFailureType { IsNull }

    /// <summary>A method was given an invalid parameter.</summary>
    public class ParameterValidationException : ArgumentException
    {
        public ParameterValidationException(string a_strParameter, ParameterValidationFailureType a_Failure)
            : base("Parameter " + a_strParameter + " failed validation: " + a_Failure, a_strParameter)
        {
            Failure = a_Failure;
        }

        public ParameterValidationFailureType Failure { get; private set; }
    }

    /// <summary>An object's field holds an invalid value.</summary>
    public class FieldValidationException : InvalidOperationException
    {
        public FieldValidationException(string a_strField, FieldValidationFailureType a_Failure)
            : base("Field " + a_strField + " failed validation: " + a_Failure)
        {
            Failure = a_Failure;
        }

        public FieldValidationFailureType Failure { get; private set; }
    }
}

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>How a date being typed into a field is read.</summary>
    public enum DateEntryMode { Unknown, PartialDate, FullDate }
}

namespace ReportLibrary.Engines.Reporting.Commands
{
    public enum DatePresentationStyle { Short, Long }

    /// <summary>
    /// A command that holds key data of a field (its format) rather than showing one; the keyboard
    /// sends it no keys.
    /// </summary>
    public class KeyDataCommand : BaseCommand
    {
        public bool IsDateFormat { get; set; }

        public DatePresentationStyle DatePresentationStyle { get; set; }
    }
}
