using System.Drawing;
using System.Drawing.Drawing2D;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Prepares signature and seal images for laying over a background.
    /// </summary>
    public static class DataManager
    {
        /// <summary>
        /// The image resized to szResize (its own size when szResize is empty), with the colour of
        /// its top-left pixel (the paper) made transparent so the background shows through.
        /// </summary>
        public static Image PrepareSignature(Image oImg, Bitmap oBackground, Size szResize)
        {
            if (szResize.Width <= 0 || szResize.Height <= 0)
                szResize = oImg.Size;
            Bitmap bmp = new Bitmap(szResize.Width, szResize.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(oImg, new Rectangle(Point.Empty, szResize));
            }
            bmp.MakeTransparent(bmp.GetPixel(0, 0));
            return bmp;
        }
    }
}
