using System;

namespace Mercury.Library.Classes
{
    public partial class MercuryAlertChecker
    {
        /// <summary>
        /// A new alert check may run unless the last one found an alert whose time has not ended.
        /// </summary>
        public bool CanCheckAlert()
        {
            return !m_bAlertExists || DateTime.Now > m_dtEndTime.ToLocalTime();
        }
    }
}
