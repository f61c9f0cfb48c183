using System.Collections.Generic;
using System.ComponentModel;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// A binding view over an existing list: items are not copied, and changes made through the
    /// view are raised on ListChanged.
    /// </summary>
    public class BindingListView<T> : BindingList<T>
    {
        public BindingListView(IList<T> list)
            : base(list)
        {
        }
    }
}
