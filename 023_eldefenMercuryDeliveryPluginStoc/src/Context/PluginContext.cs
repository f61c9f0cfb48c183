using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;

using eldefen.Mercury.Library.Mercury30;
using eldefen.Mercury.DeliveryPlugin.Common;
using XmlDocument = eldefen.Common.Library.XmlDocument;

namespace eldefen.Mercury.DeliveryPlugin.StockPages
{
    /// <summary>
    /// The plug-in context the stock pages and their view controllers reach as <c>Plugin</c>: the order being
    /// delivered, the destination it goes to and the report, read from what the delivery host hands every plug-in
    /// (its selected order, destination plug-in, state items and host paths). One context a host, shared by the
    /// plug-in's pages, so an order the find page combines is the one the later pages read.
    /// </summary>
    public class PluginContext
    {
        private static readonly ConditionalWeakTable<IDeliveryPluginHost, PluginContext> s_contexts =
            new ConditionalWeakTable<IDeliveryPluginHost, PluginContext>();

        public IDeliveryPluginHost Host { get; private set; }
        public DeliveryOrder DeliveryOrder { get; private set; }
        public DeliveryDefinition DeliveryDefinition { get; private set; }
        public DeliveryReport DeliveryReport { get; private set; }
        public int HostCompanyId { get; set; }
        public int HostUserId { get; set; }
        private DeliveryOrder m_purchaseOrder;

        /// <summary>The order the host delivers for: set once the page has found it, and handed to the host as its selected order.</summary>
        public DeliveryOrder PurchaseOrder
        {
            get { return m_purchaseOrder; }
            set
            {
                m_purchaseOrder = value;
                if (value != null && value.Order != null)
                    Host.SetSelectedOrder(value.Order, false);
            }
        }

        private PluginContext(IDeliveryPluginHost host)
        {
            Host = host;
            DeliveryOrder = new DeliveryOrder(host);
            DeliveryDefinition = new DeliveryDefinition(host);
            DeliveryReport = new DeliveryReport(host);
        }

        /// <summary>The host's context, made the first time a page of the plug-in asks for it.</summary>
        public static PluginContext For(IDeliveryPluginHost host)
        {
            PluginContext context = s_contexts.GetValue(host, h => new PluginContext(h));
            GlobalContext.Instance.Attach(context);
            return context;
        }
    }

    /// <summary>The order being delivered: the product item the host was started for, filled from its Mercury order.</summary>
    public class DeliveryOrder
    {
        public int ProductItemId { get; set; }
        public string ProductCode { get; set; }
        public string Fha { get; set; }
        public string Va { get; set; }
        public string Borrower { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public string TrackingNumber { get; set; }

        internal DeliveryOrder(IDeliveryPluginHost host)
        {
            // the product item the host was handed (its /PRODUCTITEMID), else the order it has selected
            object productItemId = host.GetStateItem<object>(DeliveryPluginStateKeys.ProductItemId);
            int nId;
            if (productItemId != null && Int32.TryParse(productItemId.ToString(), out nId))
                ProductItemId = nId;
            MercOrder selected = host.GetSelectedOrder();
            if (selected != null)
                Combine(selected);
        }

        /// <summary>Takes the Mercury order's values (the ones it holds) into this order.</summary>
        /// <summary>The Mercury order last combined into this one.</summary>
        public MercOrder Order { get; private set; }

        public void Combine(MercOrder order)
        {
            Order = order;
            if (order.ProductItemID != 0) ProductItemId = order.ProductItemID;
            ProductCode = Pick(order.ProductDesc, ProductCode);
            Fha = Pick(order.FHACaseNumber, Fha);
            Va = Pick(order.LoanNumber, Va);
            Borrower = Pick(order.Borrower, Borrower);
            Address = Pick(order.Address1, Address);
            City = Pick(order.City, City);
            State = Pick(order.State, State);
            TrackingNumber = Pick(order.TrackingNumber, TrackingNumber);
            CompanyId = order.CompanyId;
            UserId = order.UserId;
        }

        private static string Pick(string strNew, string strOld)
        {
            return String.IsNullOrEmpty(strNew) ? strOld : strNew;
        }

        /// <summary>The order as XML (ORDER with one attribute a value), as the review runner takes it.</summary>
        public XmlDocument Xml
        {
            get
            {
                var doc = new System.Xml.XmlDocument();
                XmlElement order = doc.CreateElement("ORDER");
                doc.AppendChild(order);
                order.SetAttribute("PRODUCTITEMID", ProductItemId.ToString());
                order.SetAttribute("PRODUCTCODE", ProductCode ?? "");
                order.SetAttribute("TRACKINGNUMBER", TrackingNumber ?? "");
                order.SetAttribute("BORROWER", Borrower ?? "");
                order.SetAttribute("ADDRESS", Address ?? "");
                order.SetAttribute("CITY", City ?? "");
                order.SetAttribute("STATE", State ?? "");
                return XmlDocument.GetDocument(doc.OuterXml);
            }
        }
    }

    /// <summary>What the delivery goes to: the destination plug-in the user chose.</summary>
    public class DeliveryDefinition
    {
        private readonly IDeliveryPluginHost m_host;

        internal DeliveryDefinition(IDeliveryPluginHost host)
        {
            m_host = host;
        }

        /// <summary>The destination's code (e.g. SMTP).</summary>
        public string ProductCode
        {
            get { return m_host.DestinationPlugin == null ? "" : m_host.DestinationPlugin.PluginCode; }
        }
    }

    /// <summary>The report being delivered: the report package the host was started on (its source ZAP, else its XML).</summary>
    public class DeliveryReport
    {
        private readonly IDeliveryPluginHost m_host;

        internal DeliveryReport(IDeliveryPluginHost host)
        {
            m_host = host;
        }

        public string FilePath
        {
            get
            {
                string strPath = m_host.GetHostPath(HostPath.SourceZap);
                return String.IsNullOrEmpty(strPath) ? m_host.GetHostPath(HostPath.SourceXml) : strPath;
            }
        }

        /// <summary>The report XML, read from the package each time it is asked for.</summary>
        public XmlDocument Xml
        {
            get
            {
                using (TotalXmlData data = new TotalXmlData(FilePath, false))
                    return XmlDocument.GetDocument(File.ReadAllText(data.SourceDataFile));
            }
        }

        /// <summary>The report's file number (its major form's FILENUMBER), which its Mercury order carries as reference.</summary>
        public string FileNumber
        {
            get
            {
                using (TotalXmlData data = new TotalXmlData(FilePath, false))
                    return data.MajorForm == null ? null : data.MajorForm.TryGetFieldValue("FILENUMBER");
            }
        }
    }
}
