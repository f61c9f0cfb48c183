using System;

namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// Raised by PDFControl for a wrapper error number from wPDFDefines (WPDFWX_...).
	/// </summary>
	public class wPDFBaseException : Exception
	{
		public wPDFBaseException(int ErrorNumber)
			: base(wPDFError.Message(ErrorNumber))
		{
			this.ErrorNumber = ErrorNumber;
		}

		public int ErrorNumber { get; private set; }
	}

	internal static class wPDFError
	{
		internal static string Message(int ErrorNumber)
		{
			switch (ErrorNumber)
			{
				case wPDFDefines.WPDFWX_INVALID_ENV: return "The PDF engine could not be initialized";
				case wPDFDefines.WPDFWX_PDF_ALREADY_OPEN: return "A PDF document is already open";
				case wPDFDefines.WPDFWX_PDF_IS_CLOSED: return "No PDF document is open";
				case wPDFDefines.WPDFWX_PAGE_OPEN: return "A PDF page is open";
				case wPDFDefines.WPDFWX_IOERROR_CREATEPDF: return "The PDF file could not be created";
				default: return "Internal error of the PDF engine";
			}
		}

		/// <summary>
		/// Throws the error ErrorNumber when the engine returned WPDFW_FALSE.
		/// </summary>
		internal static void CheckErrors(int Result, int ErrorNumber)
		{
			if (Result == wPDFDefines.WPDFW_FALSE)
				throw new wPDFBaseException(ErrorNumber);
		}
	}
}
