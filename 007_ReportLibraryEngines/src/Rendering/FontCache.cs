using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Threading;

using eldefen.Common.Library;
using static eldefen.Common.Library.Logging;
using ReportLibrary.Engines.Rendering.Layout;
using eldefen.Common.Win32;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// For performance, font instantiations are cached.
    /// This makes it <i>much</i> faster to `Draw` fonts, 
    /// as Win32's font rendering requires reinitialization
    /// and teardown each time a font is needed.  Since each `Draw`
    /// frequently uses the same font many times in a single draw pass,
    /// caching the font makes sense.
    /// 
    /// Why isn't this IDisposable complete way, you might wonder?
    /// Well, except that it is backed by a .NET managed type (`Dictionary`),
    /// this is a managed wrapper for Win32 font. If the implementing
    /// application only uses GDI+ for drawing (i.e., methods in the Engine API),
    /// its safe to assume resources are freed by GDI+, which is allowed to 
    /// choose when to garbage collect. 
    /// 
    /// A use case exists that suggests cleaning up `fonts` when the `Render`
    /// method is called would be safe since 
    /// 
    /// 1. Fonts in `fonts` have been instantiated outside the `Render` method
    /// 2. GDI+ will soon re-instantiate all fonts once `Render` has been called
    /// </summary>
    public class FontCache : IDisposable
    {
        // Static Members *******************************

        /// <summary>
        /// Convenience property to avoid instantiating this class
        /// in simple cases, where this class' services are needed
        /// (the main cases are rendering to screen and to printer).
        /// </summary>
        public static FontCache Desktop
        {
            get { return FontCache.desktopInstance.Value; }
        }

        private Dictionary<FontCacheKey, Font> fonts;
        private object syncRoot;
        private eLogProducts eLogProduct;
        private eldefen.Common.Library.Lazy<Font> fallbackFont;
        private Dictionary<FontCacheKey, IntPtr> fontPointerCache;

        ///<summary>
        /// Convenience property to avoid instantiating this class
        /// in simple cases, where this class' services are needed
        /// (the main cases are rendering to screen and to printer).
        /// </summary>
        private static eldefen.Common.Library.Lazy<FontCache> desktopInstance = new eldefen.Common.Library.Lazy<FontCache>(
            () => new FontCache(eLogProducts.TotalAphx));

        private LayoutContext layoutContext;
        /// <summary>
        /// Assigning a new context disposes the one it replaces, so a context handed in here
        /// becomes owned by this cache. A cache given none (the Desktop one) makes the system's
        /// on first use.
        /// </summary>
        private LayoutContext LayoutContext
        {
            get { return layoutContext ?? (layoutContext = new LayoutContext()); }
            set
            {
                if (layoutContext != null)
                {
                    layoutContext.Dispose();
                }
                layoutContext = value;
            }
        }

        /// <summary>
        /// Make sure we only create the font once.
        /// 
        /// Useful if the name property is invalid.
        /// </summary>
        private Font FallbackFont
        {
            get { return fallbackFont.Value; }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="eLogProduct">Needed to instantiate new Fonts</param>
        public FontCache(eLogProducts eLogProduct)
        {
            this.eLogProduct = eLogProduct;
            this.fonts = new Dictionary<FontCacheKey, Font>();
            // Lazy, so the fallback is built only when some key fails to produce a font.
            this.fallbackFont = new eldefen.Common.Library.Lazy<Font>(() => this.CreateFallbackFont());
            this.syncRoot = new object();

            this.fontPointerCache = new Dictionary<FontCacheKey, IntPtr>();
        }

        internal FontCache(eLogProducts eLogProduct, LayoutContext layoutContext) :
            this(eLogProduct)
        {
            LayoutContext = layoutContext;
        }

        /// <summary>
        /// The action runs while the lock is held, so it must not block on another thread that also
        /// uses this cache.
        /// </summary>
        public void UseFont(FontCacheKey key, Action<Font> action)
        {
            lock (syncRoot)
            {
                var font = GetFont(key);
                action(font);
            }
        }

        /// <summary>
        /// Subscript and superscript handles are never stored, so each call for such a key builds a
        /// new handle.
        /// </summary>
        public void UseFontPointer(FontCacheKey key, Action<IntPtr> action)
        {
            Action<Font> asFontAction = fnt =>
            {
                IntPtr fontPointer = GetFontPointer(key);
                action(fontPointer);
                if (!key.IsSubscript && !key.IsSuperscript)
                {
                    // Stores the handle after the action runs, so it is kept for the key's next
                    // use and deleted later by ClearFontPointers.
                    fontPointerCache[key] = fontPointer;
                }
                else
                {
                    this.LayoutContext.FontImpl.DeleteObject(fontPointer);
                }
            };
            UseFont(key, asFontAction);
        }

        /// <summary>
        /// Takes no lock; a handle dropped here is deleted as it is removed from the dictionary.
        /// </summary>
        public void RemoveFont(FontCacheKey key)
        {
            if (fonts.ContainsKey(key))
            {
                if (fontPointerCache.ContainsKey(key))
                {
                    this.LayoutContext.FontImpl.DeleteObject(fontPointerCache[key]);
                    fontPointerCache.Remove(key);
                }
                fonts.Remove(key);
            }
        }

        public void Clear()
        {
            this.ClearFontPointers();
            this.fonts.Clear();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The bIsDisposing member is so this method can be called safely 
        /// shutdown or a similar manner
        /// </summary>
        protected bool IsDisposed { get; set; }

        /// <summary>
        /// Runs only once; later calls return at once because IsDisposed is set at the end.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed) return;

            if (disposing)
            {
                // Needs LayoutContext to be set whenever cached handles exist, because deleting
                // them goes through its FontImpl.
                ClearFontPointers();               
                if (fonts != null)
                {
                    // Avoid GC Pause (allow GC.Collect to overlap with app):
                    // http://msdn.microsoft.com/en-us/library/b2k86tet.aspx
                    ThreadPool.QueueUserWorkItem(state =>
                    {
                        fonts.Clear();
                    });
                }
                
                if (layoutContext != null)
                {
                    LayoutContext.Dispose();
                    LayoutContext = null;
                }
            }

            IsDisposed = true;
        }

        private void ClearFontPointers()
        {
            foreach (var item in fontPointerCache)
            {
                IntPtr hFont = item.Value;
                this.LayoutContext.FontImpl.DeleteObject(hFont);
            }
            fontPointerCache.Clear();
        }

        // Private Methods ******************************

        private Font CreateNativeFont(FontCacheKey key)
        {
            FontWeight fontWeight = this.GetFontWeight(key.FontStyle);
            uint italic = this.GetItalic(key.FontStyle);
            uint underline = this.GetUnderLine(key.FontStyle);
            uint strikeOut = this.GetStrikeOut(key.FontStyle);
            uint charset = 0;

            // Points to logical units at the screen DPI, e.g. 10 pt at 96 DPI gives MulDiv(10, 96,
            // 72) = 13, stored as -13. The negative sign asks for a match on character height
            // rather than cell height.
            float fontHeight = -NativeMethods.MulDiv(key.SizeInPoints.Value,
                NativeMethods.GetDeviceCaps(
                    this.LayoutContext.ScreenDeviceContext.HDC,
                    DeviceCaps.LOGPIXELSY),
                    72);

            var description = new eldefen.Common.Win32.Graphics.Text.LOGFONT
            {
                lfFaceName = key.FontFamily.Name,
                lfWeight = (FontWeight)fontWeight,
                lfItalic = italic,
                lfUnderline = underline,
                lfStrikeOut = strikeOut,
                lfCharSet = charset,
                lfHeight = (int)fontHeight
            };

            IntPtr hFont = this.LayoutContext.FontImpl.CreateFontIndirect(description);
            var fnt = Font.FromHfont(hFont);           
            this.LayoutContext.FontImpl.DeleteObject(hFont);
            return fnt;
        }

        private FontWeight GetFontWeight(FontStyle style)
        {
            FontWeight weight = FontWeight.Normal;
            if ((style & FontStyle.Bold) == FontStyle.Bold)
            {
                weight = FontWeight.Bold;
            }

            return weight;
        }

        private uint GetItalic(FontStyle style)
        {
            uint italic = 0;
            if ((style & FontStyle.Italic) == FontStyle.Italic)
            {
                // Any nonzero value turns on the LOGFONT flag; 255 is used for italic, underline
                // and strike-out alike.
                italic = 255;
            }

            return italic;
        }

        private uint GetUnderLine(FontStyle style)
        {
            uint underLine = 0;
            if ((style & FontStyle.Underline) == FontStyle.Underline)
            {
                underLine = 255;
            }

            return underLine;
        }

        private uint GetStrikeOut(FontStyle style)
        {
            uint strikeOut = 0;
            if ((style & FontStyle.Strikeout) == FontStyle.Strikeout)
            {
                strikeOut = 255;
            }

            return strikeOut;
        }

        /// <summary>
        /// Managed GDI+ font sized in points, so it does not depend on device DPI.
        /// </summary>
        private Font CreateFont(FontCacheKey key)
        {
            return new Font(
                key.FontFamily, key.SizeInPoints.Value, key.FontStyle,
                GraphicsUnit.Point);
        }

        /// <summary>
        /// Creates Win32 Font and returns function (handle)
        /// needed to call methods requiring a Font handle.
        /// </summary>
        private IntPtr GetFontPointer(FontCacheKey key)
        {
            IntPtr hFont;

            // A cached handle is returned only for keys that are neither subscript nor
            // superscript.
            if (!key.IsSubscript && !key.IsSuperscript && 
                this.fontPointerCache.TryGetValue(key, out hFont))
            {
                return hFont;
            }

            Font nativeFont = this.CreateNativeFont(key);
            hFont = nativeFont.ToHfont();
            nativeFont.Dispose();

            return hFont;
        }

        private Font CreateFallbackFont()
        {
            DpiMetrics dpiMetrics = DpiMetrics.Desktop;
            // The larger of the two DPI axes, rounded. At 144 DPI, a default size of 8 pt becomes
            // 8 * 144 / 96 = 12 pt.
            int dpiScalingUnit = (int)Math.Round(
                Math.Max(dpiMetrics.Horizontal, dpiMetrics.Vertical));

            float fallbackSizeInPoints = 
                (float)(((float)Screen.DefaultSizeInPoints * (float)dpiScalingUnit) / 96F);

            var fallbackFont = new Font(
                FontFamily.GenericSansSerif, fallbackSizeInPoints, 
                FontStyle.Bold);

            bool bIsSystemFont = fallbackFont.FontFamily.Name == SystemFonts.DefaultFont.FontFamily.Name;
            bool bIsMsSansSerif = fallbackFont.FontFamily.Name == FontFamilies.MicrosoftSansSerif;
            bool bIsTahoma = fallbackFont.FontFamily.Name == FontFamilies.Tahoma;
            bool bIsArial = fallbackFont.FontFamily.Name == FontFamilies.Arial;
            bool bIsSegoeUi = fallbackFont.FontFamily.Name == FontFamilies.SegoeUi;

            // Checks only in debug builds that the generic sans serif family resolved to one of
            // the expected faces.
            Debug.Assert(
                bIsSystemFont || bIsMsSansSerif || 
                bIsTahoma || bIsArial || bIsSegoeUi);

            return fallbackFont;
        }

        private Font GetFont(FontCacheKey key)
        {
            Font font = null;

            try
            {
                if (!this.fonts.TryGetValue(key, out font))
                {
                    font = CreateFont(key);

                    // Subscript and superscript fonts are built fresh each time and never stored.
                    if (!key.IsSubscript && !key.IsSuperscript)
                    {
                        this.fonts[key] = font;
                    }
                }
            }
            catch (Exception ex)
            {
                eLogger
                    .GetInstance(eLogProduct)
                    .LogExceptionFormat(ex,
                        "Invalid font: {0}",
                        key);

                // Any failure to build the font is logged, and the shared fallback is returned in
                // its place, so callers never receive null from here.
                font = this.FallbackFont;
            }

            return font;
        }
    }
}
