using System.Drawing.Design;

namespace ReportLibrary.Engines.Reporting.Commands.Design
{
    /// <summary>
    /// Property grid editor for an image command's scale mode.
    /// </summary>
    public class ImageScaleModeEditor : UITypeEditor
    {
    }
}
