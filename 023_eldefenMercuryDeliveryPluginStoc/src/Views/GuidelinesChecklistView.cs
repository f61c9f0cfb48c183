using System.Drawing;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The guidelines checklist page's view: the page's title, help text and guidelines, and the View PDF button when
	/// the page's ViewPdfVisible is set (the page names no PDF, so the button opens none).
	/// </summary>
	public partial class GuidelinesChecklistView : DeliveryPluginPageViewBase
	{
		private readonly GuidelinesChecklistPage m_page;
		internal readonly Label lblHelpText = new Label { Name = "lblHelpText", Location = new Point(14, 60), Size = new Size(860, 40) };
		internal readonly TextBox txtGuidelines = new TextBox { Name = "txtGuidelines", Location = new Point(14, 105), Size = new Size(860, 230), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
		internal readonly Button btnViewPdf = new Button { Name = "btnViewPdf", Text = "View PDF", Location = new Point(14, 345), Size = new Size(100, 29) };

		public GuidelinesChecklistView(GuidelinesChecklistPage page)
		{
			m_page = page;
			AutoSize = false;
			ForeColor = Color.Black; // not the wizard panel's header colour, which its labels would take
			Controls.AddRange(new Control[] { lblHelpText, txtGuidelines, btnViewPdf });
		}

		public override void Activate()
		{
			base.Activate();
			PageTitle = m_page.PageTitle;
			lblHelpText.Text = m_page.HelpText;
			txtGuidelines.Text = m_page.Guidelines;
			btnViewPdf.Visible = m_page.ViewPdfVisible;
		}
	}
}
