// Stand-in for DevComponents.DotNetBar.Office2007Form (commercial, not served): the Office 2007 styled form; a plain Windows Forms Form does its job.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        /// <summary>Font of the caption bar; a plain Form draws its own caption, so it is only held.</summary>
        public System.Drawing.Font CaptionFont { get; set; }
        /// <summary>The style manager the form follows (designer sets null).</summary>
        public System.ComponentModel.Component StyleManager { get; set; }
        public string TagString { get; set; }
    }
}
