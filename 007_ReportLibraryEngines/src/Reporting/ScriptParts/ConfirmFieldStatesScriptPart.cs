using System.Linq;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    ///     This simply returns all of the ids of the current fields as a pipe delimited collection of codes
    /// </summary>
    public class ConfirmFieldStatesScriptPart : FunctionBaseScriptPart
    {
        /// <summary>
        ///     Constructor
        /// </summary>
        public ConfirmFieldStatesScriptPart() { }

        protected override string UnParseHelperAutoNamePrefix
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns object rather than double, so a list of codes need not be a number. The codes are the
        /// field names of the current field's form, page by page; "" when no field is current.
        /// </summary>
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            Commands.FormCommand form = a_Navigation.CurrentForm;
            return (form == null) ? "" : string.Join("|", form.GetPages().SelectMany(p => p.Fields.Values).Select(f => f.FieldName));
        }
    }
}
