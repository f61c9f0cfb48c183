/*
 * Holds an error's message, stack trace, module name, user data and product ID for posting, and
 * refuses to be built if any of the first four is missing.
 */
using System;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.XSitesDesktop.Common.WebServices.wsXSDSetup;

namespace eldefen.XSitesDesktop.Common
{
    public class clsPostException
    {
        private string m_strMessage = null;
        private string m_strStackTrace = null;
        private string m_strModule = null;
        private UserData m_oUserData = null;
        /// <summary>
        /// The constructor always overwrites this default with its own argument.
        /// </summary>
        private XSDPassportProducts m_nPassportProductID = XSDPassportProducts.XSitesDesktop;

        /// <summary>
        /// Empty strings are rejected just like nulls: each of the three strings, and UserData,
        /// throws ArgumentNullException naming that parameter, so every built instance holds all
        /// four values.
        /// </summary>
        public clsPostException(string strMessage, string strStackTrace, string strModule, UserData UserData, XSDPassportProducts nPassportProductID)
        {
            if (String.IsNullOrEmpty(strMessage))
                throw new ArgumentNullException("strMessage");
            if (String.IsNullOrEmpty(strStackTrace))
                throw new ArgumentNullException("strStackTrace");
            if (String.IsNullOrEmpty(strModule))
                throw new ArgumentNullException("strModule");
            if (UserData == null)
                throw new ArgumentNullException("UserData");

            m_strMessage = strMessage;
            m_strStackTrace = strStackTrace;
            m_strModule = strModule;
            m_oUserData = UserData;
            m_nPassportProductID = nPassportProductID;
        }

        public void DoPostException()
        {
        }

    }
}
