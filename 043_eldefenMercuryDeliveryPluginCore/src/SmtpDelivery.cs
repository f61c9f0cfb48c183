/*
 * Sends a job as an email through the first SMTP host that accepts it. Deliver builds the message
 * from the Mail* properties plus a cc list taken from the plugin settings. It reads the user name,
 * decrypts the password from those same settings, and loads the host list from a settings file
 * under %APPDATA%. It then tries the hosts in file order with a new SmtpClient for each, deleting
 * matching temp attachment files after every attempt. MailTo, MailFrom, MailReplyTo and
 * MailAttachments must be set before Deliver, since BuildMessage uses each of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Permissions;
using System.Threading;


using System.IO;
using System.Xml;
using System.Xml.Serialization;

using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;

using eldefen.Common;
using eldefen.Mercury.Library;


namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public class SmtpDelivery : DeliveryBase
    {
        private string _strMailTo;
        private string _strMailSubject;
        private string _strMailBody;
        private string _strMailFrom;
        private string _strMailReplyTo;

        /// <summary>
        /// No list is created by default, so Deliver needs one assigned, even an empty one.
        /// </summary>
        private List<string> _mail_attachments;

        public string MailTo
        {
            get
            {
                return _strMailTo;
            }
            set
            {
                _strMailTo = value;
            }
        }

        public string MailSubject
        {
            get
            {
                return _strMailSubject;
            }
            set
            {
                _strMailSubject = value;
            }
        }

        public string MailBody
        {
            get
            {
                return _strMailBody;
            }
            set
            {
                _strMailBody = value;
            }
        }

        public string MailFrom
        {
            get
            {
                return _strMailFrom;
            }
            set
            {
                _strMailFrom = value;
            }
        }

        public string MailReplyTo
        {
            get
            {
                return _strMailReplyTo;
            }
            set
            {
                _strMailReplyTo = value;
            }
        }

        public List<string> MailAttachments
        {
            get
            {
                return _mail_attachments;
            }
            set
            {
                _mail_attachments = value;
            }
        }

        public SmtpDelivery(AvailablePlugin destinationPlugin, string strXapPath, DeliveryInitiateReturn diReturn)
            : base(destinationPlugin, strXapPath, diReturn)
        {
        }

        /// <summary>
        /// Every address is parsed by MailAddress, so one malformed entry throws before any host is
        /// tried.
        /// </summary>
        private MailMessage BuildMessage()
        {
            var message = new MailMessage();

            message.ReplyToList.Add(new MailAddress(MailReplyTo));


            // Reads the cc attribute of mailTo in the plugin settings, and that attribute must be
            // present.
            string strCC = this.DestinationPlugin.Config.Settings.SelectSingleNode("mailTo/@cc").InnerText;

            if (!string.IsNullOrWhiteSpace(strCC))
            {
                strCC.Split(';').ToList().ForEach(i =>
                    {
                        message.CC.Add(new MailAddress(i));
                    });
            }

            MailTo.Split(';').ToList().ForEach(i => message.To.Add(new MailAddress(i)));

            message.Subject = MailSubject;
            message.Body = MailBody;

            message.From = new MailAddress(MailFrom);

            // Each path becomes a file attachment, and Attachment opens the file at this point, so
            // a missing file fails before any send.
            this.MailAttachments.ForEach(i => message.Attachments.Add(new Attachment(i)));

            return message;
        }

        /// <summary>
        /// Returns (host, port) pairs in document order from the first smtpServers element in the
        /// settings file.
        /// </summary>
        private List<global::Mercury.Library.Tuple<string, int>> GetSmtpHosts()
        {
            string strSettingsFilename, strSettingsPath;

            strSettingsFilename = "mercury.xml";

            // A non-blank SettingsFile property replaces the default mercury.xml name.
            var prop = global::Mercury.DeliveryPlugin.Common.Properties.SettingsFile;

            if (!string.IsNullOrWhiteSpace(prop))
            {
                strSettingsFilename = prop;
            }

            // Example: with the default name this expands to the current user's
            // %APPDATA%\Eldefen\Mercury\mercury.xml.
            strSettingsPath = System.Environment.ExpandEnvironmentVariables(String.Format("%APPDATA%\\Eldefen\\Mercury\\{0}", strSettingsFilename));

            XmlDocument settings = new XmlDocument();
            settings.Load(strSettingsPath);

            var smtpServerSettings = settings.GetElementsByTagName("smtpServers");
            var smtpServers = smtpServerSettings.Item(0);

            var ret = new List<global::Mercury.Library.Tuple<string, int>>();

            // smtpServers will always be there for the format we're using
            foreach (XmlNode node in smtpServers.ChildNodes)
            {
                // obtain the host, smtp port
                if (node.Attributes == null || node.Attributes["host"] == null)
                {
                    continue;
                }

                // A missing or non-numeric port falls back to 25, so host="mail" port="x" gives
                // (mail, 25); a child with no host attribute, including a text or comment node, is
                // skipped.
                int port;
                if (node.Attributes["port"] == null || !int.TryParse(node.Attributes["port"].Value, out port))
                {
                    port = 25;
                }

                ret.Add(new global::Mercury.Library.Tuple<string, int>(node.Attributes["host"].Value, port));
            }

            return ret;
        }

        private string GetSmtpUserName()
        {
            XmlNode node;

            node = this.DestinationPlugin.Config.Settings.SelectSingleNode("mailTo/@user");
            return node.InnerText;
        }

        private string GetSmtpPassword()
        {
            XmlNode node;
            NetworkCredential cred;

            node = this.DestinationPlugin.Config.Settings.SelectSingleNode("mailTo/@encPassword");
            // The password is decrypted with the job's ProcessGUID as the key; the
            // NetworkCredential only carries the result back out through Password.
            cred = new NetworkCredential(GetSmtpUserName(), EncryptionUtility.Decrypt(this.DiReturn.ProcessGUID, node.InnerText));

            return cred.Password;
        }

        /// <summary>
        /// Tries each host in order until one send succeeds. A failed recipient or a timeout moves
        /// on to the next host. Temp attachments are deleted after every attempt; the attachments are
        /// disposed once the last attempt is over, and an SmtpException says that no host took the message.
        /// </summary>
        public override void Deliver()
        {
            // The message is built once and reused for every host attempt.
            var message = this.BuildMessage();

            try
            {
                var username = this.GetSmtpUserName();
                var password = this.GetSmtpPassword();

                var hosts  = this.GetSmtpHosts();

                SmtpClient client;

                bool fSucceeded = false;
                // iterate until a good host is found
                foreach (var host in hosts)
                {
                    if (fSucceeded)
                    {
                        break;
                    }

                    client = new SmtpClient();

                    client.Port = host.Item2;
                    client.Host = host.Item1;
                    // The timeout is in milliseconds, so each host gets up to 60 seconds per Send.
                    client.Timeout = 60000; // 1 minute
                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                    client.UseDefaultCredentials = false;

                    this.DiReturn.WriteEntry(String.Format("Sending: {0}:{1} To: {2} From: {3}", client.Host, client.Port, message.To, message.From), "debug");

                    try
                    {
                        // The same credentials are sent to every host in the list.
                        NetworkCredential credential = new NetworkCredential(username, password);
                        client.Credentials = credential;

                        client.Send(message);
                        fSucceeded = true;

                        // Disposing releases the attachment file handles before the finally below,
                        // so the temp files can then be deleted.
                        message.Attachments.ToList().ForEach(i => i.Dispose());

                        break;
                    }
                    catch (SmtpFailedRecipientException ex)
                    {
                        // There is no continue here, so the finally still runs and the loop moves
                        // on to the next host. This catch must come before the SmtpException one
                        // because SmtpFailedRecipientException derives from SmtpException.
                        this.DiReturn.WriteEntry(String.Format("Became hung up on one of these recipients -- {0}, {1}, {2}...", ex.FailedRecipient, message.To[0].Address, message.CC.Count > 0 ? message.CC[0].Address : string.Empty), "warn");
                    }
                    catch (TimeoutException ex)
                    {
                        this.DiReturn.WriteEntry(String.Format("Timed out on {0}:{1}, proceeding to next one...", host.Item1, host.Item2), "warn");

                        continue;
                    }
                    catch (SmtpException ex)
                    {
                        // On any host but the last the error is dropped. On the last it
                        // propagates, so the "no host" exception below is never reached.
                        // ReferenceEquals works because each tuple in hosts is a separate object.
                        if (!ReferenceEquals(host, hosts.Last()))
                        {
                            continue;
                        }
                        throw ex;
                    }
                    finally
                    {

                        // Only attachments whose Name starts with the destination's ExternalId
                        // value count as temp files, and any deletion error is swallowed.
                        IEnumerable<string> tempFileNames;
                        tempFileNames = from att in message.Attachments
                                        where att.Name.StartsWith(DestinationPlugin.Config.ExternalDestination.ExternalId.Value)
                                        select att.Name;

                        tempFileNames.ToList().ForEach(i =>
                        {
                            if (File.Exists(i))
                            {
                                try
                                {
                                    File.Delete(i);
                                }
                                catch (Exception e)
                                {
                                    // Exception deleting file
                                }
                            }
                        });
                    }
                }

                if (!fSucceeded)
                {
                    // Reached when hosts is empty or when every attempt ended in a recipient
                    // failure or a timeout.
                    throw new SmtpException("The message could not be sent through any configured SMTP host.");
                }
            }
            finally
            {
                // Every path, sent or not, releases the attachment files.
                message.Attachments.ToList().ForEach(i => i.Dispose());
            }

            return;
        }

    }
}
