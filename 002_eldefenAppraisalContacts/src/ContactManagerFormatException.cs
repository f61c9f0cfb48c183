/*
 * An Exception subclass that carries a message; both constructors hand that message to the base
 * class.
 */
using System;

namespace eldefen.Appraisal.Contacts
{
    public class ContactManagerFormatException : Exception
    {
        public ContactManagerFormatException(string message)
            : base(message)
        {
        }
        public ContactManagerFormatException(string message, Exception ex)
            : base(message)
        {

        }
    }
}
