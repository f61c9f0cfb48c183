using System;
using System.Collections;
using System.Diagnostics;

namespace eldefen.Appraisal.Report
{
	/// <summary>
	/// Reads a report zip's index XML on construction, then loads the contents file that the index
	/// names from FormsTemp beside the zip.
	/// </summary>
	public class ReportContents
	{		
		private string m_strFileName;
		private string m_strFormsDir;
		private string m_strFormsTempDir;
		private string m_strP2ID; 
		private string m_strLastSaveProduct;
		private string m_strWinTOTALVer; 
		private string m_strDavinciVer;
		private string m_strSketchFile;
		private string m_strUserDir;
		private bool m_bArmstrongReport;

		private System.Xml.XmlDocument m_xDoc = null;					
		private System.Xml.XmlDocument m_xContentsDoc = null;
		private eldefen.Common.Library.SettingsManager m_oSettingsManager;
		private string m_strCompPhotoFormCodes;

		#region Construct

        /// <summary>
        /// Report Contents object constructor. 
        /// </summary>
        /// <param name="strZapName">Zap Full File Path</param>
        public ReportContents(string strZapName, eldefen.Common.Library.SettingsManager oSettingsManager)
		{
            m_strFileName = strZapName;
            m_oSettingsManager = oSettingsManager;
            //Save the path to the zip file
            m_strFormsDir = eldefen.Common.Library.UtilityMethods.GetFileDirectory(m_strFileName);
            //Save the forms temp dir.
            extUtils.BuildDir(m_strFormsTempDir = string.Concat(m_strFormsDir, @"FormsTemp\"));

            //open up the Zip dir immediately to see the contents
            //Create the Forms Temp Dir and Extract the ReportContents file from the Zip archive.
            System.Xml.XmlDocument xDocument = alaReport.ExtractXML(m_strFileName, false);
            
            //Get the Document XML
            System.Xml.XmlNode reportContentsFileNode = xDocument.SelectSingleNode("REPORT/FILE_NODE");
            
            // Without FILE_NODE there is no contents file to load, so construction stops here.
            if (reportContentsFileNode == null)
            {
                throw new Exception("Unable to determine which file to load for the file management view. Please contact Technical Support.");
            }

            m_xContentsDoc = new System.Xml.XmlDocument();
            string strFormsTempFullDir = System.IO.Path.GetFullPath(m_strFormsTempDir);
            // The trailing separator keeps a sibling such as "FormsTemp2\" from passing the prefix
            // check below.
            if (!strFormsTempFullDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                strFormsTempFullDir += System.IO.Path.DirectorySeparatorChar;
            }
            string strReportContentsPath = System.IO.Path.GetFullPath(m_strFormsTempDir + reportContentsFileNode.InnerText);
            // FILE_NODE's text is resolved against FormsTemp. A result outside that directory,
            // e.g. one reached through "..\", is refused.
            if (!strReportContentsPath.StartsWith(strFormsTempFullDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Unable to determine which file to load for the file management view. Please contact Technical Support.");
            }
            Debug.WriteLine("Loading report contents: " + strReportContentsPath);
            
            m_xContentsDoc.Load(strReportContentsPath);

			// Missing nodes leave these values null.
			if (xDocument.SelectSingleNode("REPORT/P2ID") != null) 
				m_strP2ID = xDocument.SelectSingleNode("REPORT/P2ID").InnerText; 
			if (xDocument.SelectSingleNode("REPORT/LAST_SAVE_PRODUCT") != null)
				m_strLastSaveProduct = xDocument.SelectSingleNode("REPORT/LAST_SAVE_PRODUCT").InnerText;
			if (xDocument.SelectSingleNode("REPORT/WINTOTAL_VERSION") != null)
				m_strWinTOTALVer = xDocument.SelectSingleNode("REPORT/WINTOTAL_VERSION").InnerText;
			if (xDocument.SelectSingleNode("REPORT/DAVINCI_SKETCH_VERSION") != null)
				m_strDavinciVer = xDocument.SelectSingleNode("REPORT/DAVINCI_SKETCH_VERSION").InnerText;
			if(xDocument.SelectSingleNode("REPORT/SKETCH_FILE")!=null)
				m_strSketchFile = xDocument.SelectSingleNode("REPORT/SKETCH_FILE").InnerText;
			//Write out to log file.
			Debug.WriteLine("Report contents Getting set: \r\nzip: " + m_strFileName + "\r\nxDic: " + xDocument.InnerXml);
			if (m_xContentsDoc!= null) 
				m_strCompPhotoFormCodes = eldefen.Common.Library.QueryEngine.query(m_xContentsDoc, "string(//REPORT/COMP_PHOTO_FORM_CODES) or \"\"");
		}
		#endregion

		#region Getters/Setters
		public string P2ID
		{
			get
			{
			    return m_strP2ID;
			}
		}

		public string LastSaveProduct
		{
			get
			{
				return m_strLastSaveProduct;
			}
		}

		public string WinTOTALVer
		{
			get
			{
				return m_strWinTOTALVer;
			}
		}

		public string DaVinciVer
		{
			get
			{
				return m_strDavinciVer;
			}
		}
		public string SketchFile
		{
			get
			{
				return m_strSketchFile;
			}
		}
		/// <summary>
		/// Only set by reading ReportPages and never reset, so it reads false until then.
		/// </summary>
		public bool ArmstrongReport
		{
			get
			{
				return m_bArmstrongReport;
			}
		}
		public System.Collections.ArrayList ReportPages
		{
			get
			{
				System.Collections.ArrayList arrItems = null;
				string strFormIcon;
				string strPageKey;
				string strPageLabel;
				System.Xml.XmlNode xnReportPage;
				System.Xml.XmlNodeList xnReportPages;

				arrItems = new System.Collections.ArrayList();
				// Each REPORT_PAGE needs a UniqueID attribute, a REPORT_FORM with formCode and
				// secCode, and a VAR_ID child, or a NullReferenceException follows.
				xnReportPages = m_xContentsDoc.SelectNodes("REPORT/REPORT_FILE_LAYOUT/REPORT_PAGE");

				for (int iCount = 0; iCount < xnReportPages.Count; iCount++)
				{
					xnReportPage = xnReportPages.Item(iCount);

					//Get the page key, report contents will work off of this key
					strPageKey = xnReportPage.Attributes["UniqueID"].Value;

					//Get the icon for the page
					strFormIcon = GetFormIcon(xnReportPage.SelectSingleNode("REPORT_FORM/@formCode").Value, xnReportPage.SelectSingleNode("REPORT_FORM/@secCode").Value);
					
					//Get the page label, usually the title and possibly the description
					strPageLabel = xnReportPage.SelectSingleNode("VAR_ID").InnerText;
					
					//Add to the return collection
					arrItems.Add(new eldefen.Common.Controls.PageItem(strPageLabel, strFormIcon, strPageKey));

					//this next line can help us display the armstrong report in the report management file tree
					if(strPageLabel.ToLower().Contains("qc risk"))
					{
						m_bArmstrongReport = true;
					}
				}

				return arrItems;
			}
		}

		public System.Collections.ArrayList CompPages
		{
			get
			{
				System.Collections.ArrayList arrComps = null;
				System.Xml.XmlNodeList xnCompNodeList;
				string strCompKey;
				string strCompLabel;
				string strFormIcon;
				System.Xml.XmlNode xnComp;

				//Pull the XML List of comp items
				xnCompNodeList = m_xContentsDoc.SelectNodes("REPORT/REPORT_FILE_LAYOUT/COMP_INPUT");

				//Init the return collection
				arrComps = new System.Collections.ArrayList();

				// Labels read as, e.g., "Comp Id: 42".
				for (int iCount = 0; iCount < xnCompNodeList.Count; iCount++)
				{
					xnComp = xnCompNodeList.Item(iCount);

					//Get the unique id, the report generation will reference this key
					strCompKey = xnComp.Attributes["UniqueID"].Value;

					//Get the icon from the given secCode and formCode
					strFormIcon = GetFormIcon(xnComp.SelectSingleNode("COMP_FORM/@formCode").Value, xnComp.SelectSingleNode("COMP_FORM/@secCode").Value);

					//Get the comp label, the db unique id of the comp.
					strCompLabel = "Comp Id: " + xnComp.SelectSingleNode("COMP_TABLE_ID").InnerText;

					//Add the the collection
					arrComps.Add(new eldefen.Common.Controls.PageItem(strCompLabel, strFormIcon, strCompKey)); 
				}

				return arrComps;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// secCode is compared as the exact text "0", so "00" takes the photo naming.
		/// </summary>
		private string GetFormIcon(string strFormCode, string strSecCode)
		{
			//If the secCode is 0 then atlas maps to formCode & "0.jpg", otherwise it's formCode & secCode & "Photo.jpg"
			if (strSecCode.Equals("0"))
			{
				//E.G:1060.jpg
				return strFormCode + "0.jpg";
			}
			else
			{
				//E.G: AVERM132Photo.jpg
				return strFormCode + strSecCode + "Photo.jpg";
			}
		}

		/// <summary>
		/// An empty value is returned as a single space, not an empty string.
		/// </summary>
		private string GetEditContent(System.Xml.XmlNode xFieldNode)
		{
			//First check the value exists and it isn't empty
			if (xFieldNode.InnerText == "")
			{
				return " ";
			}
			else
			{
				//Return content as is from report content
				return xFieldNode.InnerText;
			}
		}

		public System.Collections.Generic.Dictionary<string, string> GetReportData(System.Collections.ArrayList arrFields, bool SearchMajorForm)
		{
			// arrFields must hold only strings, or ToArray throws InvalidCastException.
			return eldefen.Common.Library.alaDctHelper.CreateDictionaryFromStringArray<string>(arrFields.ToArray(typeof(string)) as string[]);
		}


		//Checking if the form is an order form or invoice. 
		private bool IsOrderForm(string strFormCode)
		{
			// ToUpper makes the match case-insensitive; a null code throws.
			switch (strFormCode.ToUpper())
			{
				case "ORDERINFO":
					return true;
				case "INVOICE":
					return true;
				case "BILL":
					return true;
				default:
					return false;
			}
		}		
		#endregion
	}
}
