/*
 * Network access for the program, through a lazily created shared instance that Get hands out.
 * Connect dials a connection when no network adapter is up, and Disconnect or Dispose hangs it up
 * again. IsOnline tests whether the internet can be reached, using an address read from a
 * redundancy INI file. The transfer methods download, read and post through the dznets Http
 * helper, which reports progress and checks for cancellation. Other methods parse, format and
 * resolve addresses. Two caches cut repeated work: adapter state is static and reused for 30
 * seconds, and the HTTP online test is kept per instance for 10 seconds.
 */
namespace eldefen.Common.Library
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Management;
    using System.Collections;
    using System.Linq;
    using dznets;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public sealed partial class INet : IDisposable
    {
        #region Constructors

        #region Constant Declarations

        private const string AlaredunXmlOverridesPath = "SETTINGS/ALAREDUN/OVERRIDES";
        /// <summary>
        /// Default for Timeout, which is handed to each Http built for file downloads, posts and
        /// header requests.
        /// </summary>
        private const int DefaultTimeout = 100000;
        /// <summary>
        /// Used as the Http timeout of the IsOnline test and as the Ping.Send timeout, where it is
        /// read as milliseconds (20 s).
        /// </summary>
        private const int DefaultIsOnlineTimeout = 20000;
        /// <summary>
        /// Block size given to each Http that CreateHttp builds.
        /// </summary>
        private const int DefaultBufferSize = 1024;
        private const int TcpClientTestPortNumber = 80;
        /// <summary>
        /// Section and key looked up in the redundancy INI for the connection test address;
        /// IsOnline, UpdateRedundancyFile and ValidateRedundancyFile all read this entry.
        /// </summary>
        private const string DefaultInternetTestRedunSection = "MISC";
        private const string DefaultInternetTestRedunKey = "HTTPConnectionTest";

        /// <summary>
        /// Fallback address used whenever ReadIniValue returns null for the connection test entry.
        /// </summary>
        private const string DefaultInternetTestUrl = "http://www.vendor-updates.example/redundancy/alaredun.ini";
        #endregion

        #region Field Declarations

        /// <summary>
        /// Created on the first Get call; Lazy's default mode makes that creation thread-safe, so
        /// concurrent first calls share one instance.
        /// </summary>
        private static readonly Lazy<INet> inetInstance = new Lazy<INet>(() => new INet());
        /// <summary>
        /// Filled from WebRequest.DefaultWebProxy by the WebProxy getter on first use, then kept.
        /// </summary>
        private static IWebProxy webProxy;
        private static bool internetAvailable = false;
        /// <summary>
        /// Static, so every instance shares the adapter answer; it starts at DateTime.MinValue, so
        /// the first IsInternetAvailable call always tests.
        /// </summary>
        private static DateTime internetAvailableLastChecked;

        #region General members

        private readonly bool writeLogs;
        private readonly bool pingEnabled;

        #endregion

        #region Eldefen Online-Test-Service

        /// <summary>
        /// Maps a lower-cased host name to its IPv4 string; HostNameToIPAddress fills it and
        /// Dispose clears it. Every access locks on the list itself.
        /// </summary>
        private readonly SortedList ipCache = new SortedList();
        /// <summary>
        /// Fallback for EldefenINI while no path has been assigned.
        /// </summary>
        private readonly string alaRedunIniPath = string.Empty;

        #endregion

        #endregion
        #endregion

        #region Declarations and Enumerations and Structs

        public delegate void DataTransferHandler(object sender, TransferEventArgs e);
        /// <summary>
        /// Backing delegate for TransferProgress; OnTransfer invokes it from the Http progress
        /// callback.
        /// </summary>
        private DataTransferHandler DataExchangeTransferProgress;

        /// <summary>
        /// Selects which part of an address FormatURL returns.
        /// </summary>
        public enum URLTYPE
        {
            FA_URL = 1,
            FA_DOMAIN = 2,
            FA_HOST = 3,
            FA_TLD = 4,
            FA_MLD = 5,
            FA_FTP = 6
        }

        /// <summary>
        /// Result of GetURLFileInfo; URLFileDateTime stays DateTime.MinValue when no parsable
        /// Last-Modified header came back.
        /// </summary>
        public struct UrlFileInfo
        {
            public DateTime URLFileDateTime;
        }

        // Desktop API Declarations

        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        private static extern bool InternetGetConnectedState(ref int lpdwFlags, int dwReserved);

        // Functional API Declarations

        [DllImport("wininet.dll")]
        private static extern int InternetDial(IntPtr hwndParent, string lpszConnectoid, int dwFlags, out int lpdwConnection, int dwReserved);
        /// <summary>
        /// Called by Disconnect with the handle that InternetDial returned.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern int InternetHangUp(int dwConnection, int dwReserved);
        [DllImport("connect.dll")]
        private static extern int IsInternetConnected();

        private const int INTERNET_CONNECTION_OFFLINE = 0x20;
        private const int INTERNET_DIAL_UNATTENDED = 0x8000;
        /// <summary>
        /// InternetDial returns this on success; any other return value makes Connect return false.
        /// </summary>
        private const int ERROR_SUCCESS = 0;

        #endregion

        #region Events

        public event DataTransferHandler TransferProgress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                DataExchangeTransferProgress += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                DataExchangeTransferProgress -= value;
            }
        }

        #endregion

        #region Proprties and Variables Declarations

        /// <summary>
        /// Handle from InternetDial, kept until Disconnect hangs it up; zero when nothing is
        /// dialed.
        /// </summary>
        private int dialupConnection = 0, retryCount;
        /// <summary>
        /// Message of the last exception caught by a file, buffer or header request.
        /// </summary>
        private string statusMessage;
        /// <summary>
        /// Read by each Http's Cancelled callback. The transfer methods reset it to false before
        /// starting, so it must be set while a transfer runs, not before.
        /// </summary>
        private bool cancelDownload = false;
        /// <summary>
        /// True only after Connect dialed and got a nonzero handle; it gates Disconnect.
        /// </summary>
        private bool hangupRequired = false;
        private int timeout = DefaultTimeout;
        private string eldefenIni;

        /// <summary>
        /// Read when the file, post and header requests build their Http; GetURLAsBuffer can pass
        /// its own value instead. The setter is private, so outside callers can't change it.
        /// </summary>
        public int Timeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeout;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                timeout = value;
            }
        }

        private readonly int isOnlineTimeout = DefaultIsOnlineTimeout;
        /// <summary>
        /// Starts at DateTime.MinValue, so the first IsOnline call always makes a request;
        /// WorkOffline(true) resets it to force a new one.
        /// </summary>
        private DateTime lastOnlineCheck;
        private bool lastOnlineResult = false;

        public bool CancelDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cancelDownload;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cancelDownload = value;
            }
        }

        /// <summary>
        /// Path of the redundancy INI (alaredun.ini) whose MISC/HTTPConnectionTest entry names the
        /// address IsOnline tries.
        /// </summary>
        public string EldefenINI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Falls back to alaRedunIniPath while no path has been assigned, so assigning null
                // restores the fallback.
                return eldefenIni ?? alaRedunIniPath;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                eldefenIni = value;
            }
        }

        private static IWebProxy WebProxy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Caches the first non-null default proxy. While DefaultWebProxy is null, every
                // access reads it again; once a proxy is cached, later changes to DefaultWebProxy
                // are not seen.
                if (webProxy == null)
                    webProxy = WebRequest.DefaultWebProxy;
                return webProxy;
            }
        }

        public int IsOnlineTimeout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isOnlineTimeout;
            }
        }

        #endregion

        /// <summary>
        /// Parts filled by GetUrlInfo; Empty is the default struct, with every string null.
        /// </summary>
        public struct UrlInfo
        {
            public string strAddress;
            public string strHost;
            public string strPath;
            public string strPage;
            public string strPagePath;
            public string strHeader;
            public string strPort;
            public static readonly UrlInfo Empty = new UrlInfo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
            // Hangs up only a connection that this instance dialed, then drops the cached host
            // lookups.
            if (disposing)
            {
                this.Disconnect();
                this.ipCache.Clear();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static INet Get()
        {
            // Every call returns the same instance, which is created on the first call.
            return inetInstance.Value;
        }

        /// <summary>
        /// Makes sure a connection exists: true when the internet is reachable, otherwise it dials
        /// the default connection (unattended) and remembers to hang it up again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Connect(IntPtr parentWindowHandle)
        {
            // IsInternetAvailable only checks for an active non-loopback adapter (cached for 30
            // s), so a LAN with no route out still counts as connected and no dial happens.
            if (IsInternetAvailable())
                return true;

            try
            {
                int connection;
                if (InternetDial(parentWindowHandle, null, INTERNET_DIAL_UNATTENDED, out connection, 0) == ERROR_SUCCESS)
                {
                    this.dialupConnection = connection;
                    // A zero handle is treated as nothing to hang up, so a later Disconnect does
                    // nothing.
                    this.hangupRequired = connection != 0;
                    return true;
                }
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No wininet on this system: there is nothing to dial.
            }

            return false;
        }

        public bool Connect()
        {
            return this.Connect(IntPtr.Zero);
        }

        public bool Connected()
        {
            // Uses the same adapter check as Connect, not the HTTP test that IsOnline makes.
            return IsInternetAvailable();
        }

        /// <summary>
        /// Hangs up a dial-up connection that Connect opened; other connections are left alone.
        /// </summary>
        public void Disconnect()
        {
            if (!this.hangupRequired)
                return;

            try
            {
                InternetHangUp(this.dialupConnection, 0);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
            }

            // Cleared even when wininet is missing, so a second Disconnect does nothing.
            this.dialupConnection = 0;
            this.hangupRequired = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateRedundancyFile(double customerNumber)
        {
            // EldefenINI serves both as the source of the download address and as the file to
            // overwrite.
            return this.UpdateRedundancyFile(customerNumber, this.EldefenINI);
        }

        /// <summary>
        /// Downloads the current redundancy file for the customer over the file at redunPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateRedundancyFile(double customerNumber, string redunPath)
        {
            if (string.IsNullOrEmpty(redunPath))
                return false;

            // The address is read before GetURLAsFile opens redunPath with FileMode.Create, which
            // empties the file; in the other order the entry would already be gone.
            string url = ReadIniValue(redunPath, DefaultInternetTestRedunSection, DefaultInternetTestRedunKey) ?? DefaultInternetTestUrl;
            return this.GetURLAsFile(url + "?cust=" + customerNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), redunPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Service.RDREDUN ValidateRedundancyFile()
        {
            return this.ValidateRedundancyFile(this.EldefenINI);
        }

        /// <summary>
        /// A missing file is RD_SERVICESFILEMISSING, a file without the MISC connection test entry
        /// is RD_SERVICESNONE, and a file older than 30 days is RD_SERVICESSTALE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Service.RDREDUN ValidateRedundancyFile(string redunPath)
        {
            // The checks run in this order, so a file without the entry reports RD_SERVICESNONE
            // even when it is also older than 30 days.
            if (string.IsNullOrEmpty(redunPath) || !File.Exists(redunPath))
                return Service.RDREDUN.RD_SERVICESFILEMISSING;

            if (ReadIniValue(redunPath, DefaultInternetTestRedunSection, DefaultInternetTestRedunKey) == null)
                return Service.RDREDUN.RD_SERVICESNONE;

            // Age is measured from the last write time: a file written 31 days ago gives
            // RD_SERVICESSTALE, and one written 29 days ago gives RD_SUCCESS.
            if (DateTime.Now - File.GetLastWriteTime(redunPath) > TimeSpan.FromDays(30))
                return Service.RDREDUN.RD_SERVICESSTALE;

            return Service.RDREDUN.RD_SUCCESS;
        }

        /// <summary>
        /// True only for a dotted IPv4 address of four parts, each 0-255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsIPAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
                return false;

            string[] parts = address.Split('.');
            if (parts.Length != 4)
                return false;

            foreach (string part in parts)
            {
                int value;
                // The length limit of three keeps int.TryParse within range and rejects padded
                // parts such as 0001, while a part like 010 still passes.
                if (part.Length == 0 || part.Length > 3 || !part.All(char.IsDigit) || !int.TryParse(part, out value) || value > 255)
                    return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnline(bool verbose, ProductInfo.Applications application)
        {
            return this.IsOnline();
        }

        /// <summary>
        /// Requests the connection test address (MISC/HTTPConnectionTest of the redundancy INI, or
        /// the default) within IsOnlineTimeout. The answer is kept for 10 seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnline()
        {
            // Within 10 seconds of the last test, the stored answer is returned without a request,
            // whether it was true or false.
            if (DateTime.Now - this.lastOnlineCheck < TimeSpan.FromSeconds(10))
                return this.lastOnlineResult;

            string url = ReadIniValue(this.EldefenINI, DefaultInternetTestRedunSection, DefaultInternetTestRedunKey) ?? DefaultInternetTestUrl;
            bool online;
            try
            {
                // Goes through the shared proxy and waits up to IsOnlineTimeout; only the headers
                // are requested, via Head.
                var http = new Http { Timeout = this.isOnlineTimeout, Proxy = WebProxy };
                http.Head(url);
                online = true;
            }
            catch (WebException ex)
            {
                // Any answer from the server, even an error page, means the line is up.
                online = ex.Response != null;
            }
            catch (Exception)
            {
                // Any exception that is not a WebException counts as offline.
                online = false;
            }

            // Both outcomes are stored, so an offline answer also holds for the next 10 seconds.
            this.lastOnlineCheck = DateTime.Now;
            this.lastOnlineResult = online;
            return online;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsOnline(SettingsManager oSettingsManager)
        {
            return this.IsOnline();
        }

                /// <summary>
        /// True when there is no way out to the internet, so the caller should work offline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WorkOffline()
        {
            return this.WorkOffline(false);
        }

        /// <summary>
        /// With overrideForCurrentUser the connection test is made again rather than taken from
        /// the last answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WorkOffline(bool overrideForCurrentUser)
        {
            // Setting DateTime.MinValue makes the age check in IsOnline fail, which forces a new
            // request.
            if (overrideForCurrentUser)
                this.lastOnlineCheck = DateTime.MinValue;
            return !this.IsOnline();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(long address, out int responseTime)
        {
            try
            {
                responseTime = 0;
                System.Net.IPAddress ipAddress = new System.Net.IPAddress(address);
                if (ipAddress.Equals(System.Net.IPAddress.None))
                {
                    return false;
                }

                Ping ping;
                ping = new Ping();
                // Waits up to isOnlineTimeout milliseconds (20 s by default) for the reply.
                var reply = ping.Send(ipAddress, this.isOnlineTimeout);
                if (reply.Status == IPStatus.Success)
                {
                    responseTime = (int)reply.RoundtripTime;
                    // we are online
                    return true;
                }

                // A timed-out or unreachable reply leaves responseTime at 0; only an exception
                // sets it to -1.
                return false;
            }
            catch (Exception ex)
            {
                responseTime = -1;
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(long address)
        {
            return this.PingAddress(address, out int dummy);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(string address, out int responseTime)
        {
            responseTime = 0;
            // Host names are refused here, so they must first be resolved with
            // HostNameToIPAddress; the check also ensures that Parse below gets a dotted IPv4
            // string.
            if (!this.IsIPAddress(address))
            {
                return false;
            }

            var ipAddress = IPAddress.Parse(address);
            // IPAddress.Address packs the four bytes into the long that the other overload takes.
            return this.PingAddress(ipAddress.Address, out responseTime);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool PingAddress(string address)
        {
            return this.PingAddress(address, out int dummy);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetUrlInfo(string url, out UrlInfo urlInfo)
        {
            if ((url ?? "") == "" || url.Contains(":///"))
            {
                // strCaller: While the Uri class can parse these correctly,
                // there's no good reason to since they are local references.
                urlInfo = UrlInfo.Empty;
                return false;
            }

            try
            {
                urlInfo = UrlInfo.Empty;
                var objRegEx = new Regex("(.*?://)(.*?)(/.*?)?$");
                var objMatcher = objRegEx.Match(url);

                // sets the following :: URL, Host, Path
                urlInfo.strAddress = url;
                urlInfo.strPath = objMatcher.Groups[3].Value;
                // The port defaults to 80 whatever the scheme, and it is replaced only when the
                // host carries an explicit port.
                urlInfo.strPort = Conversions.ToString(80);
                var localHost = objMatcher.Groups[2];
                urlInfo.strHost = localHost.Value;

                // hostname contains port info
                int colonIndex = (urlInfo.strHost ?? "").IndexOf(":");
                if (colonIndex >= 0)
                {
                    string[] tmpSpltURL;

                    // strip the port info from the host
                    tmpSpltURL = (urlInfo.strHost ?? "").Split(':');
                    urlInfo.strHost = tmpSpltURL[0];
                    // After the split on ':', only the first two pieces are used: h:8080 gives
                    // host h and port 8080.
                    urlInfo.strPort = tmpSpltURL[1].TrimEnd('/');
                }

                // strip any trailing '/' so pointers in path can
                // be handled correctly
                var localStrPath = urlInfo.strPath;
                // Trailing slashes are removed first, so /a/b/ becomes /a/b and the page below is
                // b rather than empty.
                urlInfo.strPath = localStrPath.TrimEnd(new char[] { '/' });

                // sets the page name
                int ptrIdx= (urlInfo.strPath ?? "").LastIndexOf('/');
                if (ptrIdx >= 0)
                {
                    // From /a/b/p.htm this gives page p.htm and page path /a/b. A host-only URL
                    // has an empty path, finds no '/', and leaves both null.
                    urlInfo.strPage = urlInfo.strPath.Substring(ptrIdx + 1);
                    urlInfo.strPagePath = urlInfo.strPath.Substring(0, ptrIdx);
                }

                return true;
            }
            catch (Exception ex)
            {
            }

            // Reached only after an exception was caught; the partly filled struct is replaced by
            // Empty.
            urlInfo = UrlInfo.Empty;
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string HostNameToIPAddress(string hostName)
        {
            return this.HostNameToIPAddress(hostName, true);
        }

        /// <summary>
        /// The first IPv4 address of the host, or null when it cannot be resolved. An address is
        /// returned as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string HostNameToIPAddress(string hostName, bool useCache)
        {
            // An IPv4 string is returned unchanged, with no lookup and no caching.
            if (this.IsIPAddress(hostName))
                return hostName;

            // The cache key is the lower-cased name, so Server.Local and server.local share one
            // entry.
            if (useCache)
            {
                string cached = this.GetIPFromCache(hostName);
                if (cached != null)
                    return cached;
            }

            try
            {
                // Only IPv4 addresses are considered, so a host that has only IPv6 addresses
                // returns null.
                IPAddress found = Dns.GetHostAddresses(hostName).FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                if (found == null)
                    return null;
                // The result is stored even when useCache is false, so a fresh lookup refreshes
                // the entry for later calls. Failed lookups are not stored and are retried on
                // every call.
                this.AddIPToCache(found.ToString(), hostName);
                return found.ToString();
            }
            catch (Exception)
            {
                // Resolution errors come back as null rather than as exceptions.
                return null;
            }
        }

        private Http CreateHttp(int requestTimeout)
        {
            // Every request goes through the shared proxy from WebProxy.
            var http = new Http { Timeout = requestTimeout, BufferSize = DefaultBufferSize, Proxy = WebProxy };
            // The lambda reads the field at each check, so setting CancelDownload on this instance
            // stops a running transfer.
            http.Cancelled = () => this.cancelDownload;
            http.Progress = (done, total, finished) =>
            {
                // A negative total (length unknown) becomes 0, and the percentage then stays 0.
                // For example, 512 of 2048 bytes gives 25.0.
                int totalBytes = total < 0 ? 0 : (int)total;
                double percent = totalBytes > 0 ? done * 100.0 / totalBytes : 0;
                this.OnTransfer(new TransferEventArgs((int)done, totalBytes, percent, (int)done, finished));
            };
            return http;
        }

        /// <summary>
        /// Downloads url into outputFilePath, raising TransferProgress per block. False (and no
        /// file left behind) when the request fails or CancelDownload is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetURLAsFile(string url, string outputFilePath)
        {
            // This reset discards a cancel requested before the call; only a cancel set during the
            // transfer takes effect.
            this.cancelDownload = false;
            try
            {
                // FileMode.Create truncates an existing file, so its old contents are lost from
                // this point on.
                using (var output = new FileStream(outputFilePath, FileMode.Create, FileAccess.Write))
                    this.CreateHttp(this.Timeout).Get(url, output);
                return true;
            }
            catch (Exception ex)
            {
                this.statusMessage = ex.Message;
                // The using block has already closed the stream, so the partial file can be
                // deleted; a failing delete is ignored so that false is still returned.
                try { File.Delete(outputFilePath); } catch (Exception) { }
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetURLAsBuffer(string url, ref string buffer)
        {
            this.GetURLAsBuffer(url, ref buffer, this.Timeout);
        }

        /// <summary>
        /// Reads url as text into buffer; on failure buffer is set to an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetURLAsBuffer(string url, ref string buffer, int timeout)
        {
            this.cancelDownload = false;
            try
            {
                buffer = this.CreateHttp(timeout).GetString(url);
            }
            catch (Exception ex)
            {
                this.statusMessage = ex.Message;
                // The caller sees only an empty buffer; the reason is kept in statusMessage.
                buffer = string.Empty;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PostURLFromFile(string url, string filePath)
        {
            // A missing or unreadable file throws from File.ReadAllBytes before any request is
            // made.
            this.PostURLFromBuffer(url, File.ReadAllBytes(filePath));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PostURLFromBuffer(string url, string buffer)
        {
            // A null string is sent as an empty body, and text is encoded as UTF-8.
            this.PostURLFromBuffer(url, System.Text.Encoding.UTF8.GetBytes(buffer ?? string.Empty));
        }

        /// <summary>
        /// POSTs the bytes to url; a failed request throws the WebException to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PostURLFromBuffer(string url, byte[] buffer)
        {
            this.cancelDownload = false;
            // The content type is application/octet-stream for every overload, including the text
            // one.
            this.CreateHttp(this.Timeout).Post(url, buffer, "application/octet-stream");
        }

        /// <summary>
        /// Returns one part of an address: the whole URL, the domain (name.tld), the host, the
        /// top-level domain, the middle-level name, or the URL with ftp:// in place of the scheme.
        /// Null when the address cannot be parsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string FormatURL(string url, URLTYPE urlType)
        {
            Uri uri;
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Contains("://") ? url : "http://" + url, UriKind.Absolute, out uri))
                return null;

            string[] labels = uri.Host.Split('.');
            switch (urlType)
            {
                case URLTYPE.FA_URL:
                    return uri.AbsoluteUri;
                case URLTYPE.FA_DOMAIN:
                    return labels.Length >= 2 ? labels[labels.Length - 2] + "." + labels[labels.Length - 1] : uri.Host;
                case URLTYPE.FA_HOST:
                    return uri.Host;
                case URLTYPE.FA_TLD:
                    return labels[labels.Length - 1];
                case URLTYPE.FA_MLD:
                    return labels.Length >= 2 ? labels[labels.Length - 2] : labels[0];
                case URLTYPE.FA_FTP:
                    return "ftp://" + uri.Host + uri.PathAndQuery;
            }

            // A URLTYPE value that matches no case falls through to null.
            return null;
        }

        /// <summary>
        /// The Last-Modified time the server gives for url; DateTime.MinValue when unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlFileInfo GetURLFileInfo(string url)
        {
            var info = new UrlFileInfo { URLFileDateTime = DateTime.MinValue };
            WebHeaderCollection headers = this.GetURLAsHeadersOnly(url);
            DateTime modified;
            // A failed header request, a missing header or an unparsable date all leave
            // DateTime.MinValue.
            if (headers != null && headers["Last-Modified"] != null && DateTime.TryParse(headers["Last-Modified"], out modified))
                info.URLFileDateTime = modified;
            return info;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Net.WebHeaderCollection GetURLAsHeadersOnly(string url)
        {
            try
            {
                // On failure, the message goes to statusMessage and null is returned.
                return this.CreateHttp(this.Timeout).Head(url);
            }
            catch (Exception ex)
            {
                this.statusMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Whether a network adapter is up; the answer is kept for 30 seconds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInternetAvailable()
        {
            // Results, including false, are reused for 30 seconds, so after an adapter comes up
            // this can still report false for up to half a minute.
            if (DateTime.Now - internetAvailableLastChecked > TimeSpan.FromSeconds(30))
            {
                internetAvailable = IsNetworkAdapterAvailable();
                internetAvailableLastChecked = DateTime.Now;
            }

            return internetAvailable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebRequestProxy(System.Net.WebRequest webRequest)
        {
            // When no default proxy exists, the request keeps its own proxy setting.
            if (WebProxy != null)
                webRequest.Proxy = WebProxy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWebReferenceProxy(System.Web.Services.Protocols.HttpWebClientProtocol httpWebClient)
        {
            if (WebProxy != null)
                httpWebClient.Proxy = WebProxy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnTransfer(TransferEventArgs e)
        {
            // With no subscribers, nothing is raised.
            DataExchangeTransferProgress?.Invoke(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNetworkAdapterAvailable()
        {
            // Loopback adapters don't count; any other interface that is up does, even one with no
            // route outside.
            return NetworkInterface.GetIsNetworkAvailable()
                && NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetIPFromCache(string hostName)
        {
            lock (this.ipCache)
                return (string)this.ipCache[hostName.ToLowerInvariant()];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddIPToCache(string ipAddress, string hostName)
        {
            lock (this.ipCache)
                this.ipCache[hostName.ToLowerInvariant()] = ipAddress;
        }

        /// <summary>
        /// Reads key from [section] of an INI file; null when the file, section or key is missing.
        /// </summary>
        private static string ReadIniValue(string path, string section, string key)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;

            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                // Section headers switch inSection on or off, matched case-insensitively; lines
                // outside the wanted section are skipped.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = string.Equals(line.Substring(1, line.Length - 2), section, StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }

            return null;
        }

        private sealed class AsyncResolve
        {
            public bool resolved = false;
        }
    }
}
