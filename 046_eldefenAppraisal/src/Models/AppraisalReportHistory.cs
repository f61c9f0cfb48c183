using System.ComponentModel;


namespace eldefen.Appraisal.Models
{
	/// <summary>
	/// ReportTimelineSnapshotAction: values match ReportHistoryEventTypeENUM in database
	/// </summary>
	public enum ReportTimelineSnapshotAction
	{
		/// <summary>
		/// Zero is the default and means no event.
		/// </summary>
		None = 0,
		/// <summary>
		/// Description text is the display label, read through DescriptionAttribute. Positive
		/// values 1 to 10 are the recorded event types. The internal events below are negative, so
		/// they never collide with these, and a sign check tells the two groups apart.
		/// </summary>
		[Description("Auto Snapshot")]				AfterAutoSnapshot = 1,
		[Description("Save")]						AfterSave = 2,
		[Description("Form removed")]				BeforeFormRemoved = 3,
		[Description("Forms added/removed")]		BeforeFormsAddedOrRemoved = 4,
		[Description("Report merged")]				BeforeReportMerged = 5,
		[Description("Report delivered")]			BeforeReportDelivered = 6,
		[Description("TOTAL Store report downloaded")]
														BeforeTotalStoreReportDownloaded = 7,
		[Description("Comparable removed")]			BeforeComparableRemoved = 8,
		[Description("Workfile item removed")]		BeforeWorkfileItemRemoved = 9,
		[Description("Sketch removed")]				BeforeSketchRemoved = 10,
 
		//
		// The following event types are internal and don't actually record in the database
		//

		[Description("Report Opened")]				ReportOpened = -1,
		[Description("Snapshot")]					AutoSnapshot = -2,
		[Description("Report Saved")]				ReportSaved = -3,
		[Description("History Event")]				HistoryEventCreated = -4,
		[Description("Form Added")]					FormAdded = -5,
		[Description("Form Removed")]				FormRemoved = -6,
		[Description("Report Merged")]				ReportMerged = -7,
		[Description("Effective Date Changed")]		EffectiveDateChanged = -8,
		[Description("Appraised Value Changed")]	AppraisedValueChanged = -9,
		[Description("Sketch Added")]				SketchAdded = -10,
		[Description("Report Delivered")]			ReportDelivered = -11,
		[Description("Report Downloaded")]			ReportDownloaded = -12,
		[Description("Comparable Added")]			ComparableAdded = -13,
		[Description("Comparable Removed")]			ComparableRemoved = -14,
		[Description("Comparable Moved")]			ComparableMoved = -15,
		[Description("Photo Added")]				PhotoAdded = -16,
		[Description("Photo Removed")]				PhotoRemoved = -17,
		[Description("Workfile Item Added")]		WorkfileItemAdded = -18,
		[Description("Workfile Item Removed")]		WorkfileItemRemoved = -19,
	} // end enum


	/// <summary>
	/// ReportTimelineSnapshotForceAction
	/// </summary>
	public enum ReportTimelineSnapshotForceAction
	{
		/// <summary>
		/// Ordinals are implicit: PostFlushToDisk is 1 and SendFlushToDisk is 2.
		/// </summary>
		None = 0,
		PostFlushToDisk,			// A flush to disk is requested after saving snapshot
		SendFlushToDisk				// A flush to disk is requested while saving snapshot (happens before save)
	} // end enum
}
