using System.Drawing;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The view its page creates (CreateView): the message and the job id box its view controller names. Nothing
	/// creates that controller (the page does not, and no plug-in lists the page), so nothing reads them.
	/// </summary>
	public partial class AIReadyJobNumberView : DeliveryPluginPageViewBase
	{
		internal readonly Label lblMessage = new Label { Name = "lblMessage", Location = new Point(14, 60), Size = new Size(860, 40) };
		internal readonly TextBox txtJobId = new TextBox { Name = "txtJobId", Location = new Point(14, 105), Size = new Size(300, 20) };

		public AIReadyJobNumberView()
		{
			Controls.AddRange(new Control[] { lblMessage, txtJobId });
		}
	}
}
