using System.ComponentModel;

namespace eldefen.Common.PDFLib
{
    /// <summary>What to do about thumbnails</summary>
    [Description("Activate thumbnails")]
    public enum eThumbnails
    {
        /// <summary>No thumbnails</summary>
        None = 0,

        /// <summary>Thumbnails in color</summary>
        Color = 1,

        /// <summary>Thumbnails in mono</summary>
        Monochrome
    }

    /// <summary>Different kinds of text compression</summary>
    [Description("How should the text information in the PDF file be processed?")]
    public enum eTextCompression
    {
        /// <summary>No text compression</summary>
        None = 0,

        /// <summary>Use deflate text compression</summary>
        Deflate = 1,

        /// <summary>Use runlength text compression</summary>
        Runlength = 2,

        /// <summary>Use fast deflate text compression</summary>
        FastDeflate = 3
    }

    /// <summary>What to do when PDF is initially opened #
    /// see also: http://www.adobe.com/devnet/acrobat/pdfs/pdf_reference_1-7.pdf#334416
    ///           PageMode</summary>
    [Description("Change the way the PDF file is initially displayed")]
    public enum ePageMode
    {
        /// <summary>Neither outline tree nor thumbnails visible</summary>
        Default = 0,

        /// <summary>Outline tree visible</summary>
        Outlines = 1,

        /// <summary>Thumbnails visible</summary>
        Thumbnails = 2,

        /// <summary>Open in full screen</summary>
        FullScreen = 3
    }

    /// <summary>Default pages sizes as defined in Acrobat</summary>
    [Description("Default pages size if not\tspecified directly in StartPage")]
    public enum ePage
    {
        /// <summary>Letter</summary>
        Letter = 0,

        /// <summary>Legal</summary>
        Legal = 1,

        /// <summary>Executive</summary>
        Executive = 2,

        /// <summary>DinA3</summary>
        DinA3 = 3,

        /// <summary>DinA4</summary>
        DinA4 = 4,

        /// <summary>DinA5</summary>
        DinA5 = 5,

        /// <summary>DinA6</summary>
        DinA6 = 6,

        DinA0 = 7,
        DinA1 = 8,
        DinA2 = 9,
        Quarto = 10
    }
}
