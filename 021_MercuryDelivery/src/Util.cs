/*
 * Runs an action and discards any exception it throws, then returns normally.
 */
using System;

namespace Mercury.Delivery
{
    static class Util
    {
        public static void IgnoreError(Action action)
        {
            try
            {
                action();
            }
            catch { }
        }
    }
}
