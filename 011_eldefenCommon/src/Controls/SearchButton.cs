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
}
