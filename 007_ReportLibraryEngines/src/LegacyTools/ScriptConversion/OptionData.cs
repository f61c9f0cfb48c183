/*
 * Declares OptionData, a public class whose only member shown is an empty constructor, so it
 * carries no data yet.
 */
using System.Windows.Forms;

using ReportLibrary.Engines.Reporting;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class OptionData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OptionData()
        {

        }
    }//-------------
}
