using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mercury.PowerViews.Orders
{
    /// <summary>
    /// The search settings window: the searchable order fields, the ones a search looks in ticked.
    /// Ticking or unticking one changes SearchFields (the saved settings') and raises SelectedIndexChanged.
    /// </summary>
    public class SearchSettings : Form
    {
        public event EventHandler SelectedIndexChanged;

        readonly CheckedListBox clbFields = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public SearchSettings()
        {
            Text = "Search Settings";
            Width = 260;
            Height = 260;
            ShowInTaskbar = false;
            Controls.Add(clbFields);
            foreach (KeyValuePair<string, SearchFieldOptions> field in SearchFields)
                if ((field.Value & SearchFieldOptions.Searchable) != 0)
                    clbFields.Items.Add(field.Key, (field.Value & SearchFieldOptions.SearchEnabled) != 0);
            clbFields.ItemCheck += (sender, e) =>
            {
                string strField = (string)clbFields.Items[e.Index];
                SearchFields[strField] = e.NewValue == CheckState.Checked
                    ? SearchFields[strField] | SearchFieldOptions.SearchEnabled
                    : SearchFields[strField] & ~SearchFieldOptions.SearchEnabled;
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            };
        }

        /// <summary>The order fields (row columns) and how each behaves in searching.</summary>
        public IDictionary<string, SearchFieldOptions> SearchFields
        {
            get { return Settings.SearchFields; }
        }
    }
}
