using System.Collections.Generic;
using System.Data;

namespace Mercury.PowerViews.Orders
{
    /// <summary>
    /// What the orders grid shows for a number: the name of the order status of that id (as the
    /// orders loaded name it), else the number.
    /// </summary>
    public static class TypeDescriptorCom
    {
        static readonly Dictionary<int, string> s_dictStatuses = new Dictionary<int, string>();

        /// <summary>Learns the status names of the order rows (STATUSTYPEID and STATUSDESC).</summary>
        public static void Register(DataTable oOrders)
        {
            if (!oOrders.Columns.Contains("STATUSTYPEID") || !oOrders.Columns.Contains("STATUSDESC"))
                return;
            lock (s_dictStatuses)
                foreach (DataRow oRow in oOrders.Rows)
                    if (oRow["STATUSTYPEID"] is int && oRow["STATUSDESC"] is string)
                        s_dictStatuses[(int)oRow["STATUSTYPEID"]] = (string)oRow["STATUSDESC"];
        }

        public static string GetColumnStatus(int nValue)
        {
            string strStatus;
            lock (s_dictStatuses)
                return s_dictStatuses.TryGetValue(nValue, out strStatus) ? strStatus : nValue.ToString();
        }
    }
}
