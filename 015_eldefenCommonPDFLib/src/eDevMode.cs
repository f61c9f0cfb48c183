using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// Low level mode bits for PDF rendering which may differ to 
	/// GDI+ and behaviour, see asserted remarks
	/// </summary>
	[Description("Certain low level\toptions\tof the PDF-Engine")
	,Editor(typeof(EnumFlagsEd),typeof(UITypeEditor))
	,Flags, DefaultValue(0)]
	public enum eDevMode
	{
		/// <summary>
		/// No special rendering effects
		/// </summary>
		[Description("No special engine\toptions\tactive")]
		Empty=0,
		/// <summary>
		/// Uses a trick to fill rectangles using BITBLT, normally BITBLT
		/// is not used to fill rectangles
		/// </summary>
		[Description("Do not interpret BITBLT as Fillrect")]
		NoBITBLTFillRect=1,
		/// <summary>
		/// Omits all fill and fill last from pathes and polygon, use this option
		/// eg if you want to compare PDF output with EMF output and outline output 
		/// while suppressing fillings
		/// </summary>
		[Description("Don't fill rectangles and\tpathes")]
		NeverFill=2,
		/// <summary>
		/// Normally to acheive a clear background on the PDF, op is ignored for white brush,
		/// (but not for e default circle brush since it may not be white!) use this option if you 
		/// want to film with BIT_SRCAND
		/// </summary>
		[Description("Don't fill with white brush")]
		WhiteBrushIsTransparent=4,
		/// <summary>
		/// since PDF does not care about the char width and automatically moves to the next
		/// character position, some spacing work is needed
		/// set this flag only if you have performance free and would like to see the exact 
		/// text positioning which GDI+ uses (eg if character positions depend on character heights ex TrueType Fonts)
		/// </summary>
		[Description("Try to position each char\texactly")]
		ExactTextPositioning=8,
		/// <summary>
		/// Suppress Clipping rect for text output (TextRect)
		/// </summary>
		[Description("Ignore clipping for text output (TextRect)")]
		NoTextRectClipping=16,
		/// <summary>
		/// Can be switched off to suppress all clip rects and regions
		/// </summary>
		[Description("Use Clipping rects and regions (Default)")]
		ClipRectSupport=32,
		/// <summary>
		/// Normally World modifications are added to the previous with each call 
		/// use this option to interpret all modifications (Translation, Shear, Rotate etc) by 
		/// their own (referenced by original zero point, not cumulativly)
		/// </summary>
		[Description("Alternative way to work with worlds")]
		DontStackWorldModifications=64,
		/// <summary>
		/// Dont measure string for each strings placement, positions are given by TextExtend
		/// function for each call. The risk is that the strings might not be placed exactly as
		/// in the GDI then!
		/// </summary>
		[Description("Do not measure text placement")]
		DontAdjustTextSpacing=128,
		/// <summary>
		/// If set, Bitmaps will be output in their true dimension (as the bitmap describes in itself)
		/// but the target region on the canvas may be smaller or larger so that distorsion is created
		/// this mimics the behaviour of StretchBlt and its variants (eg TileBlt)
		/// 
		/// If cleared, all source bitmaps will be clipped to the size of the target destination
		/// this prevents eg expansion of ClippingBitmaps to a multiple size of its full source,
		/// but performance is spent to get the former GDI+ behaviour
		/// </summary>
		[Description("Do not crop bitmaps")]
		DontCropBitmaps=256,
		/// <summary>
		/// Values in this Flags enum are single bits, so any set can be combined in the flags
		/// editor. 512 is the next free bit after DontCropBitmaps (256); for example, NeverFill |
		/// AllowTransparentBit stores 2 + 512 = 514. A new option must take the next unused power
		/// of two (4096). Reusing a taken bit would make two options read as one. Per its
		/// description, this option allows a transparent mask for monochrome bitmaps.
		/// </summary>
		[Description("Allow transparent\tmask for monochrome bitmaps")]
		AllowTransparentBit=512,

		/// <summary>
		/// Always increase resolution of PDF canvas above a minimum of 150 dpi
		/// </summary>
		[Description("Always increase resolution of PDF\tcanvas (Default=AUTO)")]
		AlwaysHighResPDF=1024,
		/// <summary>
		/// Don't increase resolution of PDF canvas
		/// Only a minimum of 72 dpi is reached
		/// </summary>
		[Description("Never increase resolution\tof PDF canvas (Default=AUTO)")]
		NeverHighResPDF=2048
	}

	/// <summary>
	/// Options to process input to PDF engine
	/// </summary>
	[Description("Options to process input to PDF engine")
	,Editor(typeof(EnumFlagsEd),typeof(UITypeEditor))
	,Flags]
	public enum ePDFOptions
	{
		/// <summary>
		/// No special processing
		/// </summary>
		[Description("No special processing active")]
		Empty=0,
		/// <summary>
		/// If activated then TextOut items will be checked for begin of 'http://' and 
		/// if true then the full text item is being set as web link to a URL. You must discretly leave
		/// some space characters to the next character in the text you don't want to be interpreted as URL.
		/// This is a convinience option for performance, if it is not activated then this additional check 
		/// for the string beginning will be processed on devmode.
		/// </summary>
		[Description("Create links for text items which\tstart with 'http://'")]
		CreateAutoLinks=1

	}

	/// <summary>
	/// Change security level (40/128 bit)
	/// </summary>
	[Description("Change security level (40/128 bit)")]
	public enum ePDFSecurity
	{
		/// <summary>
		/// 40 bit encryption
		/// </summary>
		Std40bit=0,
		/// <summary>
		/// 128 bit (Acrobat 5.0 required)
		/// </summary>
		High128bit=1
	}

	/// <summary>
	/// Encode the PDF to ASCII or leave it as binary?
	/// </summary>
	[Description("Encode the PDF to\tASCII or leave it as binary?")
	] 
	public enum eEncoding 
	{
			/// <summary>
			/// No ascii decoding, binary output
			/// </summary>
			Binary =	0,
			/// <summary>
			/// Encode to ASCII85Encode
			/// </summary>
			ASCII85=	1,
			/// <summary>
			/// Encode to HEX
			/// </summary>
			Hex	=		2
	}

	/// <summary>
	/// Modif Encryption and Protection
	/// </summary>
	[Description("Activate and modify encryption and protection")
	,Editor(typeof(EnumFlagsEd),typeof(UITypeEditor))
	,Flags]
	public enum ePDFEncryption
	{
		/// <summary>
		/// Security not on
		/// </summary>
		[Description("Security not activated")]
		Empty=0,
		/// <summary>
		/// Forces Encryption to be applied to output PDF
		/// </summary>
		[Description("Activate Encryption and Protection")]
		EcryptionEnabled = 1,

		/// <summary>
		/// Normally this flag is always set
		/// </summary>
		[Description("Document may be printed")]
		EnablePrinting	=		2,
		/// <summary>
		/// Permit changes of the PDF document (is synonyme for permit changing strings)
		/// </summary>
		[Description("Document may be changed")]
		EnableChanging	=		4,
		/// <summary>
		/// Perisit copying and selection of text
		/// </summary>
		[Description("Text may be copied")]
		EnableCopying=			8,
		/// <summary>
		/// Permit filling in form fields
		/// </summary>
		[Description("Forms may\tbe changed")]
		EnableForms=			16,
		/// <summary>
		/// Allow only low resolution printouts
		/// </summary>
		[Description("Only low res printing (with EnablePrinting and 128 bit)")]
		LowQualityPrintOnly=	32
	}

	/// <summary>
	/// Switch on and modify JPEG compression for images (Default: 'NoJPEG' for deflate compression)
	/// </summary>
	[Description("Switch on\tand modify JPEG\tcompression for\timages (Default: 'NoJPEG' for deflate compression)")
	] 
	public enum eJPEGCompressMode
	{
		/// <summary>
		/// No JPEG compression but deflate, recommnend for 1/2/4bit images
		/// or the standard dot pattern 
		/// </summary>
		NoJPEG =		0,
		/// <summary>
		/// JPEG maximum compression, you will see artifacts but the nature of the image kept
		/// </summary>
		JPEG_10=		1,
		/// <summary>
		/// JPEG quality 25, 
		/// </summary>
		JPEG_25=		2,
		/// <summary>
		/// JPEG quality 50, recommended especially for photorealistic image type
		/// </summary>
		JPEG_50=		3,
		/// <summary>
		/// JPEG quality 75
		/// </summary>
		JPEG_75=		4,
		/// <summary>
		/// JPEG quality 100, maximum JPEG quality, no artifacts
		/// </summary>
		JPEG_100=		5
	}

	/// <summary>
	/// Select whether to embed TrueType Fonts into TTF
	/// </summary>
	[Description("Select embedding of fonts\t(increases PDF size)") 
	] 
	public enum eFontMode 
	{
		/// <summary>
		/// Use TrueType Fonts, but don't embed them
		/// </summary>
		[Description("Use true type fonts but do not embed")]
		UseTTF =			0,
		/// <summary>
		/// Use TrueType Fonts and embed them for each used char 
		/// </summary>
		[Description("Use true type fonts and embed all")]
		EmbedTTF =			1,
		/// <summary>
		/// Use TrueType Fonts and embed them if they are not serif or sans serif
		/// </summary>
		[Description("Use true type fonts but only embed symbol\tfonts (suggested)")]
		EmbedSymbolTTF =	2,
   	/// <summary>
		/// Dont Use TrueType Fonts and leave them entirely, may cause funny output
		/// </summary>
		[Description("Dont use TTF fonts (not suggested)")]
		DontUseTTF =		3,
		/// <summary>
		/// eFontMode has no Flags attribute, so each value is a single exclusive choice rather than
		/// a bit. 4 and 5 simply continue the count after DontUseTTF (3) and must not be ORed
		/// together. For example, 4 | 1 gives 5, which reads as EmbedTTFSubsetUsedChar, not as two
		/// options. Per its description, this mode embeds only the current charset of 255 chars.
		/// </summary>
		[Description("Embed TTF\tfonts but only the current charset (255\tchar)")]
		EmbedTTFSubsetCharset = 4,
		/// <summary>
		/// Per its description, this mode embeds only the chars actually used. It is the last value
		/// of the sequence, so a new mode would take 6. Renumbering existing values would change
		/// what stored settings mean.
		/// </summary>
		[Description("Embed TTF\tfonts but only the actually used chars")]
		EmbedTTFSubsetUsedChar = 5
	};

	/// <summary>
	/// Selects how the PDF named by InputFile is used. This is a plain enum without Flags or the
	/// flags editor, so exactly one mode applies at a time. The zero value, IgnoreInput, is what an
	/// unset field holds, so by default InputFile is not used at all.
	/// </summary>
	[Description("How should the PDF file 'InputFile' be processed?")
	] 
	public enum eInputFileMode 
	{
		/// <summary>
		/// The easiest but most nonsense mode, InputFile will not be recognized
		/// at all!
		/// </summary>
		IgnoreInput =	0,
		/// <summary>
		/// The InputFile (must point to a valid PDF file of course), will be processed as if 
		/// this prolog is at the beginning of the PDF file generated
		/// </summary>
		AppendToInput =	1,

		/// <summary>
		/// The InputFile will be merged with the generative PDF, but only transparent things 
		/// will be overlaid on the InputFile (no colours or line art).
		/// It is thought for stationary papers and prints.
		/// Performance note: this mode needs some cpu time for processing at runtime since
		/// images will have to be 'unrolled' into pixel matrixes etc ..
		/// </summary>
		ConvertInputToWatermark =	2,

		/// <summary>
		/// A separate mode from ConvertInputToWatermark (2), not a combination of other values.
		/// Since the enum is not Flags, 3 must not be read as AppendToInput |
		/// ConvertInputToWatermark.
		/// </summary>
		UseInputAsWatermark =		3
	};

}
