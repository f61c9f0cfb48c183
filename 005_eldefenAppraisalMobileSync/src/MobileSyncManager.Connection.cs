using System;
using System.IO;
using System.Net;

namespace eldefen.Appraisal.MobileSync
{
    public partial class MobileSyncManager
    {
        /// <summary>
        /// True when the sync service at the proxy's URL answers (any HTTP reply); false when it cannot be reached.
        /// </summary>
        public bool IsConnectedToServer
        {
            get
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GetSyncSVC().Url);
                    request.Timeout = 5000;
                    using (request.GetResponse())
                        return true;
                }
                catch (WebException ex)
                {
                    if (ex.Response != null)
                    {
                        ex.Response.Close();
                        return true;
                    }
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// True when the text can name a report file of a sync folder: not empty or blank, and without characters a
        /// file name cannot hold.
        /// </summary>
        public static bool IsValidFilename(string strFilename)
        {
            return !string.IsNullOrEmpty(strFilename) && strFilename.Trim().Length > 0
                && strFilename.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }
    }
}
