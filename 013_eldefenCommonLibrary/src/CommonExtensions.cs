/*
 * General extension helpers: an enum flag test, value membership, a ForEach that tolerates null,
 * rounding a DateTime down to a whole interval, proxy setup on web requests handed to INet, and
 * running a delegate on the thread that owns a synchronising object. The four comp-field string
 * methods return fixed values: null, null, false and 0.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace eldefen.Common.Library
{
    /// <summary>
    /// General extension helpers.
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// Both values pass through UInt64, so a zero flag always gives true, and a negative value
        /// of a signed enum throws OverflowException. Enum has an instance HasFlag with this
        /// signature, so x.HasFlag(y) binds to that method, and this one runs only when called as
        /// CommonExtensions.HasFlag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasFlag(this Enum variable, Enum value)
        {
            ulong flag = Convert.ToUInt64(value);
            return (Convert.ToUInt64(variable) & flag) == flag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool In<T>(this T value, params T[] values)
        {
            // An empty list gives false; a null array makes Any throw ArgumentNullException.
            var comparer = EqualityComparer<T>.Default;

            return values.Any(v => comparer.Equals(value, v));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool In<T>(this T value, IEqualityComparer<T> comparer, params T[] values)
        {
            return values.Any(v => comparer.Equals(value, v));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            if (items == null)
                return;

            // Runs in order straight away; a null action throws NullReferenceException at the
            // first item.
            foreach (var item in items)
            {
                action(item);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime Truncate(this DateTime dateTime, TimeSpan timeSpan)
        {
            // Cuts the time down to a whole multiple of timeSpan, e.g. 10:47:31 to 10:45 for 5 minutes.
            if (timeSpan == TimeSpan.Zero)
                return dateTime;
            // Works on raw ticks, so Kind is kept and intervals that divide a day evenly line up
            // with clock times.
            return dateTime.AddTicks(-(dateTime.Ticks % timeSpan.Ticks));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> InvertEnum<T>(this IEnumerable<T> allowed) where T : struct
        {
            // Returns the declared enum values missing from allowed, as a finished list; members
            // that share a value appear once per member.
            var lookup = new HashSet<T>(allowed);

            return Enum.GetValues(typeof(T)).Cast<T>().Where(v => !lookup.Contains(v)).ToList();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UseSystemProxy(this WebRequest webRequest)
        {
            INet.SetWebRequestProxy(webRequest);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UseSystemProxy(this HttpWebClientProtocol httpWebClient)
        {
            INet.SetWebReferenceProxy(httpWebClient);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCompPrefix(this string field)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCompFieldNameWithoutPrefix(this string field)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCompField(this string field)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCompNumber(this string field)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeIfRequired(this ISynchronizeInvoke obj, MethodInvoker action)
        {
            // Invoke blocks until the action has run on the owning thread; when already on that
            // thread, the action runs directly.
            if (obj.InvokeRequired)
                obj.Invoke(action, null);
            else
                action();
        }
    }
}
