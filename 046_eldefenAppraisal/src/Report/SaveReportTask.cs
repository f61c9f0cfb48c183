using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using eldefen.Common.Library;
using static eldefen.Common.Library.Logging;

namespace eldefen.Appraisal.Report
{

    internal sealed partial class SaveReportTask : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// The head of the list is the request being saved. It stays in the list until its save
        /// action has returned.
        /// </summary>
        private List<SaveReportRequest> saveQueue;
        /// <summary>
        /// Guards saveQueue only. The reset events are not covered by this lock.
        /// </summary>
        private object saveQueueLock;
        private int actionResource;
        private AutoResetEvent saveResetEvent;
        private ReportLibrary.ThreadSafeDictionary<SaveReportRequest, ManualResetEvent> requestResetEvents;

        #endregion

        #region Accessors

        public eLogProducts LogProduct { get; set; }

        private Action<SaveReportRequest> SaveReportAction { get; set; }

        private bool IsDisposed { get; set; }
        private bool DisbandQueue { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveReportTask" /> class.
        /// </summary>
        /// <param name="saveReportAction">The action within the base alaReport object used to
        /// actually save a report file.</param>
        public SaveReportTask(Action<SaveReportRequest> saveReportAction)
        {
            this.saveQueue = new List<SaveReportRequest>();
            this.saveQueueLock = new object();
            this.requestResetEvents = new ReportLibrary.ThreadSafeDictionary<SaveReportRequest, ManualResetEvent>();
            this.SaveReportAction = saveReportAction;
        }

        #endregion

        #region Overridden Methods

        #endregion

        #region Methods

        /// <summary>
        /// Begins an asynchronous save expecting that no exceptions will occur. This
        /// is meant to replace alaReport.SafeBeginSave.
        /// </summary>
        /// <param name="request">The request.</param>
        public void BeginSave(SaveReportRequest request)
        {
            // The body is the same as Save: queue the request and start processing if idle.
            SaveInternal(request);
        }

        /// <summary>
        /// Performs a blocking save meaning the bubbling alaReport.Invoke method
        /// is called where the main thread is free to service any queued save requests, which
        /// in the event a non-critical exception is thrown, can actually resolve the error. E.g.
        /// an e-mail notification which is represented by a non-critical exception is displayed to the 
        /// user, but instead we attempt to e-mail the result as a part of the error handling in the save
        /// request routine. This is meant to replace alaReport.SafeSave.
        /// </summary>
        /// <param name="request">The request.</param>
        public void Save(SaveReportRequest request)
        {
            SaveInternal(request);
        }

        /// <summary>
        /// Executes the specified routine outside of the save queue and all blocks until it's complete. Intended to be
        /// called only from within the execution of a save report task. That is, call this method in the save routine.
        /// </summary>
        /// <param name="action">The action.</param>
        public void ExecuteOutsideOfSave(AlaAction action)
        {
            // Wraps the caller's action as an argument of a batch action, so it runs through the
            // cached action path and not the save queue.
            AlaAction newAction = new AlaAction(AlaActionType.Batch);
            newAction.SetArgument(action, "ActionArgument");
            newAction.Method = new Method() { MethodCallback = (a) =>
            {
                // If the argument is missing or is not an AlaAction, the callback does nothing.
                AlaAction outsideAction = a["ActionArgument"] as AlaAction;
                if (outsideAction != null)
                {
                    StartProcessAction(outsideAction);
                }
            }};

            // Passes false where SaveInternal passes true for the same configuration.
            newAction.CacheInvokeConfiguration = new CacheInvokeConfiguration(actionResource, false);
            PerformCachedResourceAction(newAction);
        }

        /// <summary>
        /// Returns true when nothing is processing, the queue is empty, or the head request
        /// signalled within the timeout. It returns false only on timeout. It waits on whatever
        /// request is at the head, which need not be the caller's.
        /// </summary>
        public bool WaitOnSave(TimeSpan timeout)
        {
            bool hasTimedOut = false;

            if (IsProcessing)
            {
                // Obtain our request before we discard it
                SaveReportRequest item = saveQueue.FirstOrDefault();

                // Is the current processing item actually our save task?
                if (item != null)
                {
                    ManualResetEvent resetEvent = requestResetEvents[item];
                    if (resetEvent != null)
                    {
                        hasTimedOut = !resetEvent.WaitOne(timeout);
                    }
                }
            }

            return !hasTimedOut;
        }

        /// <summary>
        /// Gets the count of items currently queued for saving.
        /// </summary>
        /// <returns></returns>
        public int GetSaveRequestCount()
        {
            int count;

            lock (saveQueueLock)
            {
                // Reading the count under the lock keeps it consistent with concurrent adds and
                // removes.
                count = saveQueue.Count;
            }

            return count;
        }

        #endregion

        #region Disposing

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Dispose managed
                    IDisposableUtil.SafeDispose(ref saveResetEvent);
                    // After disposal saveQueue is null, so queuing a save or counting requests
                    // must not happen afterwards.
                    saveQueue = null;
                    IsDisposed = true;
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Only peeks at the head. Process removes the item after it has been saved.
        /// </summary>
        private SaveReportRequest GetNextRequest()
        {
            SaveReportRequest item;

            lock (saveQueueLock)
            {
                item = saveQueue.FirstOrDefault();
            }

            return item;
        }

        /// <summary>
        /// Saves the head request, removes it, signals its waiters, then recurses for the next
        /// request. Recursion depth grows with the queue length. A critical failure is thrown only
        /// after the rest of the queue has run. If several requests fail critically, the latest
        /// one's exception propagates first.
        /// </summary>
        private void Process()
        {
            if (IsProcessing)
            {
                if (saveResetEvent != null)
                {
                    // We're waiting on some other save task to finish
                    saveResetEvent.WaitOne();
                }

                // Sanity check
                if (!IsDisposed)
                {
                    SaveReportRequest item = GetNextRequest();

                    if (item != null)
                    {
                        ManualResetEvent resetEvent = null;

                        // Sanity check
                        if (IsProcessing)
                        {
                            resetEvent = requestResetEvents[item];
                            if (resetEvent != null)
                            {
                                // Reset before saving so WaitOnSave blocks until this request is
                                // done.
                                resetEvent.Reset();    
                            }

                            // Save this time to ensure that any processing (particularly the TXReport.TXSpellCheckView.SpellCheckProofEng_Error)
                            // event will not degrade performance during a save.
                            LM.TimeBeginLog(eLogTime.PrintReportEdit, LogProduct);
                            // Copied to a local so a concurrent change of the property cannot null
                            // it between the check and the call.
                            Action<SaveReportRequest> saveReportAction = SaveReportAction;
                            if (saveReportAction != null)
                            {
                                saveReportAction(item);
                            }
                            LM.TimeEndLog(eLogTime.PrintReportEdit, LogProduct);
                        }

                        lock (saveQueueLock)
                        {
                            // Remove uses SaveReportRequest.Equals, so it removes the first queued
                            // request equal to this one.
                            saveQueue.Remove(item);
                        }

                        if (resetEvent != null)
                        {
                            // Signalled only after removal, so a woken waiter no longer sees this
                            // request in the queue.
                            resetEvent.Set();
                        }

                        // Loop again for the next one
                        Process();

                        // Non-critical failures stay on the request for the caller to inspect. Any
                        // other failure is rethrown.
                        if (item.SaveException != null && !(item.SaveException is NonCriticalSaveReportException))
                        {
                            throw item.SaveException;
                        }
                        else
                        {
                            if (IsProcessing)
                            {
                                if (saveResetEvent != null)
                                {
                                    saveResetEvent.Set();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void SaveInternal(SaveReportRequest request)
        {
            lock (saveQueueLock)
            {
                // Contains uses SaveReportRequest.Equals. An equal pending request absorbs this
                // one, so the caller's instance is not the one saved and its SaveException is not
                // set.
                if (!saveQueue.Contains(request))
                {
                    saveQueue.Add(request);
                }
                // Each request gets the event that WaitOnSave waits on; it is set once the request is saved.
                if (!requestResetEvents.ContainsKey(request))
                {
                    requestResetEvents[request] = new ManualResetEvent(false);
                }
            }
            // When processing is already running, the Process loop picks up the new request by
            // itself.
            if (!IsProcessing)
            {
                if (saveResetEvent != null)
                {
                    saveResetEvent.Reset();
                }
                // Captured here so the callback signals the event of the request that started
                // processing.
                ManualResetEvent resetEvent = requestResetEvents[request];
                if (resetEvent != null)
                {
                    resetEvent.Reset();
                }

                AlaAction processAction = new AlaAction(AlaActionType.Batch) { Method = new Method() { MethodCallback = a =>
                {
                    Process();

                    if (saveResetEvent != null)
                    {
                        saveResetEvent.Set();
                    }
                    
                    if (resetEvent != null)
                    {
                        resetEvent.Set();
                    }
                }}};

                // Note: Wait until all actions on the main thread
                // complete as this will most likely indicate 
                // that drawing etc is complete
                processAction.CacheInvokeConfiguration = new CacheInvokeConfiguration(actionResource, true);
                
                // We want the saves to process on a background thread and return control to the main thread as soon as possible no
                // matter what because this is going to give us the benefit of servicing queued actions on the main thread as soon as
                // they come in which in turn furthers the premises listed above with the user interface misrepresented flag.
                StartProcessAction(processAction);
            }
        }

        #endregion
    }
}
