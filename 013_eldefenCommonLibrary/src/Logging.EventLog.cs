using System;
using System.Collections.Generic;
using System.Text;

namespace eldefen.Common.Library
{
    /// <summary>
    /// The event log entries of the report timeline: an entry is built up from a title, message lines and name/value
    /// pairs, and written as one line of the product log (Logging.Write) when saved. Entries saved inside a context
    /// (PushContext) carry that context's text.
    /// </summary>
    public partial class Logging
    {
        public enum eLogProgramModule { Appraisal_Report }

        public enum eLogClass { Information, Error }

        public enum eLogSeverity { Minor, Major, Critical, Blocker }

        public enum eLogEventType { Start_Event, End_Event }

        [ThreadStatic]
        static string s_context;

        /// <summary>Entries saved on this thread until the result is disposed carry the context's text.</summary>
        public static IDisposable PushContext(string context)
        {
            return new LogContext(context);
        }

        sealed class LogContext : IDisposable
        {
            readonly string m_previous;

            public LogContext(string context)
            {
                m_previous = s_context;
                s_context = context;
            }

            public void Dispose()
            {
                s_context = m_previous;
            }
        }

        public class EventLogItem
        {
            readonly eLogProducts m_product;
            readonly eLogProgramModule m_module;
            readonly eLogClass m_class;
            readonly eLogSeverity m_severity;
            readonly string m_title;
            readonly int m_contextCode;
            readonly bool m_withContext;
            readonly StringBuilder m_text = new StringBuilder();

            public EventLogItem(eLogProducts product, eLogProgramModule module, eLogClass logClass, eLogSeverity severity, string title, int contextCode, bool withContext)
            {
                m_product = product;
                m_module = module;
                m_class = logClass;
                m_severity = severity;
                m_title = title;
                m_contextCode = contextCode;
                // withContext: the entry keeps the context current when it is made, else the one current when it is saved.
                m_withContext = withContext;
                if (withContext && s_context != null)
                    m_text.Append(" (").Append(s_context).Append(')');
            }

            /// <summary>Adds "name: value"; with writeAdditionalHeadersBeforeMessageWrite the line starts a new section.</summary>
            public EventLogItem AddMessageLine(string name, string value, bool writeAdditionalHeadersBeforeMessageWrite = false)
            {
                m_text.Append(writeAdditionalHeadersBeforeMessageWrite ? " | " : "; ").Append(name).Append(": ").Append(value);
                return this;
            }

            public EventLogItem AddMessageLine(string message)
            {
                m_text.Append("; ").Append(message);
                return this;
            }

            public EventLogItem AddDictionary(Dictionary<string, object> values)
            {
                foreach (KeyValuePair<string, object> kv in values)
                    m_text.Append("; ").Append(kv.Key).Append('=').Append(kv.Value);
                return this;
            }

            public EventLogItem NewLine()
            {
                m_text.Append(" /");
                return this;
            }

            public void Save()
            {
                Save(null);
            }

            public void Save(Exception ex)
            {
                string context = m_withContext || s_context == null ? "" : " (" + s_context + ")";
                Write(m_class + "/" + m_severity, m_product, m_module.ToString(),
                      m_title + context + " #" + m_contextCode + m_text + (ex == null ? "" : " | " + ex));
            }
        }

        /// <summary>An entry whose lines are gathered first and written by FinalizeMessage.</summary>
        public class EventLogTemporary
        {
            public EventLogTemporary(eLogProducts product, eLogProgramModule module, eLogClass logClass, eLogSeverity severity, string title, int contextCode, bool withContext)
            {
                Messages = new EventLogItem(product, module, logClass, severity, title, contextCode, withContext);
            }

            public EventLogItem Messages { get; private set; }

            public void FinalizeMessage()
            {
                Messages.Save();
            }
        }
    }

    /// <summary>Handles an exception the caller does not pass on: it is logged, and shown when asked.</summary>
    public static class Exceptions
    {
        public static void Handle(Exception ex, bool bShow)
        {
            Logging.eLog(Logging.eLogProducts.UNIDENTIFIED, ex);
            if (bShow)
                System.Windows.Forms.MessageBox.Show(ex.Message);
        }
    }
}
