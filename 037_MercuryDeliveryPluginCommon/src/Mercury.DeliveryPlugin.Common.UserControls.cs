/*
 * Base WPF user control for precheck plugin pages, whose constructor only loads the markup-defined
 * content through InitializeComponent.
 */
using System.Windows.Forms;
using Mercury.Library;
using System.Drawing.Printing;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.Appraisal.Report;

namespace Mercury.DeliveryPlugin.Common
{
    public partial class PrecheckPluginPageViewBaseWPF
        : System.Windows.Controls.UserControl
    {
        public PrecheckPluginPageViewBaseWPF()
            : base()
        {
            this.InitializeComponent();
        }

    }
}
