// Stand-in for a lender's delivery plug-in (the vendor package that the delivery host loads from
// AvailablePlugins.xml, here code MAIL): its page takes the e-mail addresses the report goes to. The
// plug-in's XML sets each page's Caption and Recipient; the page cannot be left with an address
// that is not one.
using System;
using System.Net.Mail;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common;

namespace MailPlugin
{
    public class RecipientPage : DeliveryPluginPageBase
    {
        public RecipientPage(IDeliveryPluginHost host) : base(host) { }

        public string Caption { get; set; }
        public string Recipient { get; set; }

        /// <summary>Each address of the list (separated by ";") must be an e-mail address.</summary>
        public override bool CanDeactivate
        {
            get
            {
                try
                {
                    foreach (string address in (Recipient ?? "").Split(';'))
                        new MailAddress(address.Trim());
                    return true;
                }
                catch (FormatException) { return false; }
                catch (ArgumentException) { return false; }
            }
        }

        protected override DeliveryPluginPageViewBase CreateView()
        {
            var view = new DeliveryPluginPageViewBase(Host) { Name = "RecipientView" };
            var box = new TextBox { Name = "txtRecipient", Dock = DockStyle.Top };
            box.TextChanged += (s, e) => Recipient = box.Text;
            view.Controls.Add(box);
            view.Controls.Add(new Label { Name = "lblCaption", Dock = DockStyle.Top });
            // The properties are set after the view is made: the view shows them when it is loaded.
            view.Load += (s, e) => { view.Controls["lblCaption"].Text = Caption; box.Text = Recipient; };
            return view;
        }
    }
}
