using System;
using System.Collections.Generic;
using System.Linq;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Report
{


	/// <summary>
	/// Field Description class.
	/// </summary>
	public class FieldDescripton : IDisposable
	{
		#region Members
		private System.Xml.XmlDocument m_oDoc;
        private alaReport m_oReport;
        UserSettings m_oUserSettings;
		#endregion
		#region Construct
		
		/// <summary>
		/// The constructor for the FieldDescription class.
		/// </summary>
        public FieldDescripton( alaReport oReport)
		{
			m_oReport = oReport;
		}
		
		#endregion

		#region getset

		/// <summary>
		/// Gets and sets the Field Description <see cref="System.Xml.XmlDocument">System.Xml.XmlDocument</see>, loading it on first use.
		/// </summary>
		public System.Xml.XmlDocument FieldDescDoc
		{
			get
			{
				// The document is read once, on first access. Assigning null through the setter
				// makes the next read load it again.
				if (m_oDoc == null)
				{
                    m_oDoc = FileSystem.GetInstance().GetFieldDescXdocAssumeUpdated(m_oReport.FormsDir, m_oReport.SettingsManager);
				    
				}

				return m_oDoc;
           }
			set
			{
				m_oDoc = value;
			}

		}
		#endregion

		#region Methods

        /// <summary>
        /// Gets a dictionary of field names keyed by their descriptions
        /// </summary>
        /// <param name="formCode"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetFieldNamesKeyedByDescription(string formCode)
        {
            var fieldDescFilePath = System.IO.Path.Combine(m_oReport.FormsTempDir, "FIELD_DESC.XML");
            var fieldDescFieldsMap = FileSystem.GetInstance().DeserializeOrGet<string, FieldsMap>(fieldDescFilePath);
            // A null map, or a form code not in it, gives a new empty dictionary, so callers never
            // get null.
            if (fieldDescFieldsMap == null || !fieldDescFieldsMap.Keys.Contains(formCode))
            {
                return new Dictionary<string,string>();
            }

            return fieldDescFieldsMap[formCode]; 
        }

        /// <summary>
        /// Returns a field description (full name)
        /// </summary>
        /// <param name="oField"></param>
        /// <returns></returns>
        public string GetFieldDescription(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand oField)
        {
            // The command's ID is used as the field name.
            return GetFieldDescription(oField.ID);                     
        }

        /// <summary>
        /// Returns a field description (full name)
        /// </summary>
        /// <param name="strFieldName"></param>
        /// <returns></returns>
        public string GetFieldDescription(string strFieldName)
        {            
            // Only the first FIELD in document order whose NAME child equals the name is used. A
            // matching FIELD must have a DESC child.
            System.Xml.XmlNode oFieldXmlNode = FieldDescDoc.SelectSingleNode("//FIELD[NAME=\"" + strFieldName + "\"]");

			// An unknown field name gives an empty string rather than null.
			return oFieldXmlNode != null ? oFieldXmlNode.SelectSingleNode("DESC").InnerText : string.Empty;
        }        
        #endregion

        #region Dispose
        public void Dispose()
        {
        }
        #endregion
    }
}
