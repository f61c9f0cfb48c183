/*
 * Holds one progress report: a current and maximum value, a message and an arbitrary data object.
 * Each constructor fills the values it takes and leaves the rest at 0 or null. The setters skip
 * the write when the new value equals the old one, which changes nothing visible because no change
 * notification is raised.
 */
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public class CancellableOperationProgress
    {
        private int currentValue;
        private int maximumValue;
        private string message;
        private object data;

        /// <summary>
        /// No range rule is enforced: CurrentValue may be negative or exceed MaximumValue, and
        /// MaximumValue stays 0 unless a constructor or caller sets it.
        /// </summary>
        public int CurrentValue
        {
            get => currentValue;

            set
            {
                if (Equals(currentValue, value)) return;

                currentValue = value;
            }
        }

        public int MaximumValue
        {
            get => maximumValue;

            set
            {
                if (Equals(maximumValue, value)) return;

                maximumValue = value;
            }
        }

        public string Message
        {
            get => message;

            set
            {
                if (Equals(message, value)) return;

                message = value;
            }
        }

        public object Data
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
        public CancellableOperationProgress(int currentValue)
        {
            CurrentValue = currentValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue, int maximumValue)
        {
            CurrentValue = currentValue;
            MaximumValue = maximumValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue, int maximumValue, string message)
        {
            CurrentValue = currentValue;
            MaximumValue = maximumValue;
            Message = message;
        }

        /// <summary>
        /// OnProgress's four-argument form builds its report through this overload, so data passed
        /// there arrives untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancellableOperationProgress(int currentValue, int maximumValue, string message, object data)
        {
            CurrentValue = currentValue;
            MaximumValue = maximumValue;
            Message = message;
            Data = data;
        }
    }
}
