using System.Windows.Forms;

namespace Mercury.Library.Controls
{
    public partial class alaDataGridView
    {
        /// <summary>Empties the grid: drops its data source and its rows.</summary>
        public void Clear()
        {
            DataSource = null;
            Rows.Clear();
        }

        /// <summary>
        /// Reads the grid's data source again, so rows added to it since are shown; false when it has
        /// no data source.
        /// </summary>
        public bool GetData()
        {
            if (DataSource == null)
                return false;
            CurrencyManager manager = BindingContext == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            if (manager != null)
                manager.Refresh();
            return true;
        }
    }
}
