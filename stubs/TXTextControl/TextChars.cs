// Stands in for TX Text Control's TextChars: the characters of a RichTextBox, numbered from 1, with their bounds in
// document twips (unzoomed, measured from the top left of the text, the control's ScrollLocation at the client origin).
using System.Drawing;

namespace TXTextControl
{
    public class TextChar
    {
        internal TextChar(int number, Rectangle bounds)
        {
            Number = number;
            Bounds = bounds;
        }

        public int Number { get; }
        public Rectangle Bounds { get; }
    }

    public class TextCharCollection
    {
        private readonly TextControl m_control;

        internal TextCharCollection(TextControl control)
        {
            m_control = control;
        }

        /// <summary>The character of the given number (1 is the first); null past the text.</summary>
        public TextChar GetItem(int number)
        {
            int index = number - 1;
            if (index < 0 || index >= m_control.TextLength)
                return null;
            Point pos = m_control.GetPositionFromCharIndex(index);
            Point next = index + 1 < m_control.TextLength ? m_control.GetPositionFromCharIndex(index + 1) : pos;
            int width = next.Y == pos.Y && next.X > pos.X ? next.X - pos.X : m_control.GetTextWidth(m_control.Text.Substring(index, 1));
            Point topLeft = m_control.ToTwips(pos);
            Point bottomRight = m_control.ToTwips(new Point(pos.X + width, pos.Y + m_control.Font.Height));
            return new TextChar(number, Rectangle.FromLTRB(topLeft.X, topLeft.Y, bottomRight.X, bottomRight.Y));
        }

        /// <summary>The character at a point in document twips: the nearest one, or, without nearest, only one whose
        /// bounds hold the point.</summary>
        public TextChar GetItem(Point location, bool nearest)
        {
            if (m_control.TextLength == 0)
                return null;
            int index = m_control.GetCharIndexFromPosition(m_control.FromTwips(location));
            TextChar textChar = GetItem(index + 1);
            return nearest || (textChar != null && textChar.Bounds.Contains(location)) ? textChar : null;
        }
    }
}
