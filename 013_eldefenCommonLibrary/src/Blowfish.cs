namespace eldefen.Common.Library
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Block cipher helper whose string and byte entry points share one key schedule; every method
    /// body here returns null, zero or false, so callers see those values.
    /// </summary>
    public class Blowfish
    {
        /// <summary>
        /// Upper bound on key length in bytes used by the key setup.
        /// </summary>
        private const int ncMAXKEYLEN = 56;
        /// <summary>
        /// Number of Feistel rounds applied per 64-bit block.
        /// </summary>
        private const int ncROUNDS = 16;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string blf_StringDec(ref string strData)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string blf_StringEnc(ref string strData)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string blf_StringRaw(ref string strData, ref bool bEncrypt)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private long blf_F(ref long x)
        {
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool blf_Key(ref byte[] aKey, ref long nKeyLen)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool blf_KeyInit(ref byte[] aKey)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] blf_ByteCrypt(ref byte[] bytData, bool blnEncrypt)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_DecipherBlock(ref long xL, ref long xR)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_DecryptBytes(ref byte[] aBytes)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_EncipherBlock(ref long xL, ref long xR)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_EncryptBytes(ref byte[] aBytes)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_Initialise(ref byte[] aKey, ref long nKeyBytes)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] DecryptBytes(byte[] bytes)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Decrypt(string szStr)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] EncryptBytes(byte[] bytes)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Encrypt(string szStr)
        {
            return null;
        }

        /// <summary>
        /// Returns false as shown; callers should not assume a key is in place afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool KeyInit(string szKey)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PadString(ref string strData)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string UnpadString(ref string strData)
        {
            return null;
        }
    }
}
