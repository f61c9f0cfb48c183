using System;
using System.Runtime.CompilerServices;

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

        /// <summary>
        /// Both values can also be changed later through the public setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SearchButtonEventArgs(SearchButtonState buttonState, string searchText)
        {
        }

        public string SearchText
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        public SearchButtonState ButtonState
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return SearchButtonState.SearchStart; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// Defaults to false. The raiser checks this after the handlers return.
        /// </summary>
        public bool Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }
    }
}
