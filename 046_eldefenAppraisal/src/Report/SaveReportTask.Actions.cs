using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// The rest of SaveReportTask: how its actions run. A processing action runs on a pool thread with IsProcessing set
    /// until the queue is empty (and runs again for a request queued as it ended); an action run outside of the save
    /// runs at once on the caller's thread.
    /// </summary>
    internal sealed partial class SaveReportTask
    {
        private volatile bool isProcessing;

        /// <summary>True while the save queue is being worked through.</summary>
        private bool IsProcessing { get { return isProcessing; } }

        private void StartProcessAction(AlaAction action)
        {
            isProcessing = true;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    action.Invoke();
                }
                catch (Exception ex)
                {
                    // A failed request keeps its exception in SaveException for the caller.
                    Logging.Logger.LogError("Saving the report failed", ex, LogProduct);
                }
                finally
                {
                    isProcessing = false;
                }
                // A request queued while the last one was finishing found processing still on: start again for it.
                if (!IsDisposed && GetSaveRequestCount() > 0)
                {
                    SaveInternal(GetNextRequest());
                }
            });
        }

        private void PerformCachedResourceAction(AlaAction action)
        {
            action.Invoke();
        }
    }

    /// <summary>Kinds of AlaAction.</summary>
    internal enum AlaActionType
    {
        Batch
    }

    /// <summary>
    /// An action of the save task: a callback and the named arguments it reads.
    /// </summary>
    internal sealed class AlaAction
    {
        private readonly Dictionary<string, object> arguments = new Dictionary<string, object>();

        public AlaAction(AlaActionType actionType)
        {
            ActionType = actionType;
        }

        public AlaActionType ActionType { get; private set; }

        public Method Method { get; set; }

        public CacheInvokeConfiguration CacheInvokeConfiguration { get; set; }

        public object this[string name]
        {
            get
            {
                object value;
                return arguments.TryGetValue(name, out value) ? value : null;
            }
        }

        public void SetArgument(object value, string name)
        {
            arguments[name] = value;
        }

        public void Invoke()
        {
            if (Method != null && Method.MethodCallback != null)
                Method.MethodCallback(this);
        }
    }

    /// <summary>The callback of an AlaAction.</summary>
    internal sealed class Method
    {
        public Action<AlaAction> MethodCallback { get; set; }
    }

    /// <summary>
    /// The resource an action runs against and whether it waits for the actions queued on the main thread.
    /// </summary>
    internal sealed class CacheInvokeConfiguration
    {
        public CacheInvokeConfiguration(int resource, bool waitForQueuedActions)
        {
            Resource = resource;
            WaitForQueuedActions = waitForQueuedActions;
        }

        public int Resource { get; private set; }
        public bool WaitForQueuedActions { get; private set; }
    }

    internal static class IDisposableUtil
    {
        /// <summary>Disposes the object, if any, and clears the reference.</summary>
        public static void SafeDispose<T>(ref T disposable) where T : class, IDisposable
        {
            T value = disposable;
            disposable = null;
            if (value != null)
                value.Dispose();
        }
    }

    /// <summary>Timed operations written to the product log.</summary>
    internal enum eLogTime
    {
        PrintReportEdit
    }

    /// <summary>
    /// The timing log: TimeBeginLog starts a timer for an operation, TimeEndLog writes how long it took.
    /// </summary>
    internal static class LM
    {
        [ThreadStatic]
        private static Dictionary<eLogTime, Stopwatch> timers;

        public static void TimeBeginLog(eLogTime operation, Logging.eLogProducts product)
        {
            (timers ?? (timers = new Dictionary<eLogTime, Stopwatch>()))[operation] = Stopwatch.StartNew();
        }

        public static void TimeEndLog(eLogTime operation, Logging.eLogProducts product)
        {
            Stopwatch timer;
            if (timers != null && timers.TryGetValue(operation, out timer))
            {
                timers.Remove(operation);
                Logging.Logger.LogIOEventToFile(operation + ": " + timer.ElapsedMilliseconds + " ms", product, Logging.eLogOutputType.file);
            }
        }
    }
}
