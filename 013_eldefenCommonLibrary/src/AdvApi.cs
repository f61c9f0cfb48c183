/*
 * Declares the advapi32 calls that find an account's SID and turn a SID into text, along with the
 * SID layout they marshal.
 */
using System;
using System.Runtime.InteropServices;

namespace eldefen.Common.Library
{
    /// <summary>advapi32 account and SID calls used to look up a user's SID.</summary>
    public static class AdvApi
    {
        /// <summary>
        /// Win32 fills psid and domainName only when cbsid and cbdomainLength are large enough;
        /// otherwise it returns zero and writes back the sizes it needs.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int LookupAccountNameW(string lpSystemName, string lpAccountName, IntPtr psid, ref int cbsid,
            IntPtr domainName, ref int cbdomainLength, out int use);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int ConvertSidToStringSidW(ref Advapi32.SID sid, ref IntPtr pStringSid);
    }

    /// <summary>advapi32 structures.</summary>
    public static class Advapi32
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct SID
        {
            public byte Revision;
            public byte SubAuthorityCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] IdentifierAuthority;
            /// <summary>
            /// Fifteen is the Win32 maximum; only the first SubAuthorityCount entries hold values.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public uint[] SubAuthority;
        }
    }
}
