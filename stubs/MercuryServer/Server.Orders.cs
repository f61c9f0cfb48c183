// Stand-in for the Mercury web services (see Server.cs): the MercuryDesktop calls of the orders power view's order
// commands (041). GetOrderHistory answers an order's status history from orders.xml (first row: its current status and
// who holds it, "Unassigned" for an order whose assignedTo is empty; then its history entries, newest first);
// GetStatuses the statuses of statuses.xml; GetAgencies the clients of the orders of the entity's users; UpdateOrderClient
// and SetDeliveryDate write an order's client and delivery date to orders.xml and answer 1 (-1: no such order or user).
// DownloadDocument answers the file an order names (orderFile, kept in orderfiles/; empty for another name or order);
// GetVendorInformation the user's vendor software of vendorsoftware.xml (tables VendorSoftware and DefaultVendorSoftware);
// SetVendorDefaultSoftware makes one of them the user's default there (1; -1: not the user's software).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace MercuryServer
{
    public partial class Server
    {
        /// <summary>Answers the order commands' calls; false for any other operation.</summary>
        bool AnswerOrders(string op, Dictionary<string, XElement> args, XmlWriter w)
        {
            string user = Arg(args, "strUsername"), password = Arg(args, "strPassword");
            switch (op)
            {
                case "GetOrderHistory":
                    {
                        var statuses = Statuses();
                        var table = new DataTable("History");
                        foreach (string c in new[] { "STATUSID", "PREVIOUSSTATUSID" }) table.Columns.Add(c, typeof(int));
                        foreach (string c in new[] { "STATUSDESC", "STATUSSTAMP", "STATUSBY", "MESSAGE" }) table.Columns.Add(c, typeof(string));
                        XElement order = FindUser(user, password) == null ? null : OrdersOf(user).FirstOrDefault(o => (string)o.Attribute("productItemId") == Arg(args, "nProductItemID"));
                        if (order != null)
                        {
                            string status = (string)order.Attribute("status"), holder = (string)order.Attribute("assignedTo") ?? user;
                            table.Rows.Add((int?)statuses.FirstOrDefault(s => (string)s.Attribute("name") == status)?.Attribute("id") ?? 0, DBNull.Value, status, "",
                                holder.Length == 0 ? "Unassigned" : holder, "");
                            foreach (XElement h in order.Elements("history").Reverse())
                                table.Rows.Add((int)h.Attribute("statusId"), (object)(int?)h.Attribute("from") ?? DBNull.Value,
                                    (string)statuses.FirstOrDefault(s => (string)s.Attribute("id") == (string)h.Attribute("statusId"))?.Attribute("name"),
                                    (string)h.Attribute("date"), (string)h.Attribute("by") ?? "", h.Value);
                        }
                        ((IXmlSerializable)table).WriteXml(w);
                        return true;
                    }
                case "GetStatuses":
                    {
                        var table = new DataTable("Statuses");
                        table.Columns.Add("STATUSID", typeof(int));
                        table.Columns.Add("STATUSDESC", typeof(string));
                        if (FindUser(user, password) != null)
                            foreach (XElement s in Statuses()) table.Rows.Add((int)s.Attribute("id"), (string)s.Attribute("name"));
                        ((IXmlSerializable)table).WriteXml(w);
                        return true;
                    }
                case "GetAgencies":
                    {
                        var users = XElement.Load(Path.Combine(m_dataDir, "users.xml")).Elements("user").Where(u => (string)u.Attribute("entityId") == Arg(args, "nAgencyID"))
                            .Select(u => ((string)u.Attribute("username")).ToLowerInvariant()).ToList();
                        var table = new DataTable("Agencies");
                        table.Columns.Add("NEAKEY", typeof(string));
                        table.Columns.Add("NAME", typeof(string));
                        foreach (string client in XElement.Load(Path.Combine(m_dataDir, "orders.xml")).Elements("order")
                            .Where(o => users.Contains(((string)o.Attribute("username")).ToLowerInvariant())).Select(o => (string)o.Attribute("client")).Distinct().OrderBy(c => c))
                            table.Rows.Add(client, client);
                        ((IXmlSerializable)table).WriteXml(w);
                        return true;
                    }
                case "UpdateOrderClient":
                case "SetDeliveryDate":
                    {
                        string file = Path.Combine(m_dataDir, "orders.xml");
                        XElement all = XElement.Load(file);
                        XElement order = FindUser(user, password) == null ? null : all.Elements("order").FirstOrDefault(o =>
                            string.Equals((string)o.Attribute("username"), user, StringComparison.OrdinalIgnoreCase) && (string)o.Attribute("productItemId") == Arg(args, "nProductItemID"));
                        if (order != null)
                        {
                            if (op == "UpdateOrderClient")
                                order.SetAttributeValue("client", Arg(args, "strClientKey"));
                            else
                                order.SetAttributeValue("deliveryDate", DateTime.Now.ToString("s"));
                            all.Save(file);
                        }
                        w.WriteString(order == null ? "-1" : "1");
                        return true;
                    }
                case "DownloadDocument":
                    {
                        XElement order = FindUser(user, password) == null ? null : OrdersOf(user).FirstOrDefault(o => (string)o.Attribute("productItemId") == Arg(args, "nProductItemID")
                            && (string)o.Attribute("loanId") == Arg(args, "nLoanID") && (string)o.Attribute("orderFile") == Arg(args, "strFileNameOrExtension"));
                        string file = order == null ? null : Path.Combine(m_dataDir, "orderfiles", Path.GetFileName((string)order.Attribute("orderFile")));
                        if (file != null && File.Exists(file)) w.WriteString(Convert.ToBase64String(File.ReadAllBytes(file)));
                        return true;
                    }
                case "GetVendorInformation":
                case "SetVendorDefaultSoftware":
                    {
                        string file = Path.Combine(m_dataDir, "vendorsoftware.xml");
                        XElement all = XElement.Load(file);
                        XElement mine = FindUser(user, password) == null ? null : all.Elements("user").FirstOrDefault(u => string.Equals((string)u.Attribute("username"), user, StringComparison.OrdinalIgnoreCase));
                        var ids = mine == null ? new string[0] : ((string)mine.Attribute("software")).Split(',');
                        if (op == "SetVendorDefaultSoftware")
                        {
                            bool ok = ids.Contains(Arg(args, "nVendorSoftwareID"));
                            if (ok) { mine.SetAttributeValue("default", Arg(args, "nVendorSoftwareID")); all.Save(file); }
                            w.WriteString(ok ? "1" : "-1");
                            return true;
                        }
                        var ds = new DataSet("VendorInformation");
                        DataTable software = ds.Tables.Add("VendorSoftware"), defaults = ds.Tables.Add("DefaultVendorSoftware");
                        foreach (string c in new[] { "id", "vendor_software_type_id", "plugin_id" }) software.Columns.Add(c, typeof(int));
                        foreach (string c in new[] { "vendor_software_type_id", "vendor_software_id", "plugin_id" }) defaults.Columns.Add(c, typeof(int));
                        software.Columns.Add("description", typeof(string));
                        defaults.Columns.Add("description", typeof(string));
                        foreach (XElement s in all.Elements("software").Where(s => ids.Contains((string)s.Attribute("id"))))
                        {
                            software.Rows.Add((int)s.Attribute("id"), (int)s.Attribute("typeId"), (int)s.Attribute("pluginId"), (string)s.Attribute("description"));
                            if ((string)s.Attribute("id") == (string)mine.Attribute("default"))
                                defaults.Rows.Add((int)s.Attribute("typeId"), (int)s.Attribute("id"), (int)s.Attribute("pluginId"), (string)s.Attribute("description"));
                        }
                        ((IXmlSerializable)ds).WriteXml(w);
                        return true;
                    }
            }
            return false;
        }
    }
}
