using System.Windows.Forms;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands;

/// <summary>
/// Contract for rendering a command onto a device within its parent node and panel.
/// </summary>
public interface IChildCommand
{
	bool RenderToDevice(IDevice a_Device, ChildCommand a_ParentChildNode, Panel a_ParentPanel);
}
