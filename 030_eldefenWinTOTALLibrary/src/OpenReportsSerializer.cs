/*
 * Reads and writes the list of open reports, kept as a small XML-style text file, using string
 * searches and a regular expression instead of an XML parser. Serialize writes one Report element
 * with seven attributes for each ReportInfo. Deserialize reads the attributes back by position, so
 * the order Serialize writes them in must match the order Deserialize reads them in. The
 * settings-manager constructor targets OpenReports.xml in the active folder, and the string
 * constructor accepts any path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
	/// <example>
	/// <para>
	/// OpenReports.xml
	/// </para>
	/// <code>
	/// <![CDATA[
	/// <?xml version="1.0" encoding="utf-8" ?>
	/// <OpenReports FilePath="D:\WinTOTAL Copy\Active\OpenReports.xml">
	///		<OpenReport>
	///			<SettingsManager FilePath="D:\WinTOTAL Copy\Active\TransferJob.xml" ReportFilePath="d:\TransferJob.html"/>
	///		</OpenReport>
	///		<OpenReport>
	///			<SettingsManager FilePath="D:\WinTOTAL Copy\Active\TransferJob.xml" ReportFilePath="d:\TransferJob.html"/>
	///		</OpenReport>
	///		<OpenReport>
	///			<SettingsManager FilePath="D:\WinTOTAL Copy\Active\TransferJob.xml" ReportFilePath="d:\TransferJob.html"/>
	///		</OpenReport>
	/// </OpenReports>
	/// ]]>
	/// </code>
	/// </example>
	public class OpenReportsSerializer
	{
		#region Local Members
		private string m_strFilePath;
        /// <summary>
        /// Set only by the SettingsManager constructor, to that manager's FilePath; the string
        /// constructor leaves it null.
        /// </summary>
        private string m_strSettingsManager;
		#endregion
		
		
		/// <value>
		/// Mapped to the OpenReports.xml file.
		/// </value>
		public string FilePath
		{
			get { return m_strFilePath; }
			private set { m_strFilePath = value; }
		}

        public string SettingsManager
		{
			get { return m_strSettingsManager; }
			private set { m_strSettingsManager = value; }
		}
		
		
		
		public OpenReportsSerializer(SettingsManager settingsManager)
		{
			this.FilePath = System.IO.Path.Combine(Settings.FolderPath_Active, "OpenReports.xml");
			this.SettingsManager = settingsManager.FilePath;
		}



		public OpenReportsSerializer(string filePath)
		{
			this.FilePath = filePath;
		}



		/// <summary>
		/// Returns null rather than an empty list when the file is missing or has zero length, so
		/// callers have to test for null.
		/// </summary>
		public List<ReportInfo> Deserialize()
		{
			FileInfo oFileInfo = new FileInfo(this.FilePath);
			if (oFileInfo.Exists == false)
				return null;
			if (oFileInfo.Length == 0)
				return null;		// The file is probably getting saved

			StreamReader str = new StreamReader(this.FilePath);
			string text = str.ReadToEnd();
			str.Close();

			
			//parse the original report information
			string ph_tag_start = "<OpenReports FilePath=\"";
			string ph_tag_end = "\">";
			// When the root tag does not name this.FilePath, the file on disk is rewritten with
			// its opening root tag replaced by one naming this path; the text parsed below is
			// still the text as it was read.
			if (!text.Contains(ph_tag_start+this.FilePath+ph_tag_end))
			{	StreamWriter sw = new StreamWriter(this.FilePath);
				sw.Write(text.Replace(text.Substring(0, text.IndexOf(ph_tag_end)+ph_tag_end.Length), ph_tag_start+this.FilePath+ph_tag_end));
				sw.Close();
			}


			//parse the reports
			ph_tag_start = "<OpenReport>";
			ph_tag_end = "</OpenReport>";

			List<ReportInfo> reports = new List<ReportInfo>();

			string ph_text;
			int start;
			int end;

			//parse till no more OpenReport tags exist
			while (text.IndexOf(ph_tag_start, 1) > -1)
			{
				// get the location of the start tag and end tag within the string
				start = text.IndexOf(ph_tag_start) + ph_tag_start.Length + 1;
				end = text.IndexOf(ph_tag_end);

				//parse the text within the two tags	
				ph_text = text.Substring(start, end - start);
				
				// Captures every name="value" pair inside one OpenReport block; group 2 holds the
				// value, which cannot contain a double quote.
				MatchCollection props = Regex.Matches(ph_text, "([A-Za-z]+)\\s*=\\s*\"([^\"]*)\"");				

				ReportInfo report = new ReportInfo();

				// Values are taken by position in the order Serialize writes them: Layout,
				// OpenDate, FilePath, Thumbnail, HtmlPath, CacheHtml, UserSettingsPath. A block
				// with fewer than seven pairs makes the MatchCollection indexer throw.
				report.Layout			= Convert.ToBoolean(props[0].Groups[2].ToString());
				// OpenDate is written with DateTime.ToString() and read with DateTime.Parse, and
				// both use the current culture.
				report.OpenDate			= DateTime.Parse(props[1].Groups[2].ToString());
				report.FilePath			= props[2].Groups[2].ToString();
				report.Thumbnail		= props[3].Groups[2].ToString();
				report.HtmlPath			= props[4].Groups[2].ToString();
				report.CacheHtml		= Convert.ToBoolean(props[5].Groups[2].ToString());
				report.UserSettingsPath = props[6].Groups[2].ToString();
                // OriginalFilePath starts out equal to the FilePath read from the file.
                report.OriginalFilePath = report.FilePath;
				reports.Add(report);

				text = text.Remove(0, text.IndexOf(Constants.OpenReportTag) + 1);
			}

			return reports;
		}
		
		
		
		/// <summary>
		/// Overwrites the whole file. Any exception is caught and only written to the console, so
		/// the caller is never told that a save failed.
		/// </summary>
		public void Serialize(List<ReportInfo> reports)
		{
            try
            {
                StreamWriter sw = new StreamWriter(this.FilePath);

                // The root tag records this.FilePath, which Deserialize compares against the path
                // it was built with.
                sw.WriteLine("<OpenReports FilePath=\"" + this.FilePath + "\"" + ">");

                foreach (ReportInfo report in reports)
                {
                    // Booleans are written by bool.ToString as True or False, which
                    // Convert.ToBoolean accepts when reading back.
                    sw.WriteLine(
                        "<OpenReport>\r\n" +
                        "<Report " +
                        "Layout=\"" + report.Layout + "\" " +
                        "OpenDate=\"" + report.OpenDate.ToString() + "\" " +
                        "FilePath=\"" + report.FilePath + "\" " +
                        "Thumbnail=\"" + report.Thumbnail + "\" " +
                        "HtmlPath=\"" + report.HtmlPath + "\" " +
                        "CacheHtml=\"" + report.CacheHtml + "\" " +
                        "UserSettingsPath=\"" + report.UserSettingsPath + "\" " +
                        "/>\r\n" +
                        "</OpenReport>");
                }

                sw.WriteLine("</OpenReports>");
                sw.Close();
            }
            catch (Exception exp) 
            {
                Console.WriteLine(exp.Message);
            }
		}
	}
}
