/*
 * Base event data for every operation event. Because it derives from CancelEventArgs, each
 * instance also carries a Cancel flag, and it holds the operation that raised it, set once in the
 * constructor.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public abstract class CancellableOperationEventArgs : CancelEventArgs
    {
        private CancellableOperation cancellableOperation;

        public CancellableOperation Operation
        {
            get => cancellableOperation;

            private set
            {
                if (Equals(cancellableOperation, value)) return;

                cancellableOperation = value;
            }
        }

        protected CancellableOperationEventArgs(CancellableOperation operation)
        {
            this.Operation = operation;
        }
    }
}
