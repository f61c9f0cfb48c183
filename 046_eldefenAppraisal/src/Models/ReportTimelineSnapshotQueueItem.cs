/*
 * Describes one queued action on a snapshot: which action it is, when it happened, optional CDATA
 * notes, and whether and how it is forced. Action and DateTimeStamp are saved as attributes and
 * the notes as a Notes element. Force and ForceAction are marked XmlIgnore, so they exist only in
 * memory and reload as false and as the enum's default value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models
{
    [Serializable]
    [XmlType(TypeName = "SnapshotAction")]
    public partial class ReportTimelineSnapshotQueueItem
    {
        #region Fields

        private string notes;
        private ReportTimelineSnapshotAction _action;
        private DateTime _dateTimeStamp;
        private bool _force;
        private ReportTimelineSnapshotForceAction _forceAction;

        #endregion


        #region Properties

        [XmlAttribute]
        public ReportTimelineSnapshotAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        [XmlAttribute]
        public DateTime DateTimeStamp
        {
            get { return _dateTimeStamp; }
            set { _dateTimeStamp = value; }
        }

        [XmlElement("Notes")]
        public XmlCDataSection NotesData
        {
            // Empty or whitespace-only notes give null, so no Notes element is written for them.
            get { return string.IsNullOrWhiteSpace(notes) ? null : new XmlDocument().CreateCDataSection(eldefen.ReflectionHelper.Xml.xmlvalid(notes)); }
            // On load the CDATA text is stored as is, so "A & B" reads back as "A & B".
            set { notes = value == null ? null : value.Data; }
        }

        [XmlIgnore]
        public bool Force
        {
            get { return _force; }
            set { _force = value; }
        }

        [XmlIgnore]
        public string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        [XmlIgnore]
        public ReportTimelineSnapshotForceAction ForceAction
        {
            get { return _forceAction; }
            set { _forceAction = value; }
        }

        #endregion


        #region Constructors


        public ReportTimelineSnapshotQueueItem()
        {
        }


        /// <summary>
        /// Sets only the action and timestamp; Notes stays null, Force stays false and ForceAction
        /// keeps its default value.
        /// </summary>
        public ReportTimelineSnapshotQueueItem(ReportTimelineSnapshotAction action, DateTime dateTimeStamp)
        {
            _action = action;
            _dateTimeStamp = dateTimeStamp;
        }

        #endregion
    }
}
