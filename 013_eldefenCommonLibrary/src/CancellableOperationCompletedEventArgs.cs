/*
 * Event data for Completed. It carries the operation and the exception its run threw, or null when
 * it ended without one; whether the run was cancelled travels in the inherited Cancel flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public class CancellableOperationCompletedEventArgs : CancellableOperationEventArgs
    {
        private Exception exception;

        public Exception Exception
        {
            get => exception;

            private set
            {
                if (Equals(exception, value)) return;

                exception = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationCompletedEventArgs(CancellableOperation operation, Exception exception = null) : base(operation)
        {
            this.Exception = exception;
        }
    }
}
