// Stand-in for the Mercury web services (see Server.cs): the MercuryDesktop calls of the integration helper (022).
// GetOrderLink answers the web link of one of the user's orders (orders.xml, by its product item id) on this server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace MercuryServer
{
    public partial class Server
    {
        const string IntegrationNs = "Integration";

        /// <summary>Answers the integration calls; false for any other operation.</summary>
        bool AnswerIntegration(string op, Dictionary<string, XElement> args, XmlWriter w)
        {
            if (op != "GetOrderLink")
                return false;
            string user = Arg(args, "strUsername"), item = Arg(args, "ProductItemID");
            XElement order = FindUser(user, Arg(args, "strPassword")) == null ? null
                : OrdersOf(user).FirstOrDefault(o => (string)o.Attribute("productItemId") == item);
            Field(w, IntegrationNs, "Successful", order != null ? "true" : "false");
            if (order == null)
                Field(w, IntegrationNs, "ErrorMessage", "No such order, or invalid user.");
            else
                Field(w, IntegrationNs, "OrderLink", BaseUrl + "orders/order.aspx?ProductItemID=" + Uri.EscapeDataString(item)
                    + "&SourceID=" + Uri.EscapeDataString(Arg(args, "SourceID") ?? "0"));
            return true;
        }
    }
}
