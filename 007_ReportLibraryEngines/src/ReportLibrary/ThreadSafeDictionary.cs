using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;

using eldefen.Common.Library;

namespace ReportLibrary
{
    /// <typeparam name="TKey">The type of the keys in the dictionary</typeparam>
    /// <typeparam name="TValue">The type of the values in the dictionary</typeparam>
    public class ThreadSafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>
      , IDictionary
    {
 
        //add an internal dictionary to actually store the items
        private ReaderWriterLock m_Lock = new ReaderWriterLock();

        /// <summary>
        /// Every access to this inner dictionary goes through ExecuteRead or ExecuteWrite, except
        /// SyncRoot and the non-generic IDictionary enumerator, so the lock is the one rule that
        /// keeps it consistent.
        /// </summary>
        private Dictionary<TKey, TValue> m_Items = new Dictionary<TKey, TValue>();


        #region *** Internal Helpers ***

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteRead(AlaAction action)
        {
            // Timeout.Infinite means a caller blocks until the lock is free rather than failing
            // with a timeout exception.
            this.m_Lock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // The action runs while the lock is held, so it must not call back into a method
                // of this same instance that takes the writer lock, or the reader will wait on
                // itself.
                action();
            }
            finally
            {
                // Release sits in finally so that an exception thrown by the action, such as a
                // missing key, never leaves the lock held.
                this.m_Lock.ReleaseReaderLock();
            }
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExecuteWrite(AlaAction action)
        {
            // Only one writer may hold the lock at a time, and it waits until every current reader
            // has released its lock.
            this.m_Lock.AcquireWriterLock(Timeout.Infinite);
            try
            {
                action();
            }
            finally
            {
                this.m_Lock.ReleaseWriterLock();
            }
        }

        //------

        #endregion *** Internal Helpers ***

        #region *** Implementation of the IDictionary interface ***


        /// <summary>
        /// Adds the specified key and value to the dictionary.
        /// </summary>
        /// <param name="key">The key of the element to add.</param>
        /// <param name="value">The value of the element to add.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// key is null.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// An element with the same key already exists in the
        /// <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.IDictionary`2"/> is read-only.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TKey key, TValue value)
        {
            // Dictionary.Add throws on a duplicate or null key; that exception passes through the
            // finally block and reaches the caller after the lock is released.
            this.ExecuteWrite(delegate()
            {
                this.m_Items.Add(key, value);
            });
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddIfNotExists(TKey key, TValue value)
        {
            // The delegate writes into this captured local, which is how the result leaves the
            // locked block.
            bool result = false;
            // The writer lock is taken even for the check, so the test and the insert happen as
            // one step and two threads cannot both add the same key.
            this.ExecuteWrite(delegate()
            {
                result = false;
                if (!this.m_Items.ContainsKey(key))
                {
                    result = true;
                    this.m_Items.Add(key, value);
                }
            });
            return result;
        }

        /// <summary>
        /// The factory runs while the writer lock is held, so it blocks every other reader and
        /// writer until it returns and must not touch this dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TValue GetOrAdd(TKey key, AlaFunc<TValue> getValueMethod)
        {
            TValue result = default(TValue);
            this.ExecuteWrite(delegate()
            {
                result = default(TValue);
                if (this.m_Items.ContainsKey(key))
                {
                    result = this.m_Items[key];
                }
                else
                {
                    // The assignment inside the argument both stores the new value and hands it
                    // back, so the caller sees exactly the value that was added. If the factory
                    // throws, nothing is added.
                    this.m_Items.Add(key, result = getValueMethod());
                }
            });
            return result;
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// contains an element with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="T:System.Collections.Generic.IDictionary`2"/>.</param>
        /// <returns>
        /// true if the <see cref="T:System.Collections.Generic.IDictionary`2"/> contains
        /// an element with the key; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">key is null.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ContainsKey(TKey key)
        {
            bool result = false;
            this.ExecuteRead(delegate() 
            { 
                result = this.m_Items.ContainsKey(key); 
            });
            return result;
        }

        /// <summary>
        /// Gets an <see cref="T:System.Collections.Generic.ICollection`1"/> containing the
        /// keys of the <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.ICollection`1"/> containing the keys
        /// of the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        ///     <para>
        /// </para>
        /// </returns>
        //------
        public ICollection<TKey> Keys
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<TKey> result = null;
                this.ExecuteRead(delegate()
                {
                    // ToList makes a snapshot, so the caller can iterate it after the lock is
                    // released without seeing later changes.
                    result = this.m_Items.Keys.ToList();
                });
                return result;
            }
        }

        public object SyncRoot 
        { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                // This returns the inner dictionary's SyncRoot object, which is not the
                // ReaderWriterLock, so locking on it does not exclude the methods of this class.
                return ((ICollection)this.m_Items).SyncRoot; 
            } 
        }

        /// <summary>
        /// Removes the element with the specified key from the <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        /// </summary>
        /// <param name="key">The key of the element to remove.</param>
        /// <returns>
        /// true if the element is successfully removed; otherwise, false.  This method also returns false if
        /// <paramref name="key"/> was not found in the original <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">key is null.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.IDictionary`2"/> is read-only.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(TKey key)
        {
            bool result = false;
            this.ExecuteWrite(delegate()
            {
                result = this.m_Items.Remove(key);
            });
            return result;
        }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">The key whose value to get.</param>
        /// <param name="value">When this method returns, the value associated with the specified key, if the
        /// key is found; otherwise, the default value for the type of the <paramref name="value"/>
        /// parameter. This parameter is passed uninitialized.</param>
        /// <returns>
        /// true if the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"/>
        /// contains an element with the specified key; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">key is null.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool TryGetValue(TKey key, out TValue value)
        {
            TValue tempValue = default(TValue);
            bool result = false;
            this.ExecuteRead(delegate()
            {
                // The out value goes into a local because an anonymous method cannot assign the
                // method's own out parameter.
                result = this.m_Items.TryGetValue(key, out tempValue);
            });
            value = tempValue;
            return result;
        }

        /// <summary>
        /// Gets an <see cref="T:System.Collections.Generic.ICollection`1"/> containing the
        /// values in the <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.ICollection`1"/> containing the values
        /// in the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"/>.
        ///     <para>
        /// </para>
        /// </returns>
        //------
        public ICollection<TValue> Values
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<TValue> result = null;
                this.ExecuteRead(delegate()
                {
                    result = this.m_Items.Values.ToList();
                });
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the element with the specified key.
        /// </summary>
        /// <param name="key">key</param>
        /// <returns>
        /// The element with the specified key.
        ///     <para>
        /// </para>
        /// </returns>
        //------
        public TValue this[TKey key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                TValue result = default(TValue);
                this.ExecuteRead(delegate()
                {
                    // The indexer throws KeyNotFoundException for a missing key; use TryGetValue
                    // for a lookup that may miss.
                    result = this.m_Items[key];
                });
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ExecuteWrite(delegate()
                {
                    // The setter adds a missing key or overwrites an existing one, and never
                    // throws for a duplicate.
                    this.m_Items[key] = value;
                });
            }
        }

        #endregion *** Implementation of the IDictionary interface ***

        #region *** Implementation of the ICollection interface ***

        /// <summary>
        /// Adds an item to the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <param name="item">The object to add to the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
        /// <exception cref="T:System.NotSupportedException">The <see cref="T:System.Collections.Generic.ICollection`1"/>
        /// is read-only.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            this.ExecuteWrite(delegate()
            {
                ((IDictionary<TKey, TValue>)this.m_Items).Add(item);
            });
        }

        /// <summary>
        /// Removes all items from the dictionary.
        /// </summary>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            this.ExecuteWrite(delegate()
            {
                this.m_Items.Clear();
            });
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"/>
        /// contains a specific value.
        /// </summary>
        /// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
        /// <returns>
        /// true if <paramref name="item"/> is found in the <see cref="T:System.Collections.Generic.ICollection`1"/>;
        /// otherwise, false.
        /// </returns>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            bool result = false;
            this.ExecuteRead(delegate()
            {
                result = ((IDictionary<TKey, TValue>)this.m_Items).Contains(item);
            });
            return result;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            this.ExecuteRead(delegate()
            {
                ((IDictionary<TKey, TValue>)this.m_Items).CopyTo(array, arrayIndex);
            });
        }

        /// <summary>
        /// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <returns>
        /// The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </returns>
        //------
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int count = 0;
                this.ExecuteRead(delegate()
                {
                    // Count is only a snapshot and may already be out of date when the caller
                    // reads it.
                    count = ((IDictionary<TKey, TValue>)this.m_Items).Count;
                });
                return count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only; otherwise, false.
        /// </returns>
        //------
        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </summary>
        /// <param name="item">The object to remove from the <see cref="T:System.Collections.Generic.ICollection`1"/>.</param>
        /// <returns>
        /// true if <paramref name="item"/> was successfully removed from the <see cref="T:System.Collections.Generic.ICollection`1"/>;
        /// otherwise, false. This method also returns false if <paramref name="item"/> is not found in the
        /// original <see cref="T:System.Collections.Generic.ICollection`1"/>.
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.Generic.ICollection`1"/> is read-only.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            bool result = false;
            this.ExecuteWrite(delegate()
            {
                result = ((IDictionary<TKey, TValue>)this.m_Items).Remove(item);
            });
            return result;
        }

        #endregion *** Implementation of the ICollection interface ***

        #region *** Implementation of the IEnumerable interface ***

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            IEnumerator<KeyValuePair<TKey, TValue>> result = null;
            this.ExecuteRead(delegate()
            {
                // The entries are copied under the lock, so iterating the copy later is not
                // affected by concurrent writes.
                result = this.m_Items.ToList().GetEnumerator();
            });

            return result;
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            IEnumerator result = null;
            this.ExecuteRead(delegate()
            {
                result = this.m_Items.ToList().GetEnumerator();
            });

            return result;
        }

        #endregion *** //Implementation of the IEnumerable interface ***

        #region *** Implementation of the IDictionary interface ***

        /// <summary>
        /// Adds an element with the provided key and value to the <see cref="T:System.Collections.IDictionary"/>
        /// object.
        /// </summary>
        /// <param name="key">The <see cref="T:System.Object"/> to use as the key of the element to add.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to use as the value of the element to add.</param>
        /// <exception cref="T:System.ArgumentNullException">
        ///    <paramref name="key"/> is null.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// An element with the same key already exists in the <see cref="T:System.Collections.IDictionary"/>
        /// object.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The <see cref="T:System.Collections.IDictionary"/> is read-only.
        /// -or-
        /// The <see cref="T:System.Collections.IDictionary"/> has a fixed size.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object key, object value)
        {
            this.ExecuteWrite(delegate()
            {
                ((IDictionary<TKey, TValue>)this.m_Items).Add((TKey)key, (TValue)value);
            });
        }

        /// <summary>
        /// Determines whether the <see cref="T:System.Collections.IDictionary"/> object contains an element
        /// with the specified key.
        /// </summary>
        /// <param name="key">The key to locate in the <see cref="T:System.Collections.IDictionary"/> object.</param>
        /// <returns>
        /// true if the <see cref="T:System.Collections.IDictionary"/> contains an element with the key;
        /// otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="key"/> is null.
        /// </exception>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object key)
        {
            bool result = false;
            this.ExecuteRead(delegate()
            {
                // A key of the wrong type throws InvalidCastException instead of returning false.
                result = ((IDictionary<TKey, TValue>)this.m_Items).ContainsKey((TKey)key);
            });
            return result;
        }

        /// <summary>
        /// Returns an <see cref="T:System.Collections.IDictionaryEnumerator"/> object for the
        /// <see cref="T:System.Collections.IDictionary"/> object.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IDictionaryEnumerator"/> object for the <see cref="T:System.Collections.IDictionary"/>
        /// object.
        /// </returns>
        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // The entries are copied under the lock, so iterating the copy later is not
            // affected by concurrent writes.
            IDictionaryEnumerator result = null;
            this.ExecuteRead(delegate()
            {
                result = ((IDictionary)new Dictionary<TKey, TValue>(this.m_Items)).GetEnumerator();
            });
            return result;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="T:System.Collections.IDictionary"/> object has
        /// a fixed size.
        /// </summary>
        /// <returns>
        /// true if the <see cref="T:System.Collections.IDictionary"/> object has a fixed size; otherwise,
        /// false.
        /// </returns>
        //------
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
                List<TKey> result = null;

                this.ExecuteRead(delegate()
                {
                    result = ((IDictionary<TKey, TValue>)this.m_Items).Keys.ToList();
                });

                return result;
            }
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object key)
        {
            this.ExecuteWrite(delegate()
            {
                ((IDictionary<TKey, TValue>)this.m_Items).Remove((TKey)key);
            });
        }

        ICollection IDictionary.Values
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<TValue> result = null;

                this.ExecuteRead(delegate()
                {
                    result = ((IDictionary<TKey, TValue>)this.m_Items).Values.ToList();
                });

                return result;
            }
        }

        /// <summary>
        /// Gets or sets the element with the specified key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns>
        /// The element with the specified key.
        ///     <para>
        /// </para>
        /// </returns>
        //------
        public object this[object key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object result = null;
                this.ExecuteRead(delegate()
                {
                    TValue found;
                    if (this.m_Items.TryGetValue((TKey)key, out found))
                    {
                        result = found;
                    }
                });
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ExecuteWrite(delegate()
                {
                    // The casts throw InvalidCastException when key or value is not of type TKey
                    // or TValue. A null key fails in the cast for a value-type TKey and in
                    // Dictionary for a reference-type TKey.
                    this.m_Items[(TKey)key] = (TValue)value;
                });
            }
        }

        #endregion *** //Implementation of the IDictionary interface ***

        #region *** Implementation of the ICollection interface ***
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            this.ExecuteRead(delegate()
            {
                ((IDictionary<TKey, TValue>)this.m_Items).CopyTo(
                (KeyValuePair<TKey, TValue>[])array, index);
            });
        }

        /// <summary>
        /// Gets a value indicating whether access to the <see cref="T:System.Collections.ICollection"/>
        /// is synchronized (thread safe).
        /// </summary>
        /// <returns>
        /// true if access to the <see cref="T:System.Collections.ICollection"/> is synchronized (thread safe);
        /// otherwise, false.
        /// </returns>
        //------
        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This reports true because every member of this class takes the lock, although
                // enumerating the result is still not protected.
                return true;
            }
        }

        #endregion *** //Implementation of the ICollection interface ***


    }
}
