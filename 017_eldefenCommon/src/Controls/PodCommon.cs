using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace eldefen.Common.Controls
{
	/// <summary>
	/// Static helpers shared by the pod controls, visible only inside this assembly.
	/// </summary>
	internal class PodCommon
	{
		/// <summary>
		/// Default border width, shared so every pod control starts with the same frame.
		/// </summary>
		internal const int kDefaultBorderWidth = 1;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		internal static void DestroyImage(ref Bitmap oImage)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		internal static void DestroyPath(ref GraphicsPath oPath)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCornerRadiusFactor(int nDiameter)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetDrawingBackColor(Control oControl)
		{
			return default(Color);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetDrawingBackColor_Parent(Control oControl)
		{
			return default(Color);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetShadowImage(Image oFullImage, Rectangle oPartRect)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvalidateNC(System.IntPtr ptrHandle)
		{
		}
	}
}
