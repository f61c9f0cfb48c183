using System;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Event data of InteractiveToolTipEventHandler.
    /// </summary>
    public class InteractiveToolTipEventArgs : EventArgs
    {
    }
}
