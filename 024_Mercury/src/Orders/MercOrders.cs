using System;
using System.Collections.Generic;
using System.Data;
using Mercury.Library;
using Mercury.Library.MercuryDesktopSvc;

namespace Mercury.Orders
{
	/// <summary>
	/// The list of a Mercury user's orders, loaded from the MercuryDesktop order service (GetOrders)
	/// into Table, one MercOrder filled from each row. The indexer and Count are by list position.
	/// </summary>
	public partial class MercOrders
	{
		/// <summary>GetOrders search field that matches the order's reference (tracking) file number.</summary>
		public const int SearchField_ReferenceFileNumber = 1;
		/// <summary>GetOrders filter that leaves out completed and cancelled orders.</summary>
		public const int Filter_OpenOrders = 1;

		private List<MercOrder> m_lstOrders = new List<MercOrder>();

		public MercOrders()
		{
		}

		public MercOrders(MercUser oUser)
		{
			User = oUser;
		}

		/// <summary>The user whose orders are loaded; its UserName and Password sign each call.</summary>
		public MercUser User { get; set; }

		/// <summary>The rows of the last search, as the service returned them.</summary>
		public DataTable Table { get; private set; }

		public int Count
		{
			get { return m_lstOrders.Count; }
		}

		public MercOrder this[int nIndex]
		{
			get { return m_lstOrders[nIndex]; }
		}

		/// <summary>
		/// Loads the orders whose reference file number is strReferenceFileNumber, placed within the
		/// last nHours hours (all dates when nHours is 0 or less); bOpenOrdersOnly leaves out completed
		/// and cancelled ones. Throws when the service refuses the call.
		/// </summary>
		public void SearchByReferenceFileNumber(string strReferenceFileNumber, int nHours, bool bOpenOrdersOnly)
		{
			string strFromDate = nHours > 0 ? DateTime.Now.AddHours(-nHours).ToString("yyyy-MM-dd HH:mm:ss") : "";
			OrdersReturn oReturn = WebServices._MercuryDesktopSvc_Mercury().GetOrders(User.UserName, User.Password, strFromDate, "",
				bOpenOrdersOnly ? Filter_OpenOrders : 0, 1, 0, SearchField_ReferenceFileNumber, strReferenceFileNumber ?? "", 0, 1);
			if (!oReturn.Successful)
				throw new InvalidOperationException(oReturn.ErrorMessage);
			Load(oReturn.Orders);
		}

		/// <summary>
		/// The archived orders among the loaded ones that match the DataTable select expression.
		/// </summary>
		public DataRow[] GetArchivedOrders(string strSelect)
		{
			if (Table == null || !Table.Columns.Contains("ARCHIVED"))
				return new DataRow[0];
			return Table.Select("(" + strSelect + ") AND ARCHIVED <> 0");
		}

		/// <summary>
		/// Changes the order's status on the service (SetStatusWithInfo) to nStatusID, with
		/// strMessage as its history note. Returns the service's answer: the status set, or -1.
		/// </summary>
		public int SetStatus(MercOrder oOrder, int nStatusID, string strMessage)
		{
			return WebServices._MercuryDesktopSvc_Mercury().SetStatusWithInfo(User.UserName, User.Password, oOrder.LoanID, oOrder.ProductItemID,
				nStatusID, strMessage ?? "", 0, 0, DateTime.Now, "", "", false, "", "", "", "", false, "", "", "", "", "",
				Sources.MercuryDesktop, DeviceTypes.Desktop, 1);
		}

		private void Load(DataTable oTable)
		{
			Table = oTable ?? new DataTable("Orders");
			m_lstOrders = new List<MercOrder>();
			foreach (DataRow oRow in Table.Rows)
				m_lstOrders.Add(new MercOrder(this, oRow));
		}
	}

	/// <summary>
	/// Kind of order, read from the ORDERTYPE column. Unknown is not the zero value: a MercOrder
	/// never filled holds 0.
	/// </summary>
	public enum OrderType
	{
		Unknown = -1,
		Order = 1,
		UTOrder,
		QCOrder,
		PreCheckDueDiligence,
		PreCheckDueDiligenceCTA,
		PreCheckDueDiligenceFHA,
		PreCheckFastTrackPreEndorsement,
		PreCheckFastTrackPostEndorsement,
		XapPreCheckFastTrackCompanion
	}
}
