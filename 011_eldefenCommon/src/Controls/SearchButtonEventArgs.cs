using System;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Event data raised by the search button. Setting Cancel lets a handler ask the raiser to stop
    /// the search.
    /// </summary>
    public class SearchButtonEventArgs : EventArgs
    {
        private string _searchText;
        private SearchButtonState _state;
        private bool _cancel;
        private string _selColumn;

        /// <summary>
        /// Both values can also be changed later through the public setters.
        /// </summary>
        public SearchButtonEventArgs(SearchButtonState buttonState, string searchText)
        {
            _state = buttonState;
            _searchText = searchText;
        }

        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; }
        }

        /// <summary>
        /// The conditions typed into the search box: the search text.
        /// </summary>
        public string Conditions
        {
            get { return _searchText; }
        }

        /// <summary>
        /// The column the search runs on, as chosen beside the search box; empty when there is no
        /// column choice.
        /// </summary>
        public string SelColumn
        {
            get { return _selColumn ?? string.Empty; }
            set { _selColumn = value; }
        }

        public SearchButtonState ButtonState
        {
            get { return _state; }
            set { _state = value; }
        }

        /// <summary>
        /// Defaults to false. The raiser checks this after the handlers return.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }
    }
}
