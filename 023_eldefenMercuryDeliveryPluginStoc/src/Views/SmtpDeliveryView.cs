using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Model;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Views
{
	/// <summary>
	/// The SMTP delivery page's view: the sender's and the recipient's addresses, the subject and the message,
	/// the values the page's SmtpDeliveryData holds.
	/// </summary>
	public partial class SmtpDeliveryView : DeliveryPluginPageViewBase
	{
		public SmtpDeliveryView()
		{
			InitializeComponent();
		}

		internal void ShowData(SmtpDeliveryData data)
		{
			txtYourEmailAddress.Text = data.YourEmailAddress;
			txtDestinationEmailAddress.Text = data.DestinationEmailAddress;
			txtSubject.Text = data.Subject;
			txtBody.Text = data.Body;
		}

		internal SmtpDeliveryData ReadData()
		{
			return new SmtpDeliveryData
			{
				YourEmailAddress = txtYourEmailAddress.Text.Trim(),
				DestinationEmailAddress = txtDestinationEmailAddress.Text.Trim(),
				Subject = txtSubject.Text,
				Body = txtBody.Text
			};
		}
	}
}
