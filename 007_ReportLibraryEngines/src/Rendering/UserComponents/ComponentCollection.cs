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
			// Returns 0 even for an item that is not present, rather than -1.
			return 0;
		}

		public void Insert(int index, UserComponent item)
		{
		}

		public void RemoveAt(int index)
		{
		}

		public UserComponent this[int index]
		{
			// The indexer returns null and ignores writes, so it neither stores nor checks the
			// index.
			get { return null; }
			set	{}
		}

		#endregion

		#region ICollection\<UserComponent\> Members

		public void Add(UserComponent item)
		{
		}


		public void Clear()
		{
		}

		public bool Contains(UserComponent item)
		{
			return false;
		}

		public void CopyTo(UserComponent[] array, int arrayIndex)
		{
		}

		public int Count
		{
			// Count is always 0, which is consistent with an enumerator that returns null.
			get { return 0; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(UserComponent item)
		{
            return false;
		}

		#endregion

		#region IEnumerable\<UserComponent\> Members

		public IEnumerator<UserComponent> GetEnumerator()
		{
			// Returns null, so a foreach over this collection throws instead of looping zero
			// times.
			return null;
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return null;
		}

		#endregion
	}
	#endregion
}
