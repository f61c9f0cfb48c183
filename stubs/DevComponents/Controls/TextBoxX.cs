// Stand-in for DevComponents.DotNetBar.Controls.TextBoxX (commercial, not served): the Windows Forms TextBox.
namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : System.Windows.Forms.TextBox
    {
    }
}
