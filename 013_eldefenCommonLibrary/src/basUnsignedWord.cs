/*
 * Static helpers whose signatures convert between byte groups, signed longs and doubles holding
 * unsigned 32-bit words, and shift, add or subtract such words. In the bodies here each function
 * returns 0, and uwSplit returns without assigning its ref bytes, so they keep the caller's
 * values. Blowfish does its own word arithmetic with longs and 32-bit masks instead of calling
 * these.
 */
namespace eldefen.Common.Library
{
    using System.Runtime.CompilerServices;

    internal sealed class basUnsignedWord
    {
        private const double MAXINT_4 = 2147483647.0;
        private const double OFFSET_4 = 4294967296.0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double BytesToNumEx(byte[] ByteArray, long StartRec, long EndRec, bool UnSigned)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double LongToUnsigned(ref long value)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long UnsignedToLong(ref double value)
        {
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long uwJoin(ref byte a, ref byte b, ref byte c, ref byte d)
        {
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void uwSplit(long w, ref byte a, ref byte b, ref byte c, ref byte d)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long uw_ShiftLeftBy8(ref long wordX)
        {
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long uw_WordAdd(ref long wordA, ref long wordB)
        {
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long uw_WordSub(ref long wordA, ref long wordB)
        {
            return 0L;
        }
    }
}
