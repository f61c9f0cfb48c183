/*
 * Two plain data holders with public fields and no logic: one describes a mail message header and
 * the other an attachment by position, path and name.
 */
using System;
using System.Linq;

namespace eldefen.Common.Win32Mapi
{
    public class MailEnvelop
    {
        public string id;

        public DateTime date;

        public string from;

        public string subject;

        public bool unread;

        public int atts;
    }

    public class MailAttach
    {
        public int position;

        public string path;

        public string name;
    }
}
