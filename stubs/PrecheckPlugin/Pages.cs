// Stand-in for a lender's pre-check plug-in: the vendor package that Mercury's pre-check program
// (026) loads from AvailablePlugins.xml (code PRECHECK). Its two pre-check pages are built on 037's
// PrecheckPluginPageBase and read what the host hands them: the order the report is for and the
// report itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using eldefen.Appraisal.XmlData.TOTAL;
using Mercury.DeliveryPlugin.Common;
using Mercury.Orders;

namespace PrecheckPlugin
{
    /// <summary>The order on Mercury beside the report's major form.</summary>
    public class OrderPage : PrecheckPluginPageBase
    {
        public OrderPage(IPrecheckPluginHost host) : base(host) { }

        protected override Control CreateView()
        {
            MercOrder order = Host.GetSelectedOrder();
            TotalXmlData report = Host.GetXmlData(Host.GetHostPath(HostPath.SourceXml));
            return new Label
            {
                Name = "lblOrder",
                Text = String.Format("Order {0}: {1} ({2})\r\n{3}\r\n\r\nReport: {4} ({5})", order.ProductItemID, order.ProductDesc,
                    order.StatusDesc, order.Address, report.MajorForm.Description, report.MajorForm.FormCode)
            };
        }
    }

    /// <summary>
    /// The lender's check of the report: each field it requires must be filled in on the major
    /// form. The result (PrecheckResultsXML in the host's state) lists the blank ones.
    /// </summary>
    public class ResultsPage : PrecheckPluginPageBase
    {
        public static readonly string[] RequiredFields = { "Address", "City", "State", "Zip", "Price" };

        public ResultsPage(IPrecheckPluginHost host) : base(host) { }

        protected override Control CreateView()
        {
            TotalXmlData report = Host.GetXmlData(Host.GetHostPath(HostPath.SourceXml));
            List<string> blank = RequiredFields.Where(f => String.IsNullOrWhiteSpace(report.MajorForm.TryGetFieldValue(f))).ToList();
            XElement results = new XElement("PRECHECK", new XAttribute("PASSED", blank.Count == 0),
                blank.Select(f => new XElement("ERROR", new XAttribute("FIELD", f), f + " is blank")));
            Host.SetStateItem(DeliveryPluginStateKeys.ResultsXML, results.ToString());
            ListBox list = new ListBox { Name = "lstResults" };
            list.Items.Add(blank.Count == 0 ? "Pre-check passed: the report holds every field the lender requires."
                : String.Format("Pre-check found {0} problem(s):", blank.Count));
            foreach (string f in blank)
                list.Items.Add("  " + f + " is blank");
            return list;
        }
    }
}
