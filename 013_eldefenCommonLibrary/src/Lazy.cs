/*
 * Builds a value on first read and caches it until ClearValue drops it; the next read then builds
 * it again. Reads take the lock only while nothing is cached. Clearing with dispose hands the
 * dropped value to each registered cleanup action.
 */
using System;
using System.Collections.Generic;

namespace eldefen.Common.Library
{
    public sealed class Lazy<T>
    {
        private readonly AlaFunc<T> valueFactory;

        private object valueLock;

        /// <summary>
        /// The value sits in a container so that a null or default factory result still counts as
        /// created. The field is volatile so that the unlocked first check sees a fully published
        /// container.
        /// </summary>
        private volatile LazyContainer<T> value;
        private List<Action<T>> cleanupActions;

        public T Value
        {
            get
            {
                var wo = this.value;
                if (wo != null)
                {
                    return wo.value;
                }

                // Checked again under the lock so that two first readers call the factory only
                // once; if the factory throws, nothing is cached and the next read tries again.
                lock (this.valueLock)
                {
                    if (this.value == null)
                    {
                        this.value = new LazyContainer<T>(this.valueFactory());
                    }

                    return this.value.value;
                }
            }
        }

        public bool IsValueCreated
        {
            get
            {
                return this.value != null;
            }
        }

        public void ClearValue()
        {
            this.ClearValue(true);
        }

        public void ClearValue(bool dispose)
        {
            T valueOld = default(T);
            var flag = false;

            lock (this.valueLock)
            {
                if (this.value != null)
                {
                    if (dispose)
                    {
                        valueOld = this.value.value;
                        flag = true;
                    }

                    this.value = null;
                }
            }

            // The actions run after the lock is released, and only when a value existed and
            // dispose was true; ClearValue(false) just forgets the value.
            if (flag)
            {
                foreach (var action in this.cleanupActions)
                {
                    action(valueOld);
                }
            }
        }

        public void RegisterCleanupAction(Action<T> action)
        {
            lock (this.valueLock)
            {
                this.cleanupActions.Add(action);
            }
        }

        public Lazy(AlaFunc<T> valueFactory)
        {
            this.valueFactory = valueFactory;
            this.valueLock = new object();
            this.cleanupActions = new List<Action<T>>();
        }

        public Lazy(AlaFunc<T> valueFactory, Action<T> cleanupAction) : this(valueFactory)
        {
            this.RegisterCleanupAction(cleanupAction);
        }

        /// <summary>Drops the value (disposing it when it is disposable); the next read makes it again.</summary>
        public void Dispose()
        {
            // IsValueCreated is checked first so that Dispose does not build a value only to throw
            // it away. A disposable value is disposed before ClearValue passes it to the cleanup
            // actions.
            if (this.IsValueCreated && this.Value is IDisposable disposable)
                disposable.Dispose();
            this.ClearValue();
        }

        public static implicit operator T(Lazy<T> lazy)
        {
            return lazy.Value;
        }

        private class LazyContainer<TValue>
        {
            public TValue value;

            public LazyContainer(TValue value)
            {
                this.value = value;
            }
        }
    }
}
