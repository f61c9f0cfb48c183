/*
 * Maps Guids to report commands for use from several threads. Entries are spread over 16 inner
 * dictionaries, chosen by the first character of the Guid's string form. Each public member wraps
 * a private *Internal helper in ExecuteRead or ExecuteWrite. The helpers assume the
 * ReaderWriterLock is already held, so they must not be called without one of these wrappers.
 * Keys, Values, Count and CopyTo walk every group under the read lock, so their result is a
 * snapshot taken at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting
{
	public class CommandIdDictionary : 
		IDictionary<Guid, Commands.BaseCommand>,
		ICollection<KeyValuePair<Guid, Commands.BaseCommand>>,
		IEnumerable<KeyValuePair<Guid, Commands.BaseCommand>>,
		IDictionary,
		ICollection,
		IEnumerable
	{
		/// <summary>
		/// The timeout of -1 passed to it means wait without limit. GetGroupCollection also uses
		/// this object as a plain Monitor through lock(), which is separate from the reader and
		/// writer locks.
		/// </summary>
		private ReaderWriterLock m_Lock;
		
		/// <summary>
		/// The outer key is a hex digit. The constructor creates all 16 groups, and Clear empties
		/// them without removing them.
		/// </summary>
		private Dictionary<char, Dictionary<Guid, Commands.BaseCommand>> m_Items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteRead(AlaAction action)
		{
			// Release happens in finally, so an exception thrown by the action cannot leave the
			// reader lock held.
			m_Lock.AcquireReaderLock(-1);

			try
			{
				action();
			}
			finally
			{
				m_Lock.ReleaseReaderLock();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExecuteWrite(AlaAction action)
		{
			m_Lock.AcquireWriterLock(-1);

			try
			{
				action();
			}
			finally
			{
				m_Lock.ReleaseWriterLock();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private char GetGroupKey(Guid key)
		{
			// Guid.ToString() uses the lowercase "D" format. For example, "3f2504e0-..." gives
			// '3', so every result falls in '0'-'9' or 'a'-'f'.
			return key.ToString()[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddInternal(Guid key, Commands.BaseCommand value)
		{
			var group = GetGroupCollection(key, true);

			// Dictionary.Add throws ArgumentException when the key is already present, so
			// duplicates are rejected here.
			m_Items[GetGroupKey(key)].Add(key, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Dictionary<Guid, Commands.BaseCommand> GetGroupCollection(Guid key, bool addIfNotExists = false)
		{
			var groupKey = GetGroupKey(key);
			var result = m_Items.Get(groupKey);

			// Every possible group key is created in the constructor, so this add path is a
			// fallback. Callers that pass false still get a non-null group.
			if ((result == null) &&
				(addIfNotExists))
			{
				lock (m_Lock)
				{
					if ((result = m_Items.Get(groupKey)) == null)
					{
						m_Items.Add(groupKey, result = new Dictionary<Guid, Commands.BaseCommand>());
					}
				}
			}

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ContainsKeyInternal(Guid key)
		{
			// Presence is judged by Get returning a non-null value, not by calling ContainsKey on
			// the group.
			return GetGroupCollection(key).Get(key) != null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryGetValueInternal(Guid key, out Commands.BaseCommand command)
		{
			return GetGroupCollection(key).TryGetValue(key, out command);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Commands.BaseCommand GetInternal(Guid key)
		{
			var group = GetGroupCollection(key);
			Commands.BaseCommand command;

			if (!group.TryGetValue(key, out command))
			{
				throw new KeyNotFoundException("CommandIdDictionary does not contain an entry associated with the key '" + key.ToString() + "'");
			}

			return command;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetInternal(Guid key, Commands.BaseCommand value)
		{
			// Unlike Dictionary's indexer, assigning to an existing key throws instead of
			// replacing the value.
			if (ContainsKeyInternal(key))
			{
				throw new Exception("Command Dictionary ID Collision");
			}

			AddInternal(key, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(Guid key, Commands.BaseCommand value)
		{
			ExecuteWrite(() => AddInternal(key, value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddIfNotExists(Guid key, Commands.BaseCommand value)
		{
			// Returns true only when the value was inserted. An existing entry keeps its old
			// value.
			bool result = false;

			ExecuteWrite(() =>
				{
					var group = GetGroupCollection(key);
				
					if (!group.ContainsKey(key))
					{
						group.Add(key, value);
					
						result = true;
					}
				});
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Commands.BaseCommand GetOrAdd(Guid key, AlaFunc<Commands.BaseCommand> getBaseCommandMethod)
		{
			Commands.BaseCommand value = null;

			ExecuteWrite(() =>
				{
					if (ContainsKeyInternal(key))
					{
						value = GetInternal(key);
					}
					else
					{
						// The factory runs only for a missing key, and it runs while the writer
						// lock is held.
						AddInternal(key, value = getBaseCommandMethod());
					}
				});

			return value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ContainsKey(Guid key)
		{
			bool result = false;

			ExecuteRead(() => result = ContainsKeyInternal(key));

			return result;
		}

		public ICollection<Guid> Keys
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The list is filled under the read lock, so later changes to the dictionary do
				// not show up in it.
				var result = new List<Guid>();

				ExecuteRead(() =>
					{
						foreach (var key in m_Items.Keys)
						{
							result.AddRange(m_Items.Get(key).Keys);
						}
					});

				return result;
			}
		}

		public object SyncRoot
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns null even though IsSynchronized reports true. Callers cannot lock on it.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(Guid key)
		{
			var result = false;
			
			ExecuteWrite(() =>
				{
					var group = GetGroupCollection(key);

					// Returns true only if an entry was found and removed.
					if (group.Get(key) != null)
					{
						group.Remove(key);
						result = true;
					}
				});
			
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool TryGetValue(Guid key, out Commands.BaseCommand value)
		{
			bool result = false;
			// A lambda cannot capture an out parameter, so the value goes through this local and
			// is copied to the out parameter after the lock is released.
			Commands.BaseCommand tempValue = null;

			ExecuteRead(() =>
				{
					result = TryGetValueInternal(key, out tempValue);
				});

			value = tempValue;
			
			return result;
		}

		public ICollection<Commands.BaseCommand> Values
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var result = new List<Commands.BaseCommand>();

				ExecuteRead(() =>
					{
						foreach (var key in m_Items.Keys)
						{
							result.AddRange(m_Items.Get(key).Values);
						}
					});
		
				return result;
			}
		}

		public Commands.BaseCommand this[Guid key]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Commands.BaseCommand result = null;

				// A missing key throws KeyNotFoundException from GetInternal. The lock is still
				// released.
				ExecuteRead(() => result = GetInternal(key));

				return result;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				ExecuteWrite(() => SetInternal(key, value));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(KeyValuePair<Guid, Commands.BaseCommand> item)
		{
			ExecuteWrite(() => AddInternal(item.Key, item.Value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			ExecuteWrite(() =>
				{
					// Only the contents are cleared. The 16 groups stay, so later lookups still
					// find their group.
					foreach (var group in m_Items.Values)
					{
						group.Clear();
					}
				});
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(KeyValuePair<Guid, Commands.BaseCommand> item)
		{
			bool result = false;

			ExecuteRead(() =>
				{
					var group = GetGroupCollection(item.Key);
					// Matches key and value together, using the default equality comparer for the
					// command.
					result = ((ICollection<KeyValuePair<Guid, Commands.BaseCommand>>)group).Contains(item);
				});

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(KeyValuePair<Guid, Commands.BaseCommand>[] array, int arrayIndex)
		{
			ExecuteRead(() =>
				{
					foreach (var key in m_Items.Keys)
					{
						var group = m_Items.Get(key);

						((ICollection<KeyValuePair<Guid, Commands.BaseCommand>>) group).CopyTo(array, arrayIndex);
						// Groups are copied back to back. For example, groups of 2 and 3 entries
						// starting at index 0 fill slots 0-1 and then 2-4.
						arrayIndex += group.Count;
					}
				});
		}

		public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var count = 0;

				ExecuteRead(() =>
					{
						foreach (var key in m_Items.Keys)
						{
							count += m_Items.Get(key).Count;
						}
					});

				return count;
			}
		}

		public bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(KeyValuePair<Guid, Commands.BaseCommand> item)
		{
			bool result = false;

			ExecuteWrite(() =>
				{
					var group = GetGroupCollection(item.Key);

					// This is LINQ's Contains on the key/value pairs, so the entry is removed only
					// when its value also matches.
					if (group.Contains(item))
					{
						group.Remove(item.Key);
						result = true;
					}
				});

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<KeyValuePair<Guid, Commands.BaseCommand>> GetEnumerator()
		{
			CommandIdEnumerator item = null;

			// The enumerator receives the group enumerator together with the lock.
			ExecuteRead(() => item = new CommandIdEnumerator(((IEnumerable<Dictionary<Guid, Commands.BaseCommand>>)m_Items.Values).GetEnumerator(), m_Lock));

			return item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator item = null;

			ExecuteRead(() => item = new CommandIdEnumerator(((IEnumerable<Dictionary<Guid, Commands.BaseCommand>>)m_Items.Values).GetEnumerator(), m_Lock));

			return item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(object key, object value)
		{
			// A key that is not a Guid throws InvalidCastException. A null key throws
			// NullReferenceException when it is unboxed.
			ExecuteWrite(() => AddInternal((Guid) key, (Commands.BaseCommand) value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(object key)
		{
			bool result = false;

			ExecuteRead(() => result = ContainsKeyInternal((Guid) key));

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			// Unlike the generic GetEnumerator, this one is built without taking the read lock. It
			// is marked to yield DictionaryEntry items.
			return new CommandIdEnumerator(((IEnumerable<Dictionary<Guid, Commands.BaseCommand>>)m_Items.Values).GetEnumerator(), m_Lock) { AsDictionaryEntries = true };
		}

		public bool IsFixedSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		ICollection IDictionary.Keys
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var result = new List<Guid>();

				ExecuteRead(() =>
					{
						foreach (var key in m_Items.Keys)
						{
							result.AddRange(m_Items.Get(key).Keys);
						}
					});

				return result;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object key)
		{
			ExecuteWrite(() =>
				{
					var group = GetGroupCollection((Guid) key);

					if (group.Get((Guid) key) != null)
					{
						group.Remove((Guid) key);
					}
				});
		}

		ICollection IDictionary.Values
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				var result = new List<Commands.BaseCommand>();

				ExecuteRead(() =>
					{
						foreach (var key in m_Items.Keys)
						{
							result.AddRange(m_Items.Get(key).Values);
						}
					});

				return result;
			}
		}

		public object this[object key]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Delegates to the Guid indexer, which takes the lock and applies the same
				// missing-key and collision rules.
				return this[(Guid) key];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this[(Guid) key] = (Commands.BaseCommand) value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index)
		{
			ExecuteRead(() =>
				{
					foreach (var key in m_Items.Keys)
					{
						var group = m_Items.Get(key);

						((ICollection) group).CopyTo(array, index);
						index += group.Count;
					}
				});
		}

		public bool IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public CommandIdDictionary() : base()
		{
			m_Lock = new ReaderWriterLock();
			m_Items = new Dictionary<char, Dictionary<Guid, Commands.BaseCommand>>();

			// Character codes 48-57 are '0'-'9'.
			for (int i = 48; i <= 57; i++)
			{
				m_Items.Add((char) i, new Dictionary<Guid, Commands.BaseCommand>());
			}

			// Character codes 97-102 are 'a'-'f'. Together with the digits, these make up all 16
			// first characters GetGroupKey can return.
			for (int i = 97; i <= 102; i++)
			{
				m_Items.Add((char) i, new Dictionary<Guid, Commands.BaseCommand>());
			}
		}
	}
}
