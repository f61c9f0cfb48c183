using System;
using eldefen.Common.Library.Interop.Models;

namespace eldefen.Common.Library.Interop.Dtos
{
    /// <summary>
    /// Represents credentials.
    /// </summary>
    public class CredentialsDto
    {
        private String _userName;
        private String _password;
		
        /// <summary>
        /// Gets or sets the user's username.
        /// </summary>
		public String UserName
		{
            // The getter and setter shown here do not use the _userName field, so a value that is
            // set is not read back.
            get { return null; }
            set { }
		}

        /// <summary>
        /// Gets or sets the user's password.
        /// </summary>
		public String Password
		{
            // The getter and setter shown here do not use the _password field, so a value that is
            // set is not read back.
            get { return null; }
            set { }
		}
    }
}
