/*
 * Declares an enum of named column layouts, with Unknown first and so zero.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;

namespace eldefen.WinTOTAL.Controls
{
	public enum FileGridColumnLayout
	{
		Unknown
		,Standard
		,Deleted
		,Search
		,DateList
		,ThumbnailWithDate
		,Icon
	}
}
