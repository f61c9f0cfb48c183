/*
 * Runs a subclass's PerformOperation once per Start, either inline on the caller's thread or on a
 * thread-pool thread, and reports through the Started, Progress and Completed events. Start sets
 * inProgress under cancellationLock before the work, and the run clears it under the same lock
 * afterwards. Cancel raises the token's flag only while inProgress is set, so a cancel before a
 * start or after the finish has no effect. Exceptions from PerformOperation are caught and handed
 * to Completed; Start's caller never sees them.
 */
using System;
using System.Threading;
using eldefen.Common.Controls;
using Timer = System.Threading.Timer;

namespace eldefen.Common.Library
{
    public abstract class CancellableOperation
    {
        public enum WaitOption
        {
            DoNotWait,
            Wait
        }

        // Cancellation:
        private AlaCancellationToken cancellationToken;
        /// <summary>
        /// Start sets this when it creates the token itself, and the CancellationToken setter
        /// clears it.
        /// </summary>
        private bool cancellationTokenIsOwned;
        private readonly object cancellationLock = new object();

        // Tracking progress and result:
        private bool inProgress;
        private object result;
        /// <summary>
        /// Guards Result.
        /// </summary>
        private readonly object resultLock = new object();

        /// <summary>
        /// Occurs when the operation starts.
        /// </summary>
        public event EventHandler<CancellableOperationStartedEventArgs> Started;

        /// <summary>
        /// Occurs when the operation reports progress.
        /// </summary>
        public event EventHandler<CancellableOperationProgressEventArgs> Progress;

        /// <summary>
        /// Occurs when the operation finishes.
        /// </summary>
        public event EventHandler<CancellableOperationCompletedEventArgs> Completed;

        /// <summary>
        /// Raised only when a subclass calls OnShowStatus; Start never raises it.
        /// </summary>
        public event EventHandler ShowStatus;


        /// <summary>
        /// Gets or sets an object that stores the result of the operation.
        /// </summary>
        /// <returns>The result of the operation.</returns>
        public object Result
        {
            get
            {
                lock (resultLock)
                {
                    return result;
                }
            }
            set
            {
                lock (resultLock)
                {
                    result = value;
                }
            }
        }

        public AlaCancellationToken CancellationToken
        {
            get => cancellationToken;

            // Assigning a token marks it as supplied, so Start keeps using it even after it was
            // cancelled. A run started with such a token gets it with the flag already set.
            protected set
            {
                if (Equals(cancellationToken, value)) return;

                cancellationToken = value;

                cancellationTokenIsOwned = false;
            }
        }

        protected virtual void OnStarted(CancellableOperationStartedEventArgs e)
        {
            Started?.Invoke(this, e);
        }

        protected virtual void OnProgress(CancellableOperationProgressEventArgs e)
        {
            Progress?.Invoke(this, e);
        }
        protected virtual void OnShowStatus(EventArgs e)
        {
            ShowStatus?.Invoke(this, e);
        }

        /// <summary>
        /// These overloads wrap their arguments in a new progress object and all go through
        /// OnProgress(CancellableOperationProgressEventArgs), so overriding that one method sees
        /// every report.
        /// </summary>
        protected virtual void OnProgress(int currentValue)
        {
            OnProgress(new CancellableOperationProgressEventArgs(this, new CancellableOperationProgress(currentValue)));
        }

        protected virtual void OnProgress(int currentValue, int maximumValue)
        {
            OnProgress(new CancellableOperationProgressEventArgs(this, new CancellableOperationProgress(currentValue, maximumValue)));
        }

        protected virtual void OnProgress(int currentValue, int maximumValue, string message)
        {
            OnProgress(new CancellableOperationProgressEventArgs(this, new CancellableOperationProgress(currentValue, maximumValue, message)));
        }

        protected virtual void OnProgress(int currentValue, int maximumValue, string message, object data)
        {
            OnProgress(new CancellableOperationProgressEventArgs(this,
                new CancellableOperationProgress(currentValue, maximumValue, message, data)));
        }

        protected virtual void OnCompleted(CancellableOperationCompletedEventArgs e)
        {
            Completed?.Invoke(this, e);
        }

        /// <summary>
        /// Receives the token that is tested after the run to decide whether it counts as
        /// cancelled; anything it throws arrives as Completed's Exception.
        /// </summary>
        protected abstract void PerformOperation(AlaCancellationToken cancellationToken);

        protected virtual void OnOperationStarted()
        {
            OnStarted(new CancellableOperationStartedEventArgs(this));
        }

        protected virtual void OnOperationCompleted(Exception exception, bool cancelled)
        {
            // Reports cancellation through the Cancel flag inherited from CancelEventArgs.
            OnCompleted(new CancellableOperationCompletedEventArgs(this, exception)
            {
                Cancel = cancelled
            });
        }

        public void Start()
        {
            Start(WaitOption.DoNotWait);
        }

        /// <summary>
        /// Starts the operation.
        /// </summary>
        /// <param name="wait">
        /// <see cref="WaitOption.Wait"/> if the method should wait until the operation completes;
        /// otherwise, <see cref="WaitOption.DoNotWait"/>.
        /// </param>
        public void Start(WaitOption wait)
        {
            // Creates a token when none was supplied, or anew when its own was cancelled, so a
            // token supplied earlier is reused on every later start.
            if (cancellationToken == null || (cancellationTokenIsOwned && cancellationToken.IsCancellationRequested))
            {
                cancellationToken = new AlaCancellationToken();
                cancellationTokenIsOwned = true;
            }

            lock (cancellationLock)
            {
                inProgress = true;
            }

            ManualResetEvent operationEvent = null;

            if (wait == WaitOption.Wait)
                operationEvent = new ManualResetEvent(false);

            // Raised on the calling thread before the work begins, in the DoNotWait case as well.
            OnOperationStarted();

            void start()
            {
                Exception caughtException = null;

                try
                {
                    PerformOperation(cancellationToken);
                }
                catch (Exception ex)
                {
                    caughtException = ex;
                }
                finally
                {
                    // Cleared under the lock that Cancel takes, so Cancel either sees the run in
                    // progress and sets the flag, or sees it finished and does nothing.
                    lock (cancellationLock)
                    {
                        inProgress = false;
                    }
                }

                // The run counts as cancelled when Cancel signalled its token.
                var cancelled = cancellationToken.IsCancellationRequested;

                // Raised on the thread that ran the work, which is a thread-pool thread for
                // DoNotWait. By this point inProgress is already false.
                OnOperationCompleted(caughtException, cancelled);

                operationEvent?.Set();
            }

            // With Wait, start runs here on the calling thread, so Completed has been raised and
            // the event set before WaitOne is reached. The event is disposed even if start throws.
            if (wait == WaitOption.Wait)
            {
                try
                {
                    start();

                    operationEvent.WaitOne();
                }
                finally
                {
                    operationEvent.Dispose();
                }
            }
            else
                ThreadPool.QueueUserWorkItem(_ => start());
        }

        public void Cancel()
        {
            if (CancellationToken == null)
                return;

            lock (cancellationLock)
            {
                // The flag is raised only during a run, so a finished run's token is not left
                // cancelled for the next Start.
                if (inProgress)
                    CancellationToken.IsCancellationRequested = true;
            }
        }
    }

    /// <summary>
    /// Provides data for the <see cref="CancellableOperation.Started"/> event.
    /// </summary>
    public class CancellableOperationStartedEventArgs : CancellableOperationEventArgs
    {
        public CancellableOperationStartedEventArgs(CancellableOperation operation) : base(operation)
        {
        }
    }
}
