// Stand-in for TX Text Control's TextControl (not served): a RichTextBox that saves and loads its content
// with its formatting (as RTF) in the binary stream formats the callers name.
using System.Text;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>The formats a text control's content is saved to and loaded from as bytes.</summary>
    public enum BinaryStreamType
    {
        InternalFormat,
        InternalUnicodeFormat,
        MSWord,
        AdobePDF
    }

    public partial class TextControl : RichTextBox
    {
        /// <summary>Saves the text with its formatting into data.</summary>
        public void Save(out byte[] data, BinaryStreamType type)
        {
            data = Encoding.UTF8.GetBytes(Rtf);
        }

        /// <summary>Replaces the content with the text and formatting of data, as Save wrote it.</summary>
        public void Load(byte[] data, BinaryStreamType type)
        {
            Rtf = Encoding.UTF8.GetString(data);
        }
    }
}
