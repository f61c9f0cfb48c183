/*
 * A partial form built on EldefenForm, whose designer half declares the message labels, picture
 * box, image list and the two glass buttons that the click handlers here are named after.
 */
using System;
using System.Windows.Forms;

using eldefen.Common.Library;

using eldefen.Mercury.DeliveryPlugin.Common;
using System.Security.Principal;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
	public partial class AIReadyFixDialog : EldefenForm
	{
        public AIReadyFixDialog()
        {
        }

        private void btnButton2_Click(object sender, EventArgs e)
        {
        }

        private void btnCancelDelivery_Click(object sender, EventArgs e)
        {
        }
	}
}
