/*
 * Holds a watermark's width and height as doubles and its bitmap as a reference, all freely
 * settable; nothing here checks them, ties the sizes to the bitmap's own size, or draws anything.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ReportLibrary.Engines.Rendering
{
    public class WaterMark
    {
        private Double m_dWidth;
        private Double m_dHeight;
        private System.Drawing.Bitmap m_WaterMarkImage;

        public Double Width
        {
            get { return m_dWidth; }
            set { m_dWidth = value; }
        }

        public Double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }

        public System.Drawing.Bitmap WaterMarkImage
        {
            get { return m_WaterMarkImage; }
            set { m_WaterMarkImage = value; }
        }
    }
        
}
