// HeaderToolTip: the tool tip a side-by-side header keeps for its photo (HeaderSubject.m_ImageTooltip).
using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering
{
    public class HeaderToolTip : ToolTip
    {
    }
}
