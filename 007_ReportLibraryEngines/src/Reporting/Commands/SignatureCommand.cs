using System;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
	public class SignatureCommand
		:
		ImageCommand
	{
        /// <summary>
        /// These hold the placement the signature was given before any adjustment, and are
        /// read-only from outside, so only this class sets them.
        /// </summary>
        private double m_dOriginalX = 0;
        private double m_dOriginalY = 0;
        private double m_dOriginalX2 = 0;
        private double m_dOriginalY2 = 0;
        private double m_dOriginalWidth = 0;
        private double m_dOriginalHeight = 0;

		private bool m_bIsLegacy = false;
		private string m_strSerialNumber = null;

		public SignatureCommand()
		{
		}

		public bool IsLegacy
		{
			get { return m_bIsLegacy; }
			set { m_bIsLegacy = value; }
		}

		public double OriginalX
		{
			get { return m_dOriginalX; }
		}

		public double OriginalY
		{
			get { return m_dOriginalY; }
		}

		public double OriginalX2
		{
			get { return m_dOriginalX2; }
		}

		public double OriginalY2
		{
			get { return m_dOriginalY2; }
		}

		public double OriginalWidth
		{
			get { return m_dOriginalWidth; }
		}
		
		/// <summary>
		/// The misspelled name is part of the public surface, so renaming it would break callers.
		/// </summary>
		public double OrignalHeight
		{
			get { return m_dOriginalHeight; }
		}

		public string SerialNumber
		{
			get { return m_strSerialNumber; }
			set { m_strSerialNumber = value; }
		}

		//*************************************************************************
		/// <summary>
		/// determines when the signature should be rendered to the pdf
		/// 0 - on the first page
		/// 1 - on the rest of the pages
		/// </summary>
		//*************************************************************************
		internal byte PrintRenderLayer
		{
			// Always zero as shown, so this signature is only ever rendered on the first page
			// layer.
			get { return 0; }
		}

		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			// Returning false reports that no attribute was handled by this command.
			return false;
		}

		protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
		{
			return false;
		}

		//*********************************************************************************
		/// <summary>
		/// For things like Checkboxes or other commands that do not use the data field
		/// but instead use the text within the command as its value
		/// 
		///	The main use of this function is in relations to preburned replacement.  If the 
		///	Report Engine is using a preburned command instead of normal commands, 
		///	the Preburned command will need to know how to get its true data value
		/// </summary>
		//*********************************************************************************
		public override string GetFieldDataValueAsString(bool a_bEmptyOrFalseIsNull)
		{
			// A signature never exposes a text value, so preburned replacement gets null here.
			return null;
		}

		//*********************************************************************************
		/// <summary>
		/// For things like Checkboxes or other commands that do not use the data field
		/// but instead use the text within the command as its value
		/// 
		///	The main use of this function is in relations to preburned replacement.  If the 
		///	Report Engine is using a preburned command instead of normal commands, 
		///	the Preburned command will need to know how to get its true data value
		/// </summary>
		//*********************************************************************************
		public override bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue)
		{
			// False signals that a signature cannot be filled from a string value.
			return false;
		}
        #region Overrides of BaseCommand
        protected override bool RequiresFieldName
        {
            // A signature needs no data field name to be valid.
            get { return false; }
        }
        #endregion
        #region Overrides of BaseCommand
        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            // Null here means no sub-command types are allowed under a signature.
            get { return null; }
        }
        #endregion
	}
}
