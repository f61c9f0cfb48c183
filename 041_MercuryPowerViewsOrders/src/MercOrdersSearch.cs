using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mercury.Orders;

namespace Mercury.PowerViews.Orders
{
    /// <summary>The orders view's search on 024's MercOrders.</summary>
    public static class MercOrdersSearch
    {
        /// <summary>
        /// Narrows the orders' DefaultView to the orders whose search fields (the enabled ones; for an
        /// advanced search, its own fields and term) hold the term, at their start (StartsWith) or
        /// anywhere (Contains). Gives the view narrowed, under "Orders".
        /// </summary>
        public static IDictionary<string, DataView> Search(this MercOrders oOrders, string strSearchTerm, bool bAdvancedSearch, SearchModes searchMode,
            SearchProperties searchProperties, IDictionary<string, SearchFieldOptions> searchFields)
        {
            IEnumerable<string> fields = searchFields.Where(f => (f.Value & (SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled)) == (SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled)).Select(f => f.Key);
            if (bAdvancedSearch && searchProperties != null)
            {
                strSearchTerm = searchProperties.SearchTerm;
                fields = searchProperties.Fields;
            }
            string strPattern = (searchMode == SearchModes.Contains ? "%" : "") + MercOrders.LikeValue(strSearchTerm ?? "") + "%";
            DataView oView = oOrders.DefaultView;
            oView.RowFilter = string.Join(" OR ", fields.Where(f => oView.Table.Columns.Contains(f)).Select(f => "Convert([" + f + "], 'System.String') LIKE '" + strPattern + "'"));
            if (oView.RowFilter.Length == 0)
                oView.RowFilter = "false";
            return new Dictionary<string, DataView> { { "Orders", oView } };
        }
    }
}
