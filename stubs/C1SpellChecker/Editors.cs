// Stand-in for the C1SpellChecker editor contracts (C1.Win.C1SpellChecker): what a text control offers the spell
// checker (046's TXTextSpellChecker implements ISpellCheckableRichEditor), the word lists it asks, and a range of text.
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1SpellChecker
{
	/// <summary>A list of words the checker accepts besides its own (046's MyCustomDictionary).</summary>
	public interface ISpellDictionary
	{
		bool Contains(string word);
	}

	/// <summary>A stretch of text: where it starts, how long it is and what it says.</summary>
	public class CharRange
	{
		public CharRange(string text, int start)
		{
			Text = text;
			Start = start;
		}

		public string Text { get; }
		public int Start { get; }
		public int Length => Text.Length;
	}

	/// <summary>A control whose text the checker reads and whose words it selects and replaces.</summary>
	public interface ISpellCheckableEditor
	{
		Control Control { get; }
		/// <summary>Moves on to the editor's next block of text; false when there is none.</summary>
		bool HasMoreText();
		bool HideSelection { get; set; }
		void Select(int start, int length);
		string SelectedText { get; set; }
		int SelectionLength { get; set; }
		int SelectionStart { get; set; }
		string Text { get; set; }
		void BeginSpell();
		void EndSpell();
	}

	/// <summary>An editor that also maps characters to points, where misspelt words are marked on screen.</summary>
	public interface ISpellCheckableRichEditor : ISpellCheckableEditor
	{
		int GetBaselineOffset(CharRange error);
		int GetCharIndexFromPosition(Point pt);
		Point GetPositionFromCharIndex(int index);
	}
}
