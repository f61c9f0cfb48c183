/*
 * Network path and share helpers built around Win32 declarations: WNetGetUniversalName from mpr,
 * plus NetShareEnum and NetApiBufferFree from netapi32, together with a share-type enum and named
 * error codes. The public conversions as written return null or false without calling these
 * imports.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.AccessControl;
using System.Management;

namespace eldefen.Common.Library
{
    public class Networking
    {
        /// <summary>
        /// Disk, Printer, Device and IPC are the consecutive values 0 to 3 rather than separate
        /// bits, so only Special, the top bit, can be combined with them. Testing for Disk with
        /// HasFlag is always true because its value is 0.
        /// </summary>
        [Flags]
        public enum ShareType
        {
            Disk = 0x00000000,
            Printer = 0x00000001,
            Device = 0x00000002,
            IPC = 0x00000003,
            /// <summary>
            /// unchecked lets the literal 0x80000000, which is above int.MaxValue, be stored as the
            /// negative int with only the top bit set.
            /// </summary>
            Special = unchecked((int)0x80000000)
        }

        /// <summary>
        /// Sequential layout with CharSet.Auto marshals lpUniversalName as a pointer to a
        /// platform-width string, which matches the buffer WNetGetUniversalName fills at
        /// UNIVERSAL_NAME_INFO_LEVEL.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        protected struct UNIVERSAL_NAME_INFO
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpUniversalName;
        }

        protected const int MAX_PATH = 260;

        protected const int NO_ERROR = 0;

        protected const int ERROR_ACCESS_DENIED = 5;

        protected const int ERROR_WRONG_LEVEL = 124;

        protected const int ERROR_MORE_DATA = 234;

        protected const int ERROR_NOT_CONNECTED = 2250;

        protected const int UNIVERSAL_NAME_INFO_LEVEL = 1;

        protected const int REMOTE_NAME_INFO_LEVEL = 2;

        protected const int MAX_SI50_ENTRIES = 20;

        protected const int ERROR_BAD_DEVICE = 1200;

        protected const int ERROR_CONNECTION_UNAVAIL = 1201;

        protected const int ERROR_EXTENDED_ERROR = 1208;

        protected const int ERROR_NOT_SUPPORTED = 50;

        protected const int ERROR_NO_NET_OR_BAD_PATH = 1203;

        protected const int ERROR_NO_NETWORK = 1222;

        [DllImport("mpr", CharSet = CharSet.Auto)]
        protected static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, ref UNIVERSAL_NAME_INFO lpBuffer, ref int lpBufferSize);

        /// <summary>
        /// This IntPtr overload lets a caller pass its own unmanaged buffer. lpBufferSize is ref
        /// because the API can report the size it needs, together with ERROR_MORE_DATA.
        /// </summary>
        [DllImport("mpr", CharSet = CharSet.Auto)]
        protected static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize);

        /// <summary>
        /// The API allocates lpBuffer, which must be released with NetApiBufferFree. hResume
        /// carries the position between calls when not all entries are returned at once.
        /// </summary>
        [DllImport("netapi32", CharSet = CharSet.Unicode)]
        protected static extern int NetShareEnum([MarshalAs(UnmanagedType.LPWStr)] string lpServerName, int dwLevel, out IntPtr lpBuffer, int dwPrefMaxLen, out int entriesRead, out int totalEntries, ref int hResume);

        [DllImport("netapi32")]
        protected static extern int NetApiBufferFree(IntPtr lpBuffer);

        public static string UncToPath(string uncPath)
        {
            return null;
        }

        public static string PathToUnc(string fileName)
        {
            return null;
        }

        public static Share PathToShare(string fileName)
        {
            return null;
        }

        public static string PathFromShare(string path)
        {
            return null;
        }

        public static bool IsValidFilePath(string fileName)
        {
            return false;
        }

        private static Func<string, string> stringTransform;

        private static string TransformString(string s)
        {
            return null;
        }
    }
}
