// ImageCommand.Formats.cs: the rest of ImageCommand — the value it holds (the image file path), the
// image formats it reads, refresh-cycle and XML helpers, and the EMF to PNG conversion.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Xml;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>How an image is fitted into its field (ImageCommand.ScaleMode).</summary>
    public static class ScaleModeStrings
    {
        public const string SCALESCALE_TOFIT = "ScaleToFit";
        public const string SCALE_NONE = "None";
        public const string SCALE_STRETCH = "Stretch";
    }
}

namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class ImageCommand
    {
        /// <summary>The image's value: the path of its file, or null.</summary>
        private class ImageValue
        {
            public object Value;
        }

        private ThreadSafeList<Type> m_AllowedSubCommands;

        private void InitializeAllowedSubCommandTypes()
        {
            m_AllowedSubCommands = new ThreadSafeList<Type>();
        }

        /// <summary>File extensions (lower case, with the dot) the image field reads, with their format.</summary>
        private static void InitializeSupportedImageFormatsDictionary()
        {
            sm_dcSupportedImageFormats = new Dictionary<string, object>
            {
                { ".bmp", ImageFormat.Bmp },
                { ".gif", ImageFormat.Gif },
                { ".jpg", ImageFormat.Jpeg },
                { ".jpeg", ImageFormat.Jpeg },
                { ".png", ImageFormat.Png },
                { ".tif", ImageFormat.Tiff },
                { ".tiff", ImageFormat.Tiff },
                { ".emf", ImageFormat.Emf },
                { ".wmf", ImageFormat.Wmf }
            };
        }

        private void BeginDrawRefreshCycle()
        {
            if (ParentReportEngine != null)
                ParentReportEngine.BeginRefreshCycle();
        }

        private void EndDrawRefreshCycle()
        {
            if (ParentReportEngine != null)
                ParentReportEngine.EndRefreshCycle();
        }

        /// <summary>A colour from "#RRGGBB", "#AARRGGBB" or a colour name.</summary>
        private static Color ColorFromString(string a_strColor)
        {
            string text = (a_strColor ?? "").Trim();
            if (text.Length == 9 && text[0] == '#')
                return Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber));
            return ColorTranslator.FromHtml(text);
        }

        /// <summary>An attribute holding a_Value (colours as #AARRGGBB, numbers invariant, null as "").</summary>
        private XmlAttribute CreateXmlAttribute(string a_strName, object a_Value, XmlNode a_Node, XmlDocument a_Document)
        {
            XmlAttribute attribute = a_Document.CreateAttribute(a_strName);
            if (a_Value is Color)
                attribute.Value = "#" + ((Color)a_Value).ToArgb().ToString("X8");
            else
                attribute.Value = a_Value == null ? "" : Convert.ToString(a_Value, CultureInfo.InvariantCulture);
            return attribute;
        }

        /// <summary>Draws an EMF file onto a PNG of its size (white, or transparent when a_bClearBackground).</summary>
        private static void EmfToPngFilename(string a_strEmfFile, bool a_bClearBackground, string a_strPngFile)
        {
            using (Metafile metafile = new Metafile(a_strEmfFile))
            using (Bitmap bitmap = new Bitmap(Math.Max(1, metafile.Width), Math.Max(1, metafile.Height)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(a_bClearBackground ? Color.Transparent : Color.White);
                    g.DrawImage(metafile, 0, 0, bitmap.Width, bitmap.Height);
                }
                bitmap.Save(a_strPngFile, ImageFormat.Png);
            }
        }
    }
}
