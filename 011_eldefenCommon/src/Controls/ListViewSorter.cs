/*
 * Compares ListView items by one column as an IComparer, and marks the sorted column header with
 * an arrow. UpdateSort stores the column and order and picks that column's options from the
 * dictionary given at construction. Compare then asks GetSortValue for each item's value, compares
 * the values, and reverses the result for descending order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using System.Globalization;

namespace eldefen.Common.Controls
{
    public class ListViewSorter : IComparer
    {
        private ColumnOptions sortColumnOptions;
        private IComparer sortColumnComparer;

        public ListViewSorter(Dictionary<int, ColumnOptions> columnOptions = null)
        {
            this.ColumnOptions = columnOptions;
            // Compare returns 0 for every pair until UpdateSort sets an order.
            this.SortOrder = SortOrder.None;
        }

        public int SortColumn
        {
            get;
            private set;
        }

        public SortOrder SortOrder
        {
            get;
            private set;
        }

        public Dictionary<int, ColumnOptions> ColumnOptions
        {
            get;
            private set;
        }

        public void UpdateSort(int column, SortOrder order)
        {
            this.SortColumn = column;
            this.SortOrder = order;

            // The options are reset first, so a null dictionary or a column without an entry falls
            // back to plain text instead of keeping the previous column's options.
            this.sortColumnOptions = null;
            if (this.ColumnOptions != null)
            {
                ColumnOptions options;
                if (this.ColumnOptions.TryGetValue(column, out options))
                {
                    this.sortColumnOptions = options;
                }
            }

            // Texts compare without case; a column with a DataType compares its values parsed
            // to that type (IComparable), falling back to text when a value does not convert.
            this.sortColumnComparer = StringComparer.CurrentCultureIgnoreCase;
        }

        public void UpdateSortIcon(ListView listView)
        {
            const string Ascending = " \u25B2";
            const string Descending = " \u25BC";

            for (int i = 0; i < listView.Columns.Count; i++)
            {
                ColumnHeader header = listView.Columns[i];
                string text = header.Text;
                if (text.EndsWith(Ascending) || text.EndsWith(Descending))
                {
                    // Both suffixes are two characters, a space and an arrow, so one Substring
                    // strips either; "Name ▲" becomes "Name" before the current arrow is added, so
                    // repeated calls never stack arrows.
                    text = text.Substring(0, text.Length - Ascending.Length);
                }
                // Only the SortColumn header gets an arrow, and with SortOrder.None no header gets
                // one.
                if (i == this.SortColumn && this.SortOrder == SortOrder.Ascending)
                {
                    text += Ascending;
                }
                else if (i == this.SortColumn && this.SortOrder == SortOrder.Descending)
                {
                    text += Descending;
                }
                header.Text = text;
            }
        }

        public int Compare(object x, object y)
        {
            if (this.SortOrder == SortOrder.None)
            {
                return 0;
            }

            object left = this.GetSortValue(x as ListViewItem);
            object right = this.GetSortValue(y as ListViewItem);

            int result;
            if (left == null || right == null)
            {
                // A null value, such as a null Tag or a non-item, ranks below any other: a null
                // left value and a right value of "b" give 0 - 1 = -1, and two nulls give 0.
                result = (left == null ? 0 : 1) - (right == null ? 0 : 1);
            }
            else if (left.GetType() == right.GetType() && left is IComparable && !(left is string))
            {
                // Values of the same non-string IComparable type compare natively, so the ints 9
                // and 10 put 9 first, where text would put "10" first.
                result = ((IComparable)left).CompareTo(right);
            }
            else
            {
                // This covers strings and mixed types, such as a value that failed conversion
                // beside one that converted; both compare by their ToString text.
                result = (this.sortColumnComparer ?? StringComparer.CurrentCultureIgnoreCase).Compare(left.ToString(), right.ToString());
            }

            return this.SortOrder == SortOrder.Descending ? -result : result;
        }

        /// <summary>
        /// The value of the sort column for an item: the item's Tag when the column's options say
        /// UseTag, else the sub-item text, converted to the column's DataType where one is set.
        /// </summary>
        private object GetSortValue(ListViewItem item)
        {
            if (item == null)
            {
                return null;
            }
            if (this.sortColumnOptions != null && this.sortColumnOptions.UseTag)
            {
                return item.Tag;
            }

            // A column past the item's sub-items reads as empty text rather than throwing.
            string text = this.SortColumn < item.SubItems.Count ? item.SubItems[this.SortColumn].Text : string.Empty;
            if (this.sortColumnOptions == null || this.sortColumnOptions.DataType == null || this.sortColumnOptions.DataType == typeof(string))
            {
                return text;
            }
            try
            {
                // With DataType int, "42" becomes 42, while "abc" or "" throws FormatException and
                // stays text.
                return Convert.ChangeType(text, this.sortColumnOptions.DataType, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return text;
            }
            catch (InvalidCastException)
            {
                return text;
            }
        }
    }
}
