/*
 * Forwards each mouse event kind, a triple click included, with the control that owns it, to a
 * selection handler. RouteFindField returns a field command for the given event.
 */
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting;

public interface ISelectionMouseEventRouter
{
	void RouteMouseDown(MouseEventArgs e, Control a_OwningControl);

	void RouteMouseUp(MouseEventArgs e, Control a_OwningControl);

	void RouteMouseMove(MouseEventArgs e, Control a_OwningControl);

	void RouteMouseClick(MouseEventArgs e, Control a_OwningControl);

	void RouteMouseDoubleClick(MouseEventArgs e, Control a_OwningControl);

	void RouteMouseTripleClick(MouseEventArgs e, Control a_OwningControl);

	BaseFieldCommand RouteFindField(MouseEventArgs e, Control a_OwningConrol);
}
