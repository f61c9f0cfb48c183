/*
 * Wraps a List<T> so that each member does its work inside ExecuteRead or ExecuteWrite, which
 * share one ReaderWriterLock. Queries take the shared reader lock and changes take the exclusive
 * writer lock. Results come out through locals captured by the anonymous delegates. Each call is
 * atomic on its own, but a pair such as Count followed by the indexer can see another thread's
 * change in between.
 */
using System;
using System.Collections.Generic;
using eldefen.Common.Library;
using System.Threading;

namespace ReportLibrary
{
    /// <summary>
    /// This is a thread safe list type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ThreadSafeList<T> : IList<T>
    {
        private ReaderWriterLock m_Lock = new ReaderWriterLock();
        private List<T> m_Items = null;

        public ThreadSafeList()
        {
            m_Items = new List<T>();
        }

        /// <summary>
        /// The capacity only presizes the backing list, so Count starts at zero; a negative
        /// capacity makes List&lt;T&gt; throw ArgumentOutOfRangeException.
        /// </summary>
        public ThreadSafeList(int capacity)
        {
            ExecuteWrite(delegate()
            {
                m_Items = new List<T>(capacity);
            });
        }

        /// <summary>
        /// The items are copied, so later changes to the passed collection do not appear here; a
        /// null collection makes List&lt;T&gt; throw ArgumentNullException.
        /// </summary>
        public ThreadSafeList(ICollection<T> collection)
        {
            ExecuteWrite(delegate()
            {
                m_Items = new List<T>(collection);
            });
        }

        /// <summary>
        /// The lock is taken before the try. A timed-out acquire, where ReaderWriterLock throws
        /// ApplicationException, therefore skips both the action and the release of a lock that was
        /// never held. An exception thrown by the action still releases the lock.
        /// </summary>
        private void ExecuteRead(AlaAction action)
        {
            m_Lock.AcquireReaderLock(c.Timeout);
            try
            {
                action();
            }
            finally
            {
                m_Lock.ReleaseReaderLock();
            }
        }
        /// <summary>
        /// Same pattern with the exclusive writer lock, which waits until every reader and writer
        /// has left.
        /// </summary>
        private void ExecuteWrite(AlaAction action)
        {
            m_Lock.AcquireWriterLock(c.Timeout);
            try
            {
                action();
            }
            finally
            {
                m_Lock.ReleaseWriterLock();
            }
        }

        #region IList<T> Members
        public int IndexOf(T item)
        {
            int result = -1;
            ExecuteRead(delegate()
            {
                result = m_Items.IndexOf(item);
            });

            return result;
        }
        public void Insert(int index, T item)
        {
            ExecuteWrite(delegate()
            {
                m_Items.Insert(index, item);
            });
        }

        public void RemoveAt(int index)
        {
            ExecuteWrite(delegate()
            {
                m_Items.RemoveAt(index);
            });
        }

        /// <summary>
        /// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the inner list, and
        /// the lock is still released.
        /// </summary>
        public T this[int index]
        {
            get
            {
                T result = default(T);

                ExecuteRead(delegate()
                {
                    result = m_Items[index];
                });

                return result;
            }
            set
            {
                ExecuteWrite(delegate()
                {
                    m_Items[index] = value;
                });
            }
        }

        /// <summary>
        /// The Contains check and the Add run under one writer lock, so two threads adding the same
        /// item cannot both pass the check; equality uses the default comparer for T.
        /// </summary>
        public void AddIfNotExist(T item)
        {
            ExecuteWrite(delegate()
            {
                if (!m_Items.Contains(item))
                {
                    m_Items.Add(item);
                }
            });
            
        }

        #endregion

        #region ICollection<T> Members

        public void Add(T item)
        {
            ExecuteWrite(delegate()
            {
                m_Items.Add(item);
            });

        }

        public void Clear()
        {
            ExecuteWrite(delegate()
            {
                m_Items.Clear();
            });
        }

        public bool Contains(T item)
        {
            bool result = false;
            ExecuteRead(delegate()
            {
                result = m_Items.Contains(item);
            });

            return result;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            ExecuteRead(delegate()
            {
                 m_Items.CopyTo(array, arrayIndex);
            });
        }

        public int Count
        {
            get
            {
                int result = 0;
                ExecuteRead(delegate()
                {
                    result = m_Items.Count;
                });

                return result;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes only the first equal item and returns whether one was found.
        /// </summary>
        public bool Remove(T item)
        {
            bool result = false;
            ExecuteWrite(delegate()
            {
                result = m_Items.Remove(item);
            });

            return result;
        }

        #endregion

        #region IEnumerable<T> Members

        /// <summary>
        /// A copy of the items is taken under the read lock, and the enumerator walks that copy
        /// after the lock is released.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            IEnumerator<T> result = null;
            ExecuteRead(delegate()
            {
                // Because the copy is taken here, a foreach over this list neither sees nor fails
                // on an Add or Remove made during the loop.
                result = new List<T>(m_Items).GetEnumerator();
            });

            return result;
        }

        #endregion

        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // This path uses the same locked copy as the generic enumerator.
            return GetEnumerator();
        }
        #endregion
    }
}
