/*
 * Loads a report-information XML file into one XmlDocument and exposes its user-input sections
 * (contacts, workfile items, same-as lists, order information and several settings objects) as
 * collections that are parsed on first access and then cached. The constructor loads the file and
 * makes sure the EngagementObject and Contacts elements exist, so later readers can assume them.
 * Callers change the cached collections, and Save rebuilds the Contacts, EngagementObject,
 * Workfile and power-view sections of the document from those caches. Each collection must be read
 * before its XML is replaced, which is why Save touches Contacts and Workfile first. Save changes
 * only the in-memory document.
 */
using System;
using System.Linq;
using System.Xml;
using System.Collections.Generic;

using eldefen.Appraisal.Legacy.Containers;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Report
{
	/// <summary>
	/// Summary description for RepInformation.
	/// </summary>
	public class RepInformation
	{
		#region Enums
		/// <summary>
		/// Values parsed from the '|'-separated SameAs element; None is the fallback for text that
		/// does not parse and is never stored in the SameAs dictionary.
		/// </summary>
		public enum enumSameAs
		{
			None,
			Lender,
			Client,
			BillTo,
			ShipTo,
			Borrower,
			Owner,
			Agent,
			CoBorrower,
			Occupant,
			Other
		}

		/// <summary>
		/// Values parsed from the '|'-separated FileNumberSameAs element; None is the fallback for
		/// unparseable text and is skipped when loading.
		/// </summary>
		public enum enumFileNumberSameAs
		{
			None,
			InternalOrderNumber,
			LenderCaseNumber,
			ClientFileNumber,
			FHAVACaseNumber,
			MainFileNumber,
			OtherFileNumber,
			InvoiceNumber
		}
		#endregion Enums

		#region Properties
		
		private string m_strDemoID;
		private string m_strProj2000ID;
		private string m_strWinTOTALVer;
		private string m_strRepInfoPath;
		/// <summary>
		/// The loaded document; all readers and Save work on it, and m_xMainNode points at its
		/// RepInfo_UserInput element.
		/// </summary>
		private System.Xml.XmlDocument m_xDoc;
		private System.Xml.XmlNode m_xMainNode;
		/// <summary>
		/// Contacts keyed by ContactType; stays null until the Contacts getter first runs.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, RepInfoContacts> m_oContacts;
		private System.Xml.XmlNode m_xContactsNode;
		/// <summary>
		/// Workfile items; null until the Workfile getter runs, and the Add, TryGet and Remove
		/// methods use this field directly, so Workfile must be read before calling them.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, RepInfoWorkfileItem> m_oWorkfileObjects;
		private System.Xml.XmlNode m_xWorkfileNode;
		private alaReport m_oReport;
		private Dictionary<enumSameAs, enumSameAs> m_oSameAs;
		private System.Xml.XmlNode m_xSameAsNode;
		private Dictionary<enumFileNumberSameAs, enumFileNumberSameAs> m_oFileNumberSameAs;
		private System.Xml.XmlNode m_xFileNumberSameAsNode;
		private XOMOrderInformation m_oOrderInfo;
		private int m_lDynamicLabelBorrower;
		private int m_lDynamicLabelLenderClient;
		private ReviewSettings m_oReviewSettings;
		private AdjusterSettings m_oAdjusterSettings;
		private NotesInfo				m_NotesInfoSettings;
		private WorkfilePowerViewInfo	m_WorkfilePowerViewInfoSettings;
		#endregion Properties

		#region Construct
		/// <summary>
		/// Load throws if the file is missing or not well-formed. RepInfo_UserInput with its
		/// Proj2000ID and WinTOTALVersion children is required, because reading InnerText from a
		/// missing node throws NullReferenceException; DemoID is optional and stays null when
		/// absent.
		/// </summary>
		public RepInformation(string strRepInfoPath, alaReport oReport)
		{
			m_strRepInfoPath = strRepInfoPath;
			m_oReport = oReport;

			m_xDoc = new System.Xml.XmlDocument();
			m_xDoc.Load(m_strRepInfoPath);
			m_xMainNode = m_xDoc.SelectSingleNode("//RepInfo_UserInput");

			m_strProj2000ID = m_xMainNode.SelectSingleNode("Proj2000ID").InnerText;
			m_strWinTOTALVer = m_xMainNode.SelectSingleNode("WinTOTALVersion").InnerText;

			XmlNode xDemo = m_xMainNode.SelectSingleNode("DemoID");
			if (xDemo != null)
				m_strDemoID = xDemo.InnerText;
			
			// A missing EngagementObject is added as an empty element and paired with a blank
			// order object, so Save always finds a node to replace with the order XML.
			if (Equals(m_xDoc.SelectSingleNode("//RepInfo_UserInput/EngagementObject"), null)) {
                var engObj = m_xDoc.CreateNode(XmlNodeType.Element, "EngagementObject", "");
				m_xDoc.SelectSingleNode("//RepInfo_UserInput").AppendChild(engObj);
				m_oOrderInfo = new XOMOrderInformation();
			}
			else
			{
				m_oOrderInfo = new XOMOrderInformation(m_xDoc.SelectSingleNode("//RepInfo_UserInput/EngagementObject").OuterXml);
			}

			// Adds an empty Contacts element when absent, because the Contacts getter and Save
			// select this element and call SelectNodes on it without a null check.
			if (Equals(m_xDoc.SelectSingleNode("//RepInfo_UserInput/Contacts"), null)) {
                var conEnt = m_xDoc.CreateNode(XmlNodeType.Element, "Contacts", "");
				m_xDoc.SelectSingleNode("//RepInfo_UserInput").AppendChild(conEnt);
			}

		}
		#endregion Construct

		#region Getters/Setters
		public string Proj2000ID
		{
			get
			{
				return m_strProj2000ID;
			}
			set
			{
				m_strProj2000ID = value;
			}
		}

		public string DemoID
		{
			get
			{
				return m_strDemoID;
			}
			set
			{
				m_strDemoID = value;
			}
		}

		public string WinTOTALVer
		{
			get
			{
				return m_strWinTOTALVer;
			}
			set
			{
				m_strWinTOTALVer = value;
			}
		}

		/// <summary>
		/// Parses each ContactItem once, on first access. Every item must carry ContactType,
		/// ContactGUID, CompanyGUID and ContactRepInfoID, or reading Value on the missing attribute
		/// throws. Items with the same ContactType overwrite each other, so two "Lender" items
		/// leave only the second.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, RepInfoContacts> Contacts
		{
			get
			{
				string strContactType;
				string strContactGUID;
				string strCompanyGUID;
				string strContactRepInfoID;
                XmlNodeList xNodes;

				if (m_oContacts == null)
				{
					m_oContacts = new System.Collections.Generic.Dictionary<string, RepInfoContacts>();

					m_xContactsNode = m_xMainNode.SelectSingleNode("Contacts");

					xNodes = m_xContactsNode.SelectNodes("ContactItem");

					foreach (XmlNode xNode in xNodes)
					{
						XmlNode xContactNode = xNode;
						strContactType = xNode.Attributes["ContactType"].Value;
						strContactGUID = xNode.Attributes["ContactGUID"].Value;
						strCompanyGUID = xNode.Attributes["CompanyGUID"].Value;
						strContactRepInfoID = xNode.Attributes["ContactRepInfoID"].Value;
						RepInfoContacts oRepInformationEntity = new RepInfoContacts(strContactType, strContactGUID, strCompanyGUID, strContactRepInfoID);
						oRepInformationEntity.Attributes = alaReport.GetSubAttr(ref xContactNode, null, false);

						m_oContacts[strContactType] = oRepInformationEntity;
					}
				}

				return m_oContacts;
			}
		}

		/// <summary>
		/// Parses every WFItem once, on first access, into a dictionary keyed by the ID attribute
		/// with case-insensitive keys, so IDs "a1" and "A1" land on one entry. A later item with an
		/// ID already seen replaces the earlier one.
		/// </summary>
		public System.Collections.Generic.Dictionary<string, RepInfoWorkfileItem> Workfile
		{
			get
			{
				//Workfile items for the Workfile dictionary
				string strWorkFileID;
				string strFileName;
				string strComment;
				string strWFType;
				string strDateAdded;
				System.DateTime dtDateAdded;
				string strFileDir;

                XmlNodeList xNodes;

				if (m_oWorkfileObjects == null)
				{
					m_xWorkfileNode = m_xMainNode.SelectSingleNode("Workfile");
					// Creates an empty Workfile element when none exists, so the dictionary starts
					// empty instead of failing on a null node.
					if (m_xWorkfileNode == null)
						m_xWorkfileNode = m_xMainNode.AppendChild(m_xMainNode.OwnerDocument.CreateElement("Workfile"));
					xNodes = m_xWorkfileNode.SelectNodes("WFItem");

					m_oWorkfileObjects = new Dictionary<string, RepInfoWorkfileItem>(StringComparer.OrdinalIgnoreCase);

                    int internalFileType = Convert.ToInt32(RepInfoWorkfileItem.InternalFileTypes.NA);

					// ID, FileName, Comment, WFType and DateAdded are required attributes and
					// throw when missing; FileDir defaults to "" and InternalFileType defaults to
					// NA.
					foreach (XmlNode xNode in xNodes)
					{
						internalFileType = Convert.ToInt32(RepInfoWorkfileItem.InternalFileTypes.NA);
						strWorkFileID = xNode.Attributes["ID"].Value;
						strFileName = xNode.Attributes["FileName"].Value;
						strComment = xNode.Attributes["Comment"].Value;
						strWFType = xNode.Attributes["WFType"].Value;
						strDateAdded = xNode.Attributes["DateAdded"].Value;
						
						if (xNode.Attributes["FileDir"] != null)
							strFileDir = xNode.Attributes["FileDir"].Value;
						else
							strFileDir = "";

                        // A present but non-numeric InternalFileType such as "abc" leaves TryParse
                        // returning false and falls back to NA instead of the zero that TryParse
                        // writes.
                        if (xNode.Attributes["InternalFileType"] != null)
                        {
                            if (int.TryParse(xNode.Attributes["InternalFileType"].Value, out internalFileType) == false)
                            {
                                internalFileType = Convert.ToInt32(RepInfoWorkfileItem.InternalFileTypes.NA);
                            }
                        }

						//Parse the date added, falling back to the current time.
						if (DateTime.TryParse(strDateAdded, out dtDateAdded) == false)
						{
							// Save writes DateAdded with current-culture ToString and it is read
							// back with current-culture TryParse; text that does not parse becomes
							// the time of loading.
							dtDateAdded = System.DateTime.Now;
						}

						//Workfile items are not to be duplicated
						if (m_oWorkfileObjects.ContainsKey(strWorkFileID) == false)
                            m_oWorkfileObjects.Add(strWorkFileID, new RepInfoWorkfileItem(strFileName, strComment, dtDateAdded, strWorkFileID, strWFType, strFileDir, internalFileType));
                        else
                            m_oWorkfileObjects[strWorkFileID] = new RepInfoWorkfileItem(strFileName, strComment, dtDateAdded, strWorkFileID, strWFType, strFileDir, internalFileType);
					}
				}

				return m_oWorkfileObjects;
			}
		}
		
		/// <summary>
		///  Obtain a Dictionary of alaSameAsMatch values
		/// </summary>
		public Dictionary<enumSameAs, enumSameAs> SameAs
		{
			get
			{
				string strValue;
				String[] arrMatches;
				
				// Splits the SameAs text on '|' and maps each name to itself. For
				// "Lender|Client|Foo" the result is Lender and Client, and Foo parses to None and
				// is skipped. A repeated name such as "Lender|Lender" makes Add throw
				// ArgumentException, and numeric text such as "3" parses to the member with that
				// value.
				if  (m_oSameAs == null) 
				{
					m_oSameAs = new Dictionary<enumSameAs, enumSameAs>();

					//Pull the SameAs node.
					m_xSameAsNode = m_xMainNode.SelectSingleNode("SameAs");

					if (m_xSameAsNode != null)
					{
						//Pull all the matches.
						arrMatches = m_xSameAsNode.InnerText.Split('|');

						//Load enums into SameAs dictionary.
						foreach (string strCurrentMatch in arrMatches)
						{
							strValue = EnumFromString(strCurrentMatch).ToString();
							// Compared by name, so only the None fallback is filtered out.
							if (!strValue.Equals(enumSameAs.None.ToString()))
							{
								m_oSameAs.Add(this.EnumFromString(strCurrentMatch), this.EnumFromString(strCurrentMatch));
							}					
						}
					}
				}

				return m_oSameAs;
			}
		}

		/// <summary>
		///  Obtain a Dictionary of alaFileNumberSame
		/// </summary>
		public Dictionary<enumFileNumberSameAs, enumFileNumberSameAs> FileNumberSameAs
		{
			get
			{
				string strValue;
				String[] arrMatches;
				
				if  (m_oFileNumberSameAs == null) 
				{
					m_oFileNumberSameAs = new Dictionary<enumFileNumberSameAs, enumFileNumberSameAs>();

					//Pull the SameAs node.
					m_xFileNumberSameAsNode = m_xMainNode.SelectSingleNode("FileNumberSameAs");

					if (m_xFileNumberSameAsNode != null)
					{
						//Pull all the matches.
						arrMatches = m_xFileNumberSameAsNode.InnerText.Split('|');

						//Load enums into SameAs dictionary.
						foreach (string strCurrentMatch in arrMatches)
						{
							// The name of enumSameAs.None is "None", the same as
							// enumFileNumberSameAs.None's name, so this still drops only the None
							// fallback. As with SameAs, a repeated name makes Add throw.
							strValue = FileNumberEnumFromString(strCurrentMatch).ToString();
							if (!strValue.Equals(enumSameAs.None.ToString()))
							{
								m_oFileNumberSameAs.Add(this.FileNumberEnumFromString(strCurrentMatch), this.FileNumberEnumFromString(strCurrentMatch));
							}					
						}
					}
				}

				return m_oFileNumberSameAs;
			}
		}

		public XOMOrderInformation OrderInfo
		{
			get
			{
				return m_oOrderInfo;
			}
			set
			{
				m_oOrderInfo = value;
			}
		}

		public List<LegacyReportEntity> Entities
		{
			set
			{
				List<Business.Mapping.Entities.Base.Entity> entities = LegacyConversion.LegacyEntityListToBusiness(value);
				// Converts the legacy entities and replaces m_xDoc with the merged result. This
				// relies on OrderInfo being set, which the constructor always does.
				m_xDoc = new XomMerge((BusinessObject)OrderInfo.EngagementOrder).MergeIntoXmlDocument(entities, this.m_xDoc, "RepInfo_UserInput", true, ReviewSettings.BidconNonBidconId());
			}
		}

		/// <summary>
		/// Created on first read from the report's RepInfoPath, so it reads that file separately
		/// rather than using m_xDoc.
		/// </summary>
		public AdjusterSettings AdjusterSettings
		{
			get
			{
				if (m_oAdjusterSettings == null)
				{
					m_oAdjusterSettings = new AdjusterSettings(m_oReport.RepInfoPath);
				}

				return m_oAdjusterSettings;
			}
			set
			{
				m_oAdjusterSettings = value;
			}
		}

		/// <summary>
		/// Created on first read from the report's RepInfoPath, in the same way as
		/// AdjusterSettings.
		/// </summary>
		public ReviewSettings ReviewSettings
		{
			get
			{
				if (m_oReviewSettings == null)
				{
					m_oReviewSettings = new ReviewSettings(m_oReport.RepInfoPath);
				}

				return m_oReviewSettings;
			}
			set
			{
				m_oReviewSettings = value;
			}
		}

		public int DynamicLabelBorrower
		{
			get
			{
				return m_lDynamicLabelBorrower;
			}
			set
			{
				m_lDynamicLabelBorrower = value;
			}
		}

		public int DynamicLabelLenderClient
		{
			get
			{
				return m_lDynamicLabelLenderClient;
			}
			set
			{
				m_lDynamicLabelLenderClient = value;
			}
		}

		public System.Xml.XmlDocument XMLDoc
		{
			get
			{
				return m_xDoc;
			}
			set
			{
				m_xDoc = value;
			}
		}
        
        public NotesInfo NotesInfoSettings
		{
			get
			{
				return m_NotesInfoSettings;
			}
			set
			{
				m_NotesInfoSettings = value;
			}
		}

		/// <summary>
		/// Getter for the workfile PowerViewInfo settings (was RepInformation WPF Revamp)
		/// </summary>
		public WorkfilePowerViewInfo WorkfilePowerViewInfoSettings
		{
			// Created on first read. Save reads this property once before it uses the backing
			// field directly, so the field is set by the time it is needed.
			get
			{
				if(m_WorkfilePowerViewInfoSettings == null)
				{
					m_WorkfilePowerViewInfoSettings = new WorkfilePowerViewInfo(m_oReport.RepInfoPath);
				}

				return m_WorkfilePowerViewInfoSettings;
			}

			private set
			{
				m_WorkfilePowerViewInfoSettings = value;
			}
		}
		#endregion Getters/Setters

		#region Public Methods
        
		/// <summary>
		/// The short overloads fill the gaps with an empty comment, the current time, an empty ID,
		/// type Other and an empty directory.
		/// </summary>
		public RepInfoWorkfileItem AddWorkfileItem(string strFilePath)
		{
			return AddWorkfileItem(strFilePath, "", System.DateTime.Now, "", RepInfoWorkfileItem.enumWFType.Other, "");
		}

        public RepInfoWorkfileItem AddWorkfileItem(string strFilePath, RepInfoWorkfileItem.InternalFileTypes internalFileType)
        {
            return AddWorkfileItem(strFilePath, "", System.DateTime.Now, "", RepInfoWorkfileItem.enumWFType.Other, "", internalFileType);
        }

		public RepInfoWorkfileItem AddWorkfileItem(string strFilePath, string strComment)
		{
			return AddWorkfileItem(strFilePath, strComment, System.DateTime.Now, "", RepInfoWorkfileItem.enumWFType.Other, "");
		}

		public RepInfoWorkfileItem AddWorkfileItem(string strFilePath, string strComment, System.DateTime dtDateAdded)
		{
			return AddWorkfileItem(strFilePath, strComment, dtDateAdded, "", RepInfoWorkfileItem.enumWFType.Other, "");
		}

		public RepInfoWorkfileItem AddWorkfileItem(string strFilePath, string strComment, RepInfoWorkfileItem.enumWFType eWFType)
		{
			return AddWorkfileItem(strFilePath, strComment, System.DateTime.Now, "", eWFType, "");
		}

		/// <summary>
		/// Looks up an existing item by the bare file name, so "C:\x\photo.jpg" becomes
		/// "photo.jpg". A match is updated in place; otherwise a new item is created. The item is
		/// then stored under its file name, while items loaded from XML are keyed by ID.
		/// </summary>
		public RepInfoWorkfileItem AddWorkfileItem(string strFilePath, string strComment, System.DateTime dtDateAdded, string strWorkfileItemID, RepInfoWorkfileItem.enumWFType eWFType, string strFileDir)
		{
			RepInfoWorkfileItem oWorkfileItem;
			
			//Check if the file it already existing within the rep info.
			TryGetWorkfileItemByFileName(System.IO.Path.GetFileName(strFilePath), out oWorkfileItem);

			//if it doesn't exist, then create one
			if (oWorkfileItem == null) 
			{
				//Create new rep info workfile item.
				oWorkfileItem = new RepInfoWorkfileItem(System.IO.Path.GetFileName(strFilePath), strComment, dtDateAdded, strWorkfileItemID, eWFType, strFileDir);
			}
			else //else update the RepInfoWorkfileItem with the new values
			{
				oWorkfileItem.FileName = System.IO.Path.GetFileName(strFilePath);
				oWorkfileItem.Comment = strComment;
				oWorkfileItem.DateAdded = dtDateAdded;
				oWorkfileItem.ID = strWorkfileItemID;
				oWorkfileItem.FileDir = strFileDir;
				oWorkfileItem.WFType = eWFType;
			}

            //if the file is part of the report, then assign the key
            if (oWorkfileItem.FileName.Contains(eldefen.Common.Library.RuleSet.getActualZapFilename(m_oReport.AlreadyOpenedFrom)))
            {
                // Any item whose name contains the report's actual zap file name is tagged
                // Payload, which keeps it out of the XML written by Save.
                oWorkfileItem.InternalFileType = RepInfoWorkfileItem.InternalFileTypes.Payload;
            }

			string strWorkFileKey = oWorkfileItem.FileName;

			//Add the workfilItem
			m_oWorkfileObjects[strWorkFileKey] = oWorkfileItem;
			return oWorkfileItem;
		}

        /// <summary>
        /// Same flow as the six-argument overload, but the given InternalFileType is always
        /// applied, including on an existing item, and the payload name check is skipped.
        /// </summary>
        public RepInfoWorkfileItem AddWorkfileItem(string strFilePath, string strComment, System.DateTime dtDateAdded, string strWorkfileItemID, RepInfoWorkfileItem.enumWFType eWFType, string strFileDir, RepInfoWorkfileItem.InternalFileTypes internalFileType)
        {
            RepInfoWorkfileItem oWorkfileItem = null;

            //Check if the file it already existing within the rep info.
            TryGetWorkfileItemByFileName(System.IO.Path.GetFileName(strFilePath), out oWorkfileItem);

            //if it doesn't exist, then create one
            if (oWorkfileItem == null)
            {
                //Create new rep info workfile item.
                oWorkfileItem = new RepInfoWorkfileItem(System.IO.Path.GetFileName(strFilePath), strComment, dtDateAdded, strWorkfileItemID, eWFType, strFileDir, internalFileType);
            }
            else //else update the RepInfoWorkfileItem with the new values
            {
                oWorkfileItem.FileName = System.IO.Path.GetFileName(strFilePath);
                oWorkfileItem.Comment = strComment;
                oWorkfileItem.DateAdded = dtDateAdded;
                oWorkfileItem.ID = strWorkfileItemID;
                oWorkfileItem.FileDir = strFileDir;
                oWorkfileItem.WFType = eWFType;                
            }

            //set the internalfiletype explicelty since the signature doesn't explicitely include this parameter
            oWorkfileItem.InternalFileType = internalFileType;

            string strWorkFileKey = oWorkfileItem.FileName;

            //Add the workfilItem
            m_oWorkfileObjects[strWorkFileKey] = oWorkfileItem;
            return oWorkfileItem;
        
        }

		/// <summary>
		/// Stores the item under the caller's key and replaces any entry already under that key,
		/// without checking the file name.
		/// </summary>
		public RepInfoWorkfileItem AddWorkfileItem(string workfileItemID, RepInfoWorkfileItem workfileItem)
		{
			m_oWorkfileObjects[workfileItemID] = workfileItem;
			return workfileItem;
		}

		/// <summary>
		/// returns null if not found
		/// </summary>
		/// <param name="strFileName"></param>
		/// <returns></returns>
		public RepInfoWorkfileItem GetWorkfileItemByFileName(string strFileName)
		{
			// Does a linear scan with exact, case-sensitive file-name equality. Because it goes
			// through Workfile, it also triggers the first load.
			foreach(RepInfoWorkfileItem wfi in Workfile.Values)
			{
				if(wfi.FileName == strFileName)
				{
					return wfi;
				}
			}

			return null;
		}

		/// <summary>
		/// sets oWorkfileItem to null if not found
		/// </summary>
		/// <param name="strFileName"></param>
		/// <param name="oWorkfileItem"></param>
		public void TryGetWorkfileItemByFileName(string strFileName, out RepInfoWorkfileItem oWorkfileItem)
		{
			// Looks up the file name as a dictionary key; the key match may ignore case, but the
			// item counts only if its FileName matches exactly. For example, key "Photo.jpg"
			// holding FileName "photo.jpg" yields null.
			RepInfoWorkfileItem wfi;
			oWorkfileItem = null;

			m_oWorkfileObjects.TryGetValue(strFileName, out wfi);
			if (wfi != null)
			{
				if (wfi.FileName == strFileName)
				{
					oWorkfileItem = wfi;
				}
			}
		}

		/// <summary>
		/// Returns true in every case that does not throw.
		/// </summary>
		public bool RemoveAllWorkfileItems(bool deleteFiles = true)
		{
			var count = m_oWorkfileObjects.Count;
            if(deleteFiles == true)
            {
                for(var i=0; i < count; i ++)
                {
					// When FileDir is empty, FileName is treated as a full path. A bare name such
					// as "a.pdf" gives an empty directory, Directory.Exists("") is false, and the
					// file is left on disk.
					if (string.IsNullOrWhiteSpace(m_oWorkfileObjects.Values.ElementAt(i).FileDir))
					{//if the fileDir is empty we just try to delete the file
						if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(m_oWorkfileObjects.Values.ElementAt(i).FileName)))
						{//only if the directory exists
							if (System.IO.File.Exists(m_oWorkfileObjects.Values.ElementAt(i).FileName) == true)
							{//and only if the file exists
								System.IO.File.Delete(m_oWorkfileObjects.Values.ElementAt(i).FileName);
							}
						}
					}
					else
					{
						if (System.IO.Directory.Exists(m_oWorkfileObjects.Values.ElementAt(i).FileDir))
						{//only if the directory exists
							var pathName = System.IO.Path.Combine(m_oWorkfileObjects.Values.ElementAt(i).FileDir,
							                                      m_oWorkfileObjects.Values.ElementAt(i).FileName);
							if (System.IO.File.Exists(pathName) == true)
							{//and only if the file exists
								System.IO.File.Delete(pathName);
							}
						}
					}

                    // Pauses after each item, so deleting four items waits three seconds.
                    System.Threading.Thread.Sleep(750); //give the file system a moment
                }
            }
			// The in-memory list is cleared whether or not files were deleted.
			m_oWorkfileObjects.Clear();
			return true;
		}

		public bool RemoveWorkfileItem(string strWorkFileKey)
		{
			if (m_oWorkfileObjects.Remove(strWorkFileKey))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Removes by using the file name as the dictionary key, after TryGet confirms an exact
		/// file-name match.
		/// </summary>
		public bool RemoveWorkfileItemByFileName(string strFileName, bool bStartsWith)
		{
			RepInfoWorkfileItem oWorkfileItem;

			TryGetWorkfileItemByFileName(strFileName, out oWorkfileItem);

			if(oWorkfileItem != null)
			{
				return RemoveWorkfileItem(strFileName);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Removes only the first item whose comment starts with the text, using that item's ID as
		/// the key, and returns what that removal reports.
		/// </summary>
		public bool RemoveWorkfileItemByComment(string strComment, bool bStartsWith)
		{
			foreach(var wfItem in from item in m_oWorkfileObjects.Values 
                                  where item.Comment.StartsWith(strComment) 
                                  select item)
            {
                return RemoveWorkfileItem(wfItem.ID);
            }

		    return false;
		}

		/// <summary>
		/// Rewrites the contacts, order, workfile and power-view sections of m_xDoc from the cached
		/// objects.
		/// </summary>
		public void Save()
		{
            #region contacts
            // Forces the contacts to be parsed before the element is emptied; otherwise a first
            // read after clearing would find no items and the contacts would be lost.
            var oLoadedContacts = this.Contacts;
            
            m_xContactsNode = m_xMainNode.SelectSingleNode("Contacts");
			
			if (m_xContactsNode != null)
			{
				((XmlElement)m_xContactsNode).IsEmpty = true;
			}

			foreach (RepInfoContacts oContact in this.Contacts.Values)
			{
                var xContact = m_xDoc.CreateElement("ContactItem");
				xContact.SetAttribute("ContactType", oContact.ContactType);
				xContact.SetAttribute("ContactGUID", oContact.ContactGUID);
				xContact.SetAttribute("CompanyGUID", oContact.CompanyGUID);
				xContact.SetAttribute("ContactRepInfoID", oContact.RepInfoContactID.ToString());
                
                var subAttr = oContact.Attributes;
				if (subAttr != null)
				{
					System.Collections.IDictionaryEnumerator subsEnum = subAttr.GetEnumerator();

					while (subsEnum.MoveNext())
					{
                        // Each attribute key becomes an element name and each value its text. A
                        // key that is not a valid XML name throws XmlException, and a non-string
                        // key or value throws InvalidCastException.
                        var xSubAttr = m_xDoc.CreateElement((string)subsEnum.Key);
						xSubAttr.InnerText = (string)subsEnum.Value;
						xContact.AppendChild(xSubAttr);
					}
				}

				if (m_xContactsNode != null)
					m_xContactsNode.AppendChild(xContact);
			}
            
			#endregion

            #region Order Info

            // Replaces the first EngagementObject in m_xDoc with an imported copy of the order
            // object's XML. Nothing changes if either document lacks that element.
            var oOrderInfoXmlDoc = new System.Xml.XmlDocument();
			
			oOrderInfoXmlDoc.LoadXml(m_oOrderInfo.EngagementOrderXml);
			
			var xEngagementObject = oOrderInfoXmlDoc.SelectSingleNode("//EngagementObject");
            if(xEngagementObject != null){
                var currentEngagementObjectNode = m_xDoc.SelectSingleNode("//EngagementObject");
                if(currentEngagementObjectNode != null)
                    currentEngagementObjectNode.ParentNode.ReplaceChild(m_xDoc.ImportNode(xEngagementObject, true), currentEngagementObjectNode);
            }

            #endregion

            #region Workfile
            // Loads the workfile items before the Workfile element is removed, for the same reason
            // as the contacts above.
            var oLoadedWorkfile = this.Workfile;

            m_xWorkfileNode = m_xMainNode.SelectSingleNode("Workfile");
			
			if (m_xWorkfileNode != null)
			{
				m_xWorkfileNode.ParentNode.RemoveChild(m_xWorkfileNode);
			}

            XmlElement xWFItem =null;
		    // Removes any other Workfile element left in the document, then appends a new empty
		    // one under the first RepInfo_UserInput.
		    var importNode = m_xDoc.SelectSingleNode("//Workfile");
		    if(importNode != null){
                var workFileNode = importNode;
		        workFileNode.ParentNode.RemoveChild(workFileNode);
		    }
		    importNode = m_xDoc.SelectSingleNode("//RepInfo_UserInput");
		    if(importNode != null){
                var repInfoElem = importNode;
                var workFileElem = m_xDoc.CreateElement("Workfile");
                m_xWorkfileNode = m_xDoc.ImportNode(workFileElem, true);
                repInfoElem.AppendChild(m_xWorkfileNode);
		    }

		    foreach (RepInfoWorkfileItem oWorkfileItem in this.Workfile.Values)
                if (oWorkfileItem.InternalFileType != RepInfoWorkfileItem.InternalFileTypes.Payload) {	//Do not save "Payload" file type while Workfile is persisting -- it being part of payload.
			        RepInfoWorkfileItem.enumWFType eWFType = new RepInfoWorkfileItem.enumWFType();
			        xWFItem = m_xDoc.CreateElement("WFItem");
			        xWFItem.SetAttribute("ID", oWorkfileItem.ID);
			        xWFItem.SetAttribute("FileName", oWorkfileItem.FileName);
			        xWFItem.SetAttribute("Comment", oWorkfileItem.Comment);
			        // The numeric value is checked first, then the name; if neither is defined,
			        // eWFType keeps the enum's zero value.
			        if (Enum.IsDefined(typeof(RepInfoWorkfileItem.enumWFType), oWorkfileItem.WFType))
			        {
				        eWFType = (RepInfoWorkfileItem.enumWFType)Enum.Parse(typeof(RepInfoWorkfileItem.enumWFType), oWorkfileItem.WFType.ToString());
			        }
			        else if (Enum.IsDefined(typeof(RepInfoWorkfileItem.enumWFType), oWorkfileItem.WFType.ToString()))
			        {
				        eWFType = (RepInfoWorkfileItem.enumWFType)Enum.Parse(typeof(RepInfoWorkfileItem.enumWFType), oWorkfileItem.WFType.ToString());
			        }
			        xWFItem.SetAttribute("WFType", eWFType.ToString());
			        // Written in current-culture format, which the Workfile getter parses back
			        // with the same culture.
			        xWFItem.SetAttribute("DateAdded", oWorkfileItem.DateAdded.ToString());
                    xWFItem.SetAttribute("InternalFileType", ((int)oWorkfileItem.InternalFileType).ToString());
			        if (!string.IsNullOrWhiteSpace(oWorkfileItem.FileDir))
				        xWFItem.SetAttribute("FileDir", oWorkfileItem.FileDir);
			        m_xWorkfileNode.AppendChild(xWFItem);
		        }

            #endregion
            #region WorkSurePowerView Settings

	            // If the settings' node exists, its inner XML is replaced with the settings' inner
	            // XML. Otherwise the path is split: for "A/B/C", "A" is looked up and a new "C"
	            // element is appended there, containing the settings' full outer XML.
	            XmlNode xWorkfilePowerViewNode = m_xDoc.SelectSingleNode("//" + WorkfilePowerViewInfoSettings.RepInfoBaseNodePath);

	            if (xWorkfilePowerViewNode != null)
	            {
		            xWorkfilePowerViewNode.InnerXml = m_WorkfilePowerViewInfoSettings.Xml.InnerXml;
	            }
	            else
	            {
		            XmlNode xRepInfoNode = m_xDoc.SelectSingleNode("//" + m_WorkfilePowerViewInfoSettings.RepInfoBaseNodePath.Substring(0, m_WorkfilePowerViewInfoSettings.RepInfoBaseNodePath.IndexOf('/')));

		            if (xRepInfoNode != null)
		            {
			            XmlNode xDownPaymentSettingsPublicNode = m_xDoc.CreateElement(m_WorkfilePowerViewInfoSettings.RepInfoBaseNodePath.Substring(m_WorkfilePowerViewInfoSettings.RepInfoBaseNodePath.LastIndexOf(@"/") + 1));

                        xDownPaymentSettingsPublicNode.InnerXml = m_WorkfilePowerViewInfoSettings.Xml.OuterXml;

			            xRepInfoNode.AppendChild(xDownPaymentSettingsPublicNode);
		            }
	            }

            #endregion			

        }
		#endregion Public Methods

		#region Private Methods
		/// <summary>
		/// Any parse failure, including empty or unknown text, maps to None. Enum.Parse is
		/// case-sensitive here, so "lender" also yields None.
		/// </summary>
		private enumSameAs EnumFromString (string strEnumValue)
		{
			try
			{
				return (enumSameAs)Enum.Parse(typeof(enumSameAs), strEnumValue);
			}
			catch
			{
				return enumSameAs.None;
			}
		}
		
		private enumFileNumberSameAs FileNumberEnumFromString (string strEnumValue)
		{
			try
			{
				return (enumFileNumberSameAs)Enum.Parse(typeof(enumFileNumberSameAs), strEnumValue);
			}
			catch
			{
				return enumFileNumberSameAs.None;
			}
		}
		#endregion Private Methods
	}

}
