using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Mercury.Orders.Controls
{
	/// <summary>
	/// The orders view's preview of the selected order: its client's logo and its details (order,
	/// status, product, address, client, dates, fee).
	/// </summary>
	public class OrderPreviewPane : UserControl
	{
		readonly PictureBox m_picLogo = new PictureBox { Dock = DockStyle.Left, Width = 96, SizeMode = PictureBoxSizeMode.Zoom };
		readonly Label m_lblDetails = new Label { Dock = DockStyle.Fill, Padding = new Padding(6) };

		public OrderPreviewPane()
		{
			Height = 110;
			BackColor = SystemColors.Window;
			ForeColor = SystemColors.WindowText;
			Controls.Add(m_lblDetails);
			Controls.Add(m_picLogo);
		}

		/// <summary>The order shown; null when the pane is empty.</summary>
		public MercOrder Order { get; private set; }

		/// <summary>The logo of the order's client.</summary>
		public Image ClientLogo
		{
			get { return m_picLogo.Image; }
			set { m_picLogo.Image = value; }
		}

		/// <summary>The details of the pane's order, as shown.</summary>
		public string DetailsText
		{
			get { return m_lblDetails.Text; }
		}

		/// <summary>Empties the pane.</summary>
		public void Clear()
		{
			Order = null;
			m_lblDetails.Text = "";
			m_picLogo.Image = null;
		}

		/// <summary>
		/// Shows the order; then onSet(this, true) runs, or onError(this, exception) when its details
		/// can't be read. False when there is no order to show.
		/// </summary>
		public bool BeginSetOrder(MercOrder oOrder, Action<object, bool> onSet, Action<object, Exception> onError)
		{
			if (oOrder == null)
				return false;
			try
			{
				Order = oOrder;
				m_lblDetails.Text = string.Format("Order {0}   {1}\r\n{2}\r\n{3}, {4}, {5} {6}\r\nClient: {7}\r\nOrdered {8:d}, due {9:d}   Fee {10}",
					oOrder.LongOrderID, oOrder.StatusDesc, oOrder.ProductDesc, oOrder.Address1, oOrder.City, oOrder.State, oOrder.Zip,
					oOrder.ClientName, oOrder.OrderDate, oOrder.DueDate, oOrder.Fee);
				if (onSet != null)
					onSet(this, true);
			}
			catch (Exception exc)
			{
				if (onError != null)
					onError(this, exc);
			}
			return true;
		}
	}

	/// <summary>Client logos of the preview pane: image files named after the client.</summary>
	public static class PreviewPane
	{
		/// <summary>The logo of the client, else the default image.</summary>
		public static Image GetClientLogo(string strClientName, Dictionary<string, Image> dictLogos, Image imgDefault)
		{
			Image img;
			lock (dictLogos)
				return strClientName != null && dictLogos.TryGetValue(strClientName, out img) ? img : imgDefault;
		}

		/// <summary>Adds the images of the folder (beside the program when relative), by file name without extension.</summary>
		public static void LoadClientLogos(Dictionary<string, Image> dictLogos, string strFolder)
		{
			string strDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strFolder);
			if (!Directory.Exists(strDir))
				return;
			foreach (string strFile in Directory.GetFiles(strDir))
			{
				string strExt = Path.GetExtension(strFile).ToLowerInvariant();
				if (strExt != ".png" && strExt != ".gif" && strExt != ".jpg" && strExt != ".bmp")
					continue;
				Image img = Image.FromFile(strFile);
				lock (dictLogos)
					dictLogos[Path.GetFileNameWithoutExtension(strFile)] = img;
			}
		}
	}
}
