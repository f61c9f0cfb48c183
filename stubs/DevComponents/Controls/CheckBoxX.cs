// Stand-in for DevComponents.DotNetBar.Controls.CheckBoxX (commercial, not served): the Windows Forms CheckBox.
namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : System.Windows.Forms.CheckBox
    {
    }
}
