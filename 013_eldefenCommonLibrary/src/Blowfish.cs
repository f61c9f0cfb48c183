/*
 * Encrypts and decrypts with Blowfish. KeyInit turns a UTF-8 key into this instance's subkeys m_P
 * and S-boxes m_S, starting from the shared unkeyed tables in basBlfArrays. Byte data goes through
 * blf_ByteCrypt, which pads or unpads and runs blf_EncryptBytes or blf_DecryptBytes one 8-byte
 * block at a time. Text is turned into UTF-8 bytes held as a Latin-1 string, then padded,
 * encrypted and written as upper-case hex; Decrypt undoes these steps in reverse. Every encrypt or
 * decrypt call throws InvalidOperationException until a KeyInit has succeeded, and a later KeyInit
 * replaces the schedule for all calls after it.
 */
namespace eldefen.Common.Library
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Blowfish block cipher (ECB, 64-bit blocks, PKCS#5 padding); the string and byte entry points
    /// share one key schedule set by KeyInit. Encrypt gives hex text, Decrypt takes it back.
    /// </summary>
    public class Blowfish
    {
        /// <summary>
        /// Holds the 18 subkeys, each a 32-bit value kept in a long. It is null until the first
        /// successful key setup, and the block loops test exactly that.
        /// </summary>
        private long[] m_P;
        private long[,] m_S;
        /// <summary>
        /// Code page 28591 maps each byte 0 to 255 to the char with the same code and back, so byte
        /// arrays pass through the string helpers unchanged.
        /// </summary>
        private static readonly System.Text.Encoding Latin1 = System.Text.Encoding.GetEncoding(28591);

        private const int ncMAXKEYLEN = 56;
        private const int ncROUNDS = 16;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string blf_StringDec(ref string strData)
        {
            bool bEncrypt = false;
            string strPlain = blf_StringRaw(ref strData, ref bEncrypt);
            return UnpadString(ref strPlain);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string blf_StringEnc(ref string strData)
        {
            string strPadded = PadString(ref strData);
            bool bEncrypt = true;
            return blf_StringRaw(ref strPadded, ref bEncrypt);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string blf_StringRaw(ref string strData, ref bool bEncrypt)
        {
            // The string holds one byte per character (Latin-1).
            byte[] aBytes = Latin1.GetBytes(strData);
            if (bEncrypt) blf_EncryptBytes(ref aBytes);
            else blf_DecryptBytes(ref aBytes);
            return Latin1.GetString(aBytes);
        }

        /// <summary>
        /// Splits the 32-bit word into four bytes, high byte first, and combines their S-box
        /// entries as ((S0 + S1) xor S2) + S3. The masks keep each sum to 32 bits, because the long
        /// would otherwise carry past bit 31.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long blf_F(ref long x)
        {
            long a = (x >> 24) & 0xFF, b = (x >> 16) & 0xFF, c = (x >> 8) & 0xFF, d = x & 0xFF;
            long y = (m_S[0, a] + m_S[1, b]) & 0xFFFFFFFFL;
            y ^= m_S[2, c];
            return (y + m_S[3, d]) & 0xFFFFFFFFL;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool blf_Key(ref byte[] aKey, ref long nKeyLen)
        {
            // An empty or too-long key returns false and leaves the current schedule as it was, so
            // a failed first call leaves the instance without a key.
            if (nKeyLen < 1 || nKeyLen > ncMAXKEYLEN)
                return false;
            blf_Initialise(ref aKey, ref nKeyLen);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool blf_KeyInit(ref byte[] aKey)
        {
            long nKeyLen = aKey.Length;
            return blf_Key(ref aKey, ref nKeyLen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] blf_ByteCrypt(ref byte[] bytData, bool blnEncrypt)
        {
            byte[] aBytes;
            if (blnEncrypt)
            {
                // PKCS#5: 1..8 bytes, each holding the pad length.
                int nPad = 8 - bytData.Length % 8;
                aBytes = new byte[bytData.Length + nPad];
                System.Array.Copy(bytData, aBytes, bytData.Length);
                for (int i = bytData.Length; i < aBytes.Length; i++) aBytes[i] = (byte)nPad;
                blf_EncryptBytes(ref aBytes);
                return aBytes;
            }
            if (bytData.Length == 0 || bytData.Length % 8 != 0)
                throw new System.ArgumentException("Encrypted data must be a whole number of 8-byte blocks.");
            aBytes = (byte[])bytData.Clone();
            blf_DecryptBytes(ref aBytes);
            // Only the final byte is read. The pad bytes before it are not compared, and the plain
            // text is everything before the last nLen bytes.
            int nLen = aBytes[aBytes.Length - 1];
            if (nLen < 1 || nLen > 8)
                throw new System.Security.Cryptography.CryptographicException("Bad padding: wrong key or corrupt data.");
            byte[] aPlain = new byte[aBytes.Length - nLen];
            System.Array.Copy(aBytes, aPlain, aPlain.Length);
            return aPlain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_DecipherBlock(ref long xL, ref long xR)
        {
            // Runs the rounds of blf_EncipherBlock backwards: P[17] down to P[2] here, then P[1]
            // and P[0] once the last swap is undone.
            for (int i = ncROUNDS + 1; i > 1; i--)
            {
                xL ^= m_P[i];
                xR ^= blf_F(ref xL);
                long t = xL; xL = xR; xR = t;
            }
            { long t = xL; xL = xR; xR = t; }
            xR ^= m_P[1];
            xL ^= m_P[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_DecryptBytes(ref byte[] aBytes)
        {
            if (m_P == null)
                throw new System.InvalidOperationException("Blowfish key not set: call KeyInit first.");
            // A trailing part shorter than 8 bytes is left as it is; blf_ByteCrypt pads or rejects
            // such lengths before it gets here.
            for (int i = 0; i + 8 <= aBytes.Length; i += 8)
            {
                long xL = Word(aBytes, i), xR = Word(aBytes, i + 4);
                blf_DecipherBlock(ref xL, ref xR);
                PutWord(aBytes, i, xL);
                PutWord(aBytes, i + 4, xR);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_EncipherBlock(ref long xL, ref long xR)
        {
            for (int i = 0; i < ncROUNDS; i++)
            {
                xL ^= m_P[i];
                xR ^= blf_F(ref xL);
                long t = xL; xL = xR; xR = t;
            }
            { long t = xL; xL = xR; xR = t; }
            xR ^= m_P[ncROUNDS];
            xL ^= m_P[ncROUNDS + 1];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_EncryptBytes(ref byte[] aBytes)
        {
            if (m_P == null)
                throw new System.InvalidOperationException("Blowfish key not set: call KeyInit first.");
            for (int i = 0; i + 8 <= aBytes.Length; i += 8)
            {
                long xL = Word(aBytes, i), xR = Word(aBytes, i + 4);
                blf_EncipherBlock(ref xL, ref xR);
                PutWord(aBytes, i, xL);
                PutWord(aBytes, i + 4, xR);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void blf_Initialise(ref byte[] aKey, ref long nKeyBytes)
        {
            basBlfArrays.blf_LoadArrays();
            // Works on copies, so keying this instance leaves the shared tables unkeyed for every
            // later key setup.
            m_P = (long[])basBlfArrays.blf_P.Clone();
            m_S = (long[,])basBlfArrays.blf_S.Clone();
            // Cycles the key bytes into 18 big-endian words and xors them into P. With a 3-byte
            // key ABC, the first word is A B C A and the second is B C A B.
            int k = 0;
            for (int i = 0; i < ncROUNDS + 2; i++)
            {
                long word = 0;
                for (int j = 0; j < 4; j++)
                {
                    word = (word << 8) | aKey[k];
                    k = (int)((k + 1) % nKeyBytes);
                }
                m_P[i] ^= word;
            }
            // Starts from an all-zero block. Each encryption's output replaces the next P pair and
            // then the S entries, so every step already uses the partly keyed tables: 9 + 512 =
            // 521 block encryptions per key.
            long xL = 0, xR = 0;
            for (int i = 0; i < ncROUNDS + 2; i += 2)
            {
                blf_EncipherBlock(ref xL, ref xR);
                m_P[i] = xL;
                m_P[i + 1] = xR;
            }
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 256; j += 2)
                {
                    blf_EncipherBlock(ref xL, ref xR);
                    m_S[i, j] = xL;
                    m_S[i, j + 1] = xR;
                }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] DecryptBytes(byte[] bytes)
        {
            return blf_ByteCrypt(ref bytes, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Decrypt(string szStr)
        {
            // Reads two hex characters per byte. An odd final character is dropped, and a non-hex
            // pair throws FormatException.
            byte[] aBytes = new byte[szStr.Length / 2];
            for (int i = 0; i < aBytes.Length; i++)
                aBytes[i] = System.Convert.ToByte(szStr.Substring(i * 2, 2), 16);
            string strData = Latin1.GetString(aBytes);
            // Turns the unpadded Latin-1 text back into bytes and reads them as UTF-8, undoing
            // Encrypt's first step.
            return System.Text.Encoding.UTF8.GetString(Latin1.GetBytes(blf_StringDec(ref strData)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte[] EncryptBytes(byte[] bytes)
        {
            return blf_ByteCrypt(ref bytes, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Encrypt(string szStr)
        {
            // Padding counts bytes, because each UTF-8 byte becomes one char. For example, "é" is
            // 2 bytes, gets 6 pad bytes to fill one block, and comes out as 16 hex characters.
            string strData = Latin1.GetString(System.Text.Encoding.UTF8.GetBytes(szStr));
            byte[] aBytes = Latin1.GetBytes(blf_StringEnc(ref strData));
            var sb = new System.Text.StringBuilder(aBytes.Length * 2);
            foreach (byte b in aBytes) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Sets the key (1 to 56 bytes of UTF-8); false when the key length is out of range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool KeyInit(string szKey)
        {
            byte[] aKey = System.Text.Encoding.UTF8.GetBytes(szKey ?? "");
            return blf_KeyInit(ref aKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string PadString(ref string strData)
        {
            int nPad = 8 - strData.Length % 8;
            return strData + new string((char)nPad, nPad);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string UnpadString(ref string strData)
        {
            // Empty input gives nPad 0 and so the padding exception; otherwise the last char's
            // code is the pad length.
            int nPad = strData.Length == 0 ? 0 : strData[strData.Length - 1];
            if (nPad < 1 || nPad > 8 || nPad > strData.Length)
                throw new System.Security.Cryptography.CryptographicException("Bad padding: wrong key or corrupt data.");
            return strData.Substring(0, strData.Length - nPad);
        }

        private static long Word(byte[] a, int i)
        {
            // Reads big-endian: bytes 01 02 03 04 give 0x01020304, always in the range 0 to
            // 2^32-1.
            return ((long)a[i] << 24) | ((long)a[i + 1] << 16) | ((long)a[i + 2] << 8) | a[i + 3];
        }

        private static void PutWord(byte[] a, int i, long w)
        {
            a[i] = (byte)(w >> 24); a[i + 1] = (byte)(w >> 16); a[i + 2] = (byte)(w >> 8); a[i + 3] = (byte)w;
        }
    }
}
