using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// A search box: a text box with a SearchButton at its right. The button, or Enter in the
    /// box, raises OnSearchButtonClicked with the typed text; after a search the button turns
    /// into a clear button, which empties the box.
    /// </summary>
    public class SearchControl : UserControl
    {
        private readonly TextBox m_txtSearch;
        private readonly SearchButton m_btnSearch;

        public event EventHandler<SearchButtonEventArgs> OnSearchButtonClicked;

        public SearchControl()
        {
            m_txtSearch = new TextBox();
            m_txtSearch.Dock = DockStyle.Fill;
            m_txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);

            m_btnSearch = new SearchButton();
            m_btnSearch.Dock = DockStyle.Right;
            m_btnSearch.Width = 24;
            m_btnSearch.SearchButtonClicked += new EventHandler<SearchButtonEventArgs>(this.btnSearch_SearchButtonClicked);

            this.Controls.Add(m_txtSearch);
            this.Controls.Add(m_btnSearch);
            this.Size = new Size(200, 22);
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return m_txtSearch.Text; }
            set { m_txtSearch.Text = value; }
        }

        public SearchButtonState ButtonState
        {
            get { return m_btnSearch.ButtonState; }
        }

        /// <summary>
        /// Empties the box and sets the button back to search.
        /// </summary>
        public void Clear()
        {
            m_txtSearch.Clear();
            m_btnSearch.ButtonState = SearchButtonState.SearchStart;
        }

        /// <summary>
        /// Runs the button as if clicked: a search, or a clear once a search has run.
        /// </summary>
        public void PerformSearch()
        {
            m_btnSearch.SearchText = m_txtSearch.Text;
            m_btnSearch.PerformClick();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.Handled = true;
            m_btnSearch.ButtonState = SearchButtonState.SearchStart;
            this.PerformSearch();
        }

        private void btnSearch_SearchButtonClicked(object sender, SearchButtonEventArgs e)
        {
            e.SearchText = m_txtSearch.Text;
            if (e.ButtonState == SearchButtonState.SearchClear)
                m_txtSearch.Clear();

            if (this.OnSearchButtonClicked != null)
                this.OnSearchButtonClicked(this, e);
        }
    }
}
