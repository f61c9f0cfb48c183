/*
 * Finds the review-script download location from the settings manager at construction, then serves
 * downloads and extractions of individual review files by name. A name is resolved through a map
 * of zip file updates that is fetched once and keyed by target file name. The same lookup also
 * sets the resource id that the download call needs, so each operation looks up its entry before
 * using that id.
 */
using System;
using eldefen.Common.Library;
using System.Collections.Generic;
using System.Xml.XPath;

namespace eldefen.Appraisal.Report
{
	/// <summary>
	/// Summary description for ReviewScriptDownload.
	/// </summary>
	internal class ReviewScriptDownload : IDisposable
	{
		#region Constants
		const string AlaredunSection = "ReviewScriptDownloads";
		
        #endregion
        #region Members
		
        private string m_strBaseUrl;
		private string m_strFormsDir;
		private string m_strCustomFormsDir;
		private string m_strDownloadDir;
		private int m_nCurrentUpdate;
		private int? m_nCurrentBetaIndex;
		private SettingsManager m_settingsManager;
		private int m_iReviewScriptSettingsResource;
		private Dictionary<string, WebZipFileUpdate> m_zipFileUpdates;
		private int m_iIndividualFileResource;
		#endregion
		#region Construct
		/// <summary>
		/// The feature mode chooses which web-forms entry supplies the base URL; the download
		/// directory comes from the shared file system instance.
		/// </summary>
		public ReviewScriptDownload(string strFormsDir,
									string strCustomFormsDir,
									int nCurrentUpdate,
									int? nCurrentBetaIndex,
									SettingsManager settingsManager)
		{			
			m_strFormsDir = strFormsDir;
			m_strCustomFormsDir = strCustomFormsDir;
			m_strDownloadDir = FileSystem.GetInstance().DownloadDir;

			m_nCurrentUpdate = nCurrentUpdate;
			m_nCurrentBetaIndex = nCurrentBetaIndex;

			m_strCustomFormsDir = strCustomFormsDir;

			m_settingsManager = settingsManager;

            //Determine if we are to read properties from the lni or the branch's server.
            var featureMode = FileSystem.GetInstance().FeatureMode;

            ReviewScriptSettings reviewScriptSettings = settingsManager.GetReviewScriptSettings();

            m_iReviewScriptSettingsResource = reviewScriptSettings.ResourceId;
            
            m_strBaseUrl = reviewScriptSettings.WebForms(featureMode).Url;
		}
		#endregion
		#region Getters/Setters
		public string DownloadDir
		{
			get
			{
				return m_strDownloadDir;
			}
		}
		#endregion
		#region Methods
		public void DownloadFdbFile(string strFdbFileName)
		{
			WebZipFileUpdate oZipFileUpdate = GetZipFileUpdate(strFdbFileName);
			// m_iIndividualFileResource is filled as an out value when the update map is first
			// fetched, so the GetZipFileUpdate call above must come first.
			WebSite.DownloadWebReviewFileByName(oZipFileUpdate.ableZipFileName, oZipFileUpdate.xmlZipFileName, m_iIndividualFileResource, m_settingsManager);
		}

		public bool ExtractFile(string strFdbFileName, string strFileName, string strExtractDir)
		{
			WebZipFileUpdate oZipFileUpdate = GetZipFileUpdate(strFdbFileName);
			
			// The archive path is a plain concatenation, so the download directory must end with a
			// separator for this to point inside it.
			var zh = new ZipHandler
			{
			    ZipFileName = m_strDownloadDir + oZipFileUpdate.xmlZipFileName, 
			    ExtractFileSpec = strFileName, 
			    TargetDirectory = strExtractDir
			};
		    return zh.UnZip();
		}
		public bool DownloadedFileExists(string strFileName)
		{
            // Compares the combined download path with each listed file, ignoring case, so "A.ZIP"
            // matches "a.zip".
            foreach (var de in FileSystem.GetInstance().GetFilesForWebUpdatesAndSupportFiles()) {
                if (String.Equals(de.Path, System.IO.Path.Combine(m_strDownloadDir, strFileName), 
                    StringComparison.InvariantCultureIgnoreCase)) 
                    return true;
            }
            return false;
		}

		private WebZipFileUpdate GetZipFileUpdate(string strFdbFileName)
		{
			// The map is built once per instance; two updates with the same target file name make
			// Add throw, which is rethrown with the requested name.
			if (m_zipFileUpdates == null)
			{
			    var fileUpdates = GetAllZipFileUpdates();
				
				try
				{
					m_zipFileUpdates = new Dictionary<string, WebZipFileUpdate>();

					foreach (var fileupdate in fileUpdates)
					{
						m_zipFileUpdates.Add(fileupdate.targetFileName, fileupdate);
					}
				}
				catch (Exception ex)
				{ 
					throw new Exception("Error retrieving zip file update for " + strFdbFileName, ex);
				}								
			}

			WebZipFileUpdate oZipFileUpdate;
            // A name that is not in the map throws KeyNotFoundException from the indexer.
            oZipFileUpdate = m_zipFileUpdates[strFdbFileName];
			return oZipFileUpdate;
		}

		private List<WebZipFileUpdate> GetAllZipFileUpdates()
		{
			// Also sets the individual-file resource id as a side effect, through the out
			// parameter.
			return WebSite.GetIndividualFileUpdates(m_nCurrentBetaIndex, out m_iIndividualFileResource);
		}

		private string GetFileDownloadUrl(string strFdbFileName)
		{
			return m_strBaseUrl + GetZipFileUpdate(strFdbFileName).xmlZipFileName;
		}

		private void InitializeDownloads(object state)
		{
			var dc = new DownloadInfo("calc3.fdb");
		}

		#endregion
		#region Dispose Methods
		/// <summary>
		/// Suppress garbage collector. Call Dispose() function instead
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", 
			"CA1816:CallGCSuppressFinalizeCorrectly", 
			Justification="See ReviewScriptDownload.cs for details.")]
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Dispose function for cleaning up member variables.
		/// </summary>
		/// <param name="disposing"></param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", 
			"CA1806:DoNotIgnoreMethodResults")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", 
			"CA2004:RemoveCallsToGCKeepAlive", 
			Justification="See ReviewScriptDownload.cs for details.")]
		private void Dispose(bool disposing)
		{
			if (!disposing)
			{
				GC.SuppressFinalize(this);
			}
		}
		#endregion
	}
}
