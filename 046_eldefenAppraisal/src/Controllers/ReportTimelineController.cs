/*
 * Keeps a per-report timeline of snapshots. Queued source files and folders are recorded in an XML
 * table of contents, their bytes are written into an open timeline folder under the temp path, and
 * that folder is zipped into a .ztl archive. TakeSnapshot drives the work on a task: it drains the
 * queue, then calls AddFullSnapshot or AddSnapshotInProgress. Both build or reuse a snapshot
 * through CreateNewSnapshot, then write its files and prune old snapshots in
 * UpdateOpenTimelineSnapshotFiles, before CopyLocalTimelineFileToReportFolder zips the result.
 * QueueSnapshotItem and Save feed and trigger it, sharing the queue under one lock, while
 * RefreshReportTimelineCapable loads settings from the static SettingsManager.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

using eldefen.Appraisal.Library;
using eldefen.Appraisal.Models;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using static eldefen.Common.Library.Logging;
using static eldefen.Common.Library.Utility;

using ReportLibrary;

namespace eldefen.Appraisal.Controllers {
	/// <summary>
	///   Controller to orchestrate report timeline usage
	/// </summary>
	public partial class ReportTimelineController: IDisposable {
		#region Properties

		/// <summary>
		/// Static and shared by every controller. RefreshReportTimelineCapable and the pruning loop
		/// in UpdateOpenTimelineSnapshotFiles dereference it, so it must be assigned before either
		/// runs; TakeSnapshot skips its settings reload when it is null.
		/// </summary>
		public static SettingsManager SettingsManager {
			get => ReportTimelineController._SettingsManager;
			set => ReportTimelineController._SettingsManager = value;
		}

		#endregion

		#region Constant fields

		/// <summary>
		/// Extension of the zipped archive. TakeSnapshot also uses it to derive the archive path
		/// from the TOC path by swapping ".Timeline" for ".ztl".
		/// </summary>
		private const string timelineFileExtension = "ztl";
		/// <summary>
		/// Suffix for timeline folder names, as in "&lt;report name&gt;.Timeline" under the temp
		/// path and next to the archive, and the name of the open folder inside the unzipped report
		/// folder.
		/// </summary>
		private const string timelineFolderName = "Timeline";
		/// <summary>
		/// VerifyOpenTimelineTOCExists appends this name straight onto the folder path, so that
		/// path must already end with a separator.
		/// </summary>
		private const string timelineTOCFileName = "timelinetoc.xml";

		#endregion

		#region Static fields

		/// <summary>
		/// One controller per report object, created lazily by GetInstance and looked up with the
		/// dictionary's key equality for alaReport.
		/// </summary>
		private static ThreadSafeDictionary<alaReport, ReportTimelineController> controllerCache;

		/// <summary>
		/// Passed to every EventLogItem and EventLogTemporary this class writes.
		/// </summary>
		private static int elogContextCode;
		private static eLogProducts eLogProduct;
		private static SettingsManager _SettingsManager;

		#endregion

		#region Fields/Properties

		/// <summary>
		/// Set when the report file itself is queued and when the timeline is switched on. It makes
		/// TakeSnapshot snapshot the report file even with an empty queue, and makes
		/// SaveOpenTimelineToLocalTimelineFile skip its size checks. It is cleared after the forced
		/// snapshot succeeds.
		/// </summary>
		private bool forceSnapshot;
		/// <summary>
		/// Path of the .ztl archive. TakeSnapshot and SaveOpenTimelineToLocalTimelineFile overwrite
		/// it, and enabling the timeline resets it to null.
		/// </summary>
		private string localTimelineFilePath;
		/// <summary>
		/// Guarded by initializeSyncObject in IsInitialized, TimelineIsNotReady and Dispose. While
		/// it is true, TakeSnapshot returns at once.
		/// </summary>
		private bool initialized;
		private object initializeSyncObject;
		private alaReport report;
		/// <summary>
		/// Stays false until RefreshReportTimelineCapable reads UseReportTimeline. Until then
		/// TakeSnapshot stops right after extraction.
		/// </summary>
		private bool reportTimelineCapable;
		private bool m_TimelineUICapable;
		/// <summary>
		/// Items waiting for the next snapshot. Every read and write goes through
		/// snapshotContextQueueSyncObject except the count checks inside TakeSnapshot and the
		/// logging.
		/// </summary>
		private Queue<ReportTimelineSnapshotQueueItem> snapshotContextQueue;
		private object snapshotContextQueueSyncObject;
		/// <summary>
		/// Milliseconds added to the trigger time on each queued item; 1000 until
		/// RefreshReportTimelineCapable loads MinimumMillisecondsBetweenTimelineSnapshots.
		/// </summary>
		private long takeSnapshotInterval;
		/// <summary>
		/// Set by QueueSnapshotItem to now plus the interval, for example 10:00:00.000 plus 1000
		/// gives 10:00:01.000.
		/// </summary>
		private DateTime takeSnapshotTriggerDateTime;
		/// <summary>
		/// Replaced with a fresh object after each extraction in OpenTimelineFromLocalTimelineFile.
		/// </summary>
		private object m_LocalTimelineFileSyncRoot;
		/// <summary>
		/// Shared between AddFullSnapshot, which times a snapshot for its log, and the pruning loop
		/// in UpdateOpenTimelineSnapshotFiles, which restarts and stops it for its one-second
		/// limit.
		/// </summary>
		private Stopwatch sw;

		/// <summary>
		/// The TakeSnapshot catch turns this flag and the zip-logging flag on. Settings reloads set
		/// them back to the configured values.
		/// </summary>
		private bool m_LogTakeSnapshotAction;
		private bool m_LogZipTimelineFilesAction;
		/// <summary>
		/// When true, CopyLocalTimelineFileToReportFolder runs the zip step against a fresh temp
		/// folder and then copies that folder into the report's timeline folder.
		/// </summary>
		private bool m_RunTimelineFileSaveAsync;

		#endregion

		#region .ctor

		/// <summary>
		/// Only GetInstance calls this. A new controller is uninitialized, not timeline-capable,
		/// and has an empty queue, so RefreshReportTimelineCapable has to run before snapshots do
		/// any work.
		/// </summary>
		private ReportTimelineController(alaReport report) {
			this.forceSnapshot = false;
			this.localTimelineFilePath = null;
			this.initialized = false;
			this.initializeSyncObject = new object();
			this.snapshotContextQueue = new Queue<ReportTimelineSnapshotQueueItem>();
			this.snapshotContextQueueSyncObject = new object();

			this.m_RunTimelineFileSaveAsync = false;
			this.takeSnapshotInterval = 1000;
			this.takeSnapshotTriggerDateTime = DateTime.MinValue;
			this.reportTimelineCapable = false;
			this.m_TimelineUICapable = false;
			this.m_LogTakeSnapshotAction = false;
			this.m_LogZipTimelineFilesAction = false;

			this.m_LocalTimelineFileSyncRoot = new object();

			this.report = report;
			this.sw = new Stopwatch();
		}

		#endregion

		#region Static Class methods

		/// <summary>
		/// Returns the cached controller for the report, or creates one, stores it, and returns it,
		/// so repeated calls with the same report share queue and state.
		/// </summary>
		public static ReportTimelineController GetInstance(alaReport report) {
			ReportTimelineController returnReportTimelineController;

			// The cache is created on first use, not at type load.
			if (ReportTimelineController.controllerCache == null) {
				ReportTimelineController.controllerCache = new ThreadSafeDictionary<alaReport, ReportTimelineController>();
			}

			// On a miss, the new controller is stored through the indexer and returned from the
			// same expression.
			if (!ReportTimelineController.controllerCache.TryGetValue(report, out ReportTimelineController outReportTimelineController)) {
				outReportTimelineController = ReportTimelineController.controllerCache[report] = new ReportTimelineController(report);
			}

			returnReportTimelineController = outReportTimelineController;

			return returnReportTimelineController;
		}

		#endregion

		#region Static Timeline methods

		/// <summary>
		/// Only clears the initialized flag under its lock. The queue, the cache entry and the
		/// files on disk are left as they are, and the disposing argument is not read.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			lock (this.initializeSyncObject) {
				this.initialized = false;
			}
		}

		/// <summary>
		///   Add a new finished (queue is clear) snapshot to the open timeline all sub-files and TOC
		/// </summary>
		/// <param name="reportTimelineSnapshotQueueItems">The report timeline snapshot item that is being added</param>
		/// <param name="timelineTocFilePath">Local path to the open timeline file TOC</param>
		/// <param name="reportTOCDir">This report's unzipped folder path</param>
		/// <param name="openTimelineFolderPath">The path to the open timeline folder</param>
		private void AddFullSnapshot(ReportTimelineSnapshotQueueItem[] reportTimelineSnapshotQueueItems, string timelineTocFilePath, string reportTOCDir, string openTimelineFolderPath) {
			// Restart resets the elapsed time, so the time logged at the end is measured from this
			// point.
			if (this.sw.IsRunning) {
				this.sw.Stop();
			}

			this.sw.Restart();

			// The TOC is reloaded from disk on every call. A null result throws before anything is
			// written, and TakeSnapshot's catch handles that.
			var reportTimelineTableOfContents = ReportTimelineTableOfContents.FromFile(timelineTocFilePath);
			if (reportTimelineTableOfContents == null) {
				throw new Exception($"Could not load timeline TOC file: { timelineTocFilePath }");
			}

			// Reads, hashes and copies every queued item. It throws if any source is missing,
			// which also happens before the TOC is touched.
			var reportTimelineSnapshot = this.CreateNewSnapshot(reportTimelineTableOfContents, reportTimelineSnapshotQueueItems, reportTOCDir, openTimelineFolderPath);
			// Only the count changes: a TOC that lists 4 snapshots gets SnapshotCount 5. The
			// creation date and GUID carry over unchanged.
			var generalInfo = new ReportTimelineGeneralInfo {
					SnapshotCount = reportTimelineTableOfContents.ReportTimelineGeneralInfo.SnapshotCount + 1,
					OriginalReportCreationDate = reportTimelineTableOfContents.ReportTimelineGeneralInfo.OriginalReportCreationDate,
					ReportGUID = reportTimelineTableOfContents.ReportTimelineGeneralInfo.ReportGUID
			};

			reportTimelineTableOfContents.ReportTimelineGeneralInfo = generalInfo;
			// Must be assigned before UpdateOpenTimelineSnapshotFiles runs. That method reads
			// SnapshotInProgress for its Ready check and to append it to the snapshot
			// list.
			reportTimelineTableOfContents.SnapshotInProgress = reportTimelineSnapshot;

			// A missing open folder throws here, before any file is written.
			var directoryInfo = new DirectoryInfo(openTimelineFolderPath);

			if (!directoryInfo.Exists) {
				throw new Exception($"Open timeline folder does not exist \"{ directoryInfo.FullName }\"");
			}

			if (!directoryInfo.Exist(true))
				throw new Exception($"Could not create open timeline folder: { timelineTocFilePath }");

			// Errors from writing files or pruning are logged and swallowed, so the finally block
			// still marks the snapshot Ready and saves the TOC.
			try {
				this.UpdateOpenTimelineSnapshotFiles(directoryInfo, reportTimelineTableOfContents, reportTimelineSnapshot, openTimelineFolderPath, reportTOCDir);
			} catch (Exception ex) {
				var eventLog = new EventLogItem(eLogProduct, eLogProgramModule.Appraisal_Report, eLogClass.Error, eLogSeverity.Major, eLogSeverity.Blocker.ToString(), ReportTimelineController.elogContextCode, false);
				eventLog.AddMessageLine("Full snapshot", this.report.FilePath);
				eventLog.Save(ex);
			} finally {
				// Marked Ready even when the update failed, then the TOC is written back to
				// timelineTocFilePath.
				reportTimelineSnapshot.State = ReportTimelineSnapshotState.Ready;
				ReportTimelineTableOfContents.ToFile(timelineTocFilePath, reportTimelineTableOfContents);

				ReportTimelineController.UpdateOpenTimelineFileInLocalCache(openTimelineFolderPath, reportTOCDir);

				// The TOC is written a second time only when the timeline's overall state was not
				// already Ready, so it ends Ready after any run that reaches here.
				if (reportTimelineTableOfContents.ReportTimelineState != eReportTimelineState.Ready) {
					reportTimelineTableOfContents.ReportTimelineState = eReportTimelineState.Ready;

					ReportTimelineTableOfContents.ToFile(timelineTocFilePath, reportTimelineTableOfContents);
				}
			}

			// Logging is opt-in through the flag loaded from settings or set by a failed
			// TakeSnapshot.
			if (this.m_LogTakeSnapshotAction) {
				this.sw.Stop();

				new EventLogItem(ReportTimelineController.eLogProduct,
				                 eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
				                 eLogClass.Information,
				                 eLogSeverity.Minor,
				                 "Added " + ReportTimelineSnapshotFileReferenceType.FullSnapshot.GetTypeDescription() + " snapshot",
				                 ReportTimelineController.elogContextCode,
				                 false).AddDictionary(new Dictionary<string, object> {
						                                                                     { "Started Queue Count", reportTimelineSnapshotQueueItems.Length },
						                                                                     { "Total Queue Count", this.snapshotContextQueue.Count },
						                                                                     { "Thread Time Elapsed (milliseconds)", this.sw.Elapsed.TotalMilliseconds }
				                                                                     })
				                                .NewLine()
				                                .AddMessageLine("Report File", (this.report != null) ? this.report.FilePath : "NONE", writeAdditionalHeadersBeforeMessageWrite: true)
				                 .Save();
			}
		}

		/// <summary>
		///   Add report queue snapshot to the timeline. This queues the items up and waits to store them in a snapshot as one action.
		/// </summary>
		/// <param name="reportTimelineSnapshotQueueItems">The current context to add a snapshot of</param>
		/// <param name="timelineTocFilePath">Local path to the open timeline file TOC</param>
		/// <param name="reportTOCDir">This report's unzipped folder path</param>
		/// <param name="openTimelineFolderPath">The path to the open timeline folder</param>
		private void AddSnapshotInProgress(ReportTimelineSnapshotQueueItem[] reportTimelineSnapshotQueueItems, string timelineTocFilePath, string reportTOCDir, string openTimelineFolderPath, double remainingInProgressMilliseconds) {
			// Loaded fresh from disk like in AddFullSnapshot; a null TOC throws before any change.
			var reportTimelineTableOfContents = ReportTimelineTableOfContents.FromFile(timelineTocFilePath);
			if (reportTimelineTableOfContents == null) {
				throw new Exception($"Could not load timeline TOC file: { timelineTocFilePath }");
			}

			// Reuses the current snapshot. A fallback one built here is not assigned to the TOC,
			// and UpdateOpenTimelineSnapshotFiles dereferences SnapshotInProgress.
			// TakeSnapshot calls this method only when that snapshot is set.
			var reportTimelineSnapshot = reportTimelineTableOfContents.SnapshotInProgress ?? this.CreateNewSnapshot(reportTimelineTableOfContents, reportTimelineSnapshotQueueItems, reportTOCDir, openTimelineFolderPath);

			var directoryInfo = new DirectoryInfo(openTimelineFolderPath);

			if (!directoryInfo.Exists) {
				throw new Exception($"Open timeline folder does not exist \"{ directoryInfo.FullName }\"");
			}

			if (!directoryInfo.Exist(true))
				throw new Exception($"Could not create open timeline folder: { timelineTocFilePath }");

			// Default reference used only for the millisecond comparison below when the snapshot
			// has no InProgress file. It is not attached to the snapshot.
			var snapshotInProgressFileReference = new ReportTimelineSnapshotFileReference {
					Type = ReportTimelineSnapshotFileReferenceType.InProgress
			};

			try {
				this.UpdateOpenTimelineSnapshotFiles(directoryInfo, reportTimelineTableOfContents, reportTimelineSnapshot, openTimelineFolderPath, reportTOCDir);

				// Looked up after the update so that it sees the references that survived pruning.
				var snapshotFile = reportTimelineSnapshot.Files.FirstOrDefault(x => x.Type == ReportTimelineSnapshotFileReferenceType.InProgress);

				if (snapshotFile != null) {
					snapshotInProgressFileReference = snapshotFile;
				}

				// The stored value only grows. With 500 stored and 0 passed, as TakeSnapshot does,
				// it stays 500.
				if (remainingInProgressMilliseconds > snapshotInProgressFileReference.RemainingInProgressMilliseconds) {
					snapshotInProgressFileReference.RemainingInProgressMilliseconds = remainingInProgressMilliseconds;
				}
			} catch (Exception ex) {
				var eventLog = new EventLogItem(eLogProduct, eLogProgramModule.Appraisal_Report, eLogClass.Error, eLogSeverity.Major, eLogSeverity.Blocker.ToString(), ReportTimelineController.elogContextCode, false);
				eventLog.AddMessageLine("In progress snapshot", this.report.FilePath);
				eventLog.Save(ex);
			} finally {
				// Runs whether or not the update failed: the snapshot is left InProgress, stamped,
				// its attempt count is raised by one, and the TOC is saved.
				reportTimelineSnapshot.State          = ReportTimelineSnapshotState.InProgress;
				reportTimelineSnapshot.LastInvocation = DateTime.Now;
				reportTimelineSnapshot.InvocationAttemptCount++;

				ReportTimelineTableOfContents.ToFile(timelineTocFilePath, reportTimelineTableOfContents);

				if (this.m_LogTakeSnapshotAction) {
					new EventLogItem(ReportTimelineController.eLogProduct,
					                 eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
					                 eLogClass.Information,
					                 eLogSeverity.Minor,
					                 $"Out of order snapshot (In progress: { ReportTimelineSnapshotFileReferenceType.InProgress })",
					                 ReportTimelineController.elogContextCode,
					                 false)
					             .AddDictionary(new Dictionary<string, object> {
							                                                           { "Request Count", reportTimelineSnapshotQueueItems.Length },
							                                                           { "Total Queue Count", this.snapshotContextQueue.Count }
					                                                           }
					                              )
					             .NewLine()
					             .AddMessageLine("Report File", (this.report != null) ? this.report.FilePath : "NONE", writeAdditionalHeadersBeforeMessageWrite: true)
					             .Save();
				}
			}
		}

		private void CopyLocalTimelineFileToReportFolder(string reportTOCFile, string reportTimelineFolderPath) {
			// A fresh folder named "A-" plus a token under the temp path when saving
			// asynchronously; otherwise the given folder itself.
			var tempOpenTimelineFolderPath = this.m_RunTimelineFileSaveAsync
					                                 ? Path.Combine(Path.GetTempPath(), $"A-{ TemporaryFile.GenerateToken() }")
					                                 : reportTimelineFolderPath;

			// The zip step may return without writing an archive. See the size and change checks
			// in SaveOpenTimelineToLocalTimelineFile.
			this.SaveOpenTimelineToLocalTimelineFile(reportTOCFile, reportTimelineFolderPath, tempOpenTimelineFolderPath);

			// In synchronous mode nothing is staged, so there is nothing to copy or delete.
			if (!this.m_RunTimelineFileSaveAsync) {
				return;
			}

			// The target is created if missing, then the staged folder is copied in and removed
			// with its contents.
			if (!Directory.Exists(reportTimelineFolderPath)) {
				Directory.CreateDirectory(reportTimelineFolderPath);
			}

			FolderHelper.CopyDirectory(tempOpenTimelineFolderPath, reportTimelineFolderPath);
			Directory.Delete(tempOpenTimelineFolderPath, true);
		}

		private void CopyReportTimelineFileToLocalFolder(string reportTimelineFilePath, string localTimelineFolderPath) {
			var logTemp = new EventLogTemporary(ReportTimelineController.eLogProduct,
			                                    eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
			                                    eLogClass.Information,
			                                    eLogSeverity.Minor,
			                                    "Zip Timeline Files result",
			                                    ReportTimelineController.elogContextCode,
			                                    false
			                                   );

			// FastZip with a null filter extracts every entry of the archive into the folder.
			var fastZip = new FastZip();
			fastZip.ExtractZip(reportTimelineFilePath, localTimelineFolderPath, null);

			// The temporary log item is created on every call but finalized only when zip logging
			// is on.
			if (this.m_LogZipTimelineFilesAction) {
				logTemp.Messages.AddMessageLine("Local timeline file path", localTimelineFolderPath, writeAdditionalHeadersBeforeMessageWrite: true)
				       .AddMessageLine("Report timeline file", reportTimelineFilePath, writeAdditionalHeadersBeforeMessageWrite: true);

				logTemp.FinalizeMessage();
			}
		}

		/// <summary>
		///   Creates a new timeline snapshot in the table of contents
		/// </summary>
		/// <param name="reportTimelineTableOfContents">The timeline table of contents file that is being added to</param>
		/// <param name="reportTimelineSnapshotQueueItems">The queued items the snapshot is made of</param>
		/// <param name="reportTOCDir">The temporary unzipped folder for this report's TOC</param>
		/// <param name="openTimelineFolderPath">The open timeline folder that is being added to</param>
		private ReportTimelineSnapshot CreateNewSnapshot(ReportTimelineTableOfContents reportTimelineTableOfContents, ReportTimelineSnapshotQueueItem[] reportTimelineSnapshotQueueItems, string reportTOCDir, string openTimelineFolderPath) {
			// The new snapshot starts Ready with no file list and one content item per queued
			// item, in queue order. Any missing source throws out of the Select, so no snapshot is
			// returned.
			var reportTimelineSnapshot = new ReportTimelineSnapshot {
					LastActionDateTimeStamp = DateTime.Now,
					Files   = new List<ReportTimelineSnapshotFileReference>(),
					State   = ReportTimelineSnapshotState.Ready,

					ReportTimelineSnapshotItems = reportTimelineSnapshotQueueItems
			                                      .Select(item => {
			                                                      // Every content item is created Ready.
			                                                      const ReportTimelineSnapshotContentItemState state = ReportTimelineSnapshotContentItemState.Ready;

			                                                      // The queue item's declared type decides whether the
			                                                      // path is read as a file or a folder. A mismatch
			                                                      // then fails the Exists check.
			                                                      FileSystemInfo sourceItemInfo = item.ReportTimelineItemType == ReportTimelineItemType.File
					                                                                                      ? new FileInfo(item.ReportTimelineItemSourcePath)
					                                                                                      : new DirectoryInfo(item.ReportTimelineItemSourcePath);

			                                                      if (!sourceItemInfo.Exists) {
				                                                      throw new Exception($"Snapshot item source file not found: { item.ReportTimelineItemSourcePath }");
			                                                      }

			                                                      var timelineItemFileReferences = new List<ReportTimelineFileReference>();

			                                                      switch (sourceItemInfo) {
				                                                      case FileInfo _:
					                                                      var fileInfo = (FileInfo)sourceItemInfo;
					                                                      var localFileInfo = (FileInfo)sourceItemInfo;

					                                                      // A source under reportTOCDir is mapped into the
					                                                      // open folder for hashing. With reportTOCDir
					                                                      // "C:\T\R", open folder "C:\T\R\Timeline" and source
					                                                      // "C:\T\R\a\b.xml", the hash comes from
					                                                      // "C:\T\R\Timeline\a\b.xml", while the bytes below
					                                                      // still come from the source.
					                                                      if (localFileInfo.FullName.StartsWith(reportTOCDir)) {
						                                                      localFileInfo = new FileInfo(openTimelineFolderPath + localFileInfo.FullName.Substring(reportTOCDir.Length));
					                                                      }

					                                                      // The name loses its extension and the extension
					                                                      // loses its dot, so "notes.xml" is stored as "notes"
					                                                      // and "xml"; UpdateOpenTimelineSnapshotFiles
					                                                      // rebuilds the file name from these two parts.
					                                                      timelineItemFileReferences.Add(new ReportTimelineFileReference {
							                                                                                                                     OriginalExtension = fileInfo.Extension.Replace(".", ""),
							                                                                                                                     Name              = fileInfo.Name.Replace(fileInfo.Extension, ""),
							                                                                                                                     OriginalLastWriteTime = fileInfo.LastWriteTime,

							                                                                                                                     Md5Hash = ReportTimelineController.GetMd5HashStringFromFile(localFileInfo.FullName),
							                                                                                                                     Original = File.ReadAllBytes(fileInfo.FullName)
				                                                                                                                     });

					                                                      // Remove is called on the open-folder path made by
					                                                      // cutting the item's source folder prefix off the
					                                                      // source path.
					                                                      new FileInfo(openTimelineFolderPath + sourceItemInfo.FullName.Substring(item.ReportTimelineItemSourceDir.Length)).Remove();
					                                                      break;
				                                                      case DirectoryInfo _:
				                                                      {
					                                                      // Every file under the folder, at any depth, is
					                                                      // recorded. Files under reportTOCDir are rebased
					                                                      // into the open folder and read from there for both
					                                                      // hash and bytes. Afterwards the folder's
					                                                      // subdirectories are listed, reversed so that ones
					                                                      // listed after their parents come first, and Remove
					                                                      // is called on each.
					                                                      foreach (var fileSystemInfo in ((DirectoryInfo)sourceItemInfo).GetFileSystemInfos("*.*", SearchOption.AllDirectories)) {
						                                                      // Folders in the listing are skipped; only files
						                                                      // produce references.
						                                                      if (!(fileSystemInfo is FileInfo relFileInfo)) continue;

						                                                      if (relFileInfo.FullName.StartsWith(reportTOCDir)) {
							                                                      relFileInfo = new FileInfo(openTimelineFolderPath + relFileInfo.FullName.Substring(reportTOCDir.Length));
						                                                      }

						                                                      timelineItemFileReferences.Add(new ReportTimelineFileReference {
								                                                                                                                     OriginalExtension = relFileInfo.Extension.Replace(".", ""),
								                                                                                                                     Name              = relFileInfo.Name.Replace(relFileInfo.Extension, ""),
								                                                                                                                     OriginalLastWriteTime = relFileInfo.LastWriteTime,

								                                                                                                                     Md5Hash = ReportTimelineController.GetMd5HashStringFromFile(relFileInfo.FullName),
								                                                                                                                     Original = File.ReadAllBytes(relFileInfo.FullName)
				                                                                                                                     });
					                                                      }

					                                                      ((DirectoryInfo)sourceItemInfo).GetDirectories("*", SearchOption.AllDirectories).AsEnumerable().Reverse().ToList().ForEach(d => d.Remove());
					                                                      break;
				                                                      }
			                                                      }

			                                                      // The item keeps its queue item as SourceItem, which
			                                                      // UpdateOpenTimelineSnapshotFiles uses to find where
			                                                      // each file goes.
			                                                      return new ReportTimelineSnapshotContentItem {
					                                                                                                   SourceItem = item,
					                                                                                                   State      = state,
					                                                                                                   ReportTimelineFileReferences = timelineItemFileReferences,

					                                                                                                   Created = DateTime.Now
			                                                                                                   };
		                                                      }
			                                      )
			                                      .ToList()
			};

			return reportTimelineSnapshot;
		}

		/// <summary>
		///   Gets if the controller state is initialized.
		/// </summary>
		/// <returns><c>true</c> if this instance is initialized; <c>false</c> otherwise.</returns>
		private bool IsInitialized() {
			// The flag is read under the same lock Dispose uses to clear it.
			var returnIsInitialized = false;

			lock (this.initializeSyncObject) {
				returnIsInitialized = this.initialized;
			}

			return returnIsInitialized;
		}

		/// <summary>
		///   Extracts the local timeline file into the open timeline folder.
		/// </summary>
		/// <param name="openTimelineFolderPath">The folder the local timeline file is extracted to</param>
		private void OpenTimelineFromLocalTimelineFile(string openTimelineFolderPath) {
			var logTemp = new EventLogTemporary(ReportTimelineController.eLogProduct,
			                                    eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
			                                    eLogClass.Information,
			                                    eLogSeverity.Minor,
			                                    "Open Timeline from local Timeline Files result",
			                                    ReportTimelineController.elogContextCode,
			                                    false
			                                   );

			// Resets attributes on both the folder and the archive to Normal, which clears
			// read-only before extraction writes into them.
			foreach (var path in new[] { openTimelineFolderPath, this.localTimelineFilePath }) {
				File.SetAttributes(path, FileAttributes.Normal);
			}

			var fastZip = new FastZip();

			// Every entry of the archive is extracted over the open folder.
			fastZip.ExtractZip(this.localTimelineFilePath, openTimelineFolderPath, null);

			logTemp.Messages.AddMessageLine("Local timeline file path", this.localTimelineFilePath, writeAdditionalHeadersBeforeMessageWrite: true)
			       .AddMessageLine("Open timeline folder path", openTimelineFolderPath, writeAdditionalHeadersBeforeMessageWrite: true);

			// Unlike the other zip methods, this result is logged on every call, not only when zip
			// logging is on.
			logTemp.FinalizeMessage();

			this.m_LocalTimelineFileSyncRoot = new object();
		}

		/// <summary>
		///   Zips the open timeline folder into the local timeline file next to the report's TOC file.
		/// </summary>
		/// <param name="reportTOCFile">The report's local raw file path to the TOC file</param>
		/// <param name="reportZipTempDir">The report's temp unzipped files folder</param>
		/// <param name="openTimelineFolderPath">
		///   The open timeline folder that is already
		///   unzipped on the local machine containing
		///   the most current snapshot files in the
		///   timeline.
		/// </param>
		private void SaveOpenTimelineToLocalTimelineFile(string reportTOCFile, string reportZipTempDir, string openTimelineFolderPath) {
			// With reportTOCFile "C:\W\rep.abc", the TOC dir is "C:\W\", the folder
			// "C:\W\rep.Timeline" and the archive "C:\W\rep.Timeline\rep.ztl".
			var reportTOCDir                        = String.Concat(Path.GetDirectoryName(reportTOCFile), "\\");
			var reportTOCFileNameNoExtension        = Path.GetFileNameWithoutExtension(reportTOCFile);
			var localTimelineFolderPath = Path.Combine(reportTOCDir,
			                                           reportTOCFileNameNoExtension + "." + ReportTimelineController.timelineFolderName
			                                          );

			this.localTimelineFilePath = Path.Combine(localTimelineFolderPath,
			                                          reportTOCFileNameNoExtension + "." + ReportTimelineController.timelineFileExtension
			                                         );

			// A new folder is created with Normal attributes. An existing one has its old archive
			// and every other top-level file deleted before zipping.
			if (!Directory.Exists(localTimelineFolderPath)) {
				Directory.CreateDirectory(localTimelineFolderPath).Attributes = FileAttributes.Normal;
			} else {
				DirectoryInfo directoryInfo;
				FileInfo      fileInfo;

				// Polls up to 10 times, 100 ms apart, for the archive to exist, so a missing
				// archive costs about a second. A Delete that throws is not retried and leaves the
				// method.
				for (var i = 0; i < 10; i++) {
					fileInfo = new FileInfo(this.localTimelineFilePath);

					if (fileInfo.Exists) {
						fileInfo.Attributes = FileAttributes.Normal;
						fileInfo.Delete();

						break;
					}

					Thread.Sleep(100);
				}

				directoryInfo = new DirectoryInfo(localTimelineFolderPath);

				// Same polling for each file found in the folder. These were just listed, so the
				// first try usually finds them.
				foreach (var tocFileInfo in directoryInfo.GetFiles()) {
					for (var i = 0; i < 10; i++) {
						fileInfo = new FileInfo(tocFileInfo.FullName);

						if (fileInfo.Exists) {
							fileInfo.Attributes = FileAttributes.Normal;
							fileInfo.Delete();

							break;
						}

						Thread.Sleep(100);
					}
				}
			}

			var logTemp = new EventLogTemporary(ReportTimelineController.eLogProduct,
			                                    eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
			                                    eLogClass.Information,
			                                    eLogSeverity.Minor,
			                                    "Zip Timeline Files result",
			                                    ReportTimelineController.elogContextCode,
			                                    false
			                                   );

			// Forced snapshots, and a timeline with no archive yet, skip both checks below and always zip.
			if (!this.forceSnapshot && File.Exists(this.localTimelineFilePath)) {
				var sizeSinceModified = 0;
				var filesSinceModified = 0;

				// Only top-level files of the open folder are counted, and only those written at
				// or after the archive's last write time.
				new DirectoryInfo(openTimelineFolderPath)
				       .GetFiles("*.*")
				       .Where(fi => fi.LastWriteTime >= new FileInfo(this.localTimelineFilePath).LastWriteTime
				              )
				       .ToList()
				       .ForEach(fi => {
					                sizeSinceModified += (int)fi.Length;
					                filesSinceModified++;
				                }
				               );

				// Changed bytes as a fraction of the archive size. For example, 200 KB changed
				// against a 1,000 KB archive gives 0.2, which times 100 is 20.
				var percentSinceModified = (decimal)sizeSinceModified / (decimal)new FileInfo(this.localTimelineFilePath).Length;

				const int sizePercentBeforeDoNotSave = 30;

				// With 20 the zip is skipped; with 300 KB changed it is 30, not below the
				// threshold, so zipping goes ahead. An empty archive makes this division throw.
				if (percentSinceModified * 100 < sizePercentBeforeDoNotSave) {
					if (this.m_LogZipTimelineFilesAction) {
						logTemp.Messages.AddMessageLine("Open timeline folder path", openTimelineFolderPath, writeAdditionalHeadersBeforeMessageWrite: true)
						       .AddDictionary(new Dictionary<string, object> {
								                                                     { "Size since last save", $"{ sizeSinceModified } bytes" },
								                                                     { "Percent size since last save", $"{ percentSinceModified }%" },
								                                                     { "Files modified", filesSinceModified }
						                                                     }
						                     )
						       .NewLine()
						       .AddMessageLine("No files Zipped because the files are too small.");

						logTemp.FinalizeMessage();
					}

					return;
				}

				if (filesSinceModified == 0) {
					if (this.m_LogZipTimelineFilesAction) {
						logTemp.Messages.AddMessageLine("Open timeline folder path", openTimelineFolderPath, writeAdditionalHeadersBeforeMessageWrite: true)
						       .AddDictionary(new Dictionary<string, object> {
								                                                     { "Size since last save", $"{ sizeSinceModified } bytes" },
								                                                     { "Percent size since last save", $"{ percentSinceModified }%" },
								                                                     { "Files modified", filesSinceModified }
						                                                     }
						                     )
						       .NewLine()
						       .AddMessageLine("No files Zipped because no files modified since last save.");

						logTemp.FinalizeMessage();
					}

					return;
				}
			}

			var sw2 = new Stopwatch();
			sw2.Restart();

			var fastZip = new FastZip();

			// recurse is false, so only files directly in the open folder go into the archive,
			// which replaces any file at that path.
			fastZip.CreateZip(this.localTimelineFilePath, openTimelineFolderPath, false, null);

			sw2.Stop();

			// Read only for the size shown in the log.
			var fi2 = new FileInfo(this.localTimelineFilePath);

			if (this.m_LogZipTimelineFilesAction) {
				logTemp.Messages.AddMessageLine("Open timeline folder path", openTimelineFolderPath, writeAdditionalHeadersBeforeMessageWrite: true)
				       .AddMessageLine("Local timeline file path", this.localTimelineFilePath, writeAdditionalHeadersBeforeMessageWrite: true)
				       .AddDictionary(new Dictionary<string, object> {
						                                                     { "Elapsed milliseconds", sw2.Elapsed.TotalMilliseconds },
						                                                     { "Local timeline file size", $"{ fi2.Length } bytes" }
				                                                     }
				                     )
				       .NewLine()
				       .AddMessageLine("Zipping timeline files finished.");

				logTemp.FinalizeMessage();
			}
		}

		/// <summary>
		///   Gets if the timeline has not been initialized.
		/// </summary>
		/// <returns><c>true</c> if not initialized, <c>false</c> otherwise.</returns>
		private bool TimelineIsNotReady() {
			// The inverse of IsInitialized, read under the same lock.
			var returnTimelineIsNotReady = false;

			lock (this.initializeSyncObject) {
				returnTimelineIsNotReady = !this.initialized;
			}

			return returnTimelineIsNotReady;
		}

		/// <summary>
		///   Initializes the open timeline from the TOC file in the open timeline folder
		/// </summary>
		/// <param name="reportTOCDir">This report's unzipped folder path</param>
		/// <param name="openTimelineFolderPath">The path to the open timeline folder</param>
		/// <param name="timelineTocFilePath">Local path to the open timeline file TOC</param>
		private void VerifyOpenTimelineTOCExists(string reportTOCDir, string openTimelineFolderPath, string timelineTocFilePath) {
			// Plain concatenation, so openTimelineFolderPath must end with a separator for this to
			// land inside the folder.
			var tocXMLFilePath = openTimelineFolderPath + ReportTimelineController.timelineTOCFileName;
			// Describes the open folder's TOC XML, stamped with the report file's write time and
			// the hash of the TOC itself, then hands it to the static ReportTimelineInitialize.
			var fileReference = new ReportTimelineFileReference {
					OriginalExtension     = "xml",
					Name                  = "timelinetoc",
					OriginalLastWriteTime = new FileInfo(this.report.FilePath).LastWriteTime,
					Md5Hash               = ReportTimelineController.GetMd5HashStringFromFile(tocXMLFilePath)
			};

			ReportTimelineController.ReportTimelineInitialize(fileReference, openTimelineFolderPath, timelineTocFilePath);
		}

		/// <summary>
		/// Runs in three phases: it writes each file reference of the given snapshot into the open
		/// folder, prunes the oldest qualifying snapshots while the list is at or over
		/// MaximumTimelineSnapshots, and then appends the TOC's SnapshotInProgress and saves the
		/// TOC into the open folder. SnapshotInProgress must be non-null and Ready, or this throws.
		/// </summary>
		private void UpdateOpenTimelineSnapshotFiles(DirectoryInfo directoryInfo, ReportTimelineTableOfContents reportTimelineTableOfContents, ReportTimelineSnapshot reportTimelineSnapshot, string openTimelineFolderPath, string reportTOCDir) {
			foreach (var item in reportTimelineSnapshot.ReportTimelineSnapshotItems) {
				// Iterates over a copy because the Delete case removes the reference from the live
				// list.
				foreach (var file in item.ReportTimelineFileReferences.ToList()) {
					// Rebases the item's source folder onto the open folder by cutting off the
					// reportTOCDir prefix. A source folder outside reportTOCDir (the report's own
					// unpacked file) is written at the open folder's top.
					var sourceDir    = item.SourceItem.ReportTimelineItemSourceDir;
					var filePath     = directoryInfo.FullName + (sourceDir.StartsWith(reportTOCDir) ? sourceDir.Substring(reportTOCDir.Length) : "") + "\\" + file.Name + "." + file.OriginalExtension;

					// Create, Append and Prepend write the stored bytes through FileHelper. Delete
					// calls Remove on the file and drops the reference so the TOC no longer lists
					// it.
					switch (file.WriteAction) {
						case WriteAction.Append:
							FileHelper.AppendToFile(filePath, file.Original);
							break;
						case WriteAction.Create:
							FileHelper.CreateFile(filePath, file.Original);
							break;
						case WriteAction.Prepend:
							FileHelper.PrependToFile(filePath, file.Original);
							break;
						case WriteAction.Delete:
							new FileInfo(filePath).Remove();
							item.ReportTimelineFileReferences.Remove(file);
							break;
						// An unknown action throws out of the whole update. AddFullSnapshot and
						// AddSnapshotInProgress log it and still save the TOC.
						default:
							throw new ArgumentOutOfRangeException("file.WriteAction", "Unrecognized write action");
					}
				}
			}

			// Counted before pruning; the count decides at the end whether the snapshot is
			// appended.
			var count = reportTimelineTableOfContents.SnapshotInProgress.ReportTimelineSnapshotItems.Count;

			this.sw.Restart();
			// Runs until the list is below the maximum. With a maximum of 20 and 20 snapshots, one
			// is removed, leaving room for the append below. The Count > 0 test stops a maximum of
			// zero or less from looping on an empty list.
			while (reportTimelineTableOfContents.Snapshots.Count >= ReportTimelineController.SettingsManager.GetInt(eSetting.MaximumTimelineSnapshots) && reportTimelineTableOfContents.Snapshots.Count > 0) {
				// After a second of pruning, this logs and leaves the loop, so the list may stay
				// at or over the maximum.
				if (this.sw.Elapsed.TotalMilliseconds > 1000) {
					new EventLogItem(ReportTimelineController.eLogProduct,
					                 eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
					                 eLogClass.Information,
					                 eLogSeverity.Minor,
					                 "Pruning timeline snapshots timed out! (over 1 second)",
					                 ReportTimelineController.elogContextCode,
					                 false).AddDictionary(new Dictionary<string, object> {
							                                                                    { "Snapshot Count", reportTimelineTableOfContents.Snapshots.Count },
							                                                                    { "SettingsManager.GetInt(eSetting.MaximumTimelineSnapshots)", ReportTimelineController.SettingsManager.GetInt(eSetting.MaximumTimelineSnapshots) }
					                                                                    }
					                                ).NewLine()
					                                .AddMessageLine("Report File", (this.report != null) ? this.report.FilePath : "NONE", writeAdditionalHeadersBeforeMessageWrite: true)
					                                .Save();

					break;
				}

				var snapshots = reportTimelineTableOfContents.Snapshots;
				// Picks the first Ready snapshot stamped less than MinimumTimelineSnapshotDays
				// ago, or the first InProgress one older than
				// TimelineMarkedInProgressTimeoutMilliseconds. With 7 days, a Ready snapshot from
				// 3 days ago matches and one from 10 days ago does not; with 60000 ms, an
				// InProgress snapshot from 2 minutes ago matches.
				int firstIndex = snapshots.FindIndex(rts => {
					                      switch (rts.State) {
						                      case ReportTimelineSnapshotState.Ready:
							                      return !(rts.LastActionDateTimeStamp.AddDays(ReportTimelineController.SettingsManager.GetInt(eSetting.MinimumTimelineSnapshotDays)) <= DateTime.Now);
						                      case ReportTimelineSnapshotState.InProgress:
							                      return !(rts.LastActionDateTimeStamp >= DateTime.Now.AddMilliseconds(-ReportTimelineController.SettingsManager.GetInt(eSetting.TimelineMarkedInProgressTimeoutMilliseconds)));
						                      default:
							                      // Any other state throws out of FindIndex and so out
							                      // of the whole update.
							                      throw new ArgumentOutOfRangeException(nameof(rts), "ReportTimelineSnapshotState out of range");
					                      }
				                      }
				                     );

				// When nothing matches, the oldest entry at index 0 is taken.
				ReportTimelineSnapshot first = snapshots[firstIndex == -1 ? 0 : firstIndex];

				var i2 = 0;

				// Compares every pair of snapshots within the first MaximumTimelineSnapshots
				// entries, including a snapshot with itself, down to each pair of file references
				// in their items.
				while (i2 < ReportTimelineController.SettingsManager.GetInt(eSetting.MaximumTimelineSnapshots)
				      && i2 < reportTimelineTableOfContents.Snapshots.Count) {
					ReportTimelineSnapshot rts = reportTimelineTableOfContents.Snapshots[i2];

					var i1 = 0;

					while (i1 < ReportTimelineController.SettingsManager.GetInt(eSetting.MaximumTimelineSnapshots)
					      && i1 < reportTimelineTableOfContents.Snapshots.Count) {
						ReportTimelineSnapshot rts2 = reportTimelineTableOfContents.Snapshots[i1];

						var i = 0;

						while (i < rts.ReportTimelineSnapshotItems.Count) {
							ReportTimelineSnapshotContentItem tscii = rts.ReportTimelineSnapshotItems[i];

							var ix = 0;

							while (ix < rts2.ReportTimelineSnapshotItems.Count) {
								ReportTimelineSnapshotContentItem trtsciix = rts2.ReportTimelineSnapshotItems[ix];

								var ixx = 0;

								while (ixx < tscii.ReportTimelineFileReferences.Count) {
									ReportTimelineFileReference tscii_trfr = tscii.ReportTimelineFileReferences[ixx];

									var ixxx = 0;
									while (ixxx < trtsciix.ReportTimelineFileReferences.Count) {
										ReportTimelineFileReference trtsciix_rtfr = trtsciix.ReportTimelineFileReferences[ixxx];

										// Two references are dropped when they share a name and
										// extension and no item of the current snapshot has a
										// reference with that name and extension. Files the
										// current snapshot writes keep their older references.
										if (reportTimelineTableOfContents
										   .SnapshotInProgress.ReportTimelineSnapshotItems.All(rtsi => !rtsi.ReportTimelineFileReferences.Any(
												                                                                   rtfr =>
													                                                                   rtfr.Name             == trtsciix_rtfr.Name
													                                                                   && rtfr.OriginalExtension == trtsciix_rtfr.OriginalExtension
											                                                                   )
											                                                                   ) &&
										       tscii_trfr.Name == trtsciix_rtfr.Name &&
										       tscii_trfr.OriginalExtension == trtsciix_rtfr.OriginalExtension) {
											tscii.ReportTimelineFileReferences.Remove(tscii_trfr);
											trtsciix.ReportTimelineFileReferences.Remove(trtsciix_rtfr);
										}

										ixxx++;
									}

									ixx++;
								}

								ix++;
							}

							i++;
						}

						i1++;
					}

					i2++;
				}

				// The chosen snapshot's file list is cleared before it is removed from the TOC
				// list.
				first.Files.Clear();

				var firstSnapshotIndex = reportTimelineTableOfContents.Snapshots.FindIndex(rtst => rtst.Equals(first));
				// If the chosen snapshot is no longer found, the loop stops, because the count
				// could not shrink otherwise.
				if (firstSnapshotIndex == -1) break;

				reportTimelineTableOfContents.Snapshots.RemoveAt(firstSnapshotIndex);
			}

			if (this.sw.IsRunning) {
				this.sw.Stop();
			}

			// Checked after writing and pruning, so on failure those changes are already on disk
			// but the snapshot is not appended.
			if (reportTimelineTableOfContents.SnapshotInProgress.State != ReportTimelineSnapshotState.Ready) {
				throw new Exception($"Snapshot state is not in { ReportTimelineSnapshotState.Ready }");
			}

			// The current snapshot is listed once, when it holds items.
			if (count > 0 && !reportTimelineTableOfContents.Snapshots.Any(rts => rts.LastActionDateTimeStamp == reportTimelineTableOfContents.SnapshotInProgress.LastActionDateTimeStamp)) {
				reportTimelineTableOfContents.Snapshots.Add(reportTimelineTableOfContents.SnapshotInProgress);
			}

			// Serializes the same TOC object into the open folder's timelinetoc.xml, besides the
			// callers' own write to timelineTocFilePath.
			ReportTimelineTableOfContents.ToFile(directoryInfo.FullName + "\\" + ReportTimelineController.timelineTOCFileName, reportTimelineTableOfContents);
		}

		#endregion

		#region Misc utilities

		/// <summary>
		/// Temp path plus the report's base name and ".Timeline": "C:\Reports\Smith.rpt" gives
		/// "%TEMP%\Smith.Timeline". Reports that share a base name share this folder.
		/// </summary>
		public static string GetUnzippedTempTimelineFolderPathByReportFilePath(string reportFilePath) => Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(reportFilePath) + "." + ReportTimelineController.timelineFolderName);

		#endregion

		#region Instance Methods

		/// <summary>
		/// Starts the restore on a pool task and returns at once; the task is not handed back, so
		/// callers cannot wait for it or see its errors. Every exception is logged inside the task.
		/// </summary>
		public static void RequestRestore(ReportTimelineRestoreContext reportTimelineRestoreContext) {
			Task.Run(() => {
				         try {
					         var unzippedTempTimelineFolderPathByReportFilePath = ReportTimelineController.GetUnzippedTempTimelineFolderPathByReportFilePath(reportTimelineRestoreContext.SelectedReportFilePath);

					         // A false result throws into the generic catch below and is logged as
					         // an error.
					         if (!ReportTimelineController.ExtractToInitializedState(unzippedTempTimelineFolderPathByReportFilePath, out string timelineTocFilePath, reportTimelineRestoreContext.SelectedReportFilePath + "." + ReportTimelineController.timelineFileExtension)) {
						         throw new Exception($"Failed initializing timeline table of contents for report: { reportTimelineRestoreContext.SelectedReportFilePath }");
					         }

					         // The context carries the extracted TOC path into Restore.
					         reportTimelineRestoreContext.TimelineTocFilePath = timelineTocFilePath;

					         // Clears only the read-only bit on the folder and keeps its other
					         // attributes.
					         File.SetAttributes(unzippedTempTimelineFolderPathByReportFilePath, File.GetAttributes(unzippedTempTimelineFolderPathByReportFilePath) & ~FileAttributes.ReadOnly);

					         // The controller comes from the shared cache, so the restore runs
					         // against the same instance that takes snapshots for that report.
					         var controller           = ReportTimelineController.GetInstance(reportTimelineRestoreContext.Report);
					         var success = controller.Restore(reportTimelineRestoreContext);

					         // A false result from Restore throws into the generic catch, not the
					         // lock handler.
					         if (!success) {
						         throw new Exception($"Deferred restore failed for report { reportTimelineRestoreContext.SelectedReportFilePath }");
					         }

					         // The end event is written inside the report's log context, which is
					         // disposed right after.
					         using (reportTimelineRestoreContext.Report.CreateEventLogContext()) {
						         new EventLogItem(ReportTimelineController.eLogProduct,
						                          eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
						                          eLogClass.Information,
						                          eLogSeverity.Minor,
						                          $"Report timeline restore { eLogEventType.End_Event }",
						                          ReportTimelineController.elogContextCode,
						                          false
						                         ).Save();
					         }
				         } catch (ReportTimelineController.LockException ex) {
					         // Likely the report in question was closed before the restoration started, fail silently
					         new EventLogItem(ReportTimelineController.eLogProduct,
					                          eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
					                          eLogClass.Information,
					                          eLogSeverity.Minor,
					                          $"Report timeline restore (failed during { nameof(ReportTimelineController.LockException) }, cleanup temp location)",
					                          ReportTimelineController.elogContextCode,
					                          true
					                         ).AddDictionary(new Dictionary<string, object> {
							                                                                        { "reportTimelineRestoreContext.Report.Id", reportTimelineRestoreContext.Report.Id },
							                                                                        { "reportTimelineRestoreContext.Report.Number", reportTimelineRestoreContext.Report.Number }
					                                                                        }
					                                        )
					                        .NewLine()
					                        .AddMessageLine("Report File", reportTimelineRestoreContext.Report.FilePath, writeAdditionalHeadersBeforeMessageWrite: true)
					                        .Save(ex);
				         } catch (Exception ex) {
					         // Any other failure is logged as a major error with the report's id,
					         // number and file.
					         new EventLogItem(ReportTimelineController.eLogProduct,
					                          eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
					                          eLogClass.Error,
					                          eLogSeverity.Major,
					                          "Report timeline restore",
					                          ReportTimelineController.elogContextCode,
					                          true
					                         ).AddDictionary(new Dictionary<string, object> {
							                                                                        { "reportTimelineRestoreContext.Report.Id", reportTimelineRestoreContext.Report.Id },
							                                                                        { "reportTimelineRestoreContext.Report.Number", reportTimelineRestoreContext.Report.Number }
					                                                                        }
					                                        )
					                        .NewLine()
					                        .AddMessageLine("Report File", reportTimelineRestoreContext.Report.FilePath, writeAdditionalHeadersBeforeMessageWrite: true)
					                        .Save(ex);
				         }
			         }
			        );
		}

		/// <summary>
		/// GetUnzippedTempTimelineFolderPathByReportFilePath of the report's file, the folder RequestRestore looks in.
		/// </summary>
		public string GetUnzippedTempTimelineFolderPath() => ReportTimelineController.GetUnzippedTempTimelineFolderPathByReportFilePath(this.report.FilePath);

		/// <summary>
		/// The report's own saved or temporary file is not queued. It only raises forceSnapshot,
		/// because TakeSnapshot builds that item itself from the temporary file. Both cases push
		/// the trigger time forward.
		/// </summary>
		public void QueueSnapshotItem(ReportTimelineSnapshotQueueItem item) {
			lock (this.snapshotContextQueueSyncObject) {
				if (item.ReportTimelineItemSourcePath == this.report.TemporaryFilePath || item.ReportTimelineItemSourcePath == this.report.FilePath) {
					this.forceSnapshot = true;
				} else {
					this.snapshotContextQueue.Enqueue(item);
				}

				// Each call moves the trigger time, so a run of items queued 200 ms apart keeps
				// pushing it 1000 ms past the latest one.
				this.takeSnapshotTriggerDateTime = DateTime.Now.AddMilliseconds(this.takeSnapshotInterval);
			}
		}

		/// <summary>
		/// Snapshots only when something is queued. A forced request with an empty queue has to go
		/// through TakeSnapshot directly.
		/// </summary>
		public void Save(bool reportHasChanges) {
			lock (this.snapshotContextQueueSyncObject) {
				if (this.snapshotContextQueue.Count == 0) {
					return;
				}
			}

			// Taken outside the lock: the snapshot's task takes the same lock to copy the queue.
			this.TakeSnapshot(reportHasChanges);
		}

		/// <summary>
		///   Save the whole report as a snapshot as a new instance into the timeline.  This needs to be called
		///   before save for something like a SaveAs and before close after a report had changes made during a session.
		/// </summary>
		public void TakeSnapshot(bool reportHasChanges) {
			// Blocks until the snapshot task ends. Failures are logged inside the task, and the
			// result only decides whether settings are reloaded afterwards.
			var success = false;

			// Written to by the task and read after Wait, so the closure carries the outcome back
			// to this thread.
			var t = new Task(() => {
				                 try {
					                 if (this.IsInitialized()) {
						                 // Timeline has already been initialized.  Control returns to caller.
						                 return;
					                 }

					                 // The report's temporary file serves as the TOC source and,
					                 // in forced snapshots, as the item to store.
					                 var reportTOCFile = Path.GetFullPath(this.report.TemporaryFilePath);
					                 // Ends with a separator for the extraction call; the
					                 // separator is trimmed again before snapshots use it.
					                 var reportZipTempDir = this.GetUnzippedTempTimelineFolderPath() + "\\";

					                 // This method creates a temp dir and first unzips the TOC.ztl file and all the others into it so
					                 // the timeline can be written or examined while data is inputting
					                 if (!ReportTimelineController.ExtractToInitializedState(reportZipTempDir, out string timelineTocFilePath, reportTOCFile)) {
						                 return;
					                 }

					                 // Check the environment, is the timeline enabled?
					                 if (!this.reportTimelineCapable) {
						                 return;
					                 }

					                 // Every ".Timeline" in the TOC path becomes ".ztl" to give
					                 // the archive path used by the checks below.
					                 this.localTimelineFilePath = timelineTocFilePath.Replace($".{eldefen.Appraisal.Controllers.ReportTimelineController.timelineFolderName}", $".{ReportTimelineController.timelineFileExtension}");

					                 // Without report changes, the run stops when the queue is
					                 // empty, or when the archive exists and the TOC file's write
					                 // time is not later than now.
					                 switch (reportHasChanges) {
						                 case false when this.snapshotContextQueue.Count <= 0:
						                 case false when File.Exists(this.localTimelineFilePath) && new FileInfo(reportTOCFile).LastWriteTime <= DateTime.Now:
							                 return;
					                 }

					                 // "C:\Temp\Smith.Timeline\" becomes "C:\Temp\Smith.Timeline",
					                 // so the open folder passed below is
					                 // "C:\Temp\Smith.Timeline\Timeline".
					                 var
						                 index = reportZipTempDir.LastIndexOf(@"\"); // remove the last separator

					                 if (index > 0) {
						                 reportZipTempDir = reportZipTempDir.Substring(0, index);
					                 }

					                 // Runs once in practice: each branch below either returns or
					                 // reaches the break, and only the continue can repeat it.
					                 while (true) {
						                 ReportTimelineSnapshotQueueItem[] items;

						                 lock (this.snapshotContextQueueSyncObject) {
							                 // The queue is copied and cleared under its lock, so
							                 // items queued later wait for the next snapshot.
							                 items = this.snapshotContextQueue.ToArray();

							                 if (!this.snapshotContextQueue.All(srsci => items.Contains(srsci))) {
								                 continue;
							                 }

							                 this.snapshotContextQueue.Clear();
						                 }

						                 // Loaded only so the forced branch can tell whether a
						                 // current snapshot exists; a null TOC throws.
						                 var reportTimelineTableOfContents = ReportTimelineTableOfContents.FromFile(timelineTocFilePath);

						                 if (reportTimelineTableOfContents == null) {
							                 throw new Exception("Could not load timeline file");
						                 }

						                 // Queued items produce a full snapshot. A forced run with
						                 // an empty queue produces a full snapshot of the report
						                 // file when there is no current snapshot, and an
						                 // in-progress update of it otherwise.
						                 if (items.Length > 0) {
							                 this.AddFullSnapshot(items, timelineTocFilePath, reportZipTempDir, reportZipTempDir + "\\" + ReportTimelineController.timelineFolderName);
						                 } else if (this.forceSnapshot) {
							                 // Snapshot forced, queue is empty because snapshot source is report file
							                 if (reportTimelineTableOfContents.SnapshotInProgress == null) {
								                 this.AddFullSnapshot(new[] {
										                                            new ReportTimelineSnapshotQueueItem {
												                                                                                ReportTimelineItemSourcePath = reportTOCFile,
												                                                                                ReportTimelineItemSourceDir  = Path.GetDirectoryName(reportTOCFile) + "\\",
												                                                                                ReportTimelineItemType       = ReportTimelineItemType.File
										                                                                                }
									                                            }, timelineTocFilePath, reportZipTempDir,
								                                      reportZipTempDir + "\\" + ReportTimelineController.timelineFolderName);
							                 } else {
								                 // the report file changed, add a new one by reference appended to the queue to the last complete file
								                 this.AddSnapshotInProgress(new[] {
										                                              new ReportTimelineSnapshotQueueItem {
												                                                                                  ReportTimelineItemSourcePath = reportTOCFile,
												                                                                                  ReportTimelineItemSourceDir  = Path.GetDirectoryName(reportTOCFile) + "\\",
												                                                                                  ReportTimelineItemType       = ReportTimelineItemType.File
										                                                                                  }
									                                              }, timelineTocFilePath, reportZipTempDir,
								                                        reportZipTempDir + "\\" + ReportTimelineController.timelineFolderName, 0);
							                 }

							                 // Reached only when the chosen add did not throw, so
							                 // a failed forced snapshot stays forced for the next
							                 // call.
							                 this.forceSnapshot = false;
						                 } else if (!string.IsNullOrEmpty(this.localTimelineFilePath) && File.Exists(this.localTimelineFilePath) && this.localTimelineFilePath.Contains(".zti\\")) {
							                 return;
						                 }

						                 // The archive path is passed as the TOC file;
						                 // SaveOpenTimelineToLocalTimelineFile derives its folder
						                 // and archive name from that path's directory and base
						                 // name.
						                 this.CopyLocalTimelineFileToReportFolder(this.localTimelineFilePath, reportZipTempDir);

						                 break;
					                 }

					                 success = true;
				                 } catch (Exception ex) {
					                 // Turns on detailed logging for both snapshot and zip steps,
					                 // though the reload after Wait replaces these values whenever
					                 // SettingsManager is set.
					                 this.m_LogTakeSnapshotAction = true;
					                 this.m_LogZipTimelineFilesAction = true;

					                 new EventLogItem(ReportTimelineController.eLogProduct,
					                                  eLogProgramModule.Appraisal_Report, // Only used with Appraisal Report
					                                  eLogClass.Error,
					                                  eLogSeverity.Critical,
					                                  "Failed to take timeline snapshot of report",
					                                  ReportTimelineController.elogContextCode,
					                                  false).AddMessageLine("Report File", this.report.FilePath, writeAdditionalHeadersBeforeMessageWrite: true)
					                                 .Save(ex);

					                 // Passed on to the shared handler with false after being
					                 // logged as critical.
					                 Exceptions.Handle(ex, false);
				                 }
			                 }
			                );

			// Started on the default scheduler and then waited on, so the caller is held until the
			// whole snapshot, including the zip step, is done.
			t.Start();

			t.Wait();

			// Any unsuccessful run, early returns included, reloads the three flags from settings
			// when settings are available.
			if (success || ReportTimelineController.SettingsManager == null) return;

			this.m_LogTakeSnapshotAction     = ReportTimelineController.SettingsManager.GetBool(eSetting.LogTakeReportTimelineSnapshotAction);
			this.m_LogZipTimelineFilesAction = ReportTimelineController.SettingsManager.GetBool(eSetting.LogZipReportTimelineFilesAction);
			this.m_RunTimelineFileSaveAsync  = ReportTimelineController.SettingsManager.GetBool(eSetting.RunTimelineFileSaveAsync);
		}

		/// <summary>
		///   Refreshes the state of local timeline variables using the <see cref="SettingsManager" />.
		/// </summary>
		public void RefreshReportTimelineCapable() {
			// Throws if SettingsManager is not set. A change in the setting resets initialized,
			// and turning it on also clears the archive path and forces the next snapshot.
			var newReportTimelineCapable = ReportTimelineController.SettingsManager.GetBool(eSetting.UseReportTimeline);

			if (this.reportTimelineCapable != newReportTimelineCapable) {
				this.initialized = false;

				// Turning the timeline off leaves the archive path and force flag as they were.
				if (newReportTimelineCapable) {
					// Some enabling was done to the timeline, reset values not already accounted for
					this.localTimelineFilePath = null;
					this.forceSnapshot         = true;
				}
			}

			// Sets the delay that QueueSnapshotItem adds to the trigger time.
			this.takeSnapshotInterval = ReportTimelineController.SettingsManager.GetInt(eSetting.MinimumMillisecondsBetweenTimelineSnapshots);

			// Stored after the comparison above so the change can be detected on this call.
			this.reportTimelineCapable = newReportTimelineCapable;
			this.m_TimelineUICapable   = ReportTimelineController.SettingsManager.GetBool(eSetting.DisplayReportTimelineUI);

			// The same three flags that TakeSnapshot reloads after an unsuccessful run.
			this.m_LogTakeSnapshotAction     = ReportTimelineController.SettingsManager.GetBool(eSetting.LogTakeReportTimelineSnapshotAction);
			this.m_LogZipTimelineFilesAction = ReportTimelineController.SettingsManager.GetBool(eSetting.LogZipReportTimelineFilesAction);
			this.m_RunTimelineFileSaveAsync  = ReportTimelineController.SettingsManager.GetBool(eSetting.RunTimelineFileSaveAsync);
		}

		#endregion

		#region IDisposable

		#region ManagedCode

		/// <summary>
		///   Releases unmanaged and - optionally - managed resources
		/// </summary>
		public void Dispose() {
			// Clears the initialized flag through the protected overload and tells the collector
			// not to finalize the object.
			this.Dispose(true);

			GC.SuppressFinalize(this);
		}

		#endregion ManagedCode

		#endregion IDisposable
	}
}
