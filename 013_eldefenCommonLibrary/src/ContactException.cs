using System;

namespace eldefen.Common.Library
{
    /// <summary>Raised by the contact manager when contacts cannot be read or saved.</summary>
    public class ContactException : Exception
    {
        public ContactException(string message) : base(message) { }
        public ContactException(string message, Exception inner) : base(message, inner) { }
    }
}
