/*
 * Static helpers for GDI+ metafiles: rasterizing overloads that take a metafile, horizontal and
 * vertical DPI and a preferred size, and optionally a destination unit, a centering flag and a
 * fill color. There are also checks on an image path and a resize that names an output path. As
 * written, each method returns a fixed value without reading its arguments, or does nothing.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    public static class MetafileHelper
    {
        public static Bitmap RasterizeByInches(Metafile metafile, float fDpiX, float fDpiY, SizeF preferredSize)
        {
            return null;
        }

        public static Bitmap RasterizeByPixels(Metafile metafile, float fDpiX, float fDpiY, SizeF preferredSize)
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever the metafile, DPI, size or unit, so a caller that uses the result
        /// without a null check fails.
        /// </summary>
        public static Bitmap Rasterize(Metafile metafile, float fDpiX, float fDpiY, SizeF preferredSize, GraphicsUnit destinationUnit)
        {
            return null;
        }

        public static Bitmap Rasterize(Metafile metafile, float fDpiX, float fDpiY, SizeF preferredSize, GraphicsUnit destinationUnit, bool bCenterImage)
        {
            return null;
        }

        public static Bitmap Rasterize(Metafile metafile, float fDpiX, float fDpiY, SizeF preferredSize, GraphicsUnit destinationUnit, bool bCenterImage, Color fillColor)
        {
            return null;
        }

        /// <summary>
        /// Returns false for every path, so callers always take their non-metafile branch.
        /// </summary>
        public static bool IsMetafile(string strImagePath)
        {
            return false;
        }

        /// <summary>
        /// Leaves strDestinationImagePath unchanged and returns false.
        /// </summary>
        public static bool GetMetafileFormatAndDestinationPath(string strImagePath, ref string strDestinationImagePath)
        {
            return false;
        }

        /// <summary>
        /// format must be set before returning because an out parameter has to be assigned on every
        /// path. Unknown goes with the false result.
        /// </summary>
        public static bool GetMetafileFormatAndDestinationPath(string strImagePath, ref string strDestinationImagePath, out ImageDetectorFormat format)
        {
            format = ImageDetectorFormat.Unknown;
            return false;
        }

        /// <summary>
        /// The body is empty, so nothing is written to strOutputPath.
        /// </summary>
        public static void ResizeMetafile(Metafile metafile, string strOutputPath, SizeF size)
        {
        }
    }
}
