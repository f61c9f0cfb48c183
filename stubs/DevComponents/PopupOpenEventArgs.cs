// Stand-in for DevComponents.DotNetBar.PopupOpenEventArgs (commercial, not served): data of a popup opening.
using System;

namespace DevComponents.DotNetBar
{
    public class PopupOpenEventArgs : EventArgs
    {
    }
}
