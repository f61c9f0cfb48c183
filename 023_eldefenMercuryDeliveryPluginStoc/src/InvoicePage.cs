/*
 * Defines an invoice preview page. Its constructor sets the title, header and both help texts, and
 * CreateView passes the page to InvoicePageView, which receives those values. CanDeactivate always
 * returns false.
 */
using System;
using System.Windows.Forms;

using eldefen.Mercury.DeliveryPlugin.Common;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public class InvoicePage : DeliveryPluginPageBase
	{

        public override bool CanDeactivate
        {
			get
            {
                return false;
            }
        }

        public String InvoiceForm { get; set; }
        public String InvoiceDesc { get; set; }
		public String HelpText { get; set; }
		public String ReportViewHelpText { get; set; }

		public InvoicePage( IDeliveryPluginHost host ) : base( host )
		{
			this.Title = "Invoice Preview";
			this.Header = "Don't forget...to print this invoice for your records.";
			this.HelpText = "This page will give you an overview of charges associated with this delivery, taxes, discount plans, etc.";

			this.ReportViewHelpText = "The invoice or receipt for this delivery will be shown below, please read it carefully prior to submitting.";

			// do nothing
		}

		protected override DeliveryPluginPageViewBase CreateView()
		{
			return new Views.InvoicePageView( this );
		}
    }
}
