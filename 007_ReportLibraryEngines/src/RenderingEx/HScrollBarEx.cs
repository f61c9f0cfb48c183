using System.Windows.Forms;

namespace ReportLibrary.Engines.RenderingEx
{
    public class HScrollBarEx : HScrollBar
    {
        public delegate void ScrollExHandler(
            object sender, ScrollEventArgs e);

        /// <summary>
        /// Raised in place of Scroll. Handlers of the base Scroll event are not called, because
        /// OnScroll does not call the base.
        /// </summary>
        public event ScrollExHandler ScrollEx;

        public void SetValue(int nNewValue, bool bRaiseScrollExEvent)
        {
            // This function will suppress OnScroll()
            // This way, it will not raise ScrollEx when WMP sets the
            // value of scroll bar.
            this.Value = nNewValue;
        }
        
        protected override void OnScroll(ScrollEventArgs se)
        {
            if (this.ScrollEx != null)
                ScrollEx(this, se);
        }
    }
}
