/*
 * Declares the enums the timeline controller reads and the XML-mapped members of the timeline
 * models: the table of contents, its general info, snapshots and their content items, file
 * references, queue items and the restore context. Properties marked XmlAttribute serialize as
 * attributes of their element, while lists, nested objects and the byte array become child
 * elements. GetTypeDescription turns a snapshot file reference type into display text taken from
 * its Description attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using eldefen.Appraisal.Report;

namespace eldefen.Appraisal.Models
{
    // The members the report timeline controller reads on the timeline models, beside those the models hold.

    public enum eReportTimelineState { Initialized, Ready }

    public enum ReportTimelineSnapshotState { Ready, InProgress }

    public enum ReportTimelineSnapshotContentItemState { Ready }

    public enum ReportTimelineItemType { File, Directory }

    /// <summary>How a snapshot's file is written into the open timeline folder.</summary>
    public enum WriteAction { Create, Append, Prepend, Delete }

    public enum ReportTimelineSnapshotFileReferenceType
    {
        [Description("Full")] FullSnapshot,
        [Description("In progress")] InProgress
    }

    public static class ReportTimelineSnapshotFileReferenceTypeExtensions
    {
        public static string GetTypeDescription(this ReportTimelineSnapshotFileReferenceType type)
        {
            // The value must be a named member, because the field is looked up by its name;
            // FullSnapshot gives "Full", and a member without the attribute gives its own name.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])typeof(ReportTimelineSnapshotFileReferenceType)
                .GetField(type.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : type.ToString();
        }
    }

    [Serializable]
    [XmlType(TypeName = "GeneralInfo")]
    public class ReportTimelineGeneralInfo
    {
        /// <summary>
        /// A new table of contents starts this at 0.
        /// </summary>
        [XmlAttribute] public int SnapshotCount { get; set; }
        /// <summary>
        /// Taken from the report file's last write time when a timeline is started for it.
        /// </summary>
        [XmlAttribute] public DateTime OriginalReportCreationDate { get; set; }
        /// <summary>
        /// A new GUID string is made for each timeline started.
        /// </summary>
        [XmlAttribute] public string ReportGUID { get; set; }
    }

    /// <summary>One queued item of a snapshot with the files it was made of.</summary>
    [Serializable]
    [XmlType(TypeName = "SnapshotItem")]
    public class ReportTimelineSnapshotContentItem
    {
        public ReportTimelineSnapshotQueueItem SourceItem { get; set; }
        [XmlAttribute] public ReportTimelineSnapshotContentItemState State { get; set; }
        [XmlAttribute] public DateTime Created { get; set; }
        public List<ReportTimelineFileReference> ReportTimelineFileReferences { get; set; }
    }

    public partial class ReportTimelineTableOfContents
    {
        public ReportTimelineGeneralInfo ReportTimelineGeneralInfo { get; set; }
        [XmlAttribute] public eReportTimelineState ReportTimelineState { get; set; }
    }

    public partial class ReportTimelineSnapshot
    {
        [XmlAttribute] public ReportTimelineSnapshotState State { get; set; }
        [XmlAttribute] public DateTime LastInvocation { get; set; }
        [XmlAttribute] public int InvocationAttemptCount { get; set; }
        /// <summary>
        /// Restore takes every item's file references, skipping null lists and files with no
        /// Original contents; a snapshot left with none of them is not restored.
        /// </summary>
        public List<ReportTimelineSnapshotContentItem> ReportTimelineSnapshotItems { get; set; }
    }

    public partial class ReportTimelineFileReference
    {
        [XmlAttribute] public string Name { get; set; }
        /// <summary>
        /// Kept without the leading dot, so Restore rebuilds the file name as Name + "." +
        /// extension; "report" and "xml" give "report.xml".
        /// </summary>
        [XmlAttribute] public string OriginalExtension { get; set; }
        [XmlAttribute] public DateTime OriginalLastWriteTime { get; set; }
        [XmlAttribute] public WriteAction WriteAction { get; set; }
        /// <summary>The file's contents when the snapshot was taken.</summary>
        public byte[] Original { get; set; }
    }

    public partial class ReportTimelineSnapshotFileReference
    {
        [XmlAttribute] public ReportTimelineSnapshotFileReferenceType Type { get; set; }
        [XmlAttribute] public double RemainingInProgressMilliseconds { get; set; }
    }

    public partial class ReportTimelineSnapshotQueueItem
    {
        [XmlAttribute] public string ReportTimelineItemSourcePath { get; set; }
        [XmlAttribute] public string ReportTimelineItemSourceDir { get; set; }
        [XmlAttribute] public ReportTimelineItemType ReportTimelineItemType { get; set; }
    }

    public partial class ReportTimelineRestoreContext
    {
        /// <summary>The open report the snapshot is restored into.</summary>
        public alaReport Report { get; set; }
        /// <summary>
        /// Restore reads the table of contents from this path and joins its folder with the
        /// timeline folder name to get the open timeline folder.
        /// </summary>
        public string TimelineTocFilePath { get; set; }
    }
}
