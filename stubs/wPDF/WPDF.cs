// Managed stand-in for the native wPDF engine wRTF2PDF03.DLL: the entry points the wrapper reaches
// (WPDF_Initialize, WPDF_BeginDoc, WPDF_StartPageEx, WPDF_DC, WPDF_DrawBMP, ...) hand on to PDFsharp;
// passwords, encryption bits and key length become the PDF's security settings.
// Each page is drawn through a device context on a transparent bitmap of the page size (1 pixel per
// point, as the page is viewed); EndPage lays that bitmap over the PDF page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Security;

namespace wPDF
{
    public static class WPDF
    {
        // Ids of the string properties, the reference DC property and the stream write callback,
        // as numbered in the engine's interface.
        public const int STR_INFO_AUTHOR = 2, STR_INFO_TITLE = 6, STR_INFO_SUBJECT = 7, STR_INFO_KEYWORDS = 8;
        public const int STR_PDF_PASSWORD = 10, STR_PDF_PASSWORD_O = 11;
        public const int CB_STREAM_WRITE = 2;
        // Ids of the integer properties that change the output: the encryption bits (on, print,
        // change, copy, forms, low-quality print only) and the key length (0: 40 bit, 1: 128 bit).
        public const int INT_PDF_ENCRYPTION = 13, INT_PDF_PERMISSION = 14;
        public const int ENC_ON = 1, ENC_PRINT = 2, ENC_CHANGE = 4, ENC_COPY = 8, ENC_FORMS = 16, ENC_LOWPRINT = 32;

        private class Env
        {
            public PdfDocument Doc;
            public string FileName;
            public bool UseStream;
            public PdfPage Page;
            public int Rotation;
            public XGraphics PageGfx;
            public Bitmap PageBitmap;
            public Graphics BitmapGfx;
            public IntPtr Hdc;
            public readonly Dictionary<int, Action<int, int, IntPtr, int>> Callbacks = new Dictionary<int, Action<int, int, IntPtr, int>>();
            public readonly Dictionary<int, string> Strings = new Dictionary<int, string>();
            public readonly Dictionary<int, int> Ints = new Dictionary<int, int>();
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

        public static void WPDF_SetIProp(int env, int id, int value)
        {
            Get(env).Ints[id] = value;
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
            // A turned page is drawn as it is viewed (a landscape page on a portrait sheet is drawn
            // in landscape) and turned back onto the sheet at EndPage.
            bool turned = (rotation % 180) != 0;
            e.Rotation = rotation;
            e.PageBitmap = new Bitmap(Math.Max(turned ? height : width, 1), Math.Max(turned ? width : height, 1), PixelFormat.Format32bppArgb);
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
            if (e.Rotation == 90)
                e.PageBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
            else if (e.Rotation == 270)
                e.PageBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
            else if (e.Rotation == 180)
                e.PageBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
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
            bool protect = false;
            if (e.Strings.TryGetValue(STR_PDF_PASSWORD, out s) && !string.IsNullOrEmpty(s)) { e.Doc.SecuritySettings.UserPassword = s; protect = true; }
            if (e.Strings.TryGetValue(STR_PDF_PASSWORD_O, out s) && !string.IsNullOrEmpty(s)) { e.Doc.SecuritySettings.OwnerPassword = s; protect = true; }
            ApplySecurity(e, protect);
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

        // A password or the encryption bit encrypts the document with the key length and the
        // permissions that the integer properties give.
        private static void ApplySecurity(Env e, bool protect)
        {
            int enc, keyLength;
            e.Ints.TryGetValue(INT_PDF_ENCRYPTION, out enc);
            e.Ints.TryGetValue(INT_PDF_PERMISSION, out keyLength);
            PdfSecuritySettings sec = e.Doc.SecuritySettings;
            if ((enc & ENC_ON) == 0 && !protect)
                return;
            e.Doc.SecurityHandler.SetEncryption(keyLength == 1 ? PdfDefaultEncryption.V2With128Bits : PdfDefaultEncryption.V1);
            sec.PermitPrint = (enc & ENC_PRINT) != 0;
            sec.PermitFullQualityPrint = (enc & ENC_PRINT) != 0 && (enc & ENC_LOWPRINT) == 0;
            sec.PermitModifyDocument = (enc & ENC_CHANGE) != 0;
            sec.PermitAnnotations = (enc & ENC_CHANGE) != 0;
            sec.PermitAssembleDocument = (enc & ENC_CHANGE) != 0;
            sec.PermitExtractContent = (enc & ENC_COPY) != 0;
            sec.PermitFormsFill = (enc & ENC_FORMS) != 0;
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
