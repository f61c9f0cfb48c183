using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.StockPages;

namespace eldefen.Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// The plug-in's global context: the delivery host's connection (the product it was started for) and its
    /// Mercury user, and the plug-in context of the delivery under way.
    /// </summary>
    public class GlobalContext
    {
        public static GlobalContext Instance { get; } = new GlobalContext();

        public PluginContext Plugin { get; private set; }
        public HostConnectionInfo HostConnection { get; } = new HostConnectionInfo();
        public ContextUser User { get; } = new ContextUser();

        internal void Attach(PluginContext context)
        {
            Plugin = context;
            object product = context.Host.GetStateItem<object>(DeliveryPluginStateKeys.CallingProduct);
            HostConnection.ProductCode = product == null ? null : product.ToString();
            MercOrders orders = context.Host.MercOrders;
            User.UniqueId = orders == null || orders.User == null ? null : orders.User.UserName;
        }

        public class HostConnectionInfo
        {
            /// <summary>The product the host delivers for (its CallingProduct).</summary>
            public string ProductCode { get; set; }
        }

        public class ContextUser
        {
            /// <summary>The Mercury user the host signed in with.</summary>
            public string UniqueId { get; set; }
        }
    }

}

namespace eldefen.Mercury.Library.Mercury30
{
    public static class EffectiveDateFilter
    {
        public enum EnumType { All, Today, ThisMonth, ThisYear }
    }

    public enum CriteriaAggregatorType { AndUnary, OrUnary }

    /// <summary>
    /// The orders the find page lists: the Mercury orders (024's MercOrders, the host's) of the report's file
    /// number, as order view rows, queried with the page's criteria ("[$.Babel.COLUMN EQUALS 'value']",
    /// NOTEQUALS, ISBETWEEN 'a' AND 'b'; several criteria all hold).
    /// </summary>
    public static class TotalOrderManager
    {
        private static readonly Regex s_criterion = new Regex(@"\[\$\.Babel\.(\w+) (EQUALS|NOTEQUALS|ISBETWEEN) '([^']*)'(?: AND '([^']*)')?\]");

        /// <summary>The order view of the user's orders of the report's file number; "ShowRevisionPending" False lists open orders only.</summary>
        public static DataSet ApplyOrderViewFilters(string strUserId, string strStatus, string strProduct, EffectiveDateFilter.EnumType dateFilter,
            string strOption, string strOptionValue, string strOrderBy)
        {
            bool bOpenOnly = strOption == "ShowRevisionPending" && strOptionValue == "False";
            MercOrders orders = GlobalContext.Instance.Plugin.Host.MercOrders;
            orders.SearchByReferenceFileNumber(GlobalContext.Instance.Plugin.DeliveryReport.FileNumber, 0, bOpenOnly);
            DataSet set = new DataSet();
            set.Tables.Add(OrderView(orders));
            return set;
        }

        /// <summary>The order view rows that meet every criterion of the query.</summary>
        public static DataSet FilterOrderRecords(string strQuery, CriteriaAggregatorType aggregator)
        {
            DataSet all = ApplyOrderViewFilters(GlobalContext.Instance.User.UniqueId, "ALL", "ALL", EffectiveDateFilter.EnumType.All, "ShowRevisionPending", "True", "OrderByStatus");
            DataTable table = all.Tables[0];
            foreach (DataRow row in table.Rows.Cast<DataRow>().ToList())
                if (!Matches(row, strQuery, aggregator))
                    table.Rows.Remove(row);
            return all;
        }

        /// <summary>The Mercury order of the view row the query finds; throws when none does.</summary>
        public static MercOrder GetOrderInformation(bool bIncludeHistory, bool bIncludeDocuments, string strQuery)
        {
            DataRow row = FilterOrderRecords(strQuery, CriteriaAggregatorType.AndUnary).Tables[0].Rows.Cast<DataRow>().FirstOrDefault();
            if (row == null)
                throw new InvalidOperationException("No order meets " + strQuery + ".");
            return new MercOrder(GlobalContext.Instance.Plugin.Host.MercOrders, Convert.ToInt32(row["Originating_Order_Id"]));
        }

        private static bool Matches(DataRow row, string strQuery, CriteriaAggregatorType aggregator)
        {
            var results = s_criterion.Matches(strQuery).Cast<Match>().Where(m => row.Table.Columns.Contains(m.Groups[1].Value)).Select(m =>
            {
                string strValue = row[m.Groups[1].Value].ToString();
                switch (m.Groups[2].Value)
                {
                    case "EQUALS": return String.Equals(strValue, m.Groups[3].Value, StringComparison.OrdinalIgnoreCase);
                    case "NOTEQUALS": return !String.Equals(strValue, m.Groups[3].Value, StringComparison.OrdinalIgnoreCase);
                    default:
                        DateTime date, from, to;
                        return DateTime.TryParse(strValue, out date) && DateTime.TryParse(m.Groups[3].Value, out from)
                            && DateTime.TryParse(m.Groups[4].Value, out to) && date >= from && date <= to;
                }
            }).ToList();
            return aggregator == CriteriaAggregatorType.AndUnary ? results.All(r => r) : results.Any(r => r);
        }

        private static DataTable OrderView(MercOrders orders)
        {
            DataTable view = new DataTable("Orders");
            foreach (string strColumn in new[] { "Grid_Messages", "Has_Errors", "Does_Not_Meet_AHM_Guidelines", "Has_Protected_Respondents",
                "Requires_Additional_Messages", "Property_File_No", "ORDER_ID", "Originating_Order_Id", "Borrower", "Address", "City", "State",
                "Product", "OrderStatusDescription", "IS_OPEN", "COMPLETE_DATE", "Due_Date", "Has_Order_ProblemState", "Is_Initial_State" })
                view.Columns.Add(strColumn);
            for (int i = 0; i < orders.Count; i++)
            {
                MercOrder o = orders[i];
                string strStatus = o.StatusDesc ?? "";
                bool bOpen = !(strStatus.Equals("Completed", StringComparison.OrdinalIgnoreCase) || strStatus.Equals("Cancelled", StringComparison.OrdinalIgnoreCase));
                view.Rows.Add("", "false", "false", "false", "false", o.TrackingNumber, o.ProductItemID.ToString(), o.ProductItemID.ToString(),
                    o.Borrower, o.Address1, o.City, o.State, o.ProductDesc, strStatus, bOpen ? "true" : "false",
                    o.CompleteDate == DateTime.MinValue ? "" : o.CompleteDate.ToString("yyyy-MM-dd"),
                    o.DueDate == DateTime.MinValue ? "" : o.DueDate.ToString("yyyy-MM-dd"),
                    "false", strStatus.Equals("New", StringComparison.OrdinalIgnoreCase) ? "true" : "false");
            }
            return view;
        }
    }
}
