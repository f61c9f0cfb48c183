using System;
using System.Security.Cryptography;
using System.Text;

namespace v2ControlHelpers
{
    public static class NetCommon
    {
        /// <summary>Identifier of this workstation: a Guid formed from the machine name, the same on every call.</summary>
        public static string GetGuid()
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName.ToUpperInvariant()))).ToString();
        }
    }
}
