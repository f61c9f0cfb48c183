// Stands in for TX Text Control's Selection and its CharFormat: the RichTextBox selection, its text and character style.
using System.Drawing;

namespace TXTextControl
{
    /// <summary>The kinds of underline a selection's characters may carry.</summary>
    public enum Underline
    {
        None,
        Single
    }

    /// <summary>A selection of a text control. The control's own Selection reads and sets the selection of the
    /// RichTextBox; one made with new Selection(control) keeps where the control's selection was at that moment.</summary>
    public class Selection
    {
        private readonly TextControl m_control;
        private int m_start, m_length;

        internal Selection(TextControl control, bool live)
        {
            m_control = control;
            if (!live)
            {
                m_start = control.SelectionStart;
                m_length = control.SelectionLength;
                m_control = null;
            }
        }

        public Selection(TextControl control) : this(control, false)
        {
        }

        public int Start
        {
            get => m_control != null ? m_control.SelectionStart : m_start;
            set
            {
                if (m_control != null)
                    m_control.SelectionStart = value;
                else
                    m_start = value;
            }
        }

        public int Length
        {
            get => m_control != null ? m_control.SelectionLength : m_length;
            set
            {
                if (m_control != null)
                    m_control.SelectionLength = value;
                else
                    m_length = value;
            }
        }

        /// <summary>The selected text; setting it replaces the selection.</summary>
        public string Text
        {
            get => m_control != null ? m_control.SelectedText : "";
            set
            {
                if (m_control != null)
                    m_control.SelectedText = value;
            }
        }

        public CharFormat CharFormat => new CharFormat(m_control?.SelectionFont, m_control?.SelectionCharOffset ?? 0);
    }

    /// <summary>The character style of a selection, from its font and its offset from the baseline.</summary>
    public class CharFormat
    {
        private readonly Font m_font;
        private readonly int m_offset;

        internal CharFormat(Font font, int offset)
        {
            m_font = font;
            m_offset = offset;
        }

        public bool Bold => m_font != null && m_font.Bold;
        public bool Italic => m_font != null && m_font.Italic;
        public bool StrikeThrou => m_font != null && m_font.Strikeout;
        public bool Underline => m_font != null && m_font.Underline;
        public Underline UnderlineType => Underline ? TXTextControl.Underline.Single : TXTextControl.Underline.None;
        public bool SubScript => m_offset < 0;
        public bool SuperScript => m_offset > 0;
    }
}
