using System.ComponentModel;
using System.Drawing.Design;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Property grid editor for a command's script statement (edited as text).
    /// </summary>
    public class ScriptPartUITypeEditor : UITypeEditor
    {
    }

    /// <summary>
    /// Property grid converter for a command's script statement: shown as its script text.
    /// </summary>
    public class ScriptPartTypeConverter : TypeConverter
    {
    }
}
