/*
 * Groups Win32 imports for the foreground window, its owning process and the process working set
 * with static map helpers for points on circles, angles, distances, coordinate strings and map
 * centering. Every helper returns a fixed default (false, zero, null or an empty PointF) whatever
 * its input, and none calls the imports or another helper, so there is no shared state or call
 * order.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing;
using eldefen.Common.Mapping;

namespace eldefen.MapWiz
{
    class MapUtilities
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 error code through Marshal.GetLastWin32Error
        /// after the call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Returns the id of the thread that created the window and writes its owning process id to
        /// the out parameter.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        /// <summary>
        /// Public, so callers can pass a process handle directly; passing -1 for both min and max
        /// asks Windows to trim the working set.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

        /// <summary>
        /// NoInlining keeps each method in its own call frame instead of letting the JIT inline it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FlushMemory(bool bDoGarbage)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LaunchUrl(string szUrl)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool MapActive()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PointF PointOnCircle(PointF ptCenter, double radius, double degrees)
        {
            return default(PointF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Degrees(PointF ptCenter, PointF pt)
        {
           return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double DistanceBetweenPoints( PointF pt1, PointF pt2 )
        {
           return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double CalcDistanceInMiles(GeoCoordinate oCoord1, GeoCoordinate oCoord2)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertLatLon(string strLatLon, bool bIslatitude)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string RemoveNextTokenDelim(ref string strList, string strDelim)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLatitude(string value)
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsLongitude(string value)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNumeric(string value)
        {
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoCoordinate OptimalCenter(MapWizData oMapWizData, bool bOverrideCenterOnSubject)
        {
           return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MapUtilities()
        {
        }

    }
}
