using System;

namespace Mercury.Library
{
    /// <summary>
    /// The Mercury error log: each entry goes to the product log (ProductLogger).
    /// </summary>
    public static class LogUtils
    {
        public static readonly ErrorLogWriter ErrorLog = new ErrorLogWriter();

        public class ErrorLogWriter
        {
            public void Log(string strMessage)
            {
                ProductLogger.Log(ProductLogger.Context.PrimaryMethodContext, strMessage);
            }
        }
    }
}
