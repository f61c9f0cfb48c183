/*
 * Plain Windows Forms label offered as an ILabelControlViewProvider, adding no behaviour.
 */
using System.Windows.Forms;
using eldefen.Common.UI.ViewProviders;

namespace eldefen.Common.UI.WinForms.Views
{
    public class Label : System.Windows.Forms.Label, ILabelControlViewProvider
    {
        public Label()
        {
        }
    }
}
