/*
 * Shows the given text in a modal Windows Forms message box.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace eldefen.Common.PDFLib
{
    class Debug
	{
		public static void ShowMessage(string Text)
		{
			MessageBox.Show(Text);
		}
	};
}
