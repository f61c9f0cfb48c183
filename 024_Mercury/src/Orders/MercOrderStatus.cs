using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common;
using Mercury.Library;

namespace Mercury.Orders
{
	/// <summary>
	/// An order's statuses as the order service keeps them (GetOrderHistory: first its current status and who
	/// holds it, then its history, newest first), and a status added to it (SetStatusWithInfo, through
	/// MercOrders.SetStatus while the order status form shows).
	/// </summary>
	public class MercOrderStatus
	{
		public enum StatusActions
		{
			Add,
			/// <summary>Undoes the latest change to the status code given: the status before it is set again.</summary>
			Restore
		}

		readonly MercOrder m_oOrder;

		public MercOrderStatus(MercOrder oOrder)
		{
			m_oOrder = oOrder;
			MercUser oUser = oOrder.Orders.User;
			Statuses = WebServices._MercuryDesktopSvc_Mercury().GetOrderHistory(oUser.UserName, oUser.Password, oOrder.ProductItemID);
		}

		/// <summary>The order's statuses (STATUSID, PREVIOUSSTATUSID, STATUSDESC, STATUSSTAMP, STATUSBY, MESSAGE).</summary>
		public DataTable Statuses { get; private set; }

		/// <summary>Who holds the order's current status; "Unassigned" when no one does.</summary>
		public string StatusBy
		{
			get { return Statuses.Rows.Count > 0 ? Convert.ToString(Statuses.Rows[0]["STATUSBY"]) : "Unassigned"; }
		}

		/// <summary>
		/// Adds the status of the code given (Restore: sets again the status before the latest change to that code);
		/// the service's answer: the status set, or -1 (also when there is nothing to restore).
		/// </summary>
		public int Add(int nUserRecordID, string strStatusCode, int nStatusReportingNumber, StatusActions action = StatusActions.Add)
		{
			int nStatusID = int.Parse(strStatusCode);
			if (action == StatusActions.Restore)
			{
				DataRow oChange = Statuses.Rows.Cast<DataRow>().Skip(1).FirstOrDefault(r => Convert.ToInt32(r["STATUSID"]) == nStatusID);
				if (oChange == null || oChange["PREVIOUSSTATUSID"] == DBNull.Value)
					return -1;
				nStatusID = Convert.ToInt32(oChange["PREVIOUSSTATUSID"]);
			}
			string strMessage = action + " " + strStatusCode + " by user " + nUserRecordID + " (reported under " + nStatusReportingNumber + ")";
			return OrderStatusForm.Execute(null, f => m_oOrder.Orders.SetStatus(m_oOrder, nStatusID, strMessage), "Order Status", "Setting the status of order " + m_oOrder.ProductItemID + "...");
		}

		/// <summary>The statuses the service offers, to pick one to add: OK adds it. The dialog's answer.</summary>
		public DialogResult ShowAddStatus(IWin32Window owner, int nUserRecordID, int nStatusReportingNumber)
		{
			MercUser oUser = m_oOrder.Orders.User;
			using (Form oForm = new Form { Text = "Add Status", Width = 320, Height = 120, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
			{
				ComboBox cboStatus = new ComboBox { Name = "cboStatus", DropDownStyle = ComboBoxStyle.DropDownList, Left = 8, Top = 8, Width = 290,
					DisplayMember = "STATUSDESC", ValueMember = "STATUSID", DataSource = WebServices._MercuryDesktopSvc_Mercury().GetStatuses(oUser.UserName, oUser.Password) };
				Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 142, Top = 44 };
				Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 222, Top = 44 };
				oForm.Controls.AddRange(new Control[] { cboStatus, btnOK, btnCancel });
				oForm.AcceptButton = btnOK;
				oForm.CancelButton = btnCancel;
				DialogResult result = oForm.ShowDialog(owner);
				if (result == DialogResult.OK && cboStatus.SelectedValue != null)
					Add(nUserRecordID, cboStatus.SelectedValue.ToString(), nStatusReportingNumber);
				return result;
			}
		}
	}
}
