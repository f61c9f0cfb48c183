using System;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Exception carrying the module, method and error code where it was raised; logged when made.
    /// </summary>
    public class ALAException : Exception
    {
        public string Module { get; private set; }
        public string Method { get; private set; }
        public int ErrorCode { get; private set; }

        public ALAException(string strModule, string strMethod, int nErrorCode, string strMessage,
            Logging.ExceptionHandlingAction action, Logging.eLogProducts product, string strAppName)
            : base(strMessage)
        {
            Module = strModule;
            Method = strMethod;
            ErrorCode = nErrorCode;
            Logging.Write("ERROR", product, strAppName, strModule + "." + strMethod + " (" + nErrorCode + "): " + strMessage);
        }
    }
}
