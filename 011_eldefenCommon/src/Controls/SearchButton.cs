using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    public delegate void InteractiveToolTipEventHandler(object sender, 
                                         InteractiveToolTipEventArgs e);
    /// <summary>
    /// How keyboard input selects an item. None turns keyboard selection off.
    /// </summary>
    public enum KeyboardSelectionMode
    {
        None,
        FirstCharacter,
        Word
    }
    public delegate void RadioSelectionChangedEventHandler(
                        object sender, RadioSelectionChangedEventArgs e);
    /// <summary>
    /// States a search button can be in.
    /// </summary>
    public enum SearchButtonState
    {
        SearchStart,
        SearchClear,
        ComboStart, 
        ComboEnd
    }

    /// <summary>
    /// Glass button of a search box. A click raises SearchButtonClicked with the current state and
    /// SearchText; unless a handler cancels, a search start turns into a clear button and back,
    /// and an open combo into a closed one and back. The image follows the state.
    /// </summary>
    public class SearchButton : GlassButton
    {
        private SearchButtonState m_eButtonState;

        public event EventHandler<SearchButtonEventArgs> SearchButtonClicked;

        public SearchButton()
        {
            this.ButtonState = SearchButtonState.SearchStart;
        }

        public SearchButtonState ButtonState
        {
            get { return m_eButtonState; }
            set
            {
                m_eButtonState = value;
                switch (value)
                {
                    case SearchButtonState.SearchClear:
                        this.Image = Properties.Resources.ClearResults;
                        break;
                    case SearchButtonState.ComboStart:
                    case SearchButtonState.ComboEnd:
                        this.Image = Properties.Resources.DownArrow;
                        break;
                    default:
                        this.Image = Properties.Resources.SearchFind;
                        break;
                }
            }
        }

        /// <summary>
        /// The text the search runs on, handed to SearchButtonClicked.
        /// </summary>
        public string SearchText { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            SearchButtonEventArgs args = new SearchButtonEventArgs(m_eButtonState, this.SearchText);
            if (this.SearchButtonClicked != null)
                this.SearchButtonClicked(this, args);
            if (args.Cancel)
                return;

            switch (m_eButtonState)
            {
                case SearchButtonState.SearchStart:
                    this.ButtonState = SearchButtonState.SearchClear;
                    break;
                case SearchButtonState.SearchClear:
                    this.ButtonState = SearchButtonState.SearchStart;
                    break;
                case SearchButtonState.ComboStart:
                    this.ButtonState = SearchButtonState.ComboEnd;
                    break;
                case SearchButtonState.ComboEnd:
                    this.ButtonState = SearchButtonState.ComboStart;
                    break;
            }
        }
    }
}
