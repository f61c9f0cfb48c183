using System;
using System.Drawing;
using System.IO;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The rest of ButtonCommand: its shared style sheet, the images of its states (loaded from
    /// its image files when they exist), its optional map element and its screen render layer.
    /// </summary>
    public partial class ButtonCommand
    {
        private static StyleSheet m_srButtonStylesSheet;

        /// <summary>Buttons are drawn on the screen above the fields (layer 0).</summary>
        private const byte m_byScreenRenderLayer = 1;

        /// <summary>True for a button the engine made itself (e.g. for a combo box), not read from the form.</summary>
        private bool m_bAutoLoaded;

        private ButtonImage m_ImageNormal, m_ImageOver, m_ImageDown;

        /// <summary>A button as the form loader makes it (the page is set as it is added).</summary>
        public ButtonCommand()
            : this(null)
        {
        }

        /// <summary>The page the button was made for.</summary>
        protected PageCommand m_Page
        {
            get { return PageCommand; }
            set { PageCommand = value; }
        }

        /// <summary>The element of the page's element map the button stands for, if any.</summary>
        public eldefen.Common.Library.Lazy<MapElement> ElementMap { get; set; }

        public bool HasMap
        {
            get { return ElementMap != null; }
        }

        private ButtonImage m_oImage
        {
            get { return m_ImageNormal ?? (m_ImageNormal = new ButtonImage(() => m_strImageFileName)); }
        }

        private ButtonImage m_oImageMouseOver
        {
            get { return m_ImageOver ?? (m_ImageOver = new ButtonImage(() => m_strImageMouseOverFileName)); }
        }

        private ButtonImage m_oImageMouseDown
        {
            get { return m_ImageDown ?? (m_ImageDown = new ButtonImage(() => m_strImageMouseDownFileName)); }
        }

        /// <summary>Asks the engine's display to draw the report again (a full refresh cycle).</summary>
        private void ForceRefresh()
        {
            bool bFullRefreshCycleNeeded = true;
            if (ParentReportEngine != null)
                ParentReportEngine.PreRefreshDevice(ref bFullRefreshCycleNeeded);
        }

        /// <summary>A render pass starts/ends: the button shows its normal image again.</summary>
        private void OnRenderStart(object sender, EventArgs e)
        {
            ButtonState = enmButtonState.normal;
        }

        private void OnRenderEnded(object sender, EventArgs e)
        {
            ButtonState = enmButtonState.normal;
        }

        /// <summary>The image of one button state, read from its file (through StylesRoot) when that file exists.</summary>
        private sealed class ButtonImage
        {
            private readonly Func<string> m_FileName;
            private string m_strLoadedPath;
            private Bitmap m_Bitmap;

            public ButtonImage(Func<string> a_FileName)
            {
                m_FileName = a_FileName;
            }

            public bool HasValue
            {
                get { return !string.IsNullOrEmpty(m_FileName()) && File.Exists(StylesRoot.AbsolutePicturePath(m_FileName())); }
            }

            public Bitmap Value
            {
                get
                {
                    string strPath = StylesRoot.AbsolutePicturePath(m_FileName());
                    if (strPath != m_strLoadedPath)
                    {
                        using (Bitmap bmp = new Bitmap(strPath))
                            m_Bitmap = new Bitmap(bmp);
                        m_strLoadedPath = strPath;
                    }
                    return m_Bitmap;
                }
            }
        }
    }
}
