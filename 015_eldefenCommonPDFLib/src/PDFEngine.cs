using System;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using Core.Common;

namespace eldefen.Common.PDFLib
{
	public enum PDFLibrary
	{
		/// <summary>
		/// There is no zero member, so default(PDFLibrary) names no library.
		/// </summary>
		wPDFControl = 1,
		ByteScout = 2
	};

	// PDF Version
	public enum PDFVersion
	{
		V13 = 3,
		v14 = 4,
		v15 = 5,
		v16 = 6,
		// Engine modes and the PDF 1.1 output the engines ask for.
		Version11 = 1,
		Original = 7,
		Annotations = 8
	}

	public enum PDFSecurityKeyLength
	{
		/// <summary>
		/// These numbers are sent to the engine as ints, so keep them fixed.
		/// </summary>
		UseNone = 0,
		Use40BitKey,
		Use128BitKey
	};
}
