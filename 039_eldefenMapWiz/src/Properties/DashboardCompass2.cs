/*
 * A UserControl whose public parameterless constructor has an empty body, so it adds nothing to
 * the base control.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace eldefen.MapWiz.Properties
{
    public partial class DashboardCompass2 : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DashboardCompass2()
        {
        }
    }
}
