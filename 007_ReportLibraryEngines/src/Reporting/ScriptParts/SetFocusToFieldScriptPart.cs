
/*
 * Script function that reads an extendable field state as its first parameter, registers a focus
 * request for it with the engine's viewer and returns that state.
 */
namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class SetFocusToFieldScriptPart : FunctionBaseScriptPart
    {
        public SetFocusToFieldScriptPart()
            : base()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            get
            {
                return "SetFocus";
            }
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            ExtendableFieldState fieldState = null;
            GetParameter<ExtendableFieldState>(0, out fieldState, a_Navigation);

            // The function's value is the field state it was given, not a result of the focus
            // registration.
            a_Navigation.Engine.Viewer.RegisterFocus(new ExtendableFieldFocus(fieldState));

            return fieldState;
        }
    }//end SetFocusToFieldScriptPart class
}//end namespace ReportLibrary.Engines.Reporting.ScriptParts
