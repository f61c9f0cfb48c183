// Stand-in for DevComponents.DotNetBar.SubItemsCollection (commercial, not served): the ordered sub-items of
// a BaseItem, looked up by index or by Name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : IEnumerable
    {
        private readonly List<BaseItem> items = new List<BaseItem>();
        private readonly BaseItem owner;

        public SubItemsCollection(BaseItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>True when an item of that Name is in the collection.</summary>
        public bool ContainsKey(string name)
        {
            return items.Exists(i => i.Name == name);
        }

        public BaseItem this[int index]
        {
            get { return items[index]; }
        }

        /// <summary>The first item with this Name, or null.</summary>
        public BaseItem this[string name]
        {
            get { return items.Find(i => i.Name == name); }
        }

        public int Add(BaseItem item)
        {
            Insert(items.Count, item);
            return items.Count - 1;
        }

        public void AddRange(BaseItem[] newItems)
        {
            foreach (BaseItem item in newItems)
                Add(item);
        }

        public void Insert(int index, BaseItem item)
        {
            // A collection without owner (a manager's list) only lists the item; it keeps its parent.
            if (owner != null && item.Parent != null && item.Parent != owner)
                item.Parent.SubItems.Remove(item);
            // An item added again to the list it is in moves to its new place.
            int old = items.IndexOf(item);
            if (old >= 0)
            {
                items.RemoveAt(old);
                if (old < index)
                    index--;
            }
            items.Insert(Math.Min(index, items.Count), item);
            if (owner != null)
                item.Parent = owner;
        }

        public void Remove(BaseItem item)
        {
            if (items.Remove(item) && owner != null && item.Parent == owner)
                item.Parent = null;
        }

        public void Remove(string name)
        {
            BaseItem item = this[name];
            if (item != null)
                Remove(item);
        }

        public bool Contains(BaseItem item)
        {
            return items.Contains(item);
        }

        public int IndexOf(BaseItem item)
        {
            return items.IndexOf(item);
        }

        public void Clear()
        {
            foreach (BaseItem item in items)
                if (owner != null && item.Parent == owner)
                    item.Parent = null;
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            // A copy, so an item disposed while the list is walked does not break the walk.
            return new List<BaseItem>(items).GetEnumerator();
        }
    }
}
