/*
 * Groups the inputs and outputs of a report review. Three constructors take the report as an
 * alaReport or an XML document, plus a review source file path and settings, given either as a
 * SettingsManager or as UserSettings with CommonSettings. Private state covers the report and its
 * ReportData, the review source path and code, compile and review error lists, an output
 * RichTextBox, a ReviewLibrary and the script language. None of the constructors assigns this
 * state, and every getter, RunReview overload and private helper returns a fixed null, zero, false
 * or default value. Setters discard their input.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;
using Microsoft.Win32;
using TXTextControl;
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Appraisal;
using eldefen.Common.Appraisal.Report;
using eldefen.Common.Script;

namespace eldefen.Common.Appraisal.Reviewer
{
	public class ReviewEngine
    {
		private alaReport m_oReport = null;
		private RichTextBox m_rtfDetails = null;
		private List<ReviewError> m_lstReviewErrors = null;
		private ReportData m_oReportData = null;
		private string m_strReviewSrcFile = null;
		private string m_strReviewSourceCode = null;
		private string m_strReferenceDir = null;
        private List<string> m_lstCompileErrors = null;
		private ReviewLibrary m_oReviewLibrary = null;
		private UserSettings m_oUserSettings = null;
		private CommonSettings m_oCommonSettings = null;
		private bool m_bShowExcludedErrors = false;
		private Language m_scriptLanguage;
		private bool m_bSuppressGeneralExceptions;
		/// <summary>
		/// Static, so a single collection is shared by every ReviewEngine instance; it starts null
		/// and nothing here assigns it.
		/// </summary>
		static private ScriptorCollection m_scriptorCollection = null;

		/// <summary>
		/// Version of the ReviewEngine that takes the TOTAL Report.
		/// </summary>
		public ReviewEngine(alaReport a_Report, string a_strReviewSrcFile)
		{
		}

		/// <summary>
		/// Version of the ReviewEngine that takes the TOTAL XMLDoc and a settings manager.
		/// </summary>
		public ReviewEngine(XmlDocument a_XMLDoc, string a_strReviewSrcFile, eldefen.Common.Library.SettingsManager a_SettingsManager)
		{
		}

		/// <summary>
		/// Version of the ReviewEngine that takes the TOTAL XMLDoc and the UserSettings and CommonSettings objects.
		/// </summary>
		public ReviewEngine
			(
			XmlDocument a_XMLDoc,
			string a_strReviewSrcFile,
			UserSettings a_UserSetting,
			CommonSettings a_CommonSetting
			)
		{
		}

		//
		// Public Properties.
		//
		public ReportData ReportData
		{
			get
			{
				return null;
			}
		}

		public RichTextBox RichTextReviewDetails
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public string ReviewDetailsRtf
		{
			get
			{
				return null;
			}
		}

		public List<ReviewError> ReviewErrors
		{
			get
			{
				// Returns null, not an empty list, so callers must null-check before counting or
				// iterating.
				return null;
			}
		}

		public UserSettings UserSettings
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public CommonSettings CommonSettings
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public ReviewExclusions ReviewExclusions
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public int WarningCount
		{
			get
			{
				// This counter and the two excluded counters below return 0 and drop assigned
				// values; no field backs any of them.
				return 0;
			}
			set
			{
				return;
			}
		}
		public int ExcludedWarningCount
		{
			get
			{
				return 0;
			}
			set
			{
				return;
			}
		}
		public int ExcludedErrorCount
		{
			get
			{
				return 0;
			}
			set
			{
				return;
			}
		}
			
		public string ReferenceDir
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public bool ShowExcludedErrors
		{
			get
			{
				return false;
			}
			set
			{
				return;
			}
		}

		public string ReviewSourceCode
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public Language ScriptLanguage
		{
			get
			{
				return default(Language);
			}
			set
			{
				return;
			}
		}
		
		public bool SuppressGeneralExceptions
		{
			get
			{
				return false;
			}
			set
			{
				return;
			}
		}

		internal alaReport alaReport
		{
			get
			{
				// Internal, so only code in the same assembly can reach it; the getter returns
				// null regardless of m_oReport.
				return null;
			}
			set
			{
				return;
			}
		}


		//
		// Public Methods.
		//
		public int RunReview()
		{
			// Returns 0 without reading the report, compiling the source or filling ReviewErrors;
			// the bool overload also returns 0 whatever its argument.
			return 0;
		}

		public int RunReview(bool ReviewingXML)
		{
			return 0;
		}

		public List<string> CompileErrors
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

	
		//
		// Private Methods.
		//
		private void ProcessMaxCharErrors()
		{
			return;
		}

		private string GetReviewSourceFileHash()
		{
			// Returns null without reading the file at m_strReviewSrcFile; the byte overload
			// ignores its data, including null or empty arrays, and returns null too.
			return null;
		}

		private string GetReviewSourceFileHash(byte[] data)
		{
			return null;
		}
	}
}
