using System;
using System.Windows.Forms;

using eldefen.Common;

using eldefen.Mercury.Orders;

namespace Mercury.PowerViews.Orders
{
    /// <summary>
    /// Flags that indicate how a particular field behaves in searching.
    /// </summary>
    [Flags]
    public enum SearchFieldOptions
    {
        /// <summary>
        /// Indicates that the field in question has no special options applied
        /// </summary>
        None = 0, // 00000000

        /// <summary>
        /// Indicates that the field in question is able to be searched
        /// </summary>
        Searchable = 1, // 00000001

        /// <summary>
        /// Indicates that the field in question defaults to an enabled state for searching
        /// </summary>
        SearchEnabled = 2, // 00000010
    }

    /// <summary>
    /// Search modes
    /// </summary>
    public enum SearchModes
    {
        /// <summary>
        /// Expect search strings to begin with a particular term.
        /// </summary>
        StartsWith,

        /// <summary>
        /// Expect search strings to contain a particular term.
        /// </summary>
        Contains,
    }
}
