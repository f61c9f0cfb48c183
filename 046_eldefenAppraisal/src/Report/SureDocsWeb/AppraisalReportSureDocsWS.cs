using System.Net;

namespace eldefen.Appraisal.Report.SureDocsWeb {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
	public delegate void AddSnapshotCompletedEventHandler(object sender, AddSnapshotCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
	public delegate void AddSnapshotFileCompletedEventHandler(object sender, AddSnapshotFileCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
	public delegate void AddSnapshotFileDataCompletedEventHandler(object sender, AddSnapshotFileDataCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
	public delegate void AddSnapshotSignerCompletedEventHandler(object sender, AddSnapshotSignerCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
	public delegate void UploadFileCompletedEventHandler(object sender, UploadFileCompletedEventArgs e);
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
	public delegate void VerifyReportCompletedEventHandler(object sender, VerifyReportCompletedEventArgs e);
} // end namespace
