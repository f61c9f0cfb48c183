// The GDI font description FontCache fills (named as the other product's Win32 library names it).
namespace eldefen.Common.Win32.Graphics.Text
{
    /// <summary>The description of a GDI font (LOGFONT): face, height (logical units), weight and style flags.</summary>
    public class LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public eldefen.Common.Win32.FontWeight lfWeight;
        public uint lfItalic;
        public uint lfUnderline;
        public uint lfStrikeOut;
        public uint lfCharSet;
        public string lfFaceName;
    }
}
