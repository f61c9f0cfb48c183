using System.Data;
using System.Linq;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.StockPages.Controllers;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The find order page's view: the orders of the report's file number (eoGrid), the columns searched
	/// (lstSearchColumns) and the page's log (ucLog).
	/// </summary>
	public partial class FindOrderView : DeliveryPluginPageViewBase
	{
		public FindOrderView()
		{
			InitializeComponent();
		}

		/// <summary>Lists the orders through the page's controller and selects the one of the product item (if listed).</summary>
		internal void ShowOrders(FindOrderViewController controller, int nProductItemId)
		{
			controller.Initialize(eoGrid, lstSearchColumns);
			if (eoGrid.BindingContext == null)
				eoGrid.BindingContext = new BindingContext();
			eoGrid.DataSource = controller.GetOrders(string.Empty, OrderDateFilter.AllOrders, false);
			controller.HighlightSelectedOrder(eoGrid);
			eoGrid.ClearSelection();
			DataGridViewRow row = eoGrid.Select(r => r.Cells["Originating_Order_Id"].Value.ToString() == nProductItemId.ToString()).FirstOrDefault();
			if (row != null)
			{
				eoGrid.CurrentCell = row.Cells["Property_File_No"];
				row.Selected = true;
			}
			ucLog.Log(eoGrid.Rows.Count + " order(s) of the report's file number.");
		}
	}
}
