using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis; // Q130967 - don't use search and replace to update these to DiagnosticAttribute
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Atalasoft.Annotate;
using Atalasoft.Annotate.UI;
#if MAPWIZ_VIEWER_LEGACY
using Atalasoft.DotAnnotate;
#endif

using eldefen.Common.Mapping;
using eldefen.Common.Imaging;
#if MAPWIZ_VIEWER_LEGACY
using eldefen.Imaging.Legacy;
#endif

#if MAPWIZ_VIEWER_LEGACY
using eldefen.Utility;
using eldefen.WinControls;
#endif

namespace eldefen.MapWiz
{
    class MapWizVEAnnotateViewer : MapWizAnnotateViewer
    {
        private MapBrowser m_MapBrowser;

        /// <summary>
        /// These variables hold the last map state for use in determining if annotations
        /// should be redrawn.
        /// </summary>
        private eldefen.Common.Mapping.GeoCoordinate mgcLastCenter;
        /// <summary>
        /// Snapshot of zoom, centre and bird's-eye orientation from the last check, seeded by
        /// SetInitialValues.
        /// </summary>
        private int mnLastZoom;
        private string mszLastBirdsEyeOrientation;

        public MapWizVEAnnotateViewer()
            : base()
        {
        }

        public void Initialize(MapBrowser mapbrowser)
        {
            m_MapBrowser = mapbrowser;

            return;
        }

        public MapWizData MapWizData
        {
            set { }
        }

        #region local functions

#if MAPWIZ_VIEWER_LEGACY
        /// <summary>
        /// Checks all three values with no early return, so the snapshot is fully refreshed even
        /// after the first difference.
        /// </summary>
        private bool MapChanged()
        {

            bool bReturnValue = false;

            if (m_MapBrowser.GetZoomLevel() != mnLastZoom)
            {
                mnLastZoom = m_MapBrowser.GetZoomLevel();
                bReturnValue = true;
            }

            if (false == mgcLastCenter.IsTheSameAs(m_MapBrowser.GetCenter())) 
            {
                mgcLastCenter = m_MapBrowser.GetCenter();
                bReturnValue = true;
            }

            if (m_MapBrowser.GetBirdsEyeOrientation() != mszLastBirdsEyeOrientation)
            {
                mszLastBirdsEyeOrientation = m_MapBrowser.GetBirdsEyeOrientation();
                bReturnValue = true;
            }

            return bReturnValue;
        }
#endif

        #endregion

        #region Map Interface

#if MAPWIZ_VIEWER_LEGACY
        public void UpdateMap()
        {
            UpdateMap(false);
        }
#endif

#if MAPWIZ_VIEWER_LEGACY
        public void UpdateMap(bool bForceAnnotations)
        {
            // MapChanged is evaluated first, so the snapshot updates even on a forced redraw.
            if (MapChanged() || bForceAnnotations)
            {
                // Remove the annotations from the canvas
                RemoveAnnotations();

                // Force the map to redraw
                OnMapBrowserUpdateBitmap(
                    m_MapBrowser.LastLatitude, 
                    m_MapBrowser.LastLongitude, 
                    WizardMain.s_frmWizardMain.Map.Width,
                    WizardMain.s_frmWizardMain.Map.Height
                    );
            }
        }
#endif

        public override PointF LatLongToPoint(GeoCoordinate latlong)
        {
            PointF point = new PointF();   // Get a location that equals zero zero

            // The product is truncated toward zero before the pen-width multiply. For example,
            // scalar 1000 × delta 0.0125 = 12.5, which becomes 12 × explicit_pen_width.
            point.X = ((int)(m_MapBrowser.GetZoomLevelScalar() * (Double)(latlong.Latitude - mgeoDefaultLatitude))) * explicit_pen_width;
            point.Y = ((int)(m_MapBrowser.GetZoomLevelScalar() * (Double)(latlong.Longitude - mgeoDefaultLongitude))) * explicit_pen_width;

            return point;
        }

        public override GeoCoordinate PointToLatLong(PointF point)
        {
            // Fractional pixels are truncated toward zero.
            return m_MapBrowser.PixelXYToLatLong((int)point.X, (int)point.Y);
        }

        /// <summary>
        /// Call before the first UpdateMap so the first comparison has a baseline. The orientation
        /// is read from the browser, not passed in.
        /// </summary>
        public void SetInitialValues(eldefen.Common.Mapping.GeoCoordinate gcCenter, int nZoomLevel)
        {
            mgcLastCenter = gcCenter;
            mnLastZoom = nZoomLevel;
            mszLastBirdsEyeOrientation = m_MapBrowser.GetBirdsEyeOrientation();
        }

     
        #endregion

#if MAPWIZ_VIEWER_LEGACY
        /// <summary>
        /// Captures the browser image and does a BMP to jpeg conversion
        /// </summary>
        private void CaptureBrowserImage()
        {
            // Steps run in this order: save the bitmap, convert it to JPEG, read the bytes back,
            // copy them with force-close, then delete the temp files and folder.
            string tempFolder;

            tempFolder = Utility.CalcFuncs.GetUniqueTempFolder();

            try
            {
                using (Bitmap myBitmap = m_MapBrowser.CaptureImage())
                {
                    Jpeg.Options nOptions;

                    nOptions = new Jpeg.Options(Jpeg.Quality.Faxable);

                    nOptions.m_strSourceFileName = GDIPlusHelperFunctions.GetTempPicSourceFileName();
                    nOptions.m_strDestinationFileName = GDIPlusHelperFunctions.GetTempJpgDestinationFileName();
                    nOptions.m_strGifSourceFileName = GDIPlusHelperFunctions.GetTempGifSourceFileName();
                    nOptions.m_strGifDestinationFileName = GDIPlusHelperFunctions.GetTempGifDestinationFileName();

                    GDIPlusHelperFunctions.SetupGIFOptions("DotImage control/Viewer/VirtualEarth",
                        myBitmap.PixelFormat, nOptions);

                    uint IMAGE_SHARE_PERMISSIONS = (uint)(Files.System.File.FileMode.FileCreate |
                        Files.System.File.FileMode.FileTruncate | Files.System.File.FileMode.FileWrite);

                    eldefen.Files.System.File SaveBitmapFileLocker_MapBrowserImage = eldefen.Files.System.File
                        .OpenWithWait(tempFolder, nOptions.m_strSourceFileName, IMAGE_SHARE_PERMISSIONS,
                        WizardMain.kMaxFileWaitTryTime, WizardMain.kMaxFileWaitSleepTime);

                    // The bitmap is saved under the name returned here, and that is also the name
                    // deleted at the end.
                    nOptions.m_strSourceFileName = WizardMain.AppendTempNumberSlotInTryCatch(tempFolder, nOptions.m_strSourceFileName);
                    myBitmap.Save(nOptions.m_strSourceFileName);

                    SaveBitmapFileLocker_MapBrowserImage.FileClose();

                    BitmapToJpegDrawingLib.BitmapToXxxConversionOut nstatus;

                    eldefen.Files.System.File SaveBitmapFileLocker_MapBrowserImage_2 = eldefen.Files.System.File
                        .OpenWithWait(tempFolder, nOptions.m_strDestinationFileName, IMAGE_SHARE_PERMISSIONS,
                        WizardMain.kMaxFileWaitTryTime, WizardMain.kMaxFileWaitSleepTime);

                    string strOutFileNameTemp = WizardMain.AppendTempNumberSlotInTryCatch(tempFolder, nOptions.m_strDestinationFileName);
                    nOptions.m_strDestinationFileName = strOutFileNameTemp;

                    BitmapToJpegDrawingLib.BitmapToXxxConversion(nOptions, out nstatus);

                    SaveBitmapFileLocker_MapBrowserImage_2.FileClose();

                    eldefen.Files.System.File SaveBitmapFileLocker_MapBrowserImage_3 = eldefen.Files.System.File
                        .OpenWithWait(tempFolder, strOutFileNameTemp, (uint)System.IO.FileMode.Open,
                        WizardMain.kMaxFileWaitTryTime, WizardMain.kMaxFileWaitSleepTime);

                    // Read-only, shared for reading, so other readers can still open the file
                    // while the bytes are loaded.
                    Stream decoderStreamTemp = new FileStream(strOutFileNameTemp,
                        System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);

                    Byte[] pDataOut = InUtility.GetBinaryFile(strOutFileNameTemp);

                    SaveBitmapFileLocker_MapBrowserImage_3.FileClose();

                    Helper.CloseStreamSafely(decoderStreamTemp);

                    eldefen.Files.System.File BytesTofileTestLocker = eldefen.Files.System.File.OpenWithWait(strOutFileNameTemp,
                        pDataOut, Files.System.File.IfHandleIsOpen.TryClose,
                        WizardMain.kMaxFileWaitTryTime, WizardMain.kMaxFileWaitSleepTime);

                    LogWriter.TextWriterLine(LogWriter.LogLevel.NetworkSaveRelated,

                        "++MapBrowserImage_3",
                        " handle:",
                        BytesTofileTestLocker._s_nOpenedSection.ToString(),
                        MiscFunctions.ShareFlagsToString(BytesTofileTestLocker._s_nFileShare),
                        BytesTofileTestLocker._s_nFileAccess.ToString(),
                        " " + strOutFileNameTemp);

                    Files.System.File.CopyTwoFilesWithForceClose(BytesTofileTestLocker, strOutFileNameTemp, pDataOut);

                    LogWriter.TextWriterLine(LogWriter.LogLevel.NetworkSaveRelated,

                        "--MapBrowserImage_3",
                        " handle:",
                        BytesTofileTestLocker._s_nOpenedSection.ToString(),
                        MiscFunctions.ShareFlagsToString(BytesTofileTestLocker._s_nFileShare),
                        BytesTofileTestLocker._s_nFileAccess.ToString(),
                        " " + strOutFileNameTemp);

                    //copy the file, then zap the directory

                    File.Delete(nOptions.m_strSourceFileName);
                    // Cleanup runs only on success. An exception leaves the temp files and folder
                    // behind.
                    File.Delete(nOptions.m_strDestinationFileName);

                    // Directory.Delete without recursion throws IOException if anything is left in
                    // the folder.
                    Directory.Delete(tempFolder);
                }
            }
            catch (ExternalException gdievexception)
            {
                WizardMain.s_oLogWriter.WriteLine("Possible GDI error: " + Convert.ToString(gdievexception));
                WizardMain.s_oLogWriter.WriteLine("GDI error in jpeg save map image: " + gdievexception.ToString());
                WizardMain.s_oLogWriter.WriteLine("            GDI error in jpeg save map image (inner): " + gdievexception.GetBaseException().Message.ToString());
                CloseLogFileSafely();

                ErrorMessageManager.Display(
                    ErrorMessageManager.CustomErrorMessage.CreateCustomErrorMessage(
                    WizardMain.kMapWizardApplicationName,
                    ErrorMessageManager.StandardDisplayControl.YesCancel,
                    ErrorMessageManager.StandardDisplayIcon.Error,
                    "Error during aerial graph save",
                    eldefen.ExceptionHandling.ReadableStackTrace.GetReadableExceptionStack(gdievexception),
                    DateTime.Now.ToString() + " - DataCrowd APN:" + WizardMain.s_strClientDataAPN + "\r\n" +
                       "Error during aerial graph save",
                    true,
                    Application.ProductVersion));
            }
            catch (Exception ex)
            {
                ErrorMessageManager.Display(
                    ErrorMessageManager.CustomErrorMessage.CreateCustomErrorMessage(
                    WizardMain.kMapWizardApplicationName,
                    ErrorMessageManager.StandardDisplayControl.YesCancel,
                    ErrorMessageManager.StandardDisplayIcon.Error,
                    "Error during aerial graph save",
                    ex.Message,
                    ex.ToString(),
                    true,
                    Application.ProductVersion));
            }
        }
#endif
    }
}
