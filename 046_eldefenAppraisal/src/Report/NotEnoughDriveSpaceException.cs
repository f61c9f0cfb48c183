/*
 * Declares an exception that carries only an inner exception and no message.
 */
using System;

namespace eldefen.Appraisal.Report
{
    public class NotEnoughDriveSpaceException : Exception
    {
        public NotEnoughDriveSpaceException(Exception innerException) : base(null, innerException)
        {
        }
    }
}
