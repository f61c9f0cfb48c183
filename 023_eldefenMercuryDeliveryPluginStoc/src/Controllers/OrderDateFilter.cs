/*
 * Lists the order date ranges a filter can take, each tagged with a DescriptionAttribute whose
 * text can be shown in place of the member name.
 */
using System.ComponentModel;

namespace eldefen.Mercury.DeliveryPlugin.StockPages.Controllers
{
    /// <summary>
    /// The values count up from zero in declaration order, so AllOrders is 0, Last12Months is 5 and
    /// CustomRange is 9; inserting or reordering members changes which number each name maps to.
    /// </summary>
    internal enum OrderDateFilter:int
    {
        [Description("All Orders")]
        AllOrders,
        [Description("Last 30 Days")]
        Last30Days,
        [Description("Last 60 Days")]
        Last60Days,
        [Description("Last 90 Days")]
        Last90Days,
        [Description("Last 6 Months")]
        Last6Months,
        [Description("Last 12 Months")]
        Last12Months, 
        // the date filters the find page's search query is built on
        [Description("Today")]
        Today,
        [Description("This Month")]
        ThisMonth,
        [Description("This Year")]
        ThisYear,
        [Description("Custom Range")]
        CustomRange,
    }
}
