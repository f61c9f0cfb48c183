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
        /// Static and unassigned here; stays null until something assigns it.
        /// </summary>
        public static long[] blf_P;
        public static long[,] blf_S;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void blf_LoadArrays()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LoadOriginalBlowfishArrays()
        {
        }
    }
}
