using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class CommaScriptPart : ScriptPart
    {
        //--------------------------------------------------------------------------------
        /// <summary>
        /// This constructor establishes the singular token used to match parts of this type of script part.
        /// </summary>
        public CommaScriptPart()
        {
            // This part matches only the comma symbol.
            Symbol = SYMBOL_COMMA;    
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            get { return "CommaScriptPart-"; }
        }
        //--------------------------------------------------------------------------------
    }
}
