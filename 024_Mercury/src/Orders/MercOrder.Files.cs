using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Mercury.Library;

namespace Mercury.Orders
{
	/// <summary>
	/// An order's file (ORDERFILE: its .ORD, or another document) as the orders power view (041) opens and exports it:
	/// fetched from the order service (DownloadDocument) into Mercury's import folder, mercury/delivery/import on the
	/// desktop, and the vendor software it came from (VENDORNAME, VENDORORDERDOCNUMBER: the vendor's record of a PDF order).
	/// </summary>
	public partial class MercOrder
	{
		string m_strVendorName, m_strVendorOrderDocNumber;

		/// <summary>The folder Mercury keeps order files in.</summary>
		public static string ImportFolder
		{
			get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "mercury", "delivery", "import"); }
		}

		/// <summary>The order's file in the import folder, fetched from the order service when it is not there; null: the order has none.</summary>
		public string Path
		{
			get
			{
				if (String.IsNullOrEmpty(m_strOrderFile))
					return null;
				string strFile = System.IO.Path.Combine(ImportFolder, m_strOrderFile);
				if (!File.Exists(strFile))
				{
					Directory.CreateDirectory(ImportFolder);
					WebServices.DownloadDocument(m_oOrders.User, m_nLoanID, m_nProductItemID, m_strOrderFile, strFile);
				}
				return strFile;
			}
		}

		public string VendorName
		{
			get { return m_strVendorName; }
		}

		public string VendorOrderDocNumber
		{
			get { return m_strVendorOrderDocNumber; }
		}

		/// <summary>The order's record: its product item.</summary>
		public int RecordID
		{
			get { return m_nProductItemID; }
		}

		/// <summary>
		/// Writes the order's file for the user's vendor software of that id: its ORDER element marked with the software, in
		/// the software's folder on the desktop (&lt;desktop&gt;/&lt;software&gt;/&lt;order file&gt;), where importing takes it from.
		/// </summary>
		public void Export(int nVendorSoftwareID)
		{
			VendorManagement.VendorSoftware vs = VendorManagement.VendorSoftware.GetVendorSoftwaresForOrders().Find(v => v.RecordID == nVendorSoftwareID);
			XElement xOrder = XElement.Load(Path);
			xOrder.SetAttributeValue("VENDORSOFTWARE", vs.Software);
			string strFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), vs.Software);
			Directory.CreateDirectory(strFolder);
			xOrder.Save(System.IO.Path.Combine(strFolder, m_strOrderFile));
		}
	}

	public partial class MercOrders
	{
		public IEnumerable<MercOrder> Orders
		{
			get { return m_lstOrders; }
		}

		/// <summary>The user's orders of the vendor's PDF order of record nRecordID, of the agency and vendor given, as loaded here.</summary>
		public MercOrders AddPdfOrder(decimal nRecordID, int nAgencyID, string strVendorName)
		{
			return new MercOrders(User) { m_lstOrders = m_lstOrders.FindAll(o => o.RecordID == nRecordID && o.VendorName == strVendorName) };
		}
	}
}
