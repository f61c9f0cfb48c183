// Stand-in for DevComponents.DotNetBar.Controls.Slider: a WinForms TrackBar does the job
// (Minimum, Maximum, Value, Text and ValueChanged come from it).
namespace DevComponents.DotNetBar.Controls
{
    public class Slider : System.Windows.Forms.TrackBar
    {
    }
}
