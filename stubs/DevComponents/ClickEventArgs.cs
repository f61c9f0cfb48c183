// Stand-in for DevComponents.DotNetBar.ClickEventArgs (commercial, not served): data of an item click.
using System;

namespace DevComponents.DotNetBar
{
    public class ClickEventArgs : EventArgs
    {
        public ClickEventArgs()
        {
        }

        public ClickEventArgs(string itemName)
        {
            ItemName = itemName;
        }

        public string ItemName { get; private set; }
    }
}
