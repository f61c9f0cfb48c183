using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Non-generic IComparer, which is the form ListView.ListViewItemSorter takes. Compare receives
    /// ListViewItem objects boxed as object.
    /// </summary>
    public class ListViewSorter : IComparer
    {
        private ColumnOptions sortColumnOptions;
        private IComparer sortColumnComparer;

        /// <summary>
        /// The dictionary is optional. With null, no per-column options are supplied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ListViewSorter(Dictionary<int, ColumnOptions> columnOptions = null)
        {
        }

        public int SortColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] private set;
        }

        public SortOrder SortOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] private set;
        }

        public Dictionary<int, ColumnOptions> ColumnOptions
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] private set;
        }

        /// <summary>
        /// Sets the column and direction used by Compare. The ListView still has to re-sort before
        /// the new order is shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSort(int column, SortOrder order)
        {

        }

        /// <summary>
        /// Shows the current sort column and direction as the arrow in that column's header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateSortIcon(ListView listView)
        {

        }

        /// <summary>
        /// Returns a negative, zero or positive value, as IComparer requires. The result must stay
        /// consistent, or ListView sorting can give an unstable order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compare(object x, object y)
        {
            return 0;
        }
    }
}
