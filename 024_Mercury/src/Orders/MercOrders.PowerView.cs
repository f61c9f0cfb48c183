using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Mercury.Library;
using Mercury.Library.MercuryDesktopSvc;

namespace Mercury.Orders
{
	public delegate void ManagedDialogEventHandler(object sender, ManagedDialogEventArgs e);
	public delegate void PollOrderStatusEventHandler(object sender, PollOrderStatusEventArgs e);

	/// <summary>A dialog the orders want the view to show (raised by order operations that ask the user).</summary>
	public class ManagedDialogEventArgs : EventArgs
	{
		public ManagedDialogEventArgs(string strMessage) { Message = strMessage; }
		public string Message { get; private set; }
	}

	/// <summary>What a poll of the order service found: the orders that are new since the last load.</summary>
	public class PollOrderStatusEventArgs : EventArgs
	{
		public PollOrderStatusEventArgs(int nNewOrders)
		{
			NewOrders = nNewOrders;
		}
		public int NewOrders { get; private set; }
		/// <summary>The text the view shows for the poll.</summary>
		public string StatusText
		{
			get { return NewOrders == 1 ? "1 new order" : NewOrders + " new orders"; }
		}
	}

	/// <summary>
	/// The orders power view's side of MercOrders (041): all the user's orders in Table, the view the
	/// grid shows (DefaultView, narrowed by criteria and searches), pages of it, and polling the order
	/// service for new orders. Each row also holds its MercOrder in the column DataRowObject.
	/// </summary>
	public partial class MercOrders
	{
		/// <summary>The column of an order row holding its MercOrder.</summary>
		public const string OrderObjectColumn = "DataRowObject";

		/// <summary>Seconds between two polls of the order service for new orders.</summary>
		public static int PollSeconds = 60;

		/// <summary>Criteria names of GetPagedOrdersView and the order row columns they match.</summary>
		static readonly Dictionary<string, string> s_dictCriteriaColumns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "CustomerName", "CLIENTCOMPANY" }, { "DepartmentName", "DEPARTMENTNAME" }, { "CustomerPO", "TRACKINGNUMBER" }, { "CountyName", "COUNTY" }
		};

		readonly SynchronizationContext m_oContext = SynchronizationContext.Current;
		System.Threading.Timer m_oPollTimer;
		PollOrderStatusEventHandler m_evPoll;

		public event ManagedDialogEventHandler ManagedDialogEvent;

		/// <summary>Raised when a poll finds new orders, once they are in Table (on the thread that made this object, when it has a synchronization context).</summary>
		public event PollOrderStatusEventHandler PollOrdersStatusEvent
		{
			add
			{
				m_evPoll += value;
				if (m_oPollTimer == null)
					m_oPollTimer = new System.Threading.Timer(Poll, null, PollSeconds * 1000, PollSeconds * 1000);
			}
			remove
			{
				m_evPoll -= value;
				if (m_evPoll == null && m_oPollTimer != null)
				{
					m_oPollTimer.Dispose();
					m_oPollTimer = null;
				}
			}
		}

		/// <summary>True once the orders have been loaded from the service.</summary>
		public bool OrdersLoaded { get; private set; }

		/// <summary>The orders the grid shows: Table, narrowed by the last criteria or search.</summary>
		public DataView DefaultView { get; private set; }

		/// <summary>Loads all the user's orders from the service into Table (newest first); false when the service refuses.</summary>
		public bool GetData()
		{
			OrdersReturn oReturn = WebServices._MercuryDesktopSvc_Mercury().GetOrders(User.UserName, User.Password, "", "", 0, 1, 0, 0, "", 0, 0);
			if (!oReturn.Successful)
				return false;
			Load(oReturn.Orders);
			Table.Columns.Add(OrderObjectColumn, typeof(MercOrder));
			for (int i = 0; i < m_lstOrders.Count; i++)
				Table.Rows[i][OrderObjectColumn] = m_lstOrders[i];
			Table.AcceptChanges();
			DefaultView = new DataView(Table);
			OrdersLoaded = true;
			return true;
		}

		/// <summary>Drops the loaded orders and loads them again from the service.</summary>
		public void RebuildCache()
		{
			OrdersLoaded = false;
			GetData();
		}

		/// <summary>
		/// Loads the orders and gives the page nPage (from 1; less than 1 is the first) of nPageSize
		/// of those matching the criteria: an order matches when any criterion's column holds its value
		/// (a value ending in % must begin the column's text). nFolderID 0 or more keeps the orders of
		/// that status type. nTotalPages is the number of pages (at least 1).
		/// </summary>
		public DataView GetPagedOrdersView(IDictionary<string, object> criteria, int nFolderID, int nPage, int nPageSize, out int nTotalPages)
		{
			if (!GetData())
				throw new InvalidOperationException("The order service refused the orders of " + User.UserName + ".");
			string strFilter = Filter(criteria);
			if (nFolderID >= 0)
				strFilter = (strFilter.Length > 0 ? "(" + strFilter + ") AND " : "") + "STATUSTYPEID = " + nFolderID;
			DefaultView.RowFilter = strFilter;
			nTotalPages = Math.Max(1, (DefaultView.Count + nPageSize - 1) / nPageSize);
			if (nTotalPages == 1)
				return DefaultView;
			int nFirst = (Math.Min(Math.Max(nPage, 1), nTotalPages) - 1) * nPageSize;
			DataTable oPage = Table.Clone();
			for (int i = nFirst; i < Math.Min(nFirst + nPageSize, DefaultView.Count); i++)
				oPage.ImportRow(DefaultView[i].Row);
			return oPage.DefaultView;
		}

		/// <summary>Narrows the view to the rows matching the criteria (as GetPagedOrdersView) and gives it back.</summary>
		public DataView GetFilterdData(DataView oView, IDictionary<string, object> criteria)
		{
			oView.RowFilter = Filter(criteria);
			return oView;
		}

		string Filter(IDictionary<string, object> criteria)
		{
			if (criteria == null || Table == null)
				return "";
			List<string> terms = new List<string>();
			foreach (KeyValuePair<string, object> criterion in criteria)
			{
				string strColumn;
				if (!s_dictCriteriaColumns.TryGetValue(criterion.Key, out strColumn) || !Table.Columns.Contains(strColumn))
					continue;
				string strValue = Convert.ToString(criterion.Value);
				bool bStartsWith = strValue.EndsWith("%");
				strValue = LikeValue(bStartsWith ? strValue.Substring(0, strValue.Length - 1) : strValue);
				terms.Add("[" + strColumn + "] LIKE '" + (bStartsWith ? "" : "%") + strValue + "%'");
			}
			return string.Join(" OR ", terms);
		}

		/// <summary>A text as a DataView LIKE pattern matches it literally.</summary>
		public static string LikeValue(string strValue)
		{
			return new string(strValue.SelectMany(c => c == '\'' ? "''" : c == '[' || c == ']' || c == '%' || c == '*' ? "[" + c + "]" : c.ToString()).ToArray());
		}

		/// <summary>
		/// Asks the service for the user's orders; orders not in Table yet are added to it and reported,
		/// posted to the thread that made this object (the grid's) where it has a synchronization context.
		/// </summary>
		void Poll(object state)
		{
			try
			{
				if (Table == null)
					return;
				OrdersReturn oReturn = WebServices._MercuryDesktopSvc_Mercury().GetOrders(User.UserName, User.Password, "", "", 0, 1, 0, 0, "", 0, 0);
				if (!oReturn.Successful || oReturn.Orders == null)
					return;
				HashSet<int> known = new HashSet<int>(m_lstOrders.Select(o => o.ProductItemID));
				List<DataRow> newRows = oReturn.Orders.Rows.Cast<DataRow>().Where(r => !known.Contains(Convert.ToInt32(r["PRODUCTITEMID"]))).ToList();
				if (newRows.Count == 0)
					return;
				SendOrPostCallback add = s =>
				{
					// Orders a load or an earlier poll brought in meanwhile are not added twice.
					newRows.RemoveAll(r => m_lstOrders.Any(o => o.ProductItemID == Convert.ToInt32(r["PRODUCTITEMID"])));
					if (newRows.Count == 0)
						return;
					foreach (DataRow oRow in newRows)
					{
						MercOrder oOrder = new MercOrder(this, oRow);
						m_lstOrders.Add(oOrder);
						DataRow oNew = Table.NewRow();
						foreach (DataColumn oColumn in oRow.Table.Columns)
							if (Table.Columns.Contains(oColumn.ColumnName))
								oNew[oColumn.ColumnName] = oRow[oColumn];
						oNew[OrderObjectColumn] = oOrder;
						Table.Rows.Add(oNew);
					}
					PollOrderStatusEventHandler handler = m_evPoll;
					if (handler != null)
						handler(this, new PollOrderStatusEventArgs(newRows.Count));
				};
				if (m_oContext != null)
					m_oContext.Post(add, null);
				else
					add(null);
			}
			catch (Exception exc)
			{
				// A failed poll (service gone, view closed) waits for the next one.
				System.Diagnostics.Debug.WriteLine(exc.Message);
			}
		}
	}
}
