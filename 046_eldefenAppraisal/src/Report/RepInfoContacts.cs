/*
 * Holds one contact entry of the report information: a contact type, a contact id, a company id, a
 * per-entry id and a table of extra attributes. RepInformation builds these from ContactItem
 * elements, keys them by ContactType and writes them back on Save.
 */
using System;
using System.Collections;

namespace eldefen.Appraisal.Report
{
	/// <summary>
	/// A contact entry stored in the report information.
	/// </summary>
	public class RepInfoContacts
	{
		#region Members
		private string m_strContactType;
		private string m_strContactGUID;
		private string m_strCompanyGUID;
		private System.Guid m_gRepInfoContactID;
		private System.Collections.Hashtable m_htAttributes;
		private bool m_bContactGUIDTypeUnknown;
		#endregion

		#region Construct
		public RepInfoContacts(string strContactType, string strContactGUID, string strCompanyGUID)
			: this(strContactType, strContactGUID, strCompanyGUID, null)
		{
		}

		/// <summary>
		/// TryParse fails on null or on text that is not a Guid, so a fresh id is generated; the
		/// three-argument constructor always passes null and so always gets a new id, while a
		/// stored id survives a load and save only if it parses.
		/// </summary>
		public RepInfoContacts(string strContactType, string strContactGUID, string strCompanyGUID, string strRepInfoContactID)
		{
			m_strContactType = strContactType;
			m_strContactGUID = strContactGUID;
			m_strCompanyGUID = strCompanyGUID;

			//Use the stored id when it is valid, otherwise create a new one
			if (!System.Guid.TryParse(strRepInfoContactID, out m_gRepInfoContactID))
				m_gRepInfoContactID = System.Guid.NewGuid();
		}
		#endregion

		#region Getters/Setters
		public string ContactType
		{
			get
			{
				return m_strContactType;
			}
			set
			{
				m_strContactType = value;
			}
		}

		public string ContactGUID
		{
			get
			{
				return m_strContactGUID;
			}
			set
			{
				m_strContactGUID = value;
			}
		}

		public string CompanyGUID
		{
			get
			{
				return m_strCompanyGUID;
			}
			set
			{
				m_strCompanyGUID = value;
			}
		}

		/// <summary>
		/// Returns the company id when the contact id is null or empty, so an entry with
		/// ContactGUID "" and a company id still resolves to something to look up.
		/// </summary>
		public string ContactManagerLookupGUID
		{
			get
			{
				//Look up the contact, or the company when no contact is set
				if (string.IsNullOrEmpty(m_strContactGUID))
					return m_strCompanyGUID;

				return m_strContactGUID;
			}
		}

		/// <summary>
		/// Uses Guid's default 36-character hyphenated form, which is the text Save writes to the
		/// ContactRepInfoID attribute.
		/// </summary>
		public string RepInfoContactID
		{
			get
			{
				return m_gRepInfoContactID.ToString();
			}
		}

		public bool ContactGUIDTypeUnknown
		{
			get
			{
				return m_bContactGUIDTypeUnknown;
			}
			set
			{
				m_bContactGUIDTypeUnknown = value;
			}
		}

		public System.Collections.Hashtable Attributes
		{
			get
			{
				return m_htAttributes;
			}
			set
			{
				m_htAttributes = value;
			}
		}
		#endregion
	}
}
