// The members FontCache reads on its key, the layout context's screen DC and GDI font calls, and the product log it writes to.
using System;
using System.Drawing;
using eldefen.Common.Win32;
using eldefen.Common.Win32.Graphics.Text;

namespace ReportLibrary.Engines.Rendering
{
    public partial class FontCacheKey
    {
        /// <summary>The key's family (an unknown name throws, and the cache falls back).</summary>
        public FontFamily FontFamily
        {
            get { return new FontFamily(FamilyName); }
        }

        public float? SizeInPoints
        {
            get { return Size; }
        }

        public FontStyle FontStyle
        {
            get { return Style; }
        }

        /// <summary>This key describes no sub- or superscript text.</summary>
        public bool IsSubscript
        {
            get { return false; }
        }

        public bool IsSuperscript
        {
            get { return false; }
        }
    }

    /// <summary>GDI font handles as FontCache makes and deletes them.</summary>
    internal sealed class GdiFontImpl
    {
        /// <summary>A GDI font handle for the description (its height in pixels, negative: character height).</summary>
        public IntPtr CreateFontIndirect(LOGFONT a_Font)
        {
            FontStyle style = FontStyle.Regular;
            if (a_Font.lfWeight >= eldefen.Common.Win32.FontWeight.Bold) style |= FontStyle.Bold;
            if (a_Font.lfItalic != 0) style |= FontStyle.Italic;
            if (a_Font.lfUnderline != 0) style |= FontStyle.Underline;
            if (a_Font.lfStrikeOut != 0) style |= FontStyle.Strikeout;
            using (Font font = new Font(a_Font.lfFaceName, Math.Max(1, Math.Abs(a_Font.lfHeight)), style, GraphicsUnit.Pixel))
                return font.ToHfont();
        }

        public bool DeleteObject(IntPtr a_hObject)
        {
            return NativeMethods.DeleteObject(a_hObject);
        }
    }

    /// <summary>The product log, per product.</summary>
    internal sealed class eLogger
    {
        private readonly eldefen.Common.Library.Logging.eLogProducts m_Product;

        private eLogger(eldefen.Common.Library.Logging.eLogProducts a_Product)
        {
            m_Product = a_Product;
        }

        public static eLogger GetInstance(eldefen.Common.Library.Logging.eLogProducts a_Product)
        {
            return new eLogger(a_Product);
        }

        public void LogExceptionFormat(Exception a_Exception, string a_strFormat, params object[] a_Args)
        {
            eldefen.Common.Library.Logging.Logger.LogError(string.Format(a_strFormat, a_Args), a_Exception, m_Product);
        }
    }
}

namespace ReportLibrary.Engines.Rendering.Layout
{
    public sealed partial class LayoutContext : IDisposable
    {
        private GdiBuffer screenDeviceContext;
        private readonly GdiFontImpl fontImpl = new GdiFontImpl();

        /// <summary>The screen's device context (taken when first asked for, released by Dispose).</summary>
        internal GdiBuffer ScreenDeviceContext
        {
            get { return screenDeviceContext ?? (screenDeviceContext = GdiBuffer.Get(IntPtr.Zero)); }
        }

        internal GdiFontImpl FontImpl
        {
            get { return fontImpl; }
        }

        public void Dispose()
        {
            if (screenDeviceContext != null)
                screenDeviceContext.Dispose();
            screenDeviceContext = null;
        }
    }

    /// <summary>The size of the system's default (dialog) font.</summary>
    internal static class Screen
    {
        public static float DefaultSizeInPoints
        {
            get { return SystemFonts.DefaultFont.SizeInPoints; }
        }
    }

    internal static class FontFamilies
    {
        public const string MicrosoftSansSerif = "Microsoft Sans Serif";
        public const string Tahoma = "Tahoma";
        public const string Arial = "Arial";
        public const string SegoeUi = "Segoe UI";
    }
}
