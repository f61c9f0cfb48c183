/*
 * Keeps a per-contact message log as a text file of tab-separated lines. The constructor picks the
 * file, WriteMessageLog appends one escaped line per message, and ReadMessageLog parses the lines
 * back into entries. Escape and Unescape keep tabs and line breaks inside a name or text from
 * splitting a field or a line. The count that gives each message its index is read from the file
 * once, on the first write.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>
    /// The message log of the conversation with one contact: one file per contact in the history
    /// folder, a line per message (time, who, from whom, the text with its line breaks escaped).
    /// </summary>
    public class clsMessageHistory
    {
        public enum MessageFrom { Self, Received, System }

        public class MessageEntry
        {
            public DateTime Time;
            public string Name;
            public MessageFrom From;
            public string Message;
        }

        private readonly string m_strFile;
        /// <summary>
        /// A value of -1 means the lines already in the file have not been counted yet; the first
        /// write sets the count from ReadMessageLog.
        /// </summary>
        private int m_nCount = -1;

        public clsMessageHistory(string strHistoryFolder, string strID)
        {
            Directory.CreateDirectory(strHistoryFolder);
            // Characters not allowed in a file name become underscores, so IDs that differ only in
            // such characters share one log file.
            foreach (char c in Path.GetInvalidFileNameChars())
                strID = strID.Replace(c, '_');
            m_strFile = Path.Combine(strHistoryFolder, strID + ".log");
        }

        /// <summary>The contact the log is kept for, as its file name shows it.</summary>
        public string Contact
        {
            get { return Path.GetFileNameWithoutExtension(m_strFile); }
        }

        /// <summary>Appends a message; returns its index in the log.</summary>
        public int WriteMessageLog(DateTime dtTime, string strName, MessageFrom oFrom, string strText)
        {
            lock (this)
            {
                if (m_nCount < 0)
                    m_nCount = ReadMessageLog().Count;
                // The time is written in the round-trip "o" format, so ReadMessageLog can parse it
                // back with RoundtripKind.
                File.AppendAllText(m_strFile, string.Join("\t", dtTime.ToString("o"), Escape(strName ?? ""), oFrom.ToString(), Escape(strText)) + "\n");
                // Returns the index before incrementing it: with three entries already in the
                // file, the new message gets 3 and the next one gets 4.
                return m_nCount++;
            }
        }

        public List<MessageEntry> ReadMessageLog()
        {
            List<MessageEntry> lst = new List<MessageEntry>();
            if (!File.Exists(m_strFile))
                return lst;
            foreach (string strLine in File.ReadAllLines(m_strFile))
            {
                string[] astr = strLine.Split('\t');
                // Lines without exactly four fields are skipped, since escaping keeps tabs out of
                // the fields.
                if (astr.Length != 4)
                    continue;
                lst.Add(new MessageEntry
                {
                    Time = DateTime.Parse(astr[0], null, System.Globalization.DateTimeStyles.RoundtripKind),
                    Name = Unescape(astr[1]),
                    From = (MessageFrom)Enum.Parse(typeof(MessageFrom), astr[2]),
                    Message = Unescape(astr[3])
                });
            }
            return lst;
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    // Any other escaped character is kept as it is, so an escaped backslash
                    // becomes one backslash; a lone backslash at the end of the string is kept.
                    sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
                }
                else
                    sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }
}
