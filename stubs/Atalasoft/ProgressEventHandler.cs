// Stand-in for Atalasoft.Imaging.ProgressEventHandler (Atalasoft DotImage): progress callback passed to AtalaImage.Save.
using System;

namespace Atalasoft.Imaging
{
	public delegate void ProgressEventHandler(object sender, EventArgs e);
}
