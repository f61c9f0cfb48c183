/*
 * Holds a cancellation flag and a list of callbacks that run, in registration order, each time the
 * flag goes from false to true; setting it back to false keeps the list, and a callback registered
 * while the flag is true runs at once and is not stored.
 */
namespace eldefen.Common.Library
{
    using System.Web;
    using System.Collections.Concurrent;
    using System.Collections.Generic; 
    using Library;
    using Microsoft.VisualBasic;
    using System.Runtime.CompilerServices;

    public class AlaCancellationToken
    {
        private bool isCancellationRequested;
        private List<AlaAction> registeredActions = new List<AlaAction>();

        public bool IsCancellationRequested
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isCancellationRequested;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            {
                if (this.isCancellationRequested == value) return;
                // The flag is set before the callbacks run, so a callback that calls Register runs
                // inline rather than changing the list during ForEach.
                this.isCancellationRequested = value;
                if (!this.isCancellationRequested) return;
                this.registeredActions.ForEach(a => a());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register(AlaAction action)
        {
            if (this.IsCancellationRequested)
            {
                action();
                return;
            }

            this.registeredActions.Add(action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Clear(object o)
        {
            this.registeredActions.Clear();
        }
    }
}
