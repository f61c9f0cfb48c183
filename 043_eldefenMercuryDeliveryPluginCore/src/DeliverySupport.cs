using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    public abstract partial class DeliveryBase
    {
        /// <summary>The delivery process's return (its GUID and log): InitiateReturn under the name the deliveries use.</summary>
        protected DeliveryInitiateReturn DiReturn
        {
            get { return InitiateReturn; }
        }
    }

    /// <summary>The SOAP namespace of the upload services the HTTP deliveries post to.</summary>
    public static class HttpServices
    {
        public const string Namespace = "UploadServices";
    }

    /// <summary>Debug trace of the delivery objects' lifetimes.</summary>
    public static class AuMessageBox
    {
        public static void DebugLog(object source, string strMessage)
        {
            Trace.WriteLine(String.Format("{0}: {1}", source.GetType().Name, strMessage));
        }
    }

    /// <summary>
    /// A destination's stored SMTP password, kept encrypted (AES, base64) with a key made from the
    /// delivery process's GUID: Encrypt stores it, Decrypt reads it back with the same GUID.
    /// </summary>
    public static class EncryptionUtility
    {
        private static Aes CreateAes(string strKey)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(strKey ?? String.Empty));
            aes.IV = new byte[16];
            return aes;
        }

        public static string Encrypt(string strKey, string strPlainText)
        {
            using (Aes aes = CreateAes(strKey))
            using (ICryptoTransform encryptor = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(strPlainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string Decrypt(string strKey, string strCipherText)
        {
            using (Aes aes = CreateAes(strKey))
            using (ICryptoTransform decryptor = aes.CreateDecryptor())
            {
                byte[] cipher = Convert.FromBase64String(strCipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
