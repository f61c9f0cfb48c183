/*
 * A progress report with typed data. Its own Data property hides the base class's object Data
 * rather than overriding it, and each constructor passes value, maximum and message on to the
 * matching base constructor.
 */
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public class CancellableOperationProgress<TProgressData> : CancellableOperationProgress
    {
        /// <summary>
        /// This is a separate field from the inherited object Data. The four-argument constructor
        /// fills only this one, so code reading Data through a CancellableOperationProgress
        /// reference, as the progress event args hold it, sees the base value, null.
        /// </summary>
        private TProgressData data;

        public TProgressData Data
        {
            get => data;

            set
            {
                if (Equals(data, value)) return;

                data = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue) : base(currentValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue, int maximumValue) : base(currentValue, maximumValue)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue, int maximumValue, string message) : base(currentValue, maximumValue, message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue, int maximumValue, string message, TProgressData data) : base(currentValue, maximumValue, message)
        {
            Data = data;
        }
    }
}
