using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.DataValues;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting.ScriptParts;
using ReportLibrary.Engines.LegacyTools.ScriptConversion;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// An instance of this class is a visual control that allows you to see report pages in 
    /// little thumbnail images.
    /// This also happens to also be the visual control used to show the thumbnail image of the 
    /// current page when hovering over the "Preview/Tooltip Slider" in report pages during edits.
    /// </summary>
    public class ReportPreviewSlider : UserControl
    {
        /// <summary>
        /// The drop-down and its host are created here but the thumbnail view is never placed in
        /// either.
        /// </summary>
        private ToolStripDropDown dropDown;
        private ToolStripControlHost controlHost;
        private PageThumbnailView thumbnailView;
        /// <summary>
        /// Only a starting size; binding a report replaces it with the size the thumbnail view
        /// reports after a refresh.
        /// </summary>
        private Size thumbnailSize = new Size(178, 320);

        /// <summary>
        /// This property governs the initial size of thumbnails for this control.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Size), "178,320")]
        public Size ThumbnailSize
        {
            get
            {
                return thumbnailSize;
            }
            set
            {
                thumbnailSize = value;
            }
        }

        //Private functions and properties--------------------------------------------

        private ReportEngineControl ReportControl
        {
            get;
            set;
        }

        //Public functions-------------------------------------------------------------

        public ReportPreviewSlider()
        {
            InitializeComponent();

            // Init runs before any report is linked, so the thumbnail view starts hidden at the
            // default size.
            Init();
            
            // No report is linked yet, so this does nothing now; it only takes effect when a
            // control was already set.
            ClearReportEngineControl();
        }

        /// <summary>
        /// To manually link this instance to a report engine instance.
        /// </summary>
        /// <param name="reportControl">the report engine to link.</param>
        public void SetReportEngineControl(ReportEngineControl reportControl)
        {
            // Calling this twice without ClearReportEngineControl leaves the earlier control
            // subscribed as well.
            this.ReportControl = reportControl;

            //Event handler assignments...
            ReportControl.ReportChanged += new EventHandler(reportControl_ReportChanged);

            // The linked control needs a non-null Engine, because SetReport reads it straight
            // away.
            SetReport();
        }

        /// <summary>
        /// Unhooks the change handler, drops cached thumbnails and empties the track bar; does
        /// nothing when no control is linked.
        /// </summary>
        public void ClearReportEngineControl()
        {
            ReportEngineControl reportControl = ReportControl;
            if (reportControl != null)
            {
                //Remove Event handler assignments...
                reportControl.ReportChanged -= new EventHandler(reportControl_ReportChanged);

                ClearReport();

                ReportControl = null;
            }
        }

        /// <summary>
        /// Needs a linked control. It adds pages without clearing the existing ones first, so
        /// duplicate page numbers from the earlier binding can collide.
        /// </summary>
        public void RebindReportPages()
        {
            // Page numbers must match navigation indices before they are used as keys in the
            // thumbnail list.
            ReportControl.Engine.SynchIndicesToPageNumbers();

            BindReport(ReportControl.Engine);
        }

        protected override void Dispose(bool disposing)
        {
            // The thumbnail view is a window of its own, not a child control, so it goes here.
            if (disposing)
                thumbnailView.Dispose();
            base.Dispose(disposing);
        }

        private void SetReport()
        {
            // Clearing first keeps page numbers from an earlier report from clashing with the new
            // ones in Pages.
            ClearReport();

            ReportControl.Engine.SynchIndicesToPageNumbers();

            BindReport(ReportControl.Engine);
        }

        /// <summary>
        /// Clears the cached bitmaps, the thumbnail pages and the track bar.
        /// </summary>
        private void ClearReport()
        {
            //Unbind the Meta Files...
            foreach (Bitmap b in thumbnailView.Provider.Cache.Values)
            {
                if (b != null)
                {
                    // The cache owns its bitmaps, so each one is disposed before the dictionary is
                    // cleared.
                    b.Dispose();
                }
            }

            thumbnailView.Provider.Cache.Clear();

            thumbnailView.Pages.Clear();
            thumbnailView.Refresh();
            thumbnailView.Bounds = new Rectangle(new Point(29, 6), ThumbnailSize);

            trackBar.Minimum = 0;
            // A maximum below the minimum leaves the track bar with no usable range while no
            // report is bound.
            trackBar.Maximum = -1;

            trackBar.Refresh();
        }

        /// <summary>
        /// Adds each page keyed by its page number, resizes the thumbnail view to fit, and sets the
        /// track bar range to 1..PageCount.
        /// </summary>
        private void BindReport(ReportEngine report)
        {
            thumbnailView.Provider.Engine = report;
            foreach (PageCommand page in report.Pages)
            {
                thumbnailView.Pages.Add(page.PageNumber, new ToolboxItem(page.NavigationIndex, page.AutoName));
            }
            
            //recalculate box size for current pic...
            thumbnailView.Refresh();
            // Keeps the size measured after the refresh, so later clears and moves use the bound
            // report's thumbnail size.
            ThumbnailSize = new Size(thumbnailView.Width, thumbnailView.Height);
            thumbnailView.Bounds = new Rectangle(new Point(29, 6), ThumbnailSize);

            trackBar.Minimum = 1;
            // With a report of zero pages the maximum is 0, below the minimum of 1.
            trackBar.Maximum = report.PageCount;

            // This raises ValueChanged, which navigates the engine to the page it is already on.
            trackBar.Value = GetCurrentPageNumber();
            ShowThumbnail();

            trackBar.Refresh();
        }

        private void Init()
        {
            GetThumbnailLocation();

            //Init user control objects...

            thumbnailView.Bounds = new Rectangle(new Point(29, 6) , ThumbnailSize);
            thumbnailView.Visible = false;

            thumbnailView.Focus();
        }

        /// <summary>
        /// Places the view ThumbnailSize.Height + 6 pixels above the slider, 29 pixels in, in
        /// screen coordinates; with 178x320 that is 326 pixels up.
        /// </summary>
        private Point GetThumbnailLocation()
        {
            Point p = PointToScreen(new Point(29, -1 * (ThumbnailSize.Height + 6)));
            c.LogApp("ReportPreviewSlider.GetThumbnailLocation(): p.X=" + p.X + " p.Y=" + p.Y);
            return p;
        }

        private void ShowThumbnail()
        {
            thumbnailView.Location = GetThumbnailLocation();
            thumbnailView.Visible = true;
        }

        private void HideThumbnail()
        {
            thumbnailView.Visible = false;
        }

        private int GetCurrentPageNumber()
        {
            // With no linked control the page defaults to 1, the track bar minimum.
            int retPageNumber = 1;

            ReportEngineControl reportControl = ReportControl;
            if (reportControl != null)
            {
                int currentPageNumber = reportControl.CurrentPageNumber;
                retPageNumber = currentPageNumber;
            }

            return retPageNumber;
        }

        private PageCommand GetCurrentPage()
        {
            return ReportControl.GetPageCommand(GetCurrentPageNumber());
        }

        private void BindPage()
        {
            // Each change of the track bar value, including one made in code, moves the report to
            // that page.
            ReportControl.NavigatePageNumber(trackBar.Value);
        }

        private void reportControl_ReportChanged(object sender, EventArgs e)
        {
            SetReport();
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            BindPage();
        }

        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Pages are numbered from 1 and the selected index counts from 0, so page 3 selects
            // index 2.
            thumbnailView.Pages.SelectedIndex = GetCurrentPageNumber() - 1;

            ShowThumbnail();
        }

        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            HideThumbnail();    
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dropDown = new System.Windows.Forms.ToolStripDropDown();
            this.controlHost = new System.Windows.Forms.ToolStripControlHost(this.dropDown);
            this.thumbnailView = new ReportLibrary.Engines.Rendering.PageThumbnailView();
            this.trackBar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // controlHost
            // 
            this.controlHost.AutoSize = false;
            this.controlHost.Margin = new System.Windows.Forms.Padding(0);
            // 
            // thumbnailView
            // 
            this.thumbnailView.Location = new System.Drawing.Point(0, 0);
            this.thumbnailView.Name = "thumbnailView";
            this.thumbnailView.Size = new System.Drawing.Size(281, 100);
            this.thumbnailView.TabIndex = 1;
            // 
            // trackBar
            // 
            this.trackBar.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.trackBar.Location = new System.Drawing.Point(0, 0);
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(296, 42);
            this.trackBar.TabIndex = 0;
            this.trackBar.ValueChanged += new System.EventHandler(this.trackBar_ValueChanged);
            this.trackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseDown);
            this.trackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
            // 
            // ReportPreviewSlider
            // 
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.trackBar);
            this.Name = "ReportPreviewSlider";
            this.Size = new System.Drawing.Size(296, 42);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);

        }


        private TrackBar trackBar;
        private System.ComponentModel.IContainer components;
        #endregion
    }
}

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// Contains utility functions for parsing .EMF WMF files
    ///
    /// </summary>
    public class MetafileInspector
    {
        /// <summary>
        /// Walks the records of an existing metafile; FillHasTransparency is valid once the
        /// constructor returns.
        /// </summary>
        public MetafileInspector(Metafile metaFile)
        {
            EnumerateMetafile(metaFile);
        }

        public MetafileInspector(string strMetafilePath)
        {
            // Convert BMPs to Metafiles for rendering
            if (strMetafilePath.IndexOf(".emf", StringComparison.CurrentCultureIgnoreCase) + 4 == strMetafilePath.Length)
            {
                m_MetaFile = new Metafile(Path.Combine(Environment.CurrentDirectory, strMetafilePath));
            }
            else
            {
                // Anything else is loaded as an image so that a GDI handle is available for
                // recording a metafile.
                Image imgWatermark = Image.FromFile(Path.Combine(Environment.CurrentDirectory, strMetafilePath));
                using (Graphics g = Graphics.FromImage(imgWatermark))
                {
                    IntPtr hdc = g.GetHdc();

                    // The metafile is recorded from the image's device context.
                    m_MetaFile = new Metafile(hdc, EmfType.EmfOnly);
                    g.ReleaseHdc(hdc);
                }
            }

            // Create delegate...
            metafileDelegate = new Graphics.EnumerateMetafileProc(MetafileCallback);

            //create scratch graphics surface for metafile enumeration
            m_bmGraphics = new Bitmap(1000, 1000);
            Graphics referenceGraphic;
            using (referenceGraphic = Graphics.FromImage(m_bmGraphics))
            {
                referenceGraphic.EnumerateMetafile(m_MetaFile, new PointF(0, 0), metafileDelegate);
            }
        }


        /// <summary>
        /// False unless a FillPath record was found whose brush bytes show a non-zero alpha.
        /// </summary>
        public bool FillHasTransparency
        {
            get
            {
                return m_bFillHasTransparency;
            }
        }

        private void EnumerateMetafile(Metafile metaFile)
        {
            // Set the records flag to be filled with EMF+ records...
            m_MetaFile = metaFile;

            // Create delegate...
            metafileDelegate = new Graphics.EnumerateMetafileProc(MetafileCallback);

            //create scratch graphics surface for metafile enumeration
            m_bmGraphics = new Bitmap(1000, 1000);
            Graphics referenceGraphic;
            using (referenceGraphic = Graphics.FromImage(m_bmGraphics))
            {
                referenceGraphic.EnumerateMetafile(metaFile, new PointF(0, 0), metafileDelegate);
            }
        }

        // The callback recordType method...
        private bool MetafileCallback(
            EmfPlusRecordType recordType,
            int flags,
            int dataSize,
            IntPtr data,
            PlayRecordCallback callbackData)
        {
            // If the record is FillPath then the data in EMF+ records will be actual...
            switch (recordType)
            {
                // Only the first FillPath record is checked; returning false stops the
                // enumeration.
                case EmfPlusRecordType.FillPath:
                    byte[] FillData = this.DataPtrToByteArray(data, dataSize);
                    m_bFillHasTransparency = FillBrushHasAlpha(flags, FillData);
                    return false;

                default:
                    return true;
            }
        }

        private byte[] DataPtrToByteArray(IntPtr data, int dataSize)
        {
            byte[] bytes = new byte[dataSize];
            // When the pointer is null the record reads as all zeros, of length dataSize.
            if (data != IntPtr.Zero)
            {
                Marshal.Copy(data, bytes, 0, dataSize);
            }

            return bytes;
        }

        /// <summary>
        /// Turns the record into comma-separated decimal byte text and searches for the marker
        /// string, then reads a fixed offset past each match.
        /// </summary>
        private bool FillBrushHasAlpha(int Flags, byte[] RecordData)
        {
            string output = string.Join(", ", new List<byte>(RecordData).ConvertAll(b => b.ToString()).ToArray());

            string strFillRGBIndicator = "13, 0, 20, 0, ";

            int fillgloc = output.IndexOf(strFillRGBIndicator);
            int temppos = -1;
            int fillalphapos = -1;

            if (fillgloc != -1)
            {
                // The loop ends when a match lands on the last character, when no further match
                // is found, or when a non-"0" alpha is found.
                while (temppos != output.Length - 1)
                {
                    temppos = output.IndexOf(strFillRGBIndicator, temppos + 1);
                    if (temppos == -1)
                    {
                        break;
                    }

                    if (temppos != -1 && temppos >= fillgloc)
                    {
                        // The offset counts characters in the joined text, not bytes.
                        fillalphapos = temppos + strFillRGBIndicator.Length;
                        string strFillAlpha = output.Substring(fillalphapos).Split(',')[0];

                        if (strFillAlpha != "0")
                        {
                            return true;
                        }
                    }

                }
            }

            return false;
        }

        private Metafile m_MetaFile;
        bool m_bFillHasTransparency = false;

        // Declare the callback delegate...
        private Graphics.EnumerateMetafileProc metafileDelegate;

        //This is kind of a hack, but we need some kind of surface to enumerate the 
        //records in the metafile, so we create a scratch to play on...
        private Bitmap m_bmGraphics;
    }
    //--------------------------------------------------------------------------------
}
