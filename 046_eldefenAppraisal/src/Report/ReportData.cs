/*
 * Wraps one report data XmlDocument, either passed in or extracted from the zap archive, together
 * with a hashtable of child nodes keyed by caller-chosen strings. Save(node, key) records a node
 * in that table and inserts it into the document after PUBLISH_FILE, keeping COMP_PHOTO
 * sub-elements in step for comp keys. The other Save overloads hand the document to the report's
 * SaveData, or copy order-form and invoice nodes from freshly extracted report XML into it.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Report
{
	/// <summary>
	/// Summary description for ReportData.
	/// </summary>
	public class ReportData
	{
		#region Members
		public static string SIGNATURESNODE = "SIGNATURES";
		public static string PAGEPRINTSETTINGSNODE = "PAGE_PRINT_SETTINGS";
		public static string INVOICEORDERFORMNODE = "INVOICE_ORDER_FORM";

		private System.Xml.XmlDocument m_oXml;				//Xml member.
		private System.Collections.Hashtable m_htChildNodes;//ChildNodes
		private bool m_bSureDocsDebug;
		private string m_strDataFile;
		private string m_strZapFile;
		private string m_strOrderFormName;
		private string m_strInvoiceName;
		object m_SaveLock;
        private alaReport m_Report;
		#endregion
		#region Construct
		
		/// <summary>
		/// A supplied document wins. Otherwise the data file is extracted from the zap when a data
		/// file name is given. With neither, m_oXml stays null.
		/// </summary>
		public ReportData(System.Xml.XmlDocument oXml, string strZapFile, string strDataFile,  bool bSureDocsDebug, alaReport oReport)
		{
			CommonConstruct(oXml, strZapFile, strDataFile, bSureDocsDebug, oReport);

		}

		private void CommonConstruct(System.Xml.XmlDocument oXml, string strZapFile, string strDataFile,  bool bSureDocsDebug, alaReport oReport)
		{
            m_Report = oReport;
			m_bSureDocsDebug = bSureDocsDebug;
			m_strDataFile = strDataFile;
            m_strZapFile = strZapFile;
			if(oXml !=null)
				m_oXml = oXml;
			else 
				if (strDataFile != null && strDataFile != "")
				m_oXml= alaReport.ExtractDataFileXML(strZapFile, strDataFile, false);

			//instantiate the hashtable
			m_htChildNodes = new System.Collections.Hashtable();
			m_SaveLock = new object();
		}
		
		#endregion
		#region getset
		private System.Xml.XmlDocument XmlDocument
		{
			get
			{
				return m_oXml;
			}
			set
			{
				m_oXml= value;
			}

		}
		#endregion
		#region methods

		/// <summary>
		/// Returns only what SetChildNode or Save stored; it returns null for an unknown key and
		/// never searches the document.
		/// </summary>
		public System.Xml.XmlNode GetChildNode(string strKey)
		{
			System.Xml.XmlNode oNode = (System.Xml.XmlNode)m_htChildNodes[strKey];

			return oNode;
		}

		public void SetChildNode(System.Xml.XmlNode oNode, string strKey)
		{
			m_htChildNodes[strKey] = oNode;
		}

		/// <summary>
		/// The node must belong to m_oXml, or InsertAfter throws. If PUBLISH_FILE is missing, the
		/// null reference node makes InsertAfter put the node first under REPORT.
		/// </summary>
		public void Save(System.Xml.XmlNode oNode, string strKey)
		{
			XmlNode tmpNode, xCompPhotoNode;
			m_htChildNodes[strKey] = oNode;

			tmpNode = m_oXml.SelectSingleNode("//REPORT");
			tmpNode.InsertAfter(oNode, tmpNode.SelectSingleNode("PUBLISH_FILE"));

			//(10/28/2009)  <COMP_PHOTO> and </COMP_PHOTO> tags have to be updated in "COMP_XX" node.
			if (strKey.ToUpper().IndexOf("COMP_") == 0 && oNode.SelectSingleNode("COMP_PHOTO") != null)
			{
				//Fix GTJ File Name
				if (oNode.SelectSingleNode("COMP_PHOTO/FILE_NAME").InnerText.Length < 25)
				{
					// Applies to keys starting with "COMP_" whose photo file name is shorter than
					// 25 characters. When COMP_PHOTO_RESIZE exists, "c1.gif" becomes "c1_RS.gif".
					if (m_oXml.SelectSingleNode("REPORT//COMP_PHOTO_RESIZE") != null)
						oNode.SelectSingleNode("COMP_PHOTO/FILE_NAME").InnerText = oNode.SelectSingleNode("COMP_PHOTO/FILE_NAME").InnerText.Replace(".gif", "_RS.gif");
				}
				
				// The lookup searches the whole document by key. With no COMP_PHOTO found, the
				// node's own COMP_PHOTO is moved after that element's COMP_ID; otherwise an
				// imported copy replaces the existing one.
				xCompPhotoNode = tmpNode.SelectSingleNode("//" + strKey + "/COMP_PHOTO");
				if (xCompPhotoNode == null)
				{
					tmpNode.SelectSingleNode("//" + strKey).InsertAfter(oNode.SelectSingleNode("COMP_PHOTO"), tmpNode.SelectSingleNode("//" + strKey + "/COMP_ID"));;
				}
				else
				{
					xCompPhotoNode.ParentNode.ReplaceChild(m_oXml.ImportNode(oNode.SelectSingleNode("COMP_PHOTO"), true), xCompPhotoNode);
				}
				xCompPhotoNode = null;
			}
			tmpNode = null;
		}

		
		#region SaveToFiles - Old save methods for Review client
		public void Save(ReportLibrary.Engines.Reporting.ReportEngine a_ReportEngine, string a_OrderFormName, string a_InvoiceName, ExtendedLogging oExtendedLogging)
		{
			SaveInvoiceOrderForm(a_ReportEngine, a_OrderFormName, a_InvoiceName, oExtendedLogging);
		}

		public void Save()
		{
			m_Report.SaveData(m_oXml, m_strDataFile);
		}

		public void Save(ExtendedLogging oExtendedLogging)
		{
			m_Report.SaveData(m_oXml, m_strDataFile, oExtendedLogging);
		}
		
		/// <summary>
		/// Each non-empty form name triggers its own fresh extraction of the report XML.
		/// </summary>
		private void SaveInvoiceOrderForm(ReportLibrary.Engines.Reporting.ReportEngine a_ReportEngine, string a_OrderFormName, string a_InvoiceName, ExtendedLogging oExtendedLogging)
		{
			if (a_OrderFormName != null && a_OrderFormName != "")
				CloneAndReplaceFormNode(a_OrderFormName, m_Report.ExtractReportXML(oExtendedLogging), oExtendedLogging);
			if (a_InvoiceName != null && a_InvoiceName != "")
				CloneAndReplaceFormNode(a_InvoiceName, m_Report.ExtractReportXML(oExtendedLogging), oExtendedLogging);
		}

		private void CloneAndReplaceFormNode(string formName, XmlDocument xmlDoc, ExtendedLogging oExtendedLogging)
		{
			if (formName != "")
			{
				XmlNode importedNode = m_oXml.ImportNode(xmlDoc.SelectSingleNode("//" + formName), true);
				XmlNode currentNode = m_oXml.SelectSingleNode("//" + formName);
				oExtendedLogging.setLog("", "", "", "", "", "", "", "ReportData.aspx", "", "CloneAndReplaceFormNode - Modified Report #: ", "");
				// ReplaceChild requires the form node to be a direct child of the document root;
				// the imported copy comes from the extracted report.
				m_oXml.DocumentElement.ReplaceChild(importedNode, currentNode);
			}
		}
		#endregion	

		/// <summary>
		/// Picks the file number by precedence, with later checks winning. When both the client and
		/// other file number selectors exist, the other one is used, and FILE_NUMBER receives it.
		/// </summary>
		private void UpdateNodes()
		{

			//Set Confidentiality size from config file
			string nodeValue = ReadConfig.Configrationl("ConfidentialityDeclaration");
			if (nodeValue != null)
			{
				m_oXml.SelectSingleNode("REPORT/INCLUDE_CONFIDENTIALITY_STATEMENT/LABEL_SIZE").InnerText = nodeValue;
			}
			string fileNumber = null;

			// get the lender file number to use
			if (m_oXml.SelectSingleNode("REPORT//SELECT_INTERNAL_FORM_MAIN_FILE_NUMBER") != null)
			{
				fileNumber = m_oXml.SelectSingleNode("REPORT//SELECT_INTERNAL_FORM_MAIN_FILE_NUMBER").InnerText;
			}

			if (m_oXml.SelectSingleNode("REPORT//SELECT_LENDER_CASE_FILE_NUMBER") != null)
			{
				fileNumber = m_oXml.SelectSingleNode("REPORT//SELECT_LENDER_CASE_FILE_NUMBER").InnerText;
			}
			if (m_oXml.SelectSingleNode("REPORT//SELECT_CLIENT_FILE_NUMBER") != null)
			{
				fileNumber = m_oXml.SelectSingleNode("REPORT//SELECT_CLIENT_FILE_NUMBER").InnerText;
			}
			if (m_oXml.SelectSingleNode("REPORT//SELECT_FHAVA_CASE_FILE_NUMBER") != null)
			{
				fileNumber = m_oXml.SelectSingleNode("REPORT//SELECT_FHAVA_CASE_FILE_NUMBER").InnerText;
			}
			if (m_oXml.SelectSingleNode("REPORT//SELECT_OTHER_FILE_NUMBER") != null)
			{
				fileNumber = m_oXml.SelectSingleNode("REPORT//SELECT_OTHER_FILE_NUMBER").InnerText;
			}
			if (m_oXml.SelectSingleNode("REPORT//FILE_NUMBER") != null)
			{
				m_oXml.SelectSingleNode("REPORT//FILE_NUMBER").InnerText = fileNumber; 
			}
		}

		#endregion
	}
}
