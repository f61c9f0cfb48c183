// Managed stand-in for the native wPDF engine wRTF2PDF03.DLL: the entry points the wrapper reaches
// (WPDF_Initialize, WPDF_BeginDoc, WPDF_StartPageEx, WPDF_DC, WPDF_DrawBMP, ...) hand on to PDFsharp.
// Each page is drawn through a device context on a transparent bitmap of the page size (1 pixel per
// point); EndPage lays that bitmap over the PDF page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace wPDF
{
    public static class WPDF
    {
        // Ids of the string properties, the reference DC property and the stream write callback,
        // as numbered in the engine's interface.
        public const int STR_INFO_AUTHOR = 2, STR_INFO_TITLE = 6, STR_INFO_SUBJECT = 7, STR_INFO_KEYWORDS = 8;
        public const int STR_PDF_PASSWORD = 10, STR_PDF_PASSWORD_O = 11;
        public const int CB_STREAM_WRITE = 2;

        private class Env
        {
            public PdfDocument Doc;
            public string FileName;
            public bool UseStream;
            public PdfPage Page;
            public XGraphics PageGfx;
            public Bitmap PageBitmap;
            public Graphics BitmapGfx;
            public IntPtr Hdc;
            public readonly Dictionary<int, Action<int, int, IntPtr, int>> Callbacks = new Dictionary<int, Action<int, int, IntPtr, int>>();
            public readonly Dictionary<int, string> Strings = new Dictionary<int, string>();
        }

        private static readonly Dictionary<int, Env> s_Envs = new Dictionary<int, Env>();
        private static int s_nLastEnv;

        private static Env Get(int env)
        {
            lock (s_Envs)
                return s_Envs[env];
        }

        public static int WPDF_Initialize()
        {
            lock (s_Envs)
            {
                s_Envs[++s_nLastEnv] = new Env();
                return s_nLastEnv;
            }
        }

        public static void WPDF_Finalize(int env)
        {
            lock (s_Envs)
                s_Envs.Remove(env);
        }

        public static void WPDF_SetSProp(int env, int id, string value)
        {
            Get(env).Strings[id] = value;
        }

        public static void WPDF_SetCallback(int env, int id, Action<int, int, IntPtr, int> callback)
        {
            Get(env).Callbacks[id] = callback;
        }

        // Without a file name, or with UseStream, the PDF is handed to the stream write callback.
        public static bool WPDF_BeginDoc(int env, string fileName, bool useStream)
        {
            Env e = Get(env);
            e.Doc = new PdfDocument();
            e.FileName = fileName;
            e.UseStream = useStream || string.IsNullOrEmpty(fileName);
            return true;
        }

        public static void WPDF_StartPageEx(int env, int width, int height, int rotation)
        {
            Env e = Get(env);
            e.Page = e.Doc.AddPage();
            e.Page.Width = XUnit.FromPoint(width);
            e.Page.Height = XUnit.FromPoint(height);
            e.Page.Rotate = rotation;
            e.PageGfx = XGraphics.FromPdfPage(e.Page);
            e.PageBitmap = new Bitmap(Math.Max(width, 1), Math.Max(height, 1), PixelFormat.Format32bppArgb);
            e.PageBitmap.SetResolution(72, 72);
            e.BitmapGfx = Graphics.FromImage(e.PageBitmap);
        }

        // Device context of the current page; drawing through it lands on the page.
        public static IntPtr WPDF_DC(int env)
        {
            Env e = Get(env);
            if (e.Hdc == IntPtr.Zero)
                e.Hdc = e.BitmapGfx.GetHdc();
            return e.Hdc;
        }

        public static int WPDF_DrawBMP(int env, int x, int y, int w, int h, IntPtr bitmapHandle)
        {
            Env e = Get(env);
            using (Image img = Image.FromHbitmap(bitmapHandle))
                DrawImage(e.PageGfx, img, x, y, w, h);
            return 1;
        }

        public static void WPDF_EndPage(int env)
        {
            Env e = Get(env);
            if (e.Hdc != IntPtr.Zero)
                e.BitmapGfx.ReleaseHdc(e.Hdc);
            e.Hdc = IntPtr.Zero;
            e.BitmapGfx.Dispose();
            DrawImage(e.PageGfx, e.PageBitmap, 0, 0, e.PageBitmap.Width, e.PageBitmap.Height);
            e.PageBitmap.Dispose();
            e.PageGfx.Dispose();
            e.Page = null;
        }

        public static void WPDF_EndDoc(int env)
        {
            Env e = Get(env);
            if (e.Page != null)
                WPDF_EndPage(env);
            if (e.Doc.PageCount == 0)
                e.Doc.AddPage(); // a PDF holds at least one page
            string s;
            if (e.Strings.TryGetValue(STR_INFO_AUTHOR, out s) && s != null) e.Doc.Info.Author = s;
            if (e.Strings.TryGetValue(STR_INFO_TITLE, out s) && s != null) e.Doc.Info.Title = s;
            if (e.Strings.TryGetValue(STR_INFO_SUBJECT, out s) && s != null) e.Doc.Info.Subject = s;
            if (e.Strings.TryGetValue(STR_INFO_KEYWORDS, out s) && s != null) e.Doc.Info.Keywords = s;
            if (e.Strings.TryGetValue(STR_PDF_PASSWORD, out s) && !string.IsNullOrEmpty(s)) e.Doc.SecuritySettings.UserPassword = s;
            if (e.Strings.TryGetValue(STR_PDF_PASSWORD_O, out s) && !string.IsNullOrEmpty(s)) e.Doc.SecuritySettings.OwnerPassword = s;
            if (!e.UseStream)
                e.Doc.Save(e.FileName);
            else
            {
                MemoryStream ms = new MemoryStream();
                e.Doc.Save(ms, false);
                byte[] buf = ms.ToArray();
                Action<int, int, IntPtr, int> write;
                if (e.Callbacks.TryGetValue(CB_STREAM_WRITE, out write) && write != null)
                {
                    GCHandle h = GCHandle.Alloc(buf, GCHandleType.Pinned);
                    try { write(env, buf.Length, h.AddrOfPinnedObject(), buf.Length); }
                    finally { h.Free(); }
                }
            }
            e.Doc = null;
        }

        private static void DrawImage(XGraphics gfx, Image img, int x, int y, int w, int h)
        {
            MemoryStream ms = new MemoryStream();
            img.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            using (XImage xi = XImage.FromStream(ms))
                gfx.DrawImage(xi, x, y, w, h);
        }
    }
}
