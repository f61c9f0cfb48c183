using System;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Use in a using block. Each instance must be disposed exactly once, because every Dispose
    /// decrements the shared count.
    /// </summary>
    public class WaitCursor : IDisposable 
    {
        private static readonly object refCountLock = new object();
        private static int refCount = 0;

        public WaitCursor()
        {
            SetWaitCursor(true);
        }

        public void Dispose()
        {
            SetWaitCursor(false);
        }

        private void SetWaitCursor(bool useWaitCursor)
        {
            // refCount holds the number of active instances of WaitCursor
            // so that overlapping WaitCursor instances work
            // as expected. For example, if one WaitCursor
            // instance is created within the scope of another,
            // the cursor will not be reset too early.

            lock (refCountLock)
            {
                // Example: two nested instances give a count of 2. Disposing the inner one leaves
                // 1, so the cursor stays until the outer is disposed.
                refCount += (useWaitCursor ? +1 : -1);
                Application.UseWaitCursor = (refCount > 0);
            }
        }
    }
}
