using System.Collections;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Rendering.UserComponents
{
	#region Class - ComponentCollection
	public class ComponentCollection : IList<UserComponent>
	{
		#region Fields
		/// <summary>
		/// Backing list for the children of Parent; it is created in the constructor and is never
		/// null afterwards.
		/// </summary>
		private List<UserComponent> components;
		#endregion

		#region Properties

		/// <summary>
		/// The component that owns this collection; it is fixed at construction.
		/// </summary>
		public UserComponent Parent { get; private set; }

		#endregion

		#region Constructors
		public ComponentCollection(UserComponent parent)
		{
			this.Parent = parent;
			this.components = new List<UserComponent>();
		}
		#endregion

		#region IList\<UserComponent\> Members

		public int IndexOf(UserComponent item)
		{
			// -1 for an item that is not present.
			return components.IndexOf(item);
		}

		public void Insert(int index, UserComponent item)
		{
			components.Insert(index, item);
			Adopt(item);
		}

		public void RemoveAt(int index)
		{
			components.RemoveAt(index);
			Changed();
		}

		public UserComponent this[int index]
		{
			// The indexer reads and replaces the child at the index; a new child gets Parent as its
			// parent.
			get { return components[index]; }
			set	{ components[index] = value; Adopt(value); }
		}

		#endregion

		#region ICollection\<UserComponent\> Members

		public void Add(UserComponent item)
		{
			components.Add(item);
			Adopt(item);
		}


		public void Clear()
		{
			components.Clear();
			Changed();
		}

		public bool Contains(UserComponent item)
		{
			return components.Contains(item);
		}

		public void CopyTo(UserComponent[] array, int arrayIndex)
		{
			components.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			// The number of children held.
			get { return components.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(UserComponent item)
		{
            bool removed = components.Remove(item);
            if (removed)
                Changed();
            return removed;
		}

		#endregion

		#region IEnumerable\<UserComponent\> Members

		public IEnumerator<UserComponent> GetEnumerator()
		{
			// Enumerates the children in the order they were added.
			return components.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return components.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// A child added here gets Parent as its parent (and its page, when it has one), and the owner
		/// is repainted.
		/// </summary>
		private void Adopt(UserComponent item)
		{
			if (Parent != null && item.Parent != Parent)
			{
				item.Parent = Parent;
				if (Parent.Page != null)
					item.Page = Parent.Page;
			}
			Changed();
		}

		private void Changed()
		{
			if (Parent != null && Parent.ReportEngineControlSet)
				Parent.OnComponentCollectionChanged();
		}
	}
	#endregion
}
