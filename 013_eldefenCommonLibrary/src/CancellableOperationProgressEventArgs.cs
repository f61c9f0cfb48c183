/*
 * Event data for Progress. It pairs the operation with the report passed in, storing the same
 * object rather than a copy; the private setter means the report cannot be replaced afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public class CancellableOperationProgressEventArgs : CancellableOperationEventArgs
    {
        private CancellableOperationProgress progress;

        public CancellableOperationProgress Progress
        {
            get => progress;

            private set
            {
                if (Equals(progress, value)) return;

                progress = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgressEventArgs(CancellableOperation operation, CancellableOperationProgress progress) : base(
            operation)
        {
            this.Progress = progress;
        }
    }
}
