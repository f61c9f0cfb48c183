namespace Mercury.DeliveryPlugin.Common.Model {
	using System;
	using System.Collections.Generic;
	using System.Xml;

	using Mercury.DeliveryPlugin.Common.Views;
	using Mercury.Library;
	using Mercury.Library.VendorManagement;

	/// <summary>
	/// Holds a loaded XmlDocument plus working, input and output paths. Derived helpers override
	/// DisplayOrderInfo and Export. Disposal follows the IDisposable pattern, with a protected
	/// virtual Dispose(bool) for subclasses.
	/// </summary>
	public class OrderHelperBase : IDisposable {
		protected bool m_bDisposed;

		protected bool m_bConverted;
		protected string m_strRootTempDir;
		protected string m_strOutputDir;
		protected string m_strStyleSheet;

		private XmlDocument m_xmlDocument;
		private string m_strWorkingDirectory;
		private string m_strInputFile;
		private string m_strOutputFile;

		/// <summary>
		/// pathToInputFile may be null, because AppraisalPortOrderHelper passes null here.
		/// </summary>
		public OrderHelperBase(string pathToInputFile) {
		}

		/// <summary>
		/// The Loaded XML Document from the Input File.
		/// </summary>
		public XmlDocument XmlDocument {
			get { return null; }
			protected set { }
		}

		/// <summary>
		/// The directory where all the work temporary files will be places.  This is passed to us
		/// by the Plugin Host so that it can be cleaned up properly.
		/// </summary>
		public string WorkingDirectory {
			get { return null; }
			protected set { }
		}

		/// <summary>
		/// Gets or sets the input file.
		/// </summary>
		/// <value>The input file.</value>
		public string InputFile {
			get { return null; }
			protected set { }
		}

		public string OutputFile {
			get { return null; }
			protected set { }
		}

		/// <param name="xmlData">The source XML containing all the data.</param>
		/// <param name="fieldNames">The set of field names to extract out.</param>
		protected Dictionary<string, string> PopulateOrderForm(TotalXmlData xmlData, List<string> fieldNames) {
			// Returns null rather than an empty dictionary, so callers must check the result
			// before reading keys.
			return null;
		}

		/// <summary>
		/// Each DisplayOrderInfo overload is virtual and returns false unless a subclass overrides
		/// it.
		/// </summary>
		public virtual Boolean DisplayOrderInfo() {
			return false;
		}

		public virtual Boolean DisplayOrderInfo(String reportViewSettingsNodeName, String formTitle) {
			return false;
		}

		/// <param name="reportViewSettingsNodeName">
		/// The report view settings node name.
		/// </param>
		/// <param name="formTitle">
		/// The form title.
		/// </param>
		/// <param name="formCode">
		/// The form Code.
		/// </param>
		public virtual Boolean DisplayOrderInfo(String reportViewSettingsNodeName, String formTitle, String formCode) {
			return false;
		}

		public virtual Boolean DisplayOrderInfo(ReportView.ToolbarMode reportViewToolbarMode, String reportViewSettingsNodeName, String formTitle, String formCode) {
			return false;
		}

		/// <param name="vSoftware">
		/// The vSoftware.
		/// </param>
		public virtual Boolean Export(VendorSoftware vSoftware) {
			return false;
		}

		#region IDisposable Members

		/// <summary>
		/// Subclasses extend cleanup through Dispose(bool) rather than by hiding this method.
		/// </summary>
		public void Dispose() {
		}

		#endregion

		#region Finalizer

		/// <param name="disposing"></param>
		protected virtual void Dispose(Boolean disposing) {
		}

		#endregion
	}
}
