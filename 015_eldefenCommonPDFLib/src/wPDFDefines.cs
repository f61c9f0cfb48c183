namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// Constants of the wPDF engine interface (wRTF2PDF03.DLL): result values, the wrapper's error
	/// numbers and the ids of the properties, callbacks and commands.
	/// </summary>
	internal static class wPDFDefines
	{
		public const int WPDFW_FALSE = 0;
		public const int WPDFW_TRUE = 1;
		public const int WPDFW_ERROR = -1;
		public const int WPDFW_INVALID_PDF_ENV = 0;

		/// <summary>File name that makes the engine write the PDF into memory.</summary>
		public const int WPDFW_MEM_FILE = 1;

		// Wrapper error numbers, see wPDFError.
		public const int WPDFWX_INTERNAL = 1;
		public const int WPDFWX_INVALID_ENV = 2;
		public const int WPDFWX_PDF_ALREADY_OPEN = 3;
		public const int WPDFWX_PDF_IS_CLOSED = 4;
		public const int WPDFWX_PAGE_OPEN = 5;
		public const int WPDFWX_IOERROR_CREATEPDF = 6;

		public enum eStringProps
		{
			WPDFW_CTRL_STR_FILENAME = 1,
			WPDFW_CTRL_STR_INFO_AUTHOR,
			WPDFW_CTRL_STR_INFO_DATE,
			WPDFW_CTRL_STR_INFO_MODDATE,
			WPDFW_CTRL_STR_INFO_PRODUCER,
			WPDFW_CTRL_STR_INFO_TITLE,
			WPDFW_CTRL_STR_INFO_SUBJECT,
			WPDFW_CTRL_STR_INFO_KEYWORDS,
			WPDFW_CTRL_STR_INPUT_FILENAME,
			WPDFW_CTRL_STR_PDF_PASSWORD,
			WPDFW_CTRL_STR_PDF_PASSWORD_O,
			WPDFW_CTRL_STR_DEBUG_DIR,
			WPDFW_CTRL_STR_MERGE_FIELD_START
		}

		public enum eIntProps
		{
			WPDFW_CTRL_INT_AUTOLAUNCH = 1,
			WPDFW_CTRL_INT_PAGEMODE,
			WPDFW_CTRL_INT_THUMBNAILS,
			WPDFW_CTRL_INT_FONTMODE,
			WPDFW_CTRL_INT_TEXTCOMPRESSION,
			WPDFW_CTRL_INT_ENCODING,
			WPDFW_CTRL_INT_CIDFONTS,
			WPDFW_CTRL_INT_PDFA_MODE,
			WPDFW_CTRL_INT_SIZE,
			WPDFW_CTRL_INT_LANDSCAPE,
			WPDFW_CTRL_INT_INPUTFILE_MODE,
			WPDFW_CTRL_INT_JPEG_COMP_MODE,
			WPDFW_CTRL_INT_PDF_ENCRYPTION,
			WPDFW_CTRL_INT_PDF_PERMISSION,
			WPDFW_CTRL_INT_DEVMODE,
			WPDFW_CTRL_INT_PDF_OPTIONS,
			WPDFW_CTRL_INT_REFERENCE_DC
		}

		/// <summary>The engine's callback ids (stream open, write and close come first).</summary>
		public enum eCallbackProps
		{
			WPDFW_CTRL_PTR_STREAM_OPEN = 1,
			WPDFW_CTRL_PTR_STREAM_WRITE = 2,
			WPDFW_CTRL_PTR_STREAM_CLOSE = 3,
			WPDFW_CTRL_PTR_MESSAGE = 4,
			WPDFW_CTRL_PTR_ERROR = 5,
			WPDFW_CTRL_PTR_GETTEXT = 6
		}

		public enum eCommand
		{
			WPDFW_CMD_SETLICENSE = 1,
			WPDFW_CMD_SHOWTEXT,
			WPDFW_CMD_SHOW_WATERMARK,
			WPDFW_CMD_INPUTPAGECOUNT,
			WPDFW_CMD_INPUTPAGESIZE,
			WPDFW_CMD_DRAWIMAGE,
			WPDFW_CMD_DRAWIMAGECLONE,
			WPDFW_CMD_EMBEDDATA
		}

		public enum eExtProps
		{
			WPDFW_EXT_NONE = 0
		}
	}

	/// <summary>Access rights of a protected PDF, one bit each.</summary>
	[System.Flags]
	internal enum PDFAccessFlags
	{
		AF_NONE = 0,
		AF_PRINT = 4,
		AF_MODIFY = 8,
		AF_COPY = 16,
		AF_HIGH_PRINT = 2048
	}
}
