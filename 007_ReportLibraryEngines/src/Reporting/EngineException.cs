// EngineException: an error the report engine raises, with the reason it was raised.
using System;

namespace ReportLibrary.Engines.Reporting
{
    public class EngineException : Exception
    {
        public enum Reasons
        {
            Unknown,
            GroupIDIsNull
        }

        public EngineException(string a_strMessage, Reasons a_Reason)
            : base(a_strMessage)
        {
            Reason = a_Reason;
        }

        public Reasons Reason { get; private set; }
    }
}
