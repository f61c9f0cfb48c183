using System;

namespace eldefen.Appraisal.Report {
	/// <summary>
	/// Appraisal Report Library Delegates
	/// </summary>

	/*===========================================================================*/
#region Callbacks
	public delegate void		MergeXAPReportCallback(String strXAPFile,
													Guid openReportId,
													Int32 nRet);
#endregion // end callbacks
}
