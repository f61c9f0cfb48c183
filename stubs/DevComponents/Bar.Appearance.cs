// Stand-in for DevComponents.DotNetBar.Bar (commercial, not served): its look settings and designer initialisation.
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public partial class Bar : ISupportInitialize
    {
        public bool AntiAlias { get; set; }
        public bool FadeEffect { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public bool IsMaximized { get; set; }
        public int ItemSpacing { get; set; }

        public void BeginInit()
        {
            SuspendLayout();
        }

        /// <summary>Lays the items out once the designer has set them.</summary>
        public void EndInit()
        {
            ResumeLayout(false);
            RecalcLayout();
        }
    }

    public enum eGrabHandleStyle { None, Single, Double, ResizeHandle }
}
