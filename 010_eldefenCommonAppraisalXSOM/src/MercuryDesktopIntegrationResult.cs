/*
 * Holds the outcome of one Mercury Desktop integration run: a success flag, an error message, the
 * main XML text and a string-keyed dictionary of further XML. Each property simply reads and
 * writes its backing field, and nothing is set on construction, so every value stays false or null
 * until a caller assigns it.
 */
#region

using System;
using System.Collections.Generic;

#endregion

namespace eldefen.Common.Appraisal.XSOM
{
    /// <summary>
    /// Contains the result information from Mercury Desktop Integration
    /// </summary>
    public class MercuryDesktopIntegrationResult
    {
        #region Member Variables

        private bool m_bSuccessful;
        private string m_strErrorMessage;
        private string m_strXml;
        private Dictionary<String, String> m_dctAdditionalXml;

        #endregion

        #region Properties

        public bool Successful
        {
            get { return m_bSuccessful; }
            set { m_bSuccessful = value; }
        }

        public String ErrorMessage
        {
            get { return m_strErrorMessage; }
            set { m_strErrorMessage = value; }
        }

        public String Xml
        {
            get { return m_strXml; }
            set { m_strXml = value; }
        }

        /// <summary>
        /// Null until assigned, so a caller must supply a dictionary before adding entries.
        /// </summary>
        public Dictionary<String, String> AdditionalXml
        {
            get { return m_dctAdditionalXml; }
            set { m_dctAdditionalXml = value; }
        }
        #endregion

        #region Constructors

        public MercuryDesktopIntegrationResult( String strInput )
        {
        }


        #endregion
    }
}
