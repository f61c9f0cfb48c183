using System;

namespace eldefen.Common.Library.Interop.Models
{
    /// <summary>
    /// Represents a response to a link request.
    /// </summary>
    public class ApsLinkAccountResponse
    {
        private String _passportUserName;
        private ApsLinkAccountResponseStatus _status;
		
        /// <summary>
        /// Gets the APS user name associated with the link.
        /// </summary>
		public String PassportUserName
		{
            get { return null; }
            // Unlike ApsAccountLink, this class has public setters, so any caller can change the
            // response.
            set {  }
		}

        /// <summary>
        /// Gets the status of the link request.
        /// </summary>
        public ApsLinkAccountResponseStatus Status
        {
            // The Unknown status is what a caller sees when nothing more specific has been set.
            get { return ApsLinkAccountResponseStatus.Unknown; }
            set {  }
        }
    }
}
