// Stand-in for DevComponents.DotNetBar.LabelX (commercial, not served): the Windows Forms Label, with the
// background style (its style class name) the callers set.
namespace DevComponents.DotNetBar
{
    public class LabelX : System.Windows.Forms.Label
    {
        public class ElementStyle
        {
            public string Class { get; set; }
        }

        private readonly ElementStyle m_backgroundStyle = new ElementStyle();

        public ElementStyle BackgroundStyle
        {
            get { return m_backgroundStyle; }
        }
    }
}
