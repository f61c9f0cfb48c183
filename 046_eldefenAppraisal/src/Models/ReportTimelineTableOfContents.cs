/*
 * Holds a report's timeline: file hash references, the list of snapshots and the snapshot
 * currently being written. It is saved to and loaded from XML in the same way as the preview table
 * of contents. LastSnapshot is computed from Snapshots on every read and is not saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    [Serializable]
    public partial class ReportTimelineTableOfContents
    {
        #region Fields

        private List<ReportTimelineFileReference> _files;
        private List<ReportTimelineSnapshot> _snapshots;
        private ReportTimelineSnapshot _snapshotInProgress;

        #endregion


        #region Properties

        [XmlIgnore]
        public ReportTimelineSnapshot LastSnapshot
        {
            get
            {
                // A null or empty list yields null rather than throwing.
                if (Snapshots == null || !Snapshots.Any())
                    return null;


                // Sorts by LastActionDateTimeStamp, newest first. With stamps of 09:00, 11:00 and
                // 10:00, the 11:00 snapshot is returned; on a tie the one earlier in the list
                // wins, because the sort is stable.
                return Snapshots.OrderByDescending(s => s.LastActionDateTimeStamp).FirstOrDefault();

            }
        }

        public List<ReportTimelineFileReference> Files
        {
            get => _files;
            set => _files = value;
        }

        public List<ReportTimelineSnapshot> Snapshots
        {
            get => _snapshots;
            set => _snapshots = value;
        }

        /// <summary>
        /// The snapshot being written, in its own element; the timeline controller also lists it in Snapshots once it holds items.
        /// </summary>
        public ReportTimelineSnapshot SnapshotInProgress
        {
            get => _snapshotInProgress;
            set => _snapshotInProgress = value;
        }

        #endregion


        #region Constructors


        public ReportTimelineTableOfContents()
        {
        }

        #endregion


        #region Methods

        public static ReportTimelineTableOfContents FromFile(string filePath)
        {
            using (var reader = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                return (ReportTimelineTableOfContents)new XmlSerializer(typeof(ReportTimelineTableOfContents)).Deserialize(reader);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so each save replaces the whole timeline.
        /// </summary>
        public static void ToFile(string filePath, ReportTimelineTableOfContents reportTimelineTableOfContents)
        {
            using (var writer = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new XmlSerializer(typeof(ReportTimelineTableOfContents)).Serialize(writer, reportTimelineTableOfContents);
            }
        }

        #endregion
    }
}
