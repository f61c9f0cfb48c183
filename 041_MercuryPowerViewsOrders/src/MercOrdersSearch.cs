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
            IEnumerable<string> fields = Fields(searchFields);
            if (bAdvancedSearch && searchProperties != null)
            {
                strSearchTerm = searchProperties.SearchTerm;
                fields = searchProperties.Fields;
            }
            DataView oView = oOrders.DefaultView;
            oView.RowFilter = Filter(oView.Table, strSearchTerm, searchMode, fields);
            return new Dictionary<string, DataView> { { "Orders", oView } };
        }

        /// <summary>The row filter of the search: the fields of the table holding the term as the mode says.</summary>
        public static string Filter(DataTable oTable, string strSearchTerm, SearchModes searchMode, IEnumerable<string> fields)
        {
            string strPattern = (searchMode == SearchModes.Contains ? "%" : "") + MercOrders.LikeValue(strSearchTerm ?? "") + "%";
            string strFilter = string.Join(" OR ", fields.Where(f => oTable.Columns.Contains(f)).Select(f => "Convert([" + f + "], 'System.String') LIKE '" + strPattern + "'"));
            return strFilter.Length == 0 ? "false" : strFilter;
        }

        /// <summary>The fields a search looks in: those searchable and enabled.</summary>
        public static IEnumerable<string> Fields(IDictionary<string, SearchFieldOptions> searchFields)
        {
            return searchFields.Where(f => (f.Value & (SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled)) == (SearchFieldOptions.Searchable | SearchFieldOptions.SearchEnabled)).Select(f => f.Key);
        }
    }
}
