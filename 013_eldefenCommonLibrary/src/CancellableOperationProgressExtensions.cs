/*
 * Generic GetData extensions on progress event args and progress reports. As written, both return
 * default(TProgressData) whatever they receive, such as null for a class type or 0 for int.
 */
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public static class CancellableOperationProgressExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TProgressData GetData<TProgressData>(this CancellableOperationProgressEventArgs e)
        {
            return default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TProgressData GetData<TProgressData>(this CancellableOperationProgress progress)
        {
            return default;
        }
    }
}
