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
using System.Collections.Generic;
using eldefen.Appraisal.Models;
using eldefen.Appraisal.XmlData.TOTAL;
using ReportLibrary.Engines.Reporting.Commands;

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
        /// When nothing has been assigned, every read builds a new SettingsManager (WinTOTAL's) and
        /// the field stays null, so settings are read again on each access.
        /// </summary>
        public static eldefen.Common.Library.SettingsManager SettingsManager
        {
            get
            {
                if (_SettingsManager == null)
                    return new eldefen.Common.Library.SettingsManager(ProductInfo.Applications.WinTOTAL);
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
        /// case, turns on saving on a thread; a missing setting leaves it off.
        /// </summary>
        private ReportPreviewController(alaReport report)
        {
            this.report = report;
            this.reportPreviewCapable = true;
            m_bSaveOnThread = (SettingsManager.GetSetting(SettingItem.SavePreviewOnThread) ?? "").ToUpper() == "Y";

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
        /// existing file at fileName is overwritten. The handle is taken once: GetHenhmetafile
        /// leaves the Metafile invalid, so a second call would throw.
        /// </summary>
        private static void SaveAsEmf(Metafile me, String fileName)
        {
            FileStream fsemf = new FileStream(fileName, FileMode.Create);
           
            byte[] buffer = null;
            int iBufLen = 0;
            int ret = 0;
            int hemf = (int)me.GetHenhmetafile();
            iBufLen = GetEnhMetaFileBits(hemf, 0, buffer);

            buffer = new byte[iBufLen];
            ret = GetEnhMetaFileBits(hemf, iBufLen, buffer);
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
        /// Writes one page's preview metafile (its frame and field boxes, see PreviewPageMetafile). Failures
        /// while saving are swallowed, so the callback still reaches the counter update below.
        /// </summary>
        private void SavePagePreviewCallback(Object state)
        {
            SavePreviewPageItem pageItem = state as SavePreviewPageItem;
            try
            {
                PreviewPageMetafile.Write(pageItem.Page, pageItem.EMFPath);
            }
            catch (Exception)
            {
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


        /// <summary>A number attribute of a report form, or the default where the form has none.</summary>
        private static int FormNumber(TotalXmlData.FormData formData, string strAttribute, int nDefault)
        {
            int nValue;
            return int.TryParse(formData.GetAttributeValue(strAttribute), out nValue) ? nValue : nDefault;
        }

        /// <summary>The preview's table of contents, in the preview folder.</summary>
        public const string TableOfContentsFileName = "ReportPreview.xml";

        /// <summary>
        /// Saves the report's preview in its preview folder: a metafile for each display page changed since
        /// dtLastPreviewSaveTime (or whose file is missing), on pool threads when SaveOnThread is set, and the table
        /// of contents (the report's forms and display pages) that the preview (001's PreviewReport) reads.
        /// </summary>
        public void SavePreview(DateTime dtLastPreviewSaveTime)
        {
            string strReportPreviewDir = m_strReportPreviewDir = alaReport.GetReportPreviewFolderPath(report);
            alaReport.CreateReportPreviewFolder(report, strReportPreviewDir);

            ReportPreviewTableOfContents toc = new ReportPreviewTableOfContents
            {
                Forms = new List<ReportPreviewForm>(),
                DisplayPages = new List<ReportPreviewPage>()
            };
            foreach (TotalXmlData.FormData formData in report.Data.Forms)
            {
                if (!report.ContainsForm(formData.FormCode))
                    continue;
                ReportPreviewForm form = new ReportPreviewForm
                {
                    FormCode = formData.FormCode, SecCode = formData.SecCode, FormName = formData.FormCode, Title = formData.Description,
                    CompSlots = FormNumber(formData, "COMPSLOTS", 0), RentalSlots = FormNumber(formData, "RENTALSLOTS", 0), ListingSlots = FormNumber(formData, "LISTINGSLOTS", 0),
                    // Comparables, rentals and listings are numbered from 1 unless the form says otherwise.
                    FirstComp = FormNumber(formData, "FIRSTCOMP", 1), FirstRental = FormNumber(formData, "FIRSTRENTAL", 1), FirstListing = FormNumber(formData, "FIRSTLISTING", 1)
                };
                if (formData.Major)
                {
                    form.Major = true;
                    toc.MajorForm = toc.MajorFormKey = formData.FormCode;
                    toc.Description = formData.Description;
                }
                toc.Forms.Add(form);
            }
            foreach (PageCommand page in report.ReportEngine.DisplayPages)
            {
                string strFormName = page.FormCommand.FormName;
                string strEmf = strFormName + "_" + page.Number + ".emf";
                toc.DisplayPages.Add(new ReportPreviewPage { FormName = strFormName, PageNumber = page.Number, EmfFilename = strEmf, Expanded = true, Visible = true, Width = page.Width, Height = page.Height });

                string strEmfPath = Path.Combine(strReportPreviewDir, strEmf);
                if (File.Exists(strEmfPath) && page.ModifiedTime <= dtLastPreviewSaveTime)
                    continue;
                lock (threadSyncObject)
                    threadCount++;
                SavePreviewPageItem item = new SavePreviewPageItem(page, strEmfPath);
                if (m_bSaveOnThread)
                    ThreadPool.QueueUserWorkItem(SavePagePreviewCallback, item);
                else
                    SavePagePreviewCallback(item);
            }
            ReportPreviewTableOfContents.ToFile(Path.Combine(strReportPreviewDir, TableOfContentsFileName), toc);
            m_strReportTOCDir = strReportPreviewDir;
        }
        #endregion
    }
}
