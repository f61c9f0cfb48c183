namespace Mercury.Orders
{
	/// <summary>The names the orders power view (041) reads an order by.</summary>
	public partial class MercOrder
	{
		/// <summary>The order's id as the orders grid shows it in its first column (the product item).</summary>
		public string LongOrderID
		{
			get { return m_nProductItemID.ToString(); }
		}

		/// <summary>The client the order is for (the order row's CLIENTCOMPANY).</summary>
		public string ClientName
		{
			get { return m_strClientCompany; }
		}
	}
}
