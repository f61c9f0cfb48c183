using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Atalasoft.Imaging.WinControls;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// Image helpers of the signature and seal views: image checks, the zoom factors of an image viewer, and the
    /// prompt before a help topic is shown.
    /// </summary>
    public class IsoImaging
    {
        /// <summary>The zoom steps of the viewers, smallest first.</summary>
        public static float[] ZoomFactors
        {
            get { return new float[] { 0.25f, 0.5f, 0.75f, 1f, 1.5f, 2f, 3f, 4f }; }
        }

        /// <summary>Whether the file is an image of 32 bits a pixel.</summary>
        public static bool FileHas32BitImage(string strPath)
        {
            if (!File.Exists(strPath))
                return false;
            try
            {
                using (Image img = Image.FromFile(strPath))
                    return Image.GetPixelFormatSize(img.PixelFormat) == 32;
            }
            catch (OutOfMemoryException)
            {
                return false; // not an image
            }
        }

        /// <summary>Asks whether to go on to the help topic (or, when the information is shown, to hide it).</summary>
        public static bool PromptContinue(string strTopic, bool bShown)
        {
            return MessageBox.Show(bShown ? "Hide this information?" : "Show this information?", strTopic,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Fits the image to the viewer (bFit), else sets the zoom step nearest to the image's actual size on a screen
        /// of nScreenDpi (its own resolution against the screen's).
        /// </summary>
        public void SetZoomFactor(float[] aZoomFactors, WorkspaceViewer oViewer, int nScreenDpi, bool bFit)
        {
            if (bFit)
            {
                oViewer.SizeToFit();
                return;
            }
            double dActual = 1.0;
            if (oViewer.Image != null && oViewer.Image.Resolution.X > 0)
                dActual = nScreenDpi / oViewer.Image.Resolution.X;
            oViewer.Zoom = aZoomFactors.OrderBy(f => Math.Abs(f - dActual)).First();
        }
    }
}
