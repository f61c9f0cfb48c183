/*
 * Holds one column's sort settings, fixed when it is constructed: the column index, an optional
 * type to convert the cell text into, and whether the item's Tag is used instead.
 */
using System;

namespace eldefen.Common.Controls
{
    public class ColumnOptions
    {
        public int ColumnIndex
        {
            get;
            private set;
        }
        public Type DataType
        {
            get;
            private set;
        }
        public bool UseTag
        {
            get;
            private set;
        }

        public ColumnOptions(int columnIndex, Type dataType = null, bool useTag = false)
        {
            this.ColumnIndex = columnIndex;
            this.DataType = dataType;
            this.UseTag = useTag;
        }
    }
}
