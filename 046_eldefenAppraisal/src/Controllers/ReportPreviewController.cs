using System;
using eldefen.Common;
using System.Windows.Forms;
using eldefen.Common.Library;
using System.Runtime.InteropServices;
using eldefen.Appraisal.Report;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Threading;

namespace eldefen.Appraisal.Controllers
{
    /// <summary>
    /// Renders report pages into preview images. Page saves run as callbacks that decrement
    /// threadCount when they finish, and Dispose waits for that count to reach zero before letting
    /// go of the report.
    /// </summary>
    class ReportPreviewController : IDisposable
    {
        private const int LOGPIXELSX = 88; // X-axis resolution :: https://docs.microsoft.com/en-us/windows/win32/api/wingdi/nf-wingdi-getdevicecaps
        private const int LOGPIXELSY = 90; // Y-axis resolution

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("gdi32")]
        private static extern int GetEnhMetaFileBits(int hemf, int cbBuffer, Byte[] lpbBuffer);

        [DllImport("gdi32")]
        private static extern bool DeleteEnhMetaFile(int hemfbitHandle);

        private static SettingsManager _SettingsManager = null;
        /// <summary>
        /// When nothing has been assigned, every read builds a new SettingsManager and the field
        /// stays null, so settings are read again on each access.
        /// </summary>
        public static eldefen.Common.Library.SettingsManager SettingsManager
        {
            get
            {
                if (_SettingsManager == null)
                    return new eldefen.Common.Library.SettingsManager();
                else
                    return _SettingsManager;
            }
            set { _SettingsManager = value; }
        }

        private alaReport report = null;
        private bool reportPreviewCapable = false;           // set based on current report and environment
        private int threadCount = 0;
        private Object threadSyncObject = new Object();
        private ManualResetEvent resetEvent = new ManualResetEvent(false);

        private bool m_bSaveOnThread = true;
        private string m_strReportTOCDir; // created by save preview pages method
        private string m_strReportPreviewDir;
        private bool m_LogSavePreviewAction;
        #region Constructor(s)
        /// <summary>
        /// Instances are created only through GetInstance. Only a setting of "Y", in any letter
        /// case, turns on saving on a thread.
        /// </summary>
        private ReportPreviewController(alaReport report)
        {
            this.report = report;
            this.reportPreviewCapable = true;
            m_bSaveOnThread = SettingsManager.GetSetting(SettingItem.SavePreviewOnThread).ToUpper() == "Y";

        }

        public static ReportPreviewController GetInstance(alaReport report)
        {
            return new ReportPreviewController(report);
        }
        #endregion

        #region Dispose Pattern
        /// <summary>
        /// The event is reset first so that a signal left over from earlier work cannot end the
        /// wait early. The count is read under the same lock the callbacks use. It is checked again
        /// after each wake, because a signal only means the count reached zero at that moment.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            resetEvent.Reset();
            while (true)
            {
                lock (threadSyncObject)
                {
                    if (threadCount == 0)
                        break;
                }
                resetEvent.WaitOne();
            }

            resetEvent.Dispose();
            report = null; // we are referencing report -- we need to get rid of it.
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Public Interface
        public bool SaveOnThread
        {
            get { return m_bSaveOnThread; }
            set { m_bSaveOnThread = value; }
        }
        #endregion
        #region Private Interface
        /// <summary>
        /// The first GetEnhMetaFileBits call, given a zero length and no buffer, returns the size
        /// needed. The second call fills a buffer of that size, which is then written out whole. An
        /// existing file at fileName is overwritten.
        /// </summary>
        private static void SaveAsEmf(Metafile me, String fileName)
        {
            FileStream fsemf = new FileStream(fileName, FileMode.Create);
           
            byte[] buffer = null;
            int iBufLen = 0;
            int ret = 0;
            iBufLen = GetEnhMetaFileBits((int)me.GetHenhmetafile(), 0, buffer);

            buffer = new byte[iBufLen];
            ret = GetEnhMetaFileBits((int)me.GetHenhmetafile(), iBufLen, buffer);
            fsemf.Write(buffer, 0, iBufLen);
            fsemf.Flush();
            fsemf.Close();
        }

        /// <summary>
        /// Abort delegate for GetThumbnailImage. Returning false means the thumbnail is never
        /// cancelled.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Worked numbers with the default of 300 pixels per inch, which is used when the setting
        /// is missing, not a number or zero. The scale factor is 300 / 96 = 3.125. A page 850 units
        /// wide gives a bitmap 1530 pixels wide (850 x 1.8) and a destination rectangle 4781 wide
        /// (850 x 3.125 x 1.8). A setting at or below 96 keeps the factor at 1.0.
        /// </summary>
        private void SavePagePreviewCallback(Object state)
        {
            SavePreviewPageItem pageItem = state as SavePreviewPageItem;

            int nReportEngineScale = 96;
            float fImageScale = (float)1.8;

            int nPixelsPerInch;
            int.TryParse(SettingsManager.GetSetting(SettingItem.PreviewPixelsPerInches), out nPixelsPerInch);
            if(nPixelsPerInch==0)
                nPixelsPerInch = 300;
            
            float fReportEngineScaleFactor = (float)1.0;
            if (nPixelsPerInch > nReportEngineScale)
            {
                fReportEngineScaleFactor = (float)nPixelsPerInch / (float)nReportEngineScale;
            }

            int nPageWidth = pageItem.Page.PageWidth;
            int nPageHeight = pageItem.Page.PageHeight;

            Bitmap image = new Bitmap((int)(nPageWidth * fImageScale), (int)(nPageHeight * fImageScale), PixelFormat.Format32bppArgb);
            image.SetResolution(nPixelsPerInch, nPixelsPerInch);

            string strImageData = pageItem.Page.ImageData;
            Metafile me = report.SaveMetafileFromString(strImageData);
            
            Graphics g = Graphics.FromImage(image);

            g.ScaleTransform(fReportEngineScaleFactor, fReportEngineScaleFactor);

            int nPageLeft = pageItem.Page.PageLeft + nPageWidth;
            int nPageTop = pageItem.Page.PageTop + nPageHeight;

            Rectangle rcDest = new Rectangle(0, 0, (int)((nPageWidth * fReportEngineScaleFactor) * fImageScale), (int)((nPageHeight * fReportEngineScaleFactor) * fImageScale));
            // The factor is exactly 1.0 only when the setting is 96 or lower. In that case the
            // metafile is drawn at its own size under the 1.8 image scale.
            if (fReportEngineScaleFactor == (float)1.0)
            {
                g.ScaleTransform(fImageScale, fImageScale);
                g.DrawImage(me, new Point(0, 0));
            }
            else
            {
                PlayMetafileIntoRect(g, me, rcDest);
            }

            // Failures while saving are swallowed, so the callback still reaches the counter
            // update below. The bitmap and graphics are released either way.
            try
            {
                SaveAsEmf((Metafile)image.GetThumbnailImage(image.Width, image.Height, ThumbnailCallback, IntPtr.Zero), pageItem.EMFPath);

            }
            catch (Exception)
            {
            }
            finally
            {
                image.Dispose();
                g.Dispose();
            }


            // The last callback to finish sets the event that Dispose waits on.
            lock (threadSyncObject)
            {
                threadCount--;

                if (threadCount == 0)
                    resetEvent.Set();
            }
        }

        /// <summary>
        /// Fills rc with white first so the transparent 32-bit bitmap shows a white page. Drawing
        /// is then clipped to the page size. After the clip is cleared, a 2-pixel black line is
        /// drawn along the bottom edge.
        /// </summary>
        private void PlayMetafileIntoRect(Graphics g, Metafile a_MF, Rectangle rc)
        {
            SolidBrush brush = new SolidBrush(Color.White);
            g.FillRectangle(brush, rc);

            g.SetClip(new Rectangle(0, 0, rc.Width, rc.Height));
            g.DrawImage(a_MF, rc);

            brush.Color = Color.Black;

            g.ResetClip();
            g.FillRectangle(brush, 0, rc.Height - 2, rc.Width, 2);

            brush.Dispose();
        }


        /// <summary>
        /// Stores the preview folder path for this report and creates the folder.
        /// </summary>
        public void SavePreview(DateTime dtLastPreviewSaveTime)
        {
            string strReportPreviewDir = m_strReportPreviewDir = alaReport.GetReportPreviewFolderPath(report);
            alaReport.CreateReportPreviewFolder(report, strReportPreviewDir);
        }
        #endregion
    }
}
