/*
 * Walks a sequence of Guid-to-command dictionaries as one flat stream of pairs, for both generic
 * and IDictionaryEnumerator callers. MoveNext advances the enumerator over the groups under the
 * reader lock when one is given, and copies each group into a list. It then steps through that
 * copy, fetching the next group when the copy runs out. Current reads the copy without locking.
 * Reset rewinds the groups and drops the copy.
 */
using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Library;
using System.Threading;

namespace ReportLibrary.Engines.Reporting
{
    public class CommandIdEnumerator : IEnumerator<KeyValuePair<Guid, BaseCommand>>, System.Collections.IDictionaryEnumerator
    {
        /// <summary>
        /// Entry, Key and Value read the generic Current, so before the first MoveNext or past the
        /// end they give the default pair with a null command.
        /// </summary>
        System.Collections.DictionaryEntry System.Collections.IDictionaryEnumerator.Entry
        {
            get { return new System.Collections.DictionaryEntry(Current.Key, Current.Value); }
        }

        object System.Collections.IDictionaryEnumerator.Key
        {
            get { return Current.Key; }
        }

        object System.Collections.IDictionaryEnumerator.Value
        {
            get { return Current.Value; }
        }

        /// <summary>
        /// Owned by this enumerator and disposed along with it.
        /// </summary>
        private readonly IEnumerator<Dictionary<Guid, BaseCommand>> m_Inner;
        /// <summary>
        /// Enumerates the copy of the current group. It is null before the first MoveNext, past the
        /// last group and after Reset.
        /// </summary>
        private IEnumerator<KeyValuePair<Guid, BaseCommand>> currentEnumerator;
        /// <summary>
        /// May be null, in which case groups are read without any locking. It is not disposed here.
        /// </summary>
        private ReaderWriterLock readWriteLock;

        public CommandIdEnumerator(IEnumerator<Dictionary<Guid, BaseCommand>> inner, ReaderWriterLock readWriteLock)
        {
            m_Inner = inner;
            this.readWriteLock = readWriteLock;
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (currentEnumerator != null)
                    currentEnumerator.Dispose();
                m_Inner.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region IEnumerator<KeyValuePair<Guid,BaseCommand>> Members

        public KeyValuePair<Guid, BaseCommand> Current
        {
            get
            {
                // Gives the default pair instead of throwing when no group is active.
                return currentEnumerator == null ? default(KeyValuePair<Guid, BaseCommand>) : currentEnumerator.Current;
            }
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get
            {
                // Enumerated as an IDictionary the items are DictionaryEntry, otherwise the pairs.
                if (AsDictionaryEntries)
                    return new System.Collections.DictionaryEntry(Current.Key, Current.Value);
                return this.Current;
            }
        }

        /// <summary>Set when the enumerator serves IDictionary.GetEnumerator.</summary>
        internal bool AsDictionaryEntries { get; set; }

        public bool MoveNext()
        {
            // Example with groups {A,B}, {} and {C}: after B the loop fetches the empty group,
            // whose copy yields nothing, then fetches the third group and returns with C current.
            while (currentEnumerator == null || !currentEnumerator.MoveNext())
            {
                bool hasNext;
                if (readWriteLock != null)
                    readWriteLock.AcquireReaderLock(-1);
                try
                {
                    hasNext = m_Inner.MoveNext();
                    // The group is copied under the lock, so a later write cannot break the walk.
                    currentEnumerator = hasNext ? new List<KeyValuePair<Guid, BaseCommand>>(m_Inner.Current).GetEnumerator() : null;
                }
                finally
                {
                    // Releasing in finally means an exception from the inner MoveNext or from the
                    // copy never leaves the reader lock held.
                    if (readWriteLock != null)
                        readWriteLock.ReleaseReaderLock();
                }
                // The end leaves currentEnumerator null, so a later call asks the inner enumerator
                // again.
                if (!hasNext)
                    return false;
            }
            return true;
        }

        public void Reset()
        {
            m_Inner.Reset();
            // Clearing the copy makes Current read the default pair until the next MoveNext.
            currentEnumerator = null;
        }

        #endregion
    }
}
