namespace eldefen.Common.Library
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Holds the shared P-array and S-boxes as static fields, so every instance reads the same
    /// tables.
    /// </summary>
    internal sealed class basBlfArrays
    {
        /// <summary>
        /// The unkeyed Blowfish tables (set by blf_LoadArrays); each value is a 32-bit word.
        /// </summary>
        public static long[] blf_P;
        public static long[,] blf_S;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void blf_LoadArrays()
        {
            lock (typeof(basBlfArrays))
            {
                if (blf_P == null)
                    LoadOriginalBlowfishArrays();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadOriginalBlowfishArrays()
        {
            // Blowfish's initial P-array and S-boxes are the fractional hex digits of pi, in order:
            // 18 words of P, then 4 x 256 words of S. Pi = 16 atan(1/5) - 4 atan(1/239) (Machin),
            // worked out in binary fixed point with 64 guard bits.
            const int nWords = 18 + 4 * 256;
            int nBits = nWords * 32 + 64;
            System.Numerics.BigInteger one = System.Numerics.BigInteger.One << nBits;
            System.Numerics.BigInteger pi = 16 * ArcTanInverse(5, one) - 4 * ArcTanInverse(239, one);
            System.Numerics.BigInteger frac = (pi - 3 * one) >> 64;
            long[] words = new long[nWords];
            for (int i = nWords - 1; i >= 0; i--)
            {
                words[i] = (long)(uint)(frac & 0xFFFFFFFF);
                frac >>= 32;
            }
            long[] p = new long[18];
            long[,] sbox = new long[4, 256];
            System.Array.Copy(words, p, 18);
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 256; j++)
                    sbox[i, j] = words[18 + i * 256 + j];
            blf_S = sbox;
            blf_P = p;
        }

        /// <summary>atan(1/x) scaled by one.</summary>
        private static System.Numerics.BigInteger ArcTanInverse(int x, System.Numerics.BigInteger one)
        {
            System.Numerics.BigInteger term = one / x, sum = term, x2 = x * x;
            for (int k = 1; !term.IsZero; k++)
            {
                term /= x2;
                if ((k & 1) == 1) sum -= term / (2 * k + 1);
                else sum += term / (2 * k + 1);
            }
            return sum;
        }
    }
}
