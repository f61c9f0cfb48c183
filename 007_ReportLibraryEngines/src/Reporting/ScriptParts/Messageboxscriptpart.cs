#region *** Using Statements ***
using System.Windows.Forms;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

#endregion *** Using Statements ***

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    // This part does not behave the usual ScriptParta part and cannot be used in the general context.
    // It MUST only be used to generate a special script using the template.
    // This script part is implemented as a concatenation of several parts that exist and must and work properly --- 
    // it is not constructed in its entirety

    // This ScrtipPart must only be used to construct the special script that is created by the Messagebox dialog.

    //--------
    internal class MessageBoxScriptPart : FunctionBaseScriptPart
    {
        //------
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MessageBoxScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is the name this part takes when the formula is written back out.
                return "MessageBox";
            }
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            // This calculation never shows a dialog and always yields DialogResult.Cancel, boxed
            // as object.
            DialogResult result = DialogResult.Cancel;

            return result;
        }

    }
    //-----------
}
