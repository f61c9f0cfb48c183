using Mercury.Library;

namespace Mercury.Orders
{
	/// <summary>
	/// What the orders power view's order commands (041) read and write of an order: the list it was loaded
	/// in (whose user signs the calls), its status type, its client key, its delivery.
	/// </summary>
	public partial class MercOrder : IOrderFile
	{
		MercOrders m_oOrders;
		bool m_bDelivered;

		/// <summary>The orders the order was filled from.</summary>
		public MercOrders Orders
		{
			get { return m_oOrders; }
		}

		/// <summary>The status type the order's status is reported under.</summary>
		public int StatusReportingNumber
		{
			get { return m_nStatusTypeID; }
		}

		/// <summary>The key of the order's client (agency): its client company.</summary>
		public string NEAKey
		{
			get { return m_strClientCompany; }
		}

		/// <summary>True when a delivery date is recorded for the order (DELIVERYDATE).</summary>
		public bool IsDelivered
		{
			get { return m_bDelivered; }
		}

		/// <summary>Moves the order to the client of strNEAKey on the order service; the service's answer (1, or -1).</summary>
		public int UpdateClientId(int nUserRecordID, string strNEAKey)
		{
			int nResult = WebServices._MercuryDesktopSvc_Mercury().UpdateOrderClient(m_oOrders.User.UserName, m_oOrders.User.Password, m_nProductItemID, nUserRecordID, strNEAKey);
			if (nResult > 0)
				m_strClientCompany = strNEAKey;
			return nResult;
		}

		/// <summary>Records the order as delivered now on the order service; the service's answer (1, or -1).</summary>
		public int UpdateDeliveryDate(int nUserRecordID)
		{
			int nResult = WebServices._MercuryDesktopSvc_Mercury().SetDeliveryDate(m_oOrders.User.UserName, m_oOrders.User.Password, m_nProductItemID, nUserRecordID);
			m_bDelivered |= nResult > 0;
			return nResult;
		}
	}
}

namespace Mercury.Orders
{
	public partial class MercOrders
	{
		/// <summary>
		/// Prints the order (its details, a line each) to a PDF through 015's PDFWriter, "Order &lt;id&gt;.pdf" in the
		/// folder "Mercury Orders" of the temp folder, and opens it with the program the desktop opens PDFs with.
		/// </summary>
		public static string OpenOrderPDF(MercOrder oOrder)
		{
			string strFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Mercury Orders", "Order " + oOrder.ProductItemID + ".pdf");
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strFile));
			string[] astrLines = { "Order " + oOrder.ProductItemID + " (loan " + oOrder.LoanID + ")", "File number: " + oOrder.TrackingNumber, "Client: " + oOrder.ClientCompany,
				"Product: " + oOrder.ProductDesc, "Status: " + oOrder.StatusDesc, "Property: " + oOrder.Address, "Ordered: " + oOrder.OrderDate.ToString("yyyy-MM-dd"),
				"Due: " + oOrder.DueDate.ToString("yyyy-MM-dd"), "Fee: " + oOrder.Fee };
			using (eldefen.Common.PDFLib.PDFWriter oWriter = new eldefen.Common.PDFLib.PDFWriter(eldefen.Common.PDFLib.PDFLibrary.wPDFControl) { ReferencePrinterName = "" })
			using (System.Drawing.Font oFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 11))
			{
				if (!oWriter.BeginDoc(strFile) || !oWriter.StartPage(612, 792, false))
					throw new System.IO.IOException("The order could not be printed to " + strFile + ".");
				for (int i = 0; i < astrLines.Length; i++)
					oWriter.Canvas.DrawString(astrLines[i], oFont, System.Drawing.Brushes.Black, 72, 72 + 20 * i);
				oWriter.EndPage();
				oWriter.EndDoc();
			}
			System.Diagnostics.Process.Start(strFile);
			return strFile;
		}
	}
}
