/*
 * Formats a caught exception as "Type.Method: message (detail; detail)" and writes it with
 * Trace.WriteLine. Both public overloads end in Write: the first takes the full exception text
 * (with stack) or only Message, and the second takes the caller's own message.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// Reports exceptions caught in operational code to the trace log (and to Log when enabled).
    /// </summary>
    public static class ApplicationAssistant
    {
        public static void HandleOperationalException(MethodBase a_Method, bool a_bIncludeStack, Exception a_Exception, params string[] a_astrDetails)
        {
            Write(a_Method, a_Exception, a_bIncludeStack ? a_Exception.ToString() : a_Exception.Message, a_astrDetails);
        }

        public static void HandleOperationalException(MethodBase a_Method, Exception a_Exception, string a_strMessage, params string[] a_astrDetails)
        {
            Write(a_Method, a_Exception, a_strMessage, a_astrDetails);
        }

        private static void Write(MethodBase a_Method, Exception a_Exception, string a_strMessage, string[] a_astrDetails)
        {
            // With a null method the text starts with ": "; a null DeclaringType makes ?. yield
            // null, which concatenates as empty, giving ".Name".
            string strWhere = a_Method == null ? "" : a_Method.DeclaringType?.Name + "." + a_Method.Name;
            string strText = strWhere + ": " + a_strMessage;
            if (a_astrDetails != null && a_astrDetails.Length > 0)
                strText += " (" + string.Join("; ", a_astrDetails) + ")";
            Trace.WriteLine(strText);
        }
    }
}
