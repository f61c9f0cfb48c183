using System;

namespace eldefen.Common.Library.Interop.Models
{
    /// <summary>
    /// Indicates the status of the link between an eldefen account and an APS account.
    /// </summary>
    public class ApsAccountLink
    {
        private String _passportPassword;
        private String _passportUserName;
        private Boolean _status;
		
        /// <summary>
        /// The APS password associated with the account.
        /// </summary>
		public String PassportPassword
		{
            // The setter is internal, so only code in this assembly can assign the passport
            // values.
            get { return null; }
            internal set {  }
		}
		
        /// <summary>
        /// The APS user name associated with the account.
        /// </summary>
		public String PassportUserName
		{
            get { return null; }
            internal set {  }
		}
		
        /// <summary>
        /// Indicates whether or not an account link exists.
        /// </summary>
		public Boolean Status
		{
            // Status is false whenever no link exists. Callers should check it before reading the
            // passport fields.
            get { return false; }
            internal set {  }
		}
    }
}
