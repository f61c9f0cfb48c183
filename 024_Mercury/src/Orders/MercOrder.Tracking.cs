using System;
using System.Data;

namespace Mercury.Orders
{
	/// <summary>
	/// The order's row in the Mercury orders table (ORDERID, the order_id that the delivery code
	/// records a report's completion under) and the kind of reports performed on it
	/// (REPORTSPERFORMED: empty or "S" standard, "P" pre-check, else the tracking type written).
	/// Like the other fields they are reset on each fill and stay "" when the row lacks them.
	/// </summary>
	public partial class MercOrder
	{
		string m_strOrderID, m_strReportsPerformed;

		public string OrderID
		{
			get { return m_strOrderID; }
			set { m_strOrderID = value; }
		}

		public string ReportsPerformed
		{
			get { return m_strReportsPerformed; }
			set { m_strReportsPerformed = value; }
		}

		void FillTracking(DataColumnCollection dccColumns, DataRow drRow)
		{
			m_strOrderID = dccColumns.Contains("ORDERID") && drRow["ORDERID"] != DBNull.Value ? drRow["ORDERID"].ToString() : "";
			m_strReportsPerformed = dccColumns.Contains("REPORTSPERFORMED") && drRow["REPORTSPERFORMED"] != DBNull.Value ? (string)drRow["REPORTSPERFORMED"] : "";
			m_bDelivered = dccColumns.Contains("DELIVERYDATE") && drRow["DELIVERYDATE"] != DBNull.Value;
			m_strVendorName = dccColumns.Contains("VENDORNAME") && drRow["VENDORNAME"] != DBNull.Value ? (string)drRow["VENDORNAME"] : null;
			m_strVendorOrderDocNumber = dccColumns.Contains("VENDORORDERDOCNUMBER") && drRow["VENDORORDERDOCNUMBER"] != DBNull.Value ? (string)drRow["VENDORORDERDOCNUMBER"] : null;
		}
	}
}
