using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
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

		private const uint SWP_NOSIZE = 0x0001, SWP_NOMOVE = 0x0002, SWP_NOZORDER = 0x0004, SWP_NOACTIVATE = 0x0010, SWP_FRAMECHANGED = 0x0020;

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd,IntPtr hWndInsertAfter,int X,int Y,int cx,int cy,uint uFlags);

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		internal static void DestroyImage(ref Bitmap oImage)
		{
			if(oImage != null)
			{
				oImage.Dispose();
				oImage = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[DebuggerStepThrough]
		internal static void DestroyPath(ref GraphicsPath oPath)
		{
			if(oPath != null)
			{
				oPath.Dispose();
				oPath = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCornerRadiusFactor(int nDiameter)
		{
			return nDiameter / 2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetDrawingBackColor(Control oControl)
		{
			// A transparent colour shows what lies behind it, so the first opaque colour up the parent
			// chain is the one actually drawn; with none, the system control colour.
			while(oControl != null && oControl.BackColor.A == 0)
			{
				oControl = oControl.Parent;
			}
			return (oControl == null) ? SystemColors.Control : oControl.BackColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetDrawingBackColor_Parent(Control oControl)
		{
			return GetDrawingBackColor(oControl.Parent);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Bitmap GetShadowImage(Image oFullImage, Rectangle oPartRect)
		{
			// Copies the part of the full shadow image into a bitmap of its own.
			Bitmap oPart = new Bitmap(oPartRect.Width,oPartRect.Height,PixelFormat.Format32bppPArgb);
			using(Graphics oGraphics = Graphics.FromImage(oPart))
			{
				oGraphics.DrawImage(oFullImage,new Rectangle(0,0,oPartRect.Width,oPartRect.Height),oPartRect,GraphicsUnit.Pixel);
			}
			return oPart;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvalidateNC(System.IntPtr ptrHandle)
		{
			// SWP_FRAMECHANGED makes Windows recalculate (WM_NCCALCSIZE) and repaint the frame.
			SetWindowPos(ptrHandle,IntPtr.Zero,0,0,0,0,SWP_NOSIZE|SWP_NOMOVE|SWP_NOZORDER|SWP_NOACTIVATE|SWP_FRAMECHANGED);
		}
	}
}
