/*
 * Defines a delivery page with settable address, subject and body. Its constructor fills the
 * subject and body from the delivery order's Fha, Va, borrower, address, city and state, and
 * Plugin must therefore be usable once the base constructor returns.
 */
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public partial class SmtpDeliveryPage : DeliveryPluginPageBase
	{
		public string DestinationEmailAddress { get; set; }		
		public string Subject { get; set; }
		public string Body { get; set; }
        
        public SmtpDeliveryPage( IDeliveryPluginHost host ) : base( host )
		{
            // build the subject
			this.Subject = "Mercury Delivery:  {0}{1}".xFormat(
                "{0} / {1} / {2} ({3}), ".xFormat( Plugin.DeliveryDefinition.ProductCode, Plugin.DeliveryOrder.Fha, Plugin.DeliveryOrder.Va, Plugin.DeliveryOrder.Borrower ),
                "{0}, {1}, {2}".xFormat( Plugin.DeliveryOrder.Address, Plugin.DeliveryOrder.City, Plugin.DeliveryOrder.State )
                );

            // build the body - need to use a "seed" coz we're doing a +=
			this.Body = "Mercury Delivery. Order Details Follow...\n\t";
			// The body's product code comes from the global host connection, while the subject
			// uses the delivery definition's, so the two can differ. For example, code X, Fha 1,
			// Va 2 and borrower B give "X / 1 / 2 (B), ".
			this.Body += "{0} / {1} / {2} ({3}), ".xFormat( GlobalContext.Instance.HostConnection.ProductCode, Plugin.DeliveryOrder.Fha, Plugin.DeliveryOrder.Va, Plugin.DeliveryOrder.Borrower );
			this.Body += "{0}, {1}, {2}".xFormat( Plugin.DeliveryOrder.Address, Plugin.DeliveryOrder.City, Plugin.DeliveryOrder.State );
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.SmtpDeliveryView();
		}
	}
}
