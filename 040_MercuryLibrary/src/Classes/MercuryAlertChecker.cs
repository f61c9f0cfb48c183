/*
 * Parses an alert schedule out of a text buffer and keeps the result in read-only state.
 * CheckAlertForDateTime takes a start timestamp before the first '<' and an end timestamp after
 * that tag's '>'. It compares both with the current local time and sets StartTime, EndTime and
 * AlertExists. A SettingsManager must be supplied through the second constructor before a buffer
 * with no leading text is checked, since that path reads its AlertType. ShowAlert works on its own
 * and opens an alert form for the URL and subject passed to it, not for the stored fields.
 */
using System;
using System.Windows.Forms;

using Eldefen.Mercury;
using eldefen.Common.Library;

using Mercury.Library;

namespace Mercury.Library.Classes
{
    public partial class MercuryAlertChecker
    {
        #region Variable Declarations   
        DateTime m_dtStartTime, m_dtEndTime, m_dtURLFileDateTime;
        /// <summary>
        /// False until CheckAlertForDateTime finds the current time inside the window, and not
        /// reset when a later check finds the window already over.
        /// </summary>
        bool m_bAlertExists;
        string m_strURL, m_strSubject;

        /// <summary>
        /// Supplies AlertType; it stays null when the parameterless constructor is used.
        /// </summary>
        SettingsManager m_oSettingsManager;
        #endregion

        #region Constructors
        public MercuryAlertChecker()
        { }

        public MercuryAlertChecker(SettingsManager oSettingsManager)
        {
            Init(oSettingsManager);         
        }
        
        void Init(SettingsManager oSettingsManager)
        {
            m_oSettingsManager = oSettingsManager;
        }
        #endregion

        #region Public Properties
        public DateTime URLFileDateTime
        {
            get 
            {
                return m_dtURLFileDateTime;
            }
        }
        
        public bool AlertExists
        {
            get
            {
                return m_bAlertExists;
            }
        }

        public DateTime StartTime
        {
            get
            {
                return m_dtStartTime;
            }
        }
        
        public DateTime EndTime
        {
            get
            {
                return m_dtEndTime;
            }
        }
        
        public string URL
        {
            get
            {
                return m_strURL;
            }
        }
        
        public string Subject
        {
            get
            {
                return m_strSubject;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The start text is everything before the first '&lt;', trimmed, and it must be 28 or 25
        /// characters long or the call changes nothing. Convert.ToDateTime throws on either text if
        /// it cannot parse it.
        /// </summary>
        void CheckAlertForDateTime(string strBuffer)
        {
            string strTempBuffer;
            int iPosEnd;
            DateTime dtTempStartDateTime;
            
            iPosEnd = strBuffer.IndexOf("<");

            // A '<' at index 0, or no '<' at all, means there is no start text, and the AlertType
            // branches below handle that case.
            if((iPosEnd !=0) && (iPosEnd != -1))
            {
                strTempBuffer = strBuffer.Substring(0, iPosEnd);
                strTempBuffer = strTempBuffer.Trim();

                if(strTempBuffer != "" && (strTempBuffer.Length == 28 || strTempBuffer.Length == 25))
                {
                    dtTempStartDateTime = Convert.ToDateTime(strTempBuffer);
                    // The end date runs from the first tag's '>' to the next '<'.
                    strBuffer = strBuffer.Substring(strBuffer.IndexOf(">", iPosEnd) + 1);
                    // If no '<' follows, the rest of the buffer is the end text.
                    strBuffer = (strBuffer.IndexOf("<") == -1 ? strBuffer : strBuffer.Substring(0, strBuffer.IndexOf("<"))).Trim();

                    // Both bounds are converted to local time before they are compared with
                    // DateTime.Now, and the range includes both ends.
                    if(DateTime.Now >= dtTempStartDateTime.ToLocalTime() && DateTime.Now <= Convert.ToDateTime(strBuffer).ToLocalTime())
                    {
                        m_dtStartTime = dtTempStartDateTime;
                        m_dtEndTime = Convert.ToDateTime(strBuffer);
                        m_bAlertExists = true;
                    }
                    else if(DateTime.Now <= dtTempStartDateTime.ToLocalTime() && DateTime.Now <= Convert.ToDateTime(strBuffer).ToLocalTime())
                    {
                        m_dtStartTime = dtTempStartDateTime;
                        m_dtEndTime = Convert.ToDateTime(strBuffer);
                        m_bAlertExists = false;
                    }
                }
            }
            else if(m_oSettingsManager.AlertType == 1)
            {
                MercMessage.Show("There is no Scheduled or Unscheduled maintenance.");
            }
            else if(m_oSettingsManager.AlertType == 0)
            {
                m_bAlertExists = false;
            }
        }

        /// <summary>
        /// Opens the alert form in Edit view with the given values, without reading or changing the
        /// checker's state.
        /// </summary>
        public void ShowAlert(string strURL, string strSubject)
        {
            FrmMercAlert frmMercAlert = new FrmMercAlert();            
            frmMercAlert.View = FormViews.Edit;
            frmMercAlert.URL = strURL;
            frmMercAlert.Subject = strSubject;
            frmMercAlert.Run();
        }
        #endregion
    }
}
