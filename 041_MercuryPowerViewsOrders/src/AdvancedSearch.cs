/*
 * Collects a search term and the fields to search, then hands them to subscribers through an
 * event. The field list shows only fields flagged Searchable, and those also flagged SearchEnabled
 * start ticked. Clicking Search, or pressing Enter, raises AdvancedSearchEvent with the text and
 * the ticked field names; the window stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Mercury.PowerViews.Orders
{
    public class AdvancedSearchEventArgs : EventArgs
    {
        public AdvancedSearchEventArgs(SearchProperties searchProperties)
        {
            SearchProperties = searchProperties;
        }

        public SearchProperties SearchProperties { get; private set; }
    }

    /// <summary>
    /// The advanced search window: a term and the searchable fields to look in (the enabled ones
    /// ticked); Search raises AdvancedSearchEvent with them.
    /// </summary>
    public class AdvancedSearch : Form
    {
        public delegate void AdvancedSearchEventHandler(object sender, AdvancedSearchEventArgs e);
        public event AdvancedSearchEventHandler AdvancedSearchEvent;

        readonly TextBox txtTerm = new TextBox { Dock = DockStyle.Top };
        readonly CheckedListBox clbFields = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        readonly Button btnSearch = new Button { Text = "Search", Dock = DockStyle.Bottom };

        public AdvancedSearch(IDictionary<string, SearchFieldOptions> searchFields)
        {
            Text = "Advanced Search";
            Width = 300;
            Height = 320;
            // The fill list is added first so it docks last and takes only the space left by the
            // top term box and the bottom button.
            Controls.Add(clbFields);
            Controls.Add(txtTerm);
            Controls.Add(btnSearch);
            AcceptButton = btnSearch;
            // A field flagged Searchable and SearchEnabled is listed ticked, Searchable alone is
            // listed unticked, and SearchEnabled alone is not listed.
            foreach (KeyValuePair<string, SearchFieldOptions> field in searchFields.Where(f => (f.Value & SearchFieldOptions.Searchable) != 0))
                clbFields.Items.Add(field.Key, (field.Value & SearchFieldOptions.SearchEnabled) != 0);
            btnSearch.Click += (sender, e) =>
            {
                if (AdvancedSearchEvent != null)
                    AdvancedSearchEvent(this, new AdvancedSearchEventArgs(new SearchProperties { SearchTerm = txtTerm.Text, Fields = clbFields.CheckedItems.Cast<string>().ToList() }));
            };
        }
    }
}
