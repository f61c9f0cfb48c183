using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Data.SqlClient;
using DevComponents.DotNetBar;
using eldefen.Common.Controls;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Represents options for use in displaying an extended HTML-based Eldefen message box.
    /// </summary>
    public class HtmlMessageBoxOptions
    {
        /// <summary>
        /// The combination of message box buttons displayed on the message box.
        /// </summary>
        private MessageBoxButtons buttons;

        /// <summary>
        /// A string that defines HTML content for the body of the Eldefen HTML message box.
        /// </summary>
        private string strHtmlMessageBoxFormat;

        /// <summary>
        /// A string that defines HTML content for the body of the Eldefen HTML message box.
        /// </summary>
        internal string HtmlMessageBoxFormat
        {
            get { return strHtmlMessageBoxFormat; }
            set { strHtmlMessageBoxFormat = value; }
        }

        /// <summary>
        /// The secondary (non-HTML) message to display in the message box.
        /// </summary>
        public string SecondaryMessage
        {
            get;
            set;
        }

        /// <summary>
        /// A string that defines  HTML content to display in the body of the Eldefen HTML message box.
        /// </summary>
        public string HtmlText
        {
            get;
            set;
        }

        /// <summary>
        /// A string that defines a web address the Eldefen HTML message box will navigate to on initialization.
        /// </summary>
        public string Url
        {
            get;
            private set;
        }

        /// <summary>
        /// A string that overrides the default message caption ("eldefen practice management") in the message box.
        /// </summary>
        public string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Shoud be specified if being used in a CWF environment, ensures the message box is always visible and modal.
        /// </summary>
        public System.Windows.Forms.Form Owner
        {
            get;
            set;
        }
        
        /// <summary>
        /// The icon to display in the Eldefen HTML message box.
        /// </summary>
        public Icon Icon
        {
            get;
            set;
        }

        /// <summary>
        /// A string that defines the text of the first custom button in the message box.
        /// </summary>
        public string ButtonText1
        {
            get;
            set;
        }
        
        /// <summary>
        /// A string that defines the text of the second custom button in the message box.
        /// </summary>
        public string ButtonText2
        {
            get;
            set;
        }

        /// <summary>
        /// A string that defines the text of the thrid custom button in the message box.
        /// </summary>
        public string ButtonText3
        {
            get;
            set;
        }

        /// <summary>
        /// An value from <see cref="MessageBoxIcon"/> that selects one of 4 different icons to display in the message box.
        /// </summary>
        public MessageBoxIcon MessageBoxIcon
        {
            get;
            set;
        }
        
        /// <summary>
        /// A value from <see cref="MessageBoxButtons"/> that selects one of 7 combinations of buttons to display in the message box.
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get { return buttons; }
            set { buttons = value; }
        }

        /// <summary>
        /// Initializes a new HtmlMessageBoxOptions object and loads the supplied url as the content of the message box.
        /// </summary>
        /// <param name="url">The web address to display in the message box.</param>
        public HtmlMessageBoxOptions(string url)
        {
            // Url has a private setter, so this constructor is the only way to give the options a
            // web address.
            Url = url;
        }

        /// <summary>
        /// Initializes a new HtmlMessageBoxOptions object.
        /// </summary>
        public HtmlMessageBoxOptions()
        {
            // Only this constructor sets a default button set; the url overload leaves Buttons at
            // the enum's zero value.
            buttons = MessageBoxButtons.OK;
        }
    }

    /// <summary>
    /// Provides a mechanism for releasing unmanaged resources.
    /// </summary>
    /// <typeparam name="TResource"></typeparam>
    public class ResourceDisposer<TResource> : IDisposable
    {

        /// <summary>
        /// Action to take when disposing managed resources.
        /// </summary>
        private readonly Action<TResource> disposeManagedAction;

        /// <summary>
        /// Action to take when disposing unmanaged resources.
        /// </summary>
        private readonly Action<TResource> disposeNativeAction;

        /// <summary>
        /// Returns the resource to be disposed.
        /// </summary>
        public TResource Resource
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns a bool indicating whether the resource has already been disposed before.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the RecourceDisposer class.
        /// </summary>
        /// <param name="resource">The resource to dispose.</param>
        public ResourceDisposer(TResource resource, Action<TResource> disposeManagedAction, Action<TResource> disposeNativeAction = null)
        {
            Resource = resource;
            this.disposeManagedAction = disposeManagedAction;
            this.disposeNativeAction = disposeNativeAction;
        }

        /// <summary>
        /// Disposes the resource and suppresses the garbage collector from calling the finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against running the dispose actions twice; a second Dispose call returns here
            // without touching the resource.
            if (IsDisposed) return;

            // disposeManagedAction is required: passing null to the constructor makes this line
            // throw on first Dispose, and IsDisposed stays false.
            disposeManagedAction(Resource);
            disposeNativeAction?.Invoke(Resource);

            // SuppressFinalize is called even though this class declares no finalizer, so it only
            // matters to a derived type that adds one.
            GC.SuppressFinalize(this);
            IsDisposed = true;
        }

        /// <summary>
        /// Disposes the resource by calling the protected virtual Dispose method.
        /// </summary>
        public void Dispose() { Dispose(true); }
    }

    public static class NtSecurity
    {

        private const int ERROR_INSUFFICIENT_BUFFER = 122;
        private const int ERROR_INVALID_FLAGS = 0x3ec;

        /// <summary>
        /// Returns the SID of a given user on the system.
        /// </summary>
        public static string GetSidForName(string systemName, string accountName)
        {
            try
            {
                
                int error = 0;

                IntPtr sid_ptr = IntPtr.Zero;
                IntPtr domainName_ptr = IntPtr.Zero;

                // Starting sizes of 0 go with null buffers; the first call is expected to fail
                // with ERROR_INSUFFICIENT_BUFFER and write the real sizes back.
                int cbSid = 0;
                int cbDomainNameSize = 0;

                // Get size.
                int rc = AdvApi.LookupAccountNameW(
                    systemName,
                    accountName,
                    sid_ptr,
                    ref cbSid,
                    domainName_ptr,
                    ref cbDomainNameSize,
                    out int peUse);

                // A nonzero result here means the sizing call succeeded without buffers, which
                // this method treats as a failed lookup.
                if (rc != 0)
                {
                    error = Marshal.GetLastWin32Error();
                    return string.Empty;
                }

                error = Marshal.GetLastWin32Error();
                // Any failure other than a too-small buffer (for example an unknown account) ends
                // the lookup with an empty string.
                if (error != ERROR_INSUFFICIENT_BUFFER)
                    return string.Empty;

                sid_ptr = Marshal.AllocHGlobal(cbSid);
                // The domain size comes back in characters, and the W call writes UTF-16, so two
                // bytes are reserved per character: 128 characters take 256 bytes.
                domainName_ptr = Marshal.AllocHGlobal(cbDomainNameSize * 2);

                rc = AdvApi.LookupAccountNameW(
                    systemName,
                    accountName,
                    sid_ptr,
                    ref cbSid,
                    domainName_ptr,
                    ref cbDomainNameSize,
                    out peUse);

                if (rc == 0)
                {
                    Marshal.FreeHGlobal(domainName_ptr);
                    Marshal.FreeHGlobal(sid_ptr);

                    error = Marshal.GetLastWin32Error();
                    return string.Empty;
                }

                // The domain name is not used, so its buffer is released as soon as the second
                // lookup succeeds.
                Marshal.FreeHGlobal(domainName_ptr);

                Advapi32.SID sid = (Advapi32.SID)Marshal.PtrToStructure(sid_ptr, typeof(Advapi32.SID));
                // The SID struct has been copied out of unmanaged memory, so the raw buffer can be
                // freed before conversion.
                Marshal.FreeHGlobal(sid_ptr);

                // Maximum string size in SIDs is 184 bytes (36 null terminator).
                IntPtr stringSidPtr = Marshal.AllocHGlobal(256);
                string retSid = string.Empty;

                rc = AdvApi.ConvertSidToStringSidW(ref sid, ref stringSidPtr);
                if (rc == 0)
                {
                    Marshal.FreeHGlobal(stringSidPtr);

                    error = Marshal.GetLastWin32Error();
                    return string.Empty;
                }

                // The string SID is read back from the pointer filled in by the conversion call.
                retSid = Marshal.PtrToStringAuto(stringSidPtr);

                Marshal.FreeHGlobal(stringSidPtr);

                return retSid;

            }
            catch (Exception)
            {
                // Every failure path, including exceptions from marshalling, yields an empty
                // string rather than null, so callers test for empty.
                return string.Empty;
            }
            
        }

    }

    /// <summary>
    /// Progress data for a transfer; all values are fixed at construction and read-only afterwards.
    /// </summary>
    public class TransferEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the position of the file .
        /// </summary>
        public int FilePosition
        {
            get;
            private set;
        }

        public int BytesTransfered
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns the total number of bytes to download.
        /// </summary>
        public int TotalBytesToTransfer
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Returns the percentage downloaded of the total file download size.
        /// </summary>
        public double PercentDownloaded
        {
            get;
            private set;
        }

        public bool Finished
        {
            get;
            private set;
        }

        public TransferEventArgs(int filePosition, int totalBytesToTransfer, double percentDownload, int bytesTransfered, bool finished)
        {
            FilePosition = filePosition;
            TotalBytesToTransfer = totalBytesToTransfer;
            // The percentage is passed in and not computed from the byte counts, so it may
            // disagree with BytesTransfered / TotalBytesToTransfer.
            PercentDownloaded = percentDownload;
            BytesTransfered = bytesTransfered;
            Finished = finished;
        }
    }

    /// <summary>
    /// Represents a control used to blurring the parent Eldefen.NET module to show the visible status of busy according to Windows Vista UI design specification.
    /// </summary>
    public class DarkenedTransitionPanel : Panel
    {
        private Form m_parent;

        private double m_percentDark;

        private Bitmap m_bmp;

        protected override void Dispose(bool disposing)
        {
            // The panel owns the background bitmap, so it is disposed here together with the
            // control.
            m_bmp?.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize a new DarkenedTransitionPanel object and loads it with a standard 60% darkness percentage.
        /// </summary>
        /// <param name="parent">The parent module containing the control.</param>
        public DarkenedTransitionPanel(Form parent, double percentDark = 0.6)
        {

            // The default darkness of 0.6 means 60%; no range check is made on the value passed
            // in.
            m_parent = parent;
            m_percentDark = percentDark;

            // Width and Height are still the control's default size at this point, so the bitmap
            // does not follow later resizes. A zero size would make the Bitmap constructor throw.
            m_bmp = new Bitmap(Width, Height);
            BackgroundImage = m_bmp;
            
        }

        public void ShowDarkenPanel()
        {
            // Covers the parent with a darkened picture of itself, so the module looks busy.
            if (m_parent == null || m_parent.ClientSize.Width <= 0 || m_parent.ClientSize.Height <= 0)
                return;
            Bitmap l_Bmp = new Bitmap(m_parent.ClientSize.Width, m_parent.ClientSize.Height);
            m_parent.DrawToBitmap(l_Bmp, new Rectangle(Point.Empty, l_Bmp.Size));
            using (Graphics l_Graphics = Graphics.FromImage(l_Bmp))
            using (Brush l_Brush = new SolidBrush(Color.FromArgb((int)(255 * Math.Max(0, Math.Min(1, m_percentDark))), Color.Black)))
                l_Graphics.FillRectangle(l_Brush, 0, 0, l_Bmp.Width, l_Bmp.Height);
            m_bmp?.Dispose();
            m_bmp = l_Bmp;
            BackgroundImage = m_bmp;
            Bounds = m_parent.ClientRectangle;
            if (Parent != m_parent)
                m_parent.Controls.Add(this);
            BringToFront();
            Show();
        }
    }

    public static class TwainError
    {

        public static DialogResult DisplayTwainError(TwainErrors eError)
        {
            string l_Message;
            switch (eError)
            {
                case TwainErrors.FileAcquired: return DialogResult.None;
                case TwainErrors.DeviceNotSelected: l_Message = "No scanner or camera has been selected."; break;
                case TwainErrors.DeviceConnectionFailed: l_Message = "The connection to the scanner or camera failed."; break;
                case TwainErrors.OperationCancelled: l_Message = "The scan was cancelled."; break;
                case TwainErrors.TwainCompatibleDeviceUnavailable: l_Message = "No TWAIN compatible scanner or camera is available."; break;
                case TwainErrors.CommunicationNotEstablishedWithDevice: l_Message = "Communication with the scanner or camera could not be established."; break;
                case TwainErrors.FileSaveError: l_Message = "The scanned image could not be saved."; break;
                default: l_Message = "The scanner or camera reported an error."; break;
            }
            return AlaMessage.Show(l_Message, "Scan", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

    }

    public class ICMPPing
    {

        /// <summary>
        /// Sequential layout keeps the fields in declaration order so the struct can be passed to
        /// the native echo call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct ICMP_ECHO_REPLY
        {
            public int Address;
            public int Status;
            public int RoundTripTime;
            public short DataSize;
            public short Reserved;
            public IntPtr DataPtr;
            public ICMP_OPTIONS Options;
            /// <summary>
            /// The reply data is marshalled inline as a fixed 250-character block.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 250)]
            public String Data;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ICMP_OPTIONS
        {
            public byte Ttl;
            public byte Tos;
            public byte Flags;
            public byte OptionsSize;
            public IntPtr OptionsData;
        }

        [DllImport("icmp.dll", SetLastError = true)]
        private static extern IntPtr IcmpCreateFile();

        [DllImport("icmp.dll", SetLastError = true)]
        private static extern bool IcmpCloseHandle(IntPtr handle);

        [DllImport("icmp.dll", SetLastError = true)]
        private static extern int IcmpSendEcho(IntPtr icmpHandle,
            int destinationAddress, string requestData,
            short requestSize, ref ICMP_OPTIONS requestOptions,
            ref ICMP_ECHO_REPLY replyBuffer, int replySize,
            int timeout);

        [DllImport("wsock32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr gethostbyname([In] string host);

        public bool Ping(string strAddress, out int nResponseTime)
        {
            nResponseTime = -1;
            System.Net.IPAddress l_Address;
            try
            {
                if (!System.Net.IPAddress.TryParse(strAddress, out l_Address))
                    l_Address = System.Net.Dns.GetHostAddresses(strAddress).First(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
            }
            catch (Exception)
            {
                return false;
            }
            return Ping(l_Address, out nResponseTime);
        }

        public bool Ping(long lAddress, out int nResponseTime)
        {
            return Ping(new System.Net.IPAddress(lAddress), out nResponseTime);
        }

        private static bool Ping(System.Net.IPAddress address, out int nResponseTime)
        {
            // An echo through System.Net.NetworkInformation; -1 when there is no answer in 5 seconds.
            nResponseTime = -1;
            try
            {
                using (var l_Ping = new System.Net.NetworkInformation.Ping())
                {
                    var l_Reply = l_Ping.Send(address, 5000);
                    if (l_Reply.Status != System.Net.NetworkInformation.IPStatus.Success)
                        return false;
                    nResponseTime = (int)l_Reply.RoundtripTime;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public abstract class ImageDetector
    {

        /// <summary>
        /// Detectors are tried in list order and the first match wins, so the order of the Add
        /// calls below sets the priority between formats.
        /// </summary>
        private static List<ImageDetector> detectors;

        protected abstract ImageDetectorFormat Format { get; }
        protected abstract int RequiredHeaderBytes { get; }

        static ImageDetector()
        {
            detectors = new List<ImageDetector>();
            detectors.Add(new BmpImageDetector());
            detectors.Add(new EmfImageDetector());
            detectors.Add(new GifImageDetector());
            detectors.Add(new JpegImageDetector());
            detectors.Add(new PngImageDetector());
            detectors.Add(new TiffImageDetector());
            detectors.Add(new WmfImageDetector());
        }

        public static ImageDetectorFormat GetImageFormat(string filePath)
        {
            if (File.Exists(filePath))
            {
                bool bMatched;
                // Only the first 32 bytes are read. A shorter file leaves the rest of the buffer
                // as zeros, and the detectors still read fixed offsets in it.
                byte[] header = new byte[32];
                // The stream is closed by hand, not in a using block, so an exception from Read
                // leaves the file handle open until finalization.
                FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                stream.Read(header, 0, 32);
                stream.Close();

                foreach (ImageDetector detector in detectors)
                {
                    bMatched = detector.IsValidImage(header);
                    if (bMatched)
                    {
                        return detector.Format;
                    }
                }
            }
            // A missing file and a file no detector recognises give the same Unknown result.
            return ImageDetectorFormat.Unknown;
        }

        public static bool IsSupportedImage(string filePath)
        {
            
            bool bMatch = (GetImageFormat(filePath) != ImageDetectorFormat.Unknown);
            return bMatch;
        }

        /// <summary>
        /// Called from any of the overloaded MainView_DragDrop method, to validate if IDataObject contains valid images
        /// </summary>
        /// <param name="dataObject">IDataObject object containing the data being dropped</param>
        /// <returns>List of validated images as a string list</returns>
        public static List<string> GetValidImagePathsFromDataObject(IDataObject dataObject)
        {
            return GetValidImagePathsFromDataObject(dataObject, false);
        }

        /// <summary>
        /// Called from any of the overloaded MainView_DragDrop method, to validate if IDataObject contains valid images
        /// </summary>
        /// <param name="dataObject">IDataObject object containing the data being dropped</param>
        /// <param name="stopAtFirstValidImage"> Whether to stop at the first valid image or to number of total valid images</param>
        /// <returns>List of validated images as a string list</returns>
        public static List<string> GetValidImagePathsFromDataObject(IDataObject dataObject, bool stopAtFirstValidImage)
        {
            if (dataObject == null)
            {
                // A null data object throws ArgumentException rather than returning an empty list.
                throw new ArgumentException("Invalid DataObject");
            }

            var listFiles = new List<string>();

            // obtaining the filenames from the IDataObject and adding to list of files
            if (dataObject.GetDataPresent("FileNameW"))
            {
                // Data that is present under "FileNameW" but is not a string array is skipped,
                // giving an empty list.
                var fileNames = dataObject.GetData("FileNameW") as string[];
                if (fileNames != null)
                {
                    // A file is opened only after it is confirmed to exist, and only image files
                    // pass; the result keeps the order of the dropped files.
                    foreach (var filename in fileNames.Where(System.IO.File.Exists).Where(IsSupportedImage))
                    {
                        listFiles.Add(filename);

                        // With stopAtFirstValidImage set, the list holds at most one path.
                        if (stopAtFirstValidImage)
                        {
                            break;
                        }
                    }
                }
            }

            return listFiles;
        }

        protected abstract bool IsValidImage(byte[] header);
    }

    class BmpImageDetector : ImageDetector
    {
        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Bmp; } }
        protected override int RequiredHeaderBytes { get { return 2; } }

        protected override bool IsValidImage(byte[] header)
        {
            bool bResult = ((header[0] == 'B') && (header[1] == 'M'));
            return bResult;
        }

    }

    class EmfImageDetector : ImageDetector
    {
        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Emf; } }
        protected override int RequiredHeaderBytes { get { return 4; } }

        protected override bool IsValidImage(byte[] header)
        {
            // Checks for the bytes 1, 0, 0, 0 at the start of the header.
            bool bResult = ((header[0] == 1) && (header[1] == 0) && (header[2] == 0) && (header[3] == 0));
            return bResult;
        }

    }

    class GifImageDetector : ImageDetector
    {
        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Gif; } }
        protected override int RequiredHeaderBytes { get { return 6; } }

        protected override bool IsValidImage(byte[] header)
        {
            // Bytes 0 to 5 must read "GIF87a" or "GIF89a"; byte 4 is the only one that may vary.
            bool bResult = ((header[0] == 'G') && (header[1] == 'I') && (header[2] == 'F') && (header[3] == '8')
                && (header[5] == 'a') && ((header[4] == '7') || (header[4] == '9')));

            return bResult;
        }
    }

    class JpegImageDetector : ImageDetector
    {
        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Jpeg; } }
        protected override int RequiredHeaderBytes { get { return 3; } }
        protected override bool IsValidImage(byte[] header)
        {
            return (header[0] == 0xFF && header[1] == 0xD8 && header[2] == 0xFF);
        }
    }

    class PngImageDetector : ImageDetector
    {
        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Png; } }
        protected override int RequiredHeaderBytes { get { return 8; } }
        protected override bool IsValidImage(byte[] header)
        {
            bool bResult = ((header[0] == 0x89)
                && (header[1] == 'P') && (header[2] == 'N') && (header[3] == 'G') && (header[4] == 0x0D)
                && (header[5] == 0x0A) && (header[6] == 0x1A) && (header[7] == 0x0A));
            return bResult;
        }
    }

    class TiffImageDetector : ImageDetector
    {
        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Tiff; } }
        protected override int RequiredHeaderBytes { get { return 6; } }
        protected override bool IsValidImage(byte[] header)
        {
            // Little-endian "II" headers have 0x2A at byte 2, but big-endian "MM" headers are
            // tested at byte 3; the other byte of the 16-bit magic number must be zero.
            bool bResult = (((header[0] == 'I') && (header[1] == 'I') && (header[2] == 0x2A) && (header[3] == 0))
                || ((header[0] == 'M') && (header[1] == 'M') && (header[2] == 0) && (header[3] == 0x2A)));
            return bResult;
        }

    }

    class WmfImageDetector : ImageDetector
    {
        /// <summary>
        /// Pack = 1 removes padding so the fields line up with the raw header bytes; the struct
        /// covers the first 18 bytes of the 32-byte buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct META_HEADER
        {
            public UInt16 FileType;
            public UInt16 HeaderSize;
            public UInt16 Version;
            public UInt32 FileSize;

            public UInt16 NumOfObjects;
            public UInt32 MaxRecordSize;
            public UInt16 NoParameters;
        };

        protected override ImageDetectorFormat Format { get { return ImageDetectorFormat.Wmf; } }
        protected override int RequiredHeaderBytes { get { return 18; } }
        protected override bool IsValidImage(byte[] header)
        {
            IntPtr ipHeader = Marshal.AllocHGlobal(header.Length);
            Marshal.Copy(header, 0, ipHeader, header.Length);

            // Got the header in a struct.
            META_HEADER metaHeader = (META_HEADER)Marshal.PtrToStructure(ipHeader, typeof(META_HEADER));
            Marshal.FreeHGlobal(ipHeader);

            // Any header whose words at these offsets are nonzero passes, so this check is loose.
            // It runs last in the detector list, after the stricter checks have had their turn.
            return (metaHeader.NoParameters > 0 && metaHeader.FileSize > 0);
        }
    }
}
