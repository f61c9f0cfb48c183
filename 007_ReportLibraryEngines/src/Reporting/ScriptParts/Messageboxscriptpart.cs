#region *** Using Statements ***
using System.Windows.Forms;
using eldefen.Common.Controls;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

#endregion *** Using Statements ***

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    // The special script that the Messagebox dialog creates calls this part; a script may call it by name too.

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
            // MessageBox(text, caption, buttons): shows the text in a message box (buttons by name, such as
            // YesNo; OK when not given) and yields the button clicked, a DialogResult boxed as object.
            string[] astrArgs = new string[3];
            for (int i = 0; i < astrArgs.Length; ++i)
                astrArgs[i] = (i < GetSubScriptPartCount()) ? SubScriptParts[i].CalculateValueAsString(a_Navigation, "") : "";
            MessageBoxButtons buttons = (astrArgs[2].Length == 0) ? MessageBoxButtons.OK : (MessageBoxButtons)System.Enum.Parse(typeof(MessageBoxButtons), astrArgs[2], true);
            return MessageBox.Show(astrArgs[0], astrArgs[1], buttons);
        }

    }
    //-----------
}
