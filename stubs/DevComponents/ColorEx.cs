// Stand-in for the DevComponents.DotNetBar colour holder used by ItemStyle (commercial, not served).
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorEx
    {
        public Color Color { get; set; } = Color.Empty;
    }
}
