using System;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Per-column sort settings, keyed by column index in ListViewSorter.ColumnOptions.
    /// </summary>
    public class ColumnOptions
    {
        public int ColumnIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] private set;
        }
        public Type DataType
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] private set;
        }
        public bool UseTag
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
            [MethodImpl(MethodImplOptions.NoInlining)] private set;
        }

        /// <summary>
        /// dataType defaults to null and useTag to false. The setters are private, so the options
        /// cannot change after construction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnOptions(int columnIndex, Type dataType = null, bool useTag = false)
        {
        }
    }
}
