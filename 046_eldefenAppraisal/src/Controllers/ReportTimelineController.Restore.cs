using ICSharpCode.SharpZipLib.Zip;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

using eldefen.Appraisal.Models;

namespace eldefen.Appraisal.Controllers {
	/// <summary>
	///   The timeline's set-up, cache and restore: a report's timeline is a temporary folder (see
	///   GetUnzippedTempTimelineFolderPath) holding the table of contents (timelinetoc.xml) and the open timeline
	///   folder ("Timeline") with the latest snapshot's files; each snapshot in the table of contents keeps the
	///   contents of the files it was taken of.
	/// </summary>
	public partial class ReportTimelineController {
		/// <summary>The report a restore was asked for could not be held: it is no longer open.</summary>
		public class LockException: Exception {
			public LockException(string message): base(message) { }
		}

		/// <summary>
		///   Brings the timeline folder to a state with a table of contents: one already there is kept; else a timeline
		///   archive (".ztl") given as source is extracted into it, or a new table of contents is started for the report
		///   file given as source. False when neither is there.
		/// </summary>
		private static bool ExtractToInitializedState(string timelineFolderPath, out string timelineTocFilePath, string sourceFilePath) {
			var rootFolderPath = timelineFolderPath.TrimEnd('\\', '/');
			var openTimelineFolderPath = Path.Combine(rootFolderPath, ReportTimelineController.timelineFolderName);

			timelineTocFilePath = Path.Combine(rootFolderPath, ReportTimelineController.timelineTOCFileName);

			if (!File.Exists(timelineTocFilePath)) {
				if (!File.Exists(sourceFilePath)) {
					return false;
				}

				if (sourceFilePath.EndsWith("." + ReportTimelineController.timelineFileExtension, StringComparison.OrdinalIgnoreCase)) {
					Directory.CreateDirectory(rootFolderPath);
					new FastZip().ExtractZip(sourceFilePath, rootFolderPath, null);
				} else {
					var sourceFileInfo = new FileInfo(sourceFilePath);

					ReportTimelineController.ReportTimelineInitialize(new ReportTimelineFileReference {
							                                                  Name                  = Path.GetFileNameWithoutExtension(sourceFileInfo.Name),
							                                                  OriginalExtension     = sourceFileInfo.Extension.TrimStart('.'),
							                                                  OriginalLastWriteTime = sourceFileInfo.LastWriteTime,
							                                                  Md5Hash               = ReportTimelineController.GetMd5HashStringFromFile(sourceFilePath)
					                                                  }, openTimelineFolderPath, timelineTocFilePath);
				}
			}

			Directory.CreateDirectory(openTimelineFolderPath);

			return File.Exists(timelineTocFilePath);
		}

		/// <summary>
		///   Starts a timeline: a table of contents with no snapshots, describing the file it is the timeline of, written
		///   to its path and into the open timeline folder.
		/// </summary>
		private static void ReportTimelineInitialize(ReportTimelineFileReference fileReference, string openTimelineFolderPath, string timelineTocFilePath) {
			var reportTimelineTableOfContents = new ReportTimelineTableOfContents {
					Files     = new List<ReportTimelineFileReference> { fileReference },
					Snapshots = new List<ReportTimelineSnapshot>(),
					ReportTimelineGeneralInfo = new ReportTimelineGeneralInfo {
							SnapshotCount              = 0,
							OriginalReportCreationDate = fileReference.OriginalLastWriteTime,
							ReportGUID                 = Guid.NewGuid().ToString()
					},
					ReportTimelineState = eReportTimelineState.Initialized
			};

			Directory.CreateDirectory(openTimelineFolderPath);
			ReportTimelineTableOfContents.ToFile(timelineTocFilePath, reportTimelineTableOfContents);
			ReportTimelineTableOfContents.ToFile(Path.Combine(openTimelineFolderPath, ReportTimelineController.timelineTOCFileName), reportTimelineTableOfContents);
		}

		/// <summary>
		///   Copies the open timeline folder's snapshot files beside the table of contents (the folder the local timeline
		///   file is zipped from). The table of contents there is the caller's, so the open folder's copy is not taken.
		/// </summary>
		private static void UpdateOpenTimelineFileInLocalCache(string openTimelineFolderPath, string reportTOCDir) {
			if (!Directory.Exists(openTimelineFolderPath)) {
				return;
			}

			foreach (var filePath in Directory.GetFiles(openTimelineFolderPath)) {
				if (string.Equals(Path.GetFileName(filePath), ReportTimelineController.timelineTOCFileName, StringComparison.OrdinalIgnoreCase)) {
					continue;
				}

				File.Copy(filePath, Path.Combine(reportTOCDir, Path.GetFileName(filePath)), true);
			}
		}

		/// <summary>The MD5 hash of the file as lower-case hex, or null when there is no such file.</summary>
		private static string GetMd5HashStringFromFile(string filePath) {
			if (!File.Exists(filePath)) {
				return null;
			}

			using (var md5 = MD5.Create())
			using (var stream = File.OpenRead(filePath)) {
				var hash = new StringBuilder();

				foreach (var b in md5.ComputeHash(stream)) {
					hash.Append(b.ToString("x2"));
				}

				return hash.ToString();
			}
		}

		/// <summary>
		///   Puts the report back as a snapshot holds it: the snapshot chosen (by its time; the last one when none is
		///   chosen) has its files written over the open report's unpacked files, the report file is packed from them
		///   and the report is opened again from it. False when the table of contents holds no such snapshot or the
		///   snapshot no file contents. A report that is no longer open throws a LockException.
		/// </summary>
		public bool Restore(ReportTimelineRestoreContext reportTimelineRestoreContext) {
			var report = reportTimelineRestoreContext.Report;

			if (report == null || report.Data == null) {
				throw new LockException($"The report { reportTimelineRestoreContext.SelectedReportFilePath } is not open");
			}

			lock (this.m_LocalTimelineFileSyncRoot) {
				var reportTimelineTableOfContents = ReportTimelineTableOfContents.FromFile(reportTimelineRestoreContext.TimelineTocFilePath);
				var chosen = reportTimelineRestoreContext.ReportTimelineSnapshot;
				var snapshot = chosen == null
						               ? reportTimelineTableOfContents.LastSnapshot
						               : reportTimelineTableOfContents.Snapshots?.FirstOrDefault(rts => rts.LastActionDateTimeStamp == chosen.LastActionDateTimeStamp);

				var fileReferences = snapshot?.ReportTimelineSnapshotItems?
				                             .SelectMany(item => item.ReportTimelineFileReferences ?? new List<ReportTimelineFileReference>())
				                             .Where(file => file.Original != null)
				                             .ToList();

				if (fileReferences == null || fileReferences.Count == 0) {
					return false;
				}

				reportTimelineRestoreContext.ReportTimelineSnapshot = snapshot;
				reportTimelineRestoreContext.TempOpenTimelineFolderPath = Path.Combine(Path.GetDirectoryName(reportTimelineRestoreContext.TimelineTocFilePath), ReportTimelineController.timelineFolderName);

				var reportFolderPath = Path.GetDirectoryName(report.TemporaryFilePath);

				foreach (var file in fileReferences) {
					File.WriteAllBytes(Path.Combine(reportFolderPath, file.Name + "." + file.OriginalExtension), file.Original);
				}

				report.Data.Save(false);

				return report.Open(report.FilePath);
			}
		}
	}
}
