using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using eldefen.Appraisal.Contacts;

namespace eldefen.Common.PasswordStrengthMeter
{
    /// <summary>
    /// A key made from a contact's Guid and account values, for storing the contact's password.
    /// </summary>
    public class KeyedHash
    {
        private readonly string m_strKey;

        public KeyedHash(string strKey)
        {
            m_strKey = strKey;
        }

        public string Key
        {
            get { return m_strKey; }
        }
    }

    public static class StringSecurity
    {
        /// <summary>Each character XORed with 0x5A (the same call turns it back).</summary>
        public static string XORString(string strValue)
        {
            StringBuilder sb = new StringBuilder(strValue.Length);
            foreach (char ch in strValue)
                sb.Append((char)(ch ^ 0x5A));
            return sb.ToString();
        }
    }

    /// <summary>
    /// Stores a network user's password encrypted with a key made from the user's own values.
    /// </summary>
    public static class PasswordStrength
    {
        /// <summary>A key: the SHA-256 (hex) of the Guid and the three account values.</summary>
        public static KeyedHash ContructPasswordKeyedHash(string strGuid, string strThird, string strFourth, string strFifth)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", strGuid, strThird ?? "", strFourth ?? "", strFifth ?? "")));
                return new KeyedHash(BitConverter.ToString(hash).Replace("-", ""));
            }
        }

        /// <summary>The password the user gave (what is stored for the user).</summary>
        public static string ConstructPassword(ContactName oName)
        {
            return oName.Password ?? "";
        }

        /// <summary>The password AES-encrypted with a key derived from strKey, as Base64 (IV first).</summary>
        public static string EncryptNetworkPassword(string strKey, string strPassword)
        {
            using (Aes aes = Aes.Create())
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(strKey));
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(strPassword);
                        cs.Write(data, 0, data.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
    }
}
