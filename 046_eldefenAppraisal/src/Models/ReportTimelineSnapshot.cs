/*
 * Represents one snapshot on a report timeline: its last action and when it happened, the
 * remaining in-progress time, free-text notes and a report comment, and the queued actions and
 * file references it owns. Code uses the Notes and ReportComment properties, but XmlSerializer
 * skips them. It reads and writes NotesData and ReportCommentData instead, which wrap the same
 * backing fields in CDATA sections. Scalar values become attributes of the Snapshot element, and
 * the two lists become nested elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    [Serializable]
    [XmlType(TypeName = "Snapshot")]
    public partial class ReportTimelineSnapshot
    {
        #region Fields

        private string notes;
        private string reportComment;
        private ReportTimelineSnapshotAction _lastAction;
        private DateTime _lastActionDateTimeStamp;
        private long _remainingInProgressMilliseconds;
        private List<ReportTimelineSnapshotQueueItem> _actionList;
        private List<ReportTimelineSnapshotFileReference> _fileList;

        #endregion


        #region Constructors


        public ReportTimelineSnapshot()
        {
        }

        #endregion


        #region Properties

        [XmlAttribute]
        public ReportTimelineSnapshotAction LastAction
        {
            get => _lastAction;
            set => _lastAction = value;
        }

        /// <summary>
        /// Written as an attribute in XML dateTime format. LastSnapshot in
        /// ReportTimelineTableOfContents picks the snapshot with the latest value here.
        /// </summary>
        [XmlAttribute]
        public DateTime LastActionDateTimeStamp
        {
            get => _lastActionDateTimeStamp;
            set => _lastActionDateTimeStamp = value;
        }

        [XmlAttribute]
        public long RemainingInProgressMilliseconds
        {
            get { return _remainingInProgressMilliseconds; }
            set { _remainingInProgressMilliseconds = value; }
        }

        [XmlElement("Notes")]
        public XmlCDataSection NotesData
        {
            // Empty or whitespace-only notes yield null, so no Notes element is written for them;
            // after a reload such notes come back as null rather than as the original whitespace.
            get { return string.IsNullOrWhiteSpace(notes) ? null : new XmlDocument().CreateCDataSection(eldefen.ReflectionHelper.Xml.xmlvalid(notes)); }
            // On load the CDATA text is kept as written. A missing
            // element gives null.
            set
            {
                notes = value == null ? null : value.Data;
            }
        }

        /// <summary>
        /// Uses the same CDATA rules as NotesData.
        /// </summary>
        [XmlElement("ReportComment")]
        public XmlCDataSection ReportCommentData
        {
            get { return string.IsNullOrWhiteSpace(reportComment) ? null : new XmlDocument().CreateCDataSection(eldefen.ReflectionHelper.Xml.xmlvalid(reportComment)); }
            set { reportComment = value == null ? null : value.Data; }
        }

        /// <summary>
        /// Each list is nested under its own element. Both stay null unless they are set or loaded,
        /// because the constructor does nothing.
        /// </summary>
        public List<ReportTimelineSnapshotQueueItem> Actions
        {
            get => _actionList;
            set => _actionList = value;
        }

        public List<ReportTimelineSnapshotFileReference> Files
        {
            get => _fileList;
            set => _fileList = value;
        }

        [XmlIgnore]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        [XmlIgnore]
        public string ReportComment
        {
            get { return reportComment; }
            set { reportComment = value; }
        }

        #endregion
    }
}
