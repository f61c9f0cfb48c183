/*
 * Keeps commands in four layers numbered 0 to 3, each an insertion-ordered dictionary that uses
 * the command as both key and value, and picks the layer from the command's SubCommandLayerIndex.
 * Adding ignores null and duplicates, and a running count is kept beside the layers. Enumeration,
 * indexing and copying walk layer 0 first, then each higher layer in insertion order. Each access
 * to the layers locks on the sorted list's SyncRoot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
	public class SubCommandCollection<T> : ICollection<T>, IEnumerable<T>, IEnumerable where T : BaseCommand
	{
		/// <summary>
		/// Created lazily by the Layers property; its keys 0 to 3 sit at positions 0 to 3.
		/// </summary>
		private SortedList<byte, OrderedDictionary> m_Layers;
		/// <summary>
		/// Changed only by successful adds and removes, and zeroed by Clear, so Count needs no
		/// lock.
		/// </summary>
		private int m_nCount;
		private object m_LayersSyncRoot = new object();

		#region Overridable

		public virtual T this[int index]
		{
			get
			{
				// Builds a full snapshot through GetEnumerator on each call, so an index past the
				// end returns null rather than throwing.
				return this.ElementAtOrDefault(index);
			}
		}

		public virtual void Add(T a_Command)
		{
			if (a_Command == null)
				return;

			lock (((ICollection)this.Layers).SyncRoot)
			{
				// Values is indexed by position, and positions match keys 0 to 3, so
				// SubCommandLayerIndex must be in that range.
				OrderedDictionary layer = this.Layers.Values[a_Command.SubCommandLayerIndex];

				if (!layer.Contains(a_Command))
				{
					layer.Add(a_Command, a_Command);
					this.m_nCount++;
				}
			}
		}

		public virtual bool Remove(T a_Command)
		{
			if (a_Command == null)
				return false;

			lock (((ICollection)this.Layers).SyncRoot)
			{
				OrderedDictionary layer = this.Layers.Values[a_Command.SubCommandLayerIndex];

				if (!layer.Contains(a_Command))
					return false;

				layer.Remove(a_Command);
				this.m_nCount--;
				return true;
			}
		}

		#endregion

		public void Clear()
		{
			lock (((ICollection)this.Layers).SyncRoot)
				foreach (OrderedDictionary layer in this.Layers.Values)
					layer.Clear();

			this.m_nCount = 0;
		}

		public bool Contains(T a_Command)
		{
			lock (((ICollection)this.Layers).SyncRoot)
				return this.Layers.Values[a_Command.SubCommandLayerIndex].Contains(a_Command);
		}

		/// <summary>
		/// Unlike the other members, this looks the layer up by key, so an unknown index yields an
		/// empty list.
		/// </summary>
		internal List<BaseCommand> GetLayer(byte a_Index)
		{
			List<BaseCommand> result = new List<BaseCommand>();

			lock (((ICollection)this.Layers).SyncRoot)
			{
				if (this.Layers.Keys.Contains(a_Index))
					foreach (BaseCommand bc in this.Layers[a_Index].Values)
					{
						if (bc != null)
							result.Add(bc);
					}
			}

			return result;
		}

		private SortedList<byte, OrderedDictionary> Layers
		{
			get
			{
				if (this.m_Layers == null)
				{
					lock (this.m_LayersSyncRoot)
					{
						// The second null check inside the lock keeps two threads from both
						// building the layers.
						if (this.m_Layers == null)
						{
							this.m_Layers = new SortedList<byte, OrderedDictionary>(4);
							this.m_Layers.Add(0, new OrderedDictionary());
							this.m_Layers.Add(1, new OrderedDictionary());
							this.m_Layers.Add(2, new OrderedDictionary());
							this.m_Layers.Add(3, new OrderedDictionary());
						}
					}
				}

				return this.m_Layers;
			}
		}

		public void CopyTo(T[] array, int a_Index)
		{
			lock (((ICollection)this.Layers).SyncRoot)
			{
				int index = a_Index;

				// Copies each layer in turn and moves the target index on by that layer's size, so
				// a command in layer 1 lands after all of layer 0.
				for (int ii = 0; ii < this.m_Layers.Count; ii++)
				{
					this.m_Layers.Values[ii].Keys.CopyTo(array, index);
					index += this.m_Layers.Values[ii].Count;
				}
			}
		}

		public int Count
		{
			get
			{
				return this.m_nCount;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				// A SortedList reports false here.
				return ((ICollection<KeyValuePair<byte, OrderedDictionary>>)this.Layers).IsReadOnly;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Dispose(bool a_bDisposing)
		{
			// Drops the layers, and the next use of Layers creates four new empty ones.
			if (this.m_Layers != null)
			{
				this.m_Layers.Clear();
				this.m_Layers = null;
			}
		}

		public virtual IEnumerator<T> GetEnumerator()
		{
			// Enumerates a copy taken under the lock, so the collection can change while a caller
			// loops over it.
			List<T> result = new List<T>();

			lock (((ICollection)this.Layers).SyncRoot)
			{
				foreach (OrderedDictionary layer in this.Layers.Values)
					foreach (object cmd in layer.Keys)
						result.Add((T)cmd);
			}

			return result.GetEnumerator();
		}

		#region Private Members

		/// <summary>
		/// Explicit Interface Member, see http://msdn.microsoft.com/en-us/library/4syfec28(v=vs.80).aspx, http://download.microsoft.com/download/1/6/1/16136ECA-113F-418B-A9DF-7D4872423874/ListManageTech.ppt
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
