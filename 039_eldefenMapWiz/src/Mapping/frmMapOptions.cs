using System.Windows.Forms;

namespace eldefen.Common.Mapping
{
	/// <summary>
	/// The map options dialog that 030's Mapping keeps as a field and makes in CreatefrmMapOptions.
	/// Only the type is held here: Mapping calls none of its members (its factory still returns null).
	/// </summary>
	public class frmMapOptions : Form
	{
	}
}
