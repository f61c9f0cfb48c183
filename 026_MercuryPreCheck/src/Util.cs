/*
 * Runs an action and swallows any exception it throws.
 */
using System;

namespace Mercury.PreCheck
{
    internal static class Util
    {
        public static void IgnoreError(Action action)
        {
            try { action(); }
            catch { }
        }
    }
}
