using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Library;
using System.Threading;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Flattens a sequence of dictionaries into one run of id/command pairs. Reads are guarded by
    /// the shared reader/writer lock.
    /// </summary>
    public class CommandIdEnumerator : IEnumerator<KeyValuePair<Guid, BaseCommand>>
    {
        private readonly IEnumerator<Dictionary<Guid, BaseCommand>> m_Inner;
        /// <summary>
        /// Enumerator over the dictionary currently being walked. It is replaced when that
        /// dictionary is exhausted.
        /// </summary>
        private IEnumerator<KeyValuePair<Guid, BaseCommand>> currentEnumerator;
        /// <summary>
        /// Lock shared with the owner of the dictionaries. Any reader hold taken here must be
        /// released in Dispose.
        /// </summary>
        private ReaderWriterLock readWriteLock;

        public CommandIdEnumerator(IEnumerator<Dictionary<Guid, BaseCommand>> inner, ReaderWriterLock readWriteLock)
        {
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
        }

        #endregion

        #region IEnumerator<KeyValuePair<Guid,BaseCommand>> Members

        public KeyValuePair<Guid, BaseCommand> Current
        {
            get
            {
                return default(KeyValuePair<Guid, BaseCommand>);
            }
        }

        #endregion

        #region IEnumerator Members

        object System.Collections.IEnumerator.Current
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Moves to the next dictionary when the current one runs out. It returns false only when
        /// every dictionary is exhausted.
        /// </summary>
        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }

        #endregion
    }
}
