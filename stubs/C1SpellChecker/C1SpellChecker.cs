// Stand-in for C1.Win.C1SpellChecker.C1SpellChecker (ComponentOne): a word-list spell checker. A word is spelt right
// when the word list or the custom dictionary holds it, in its own case or in lower case, or holds its stem without
// a plain English ending (-s, -es, -'s, -ed, -d, -ing, -ly, -er, -est). Words in capitals (abbreviations) and words
// joined to digits are not checked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;

namespace C1.Win.C1SpellChecker
{
	public class BadWordEventArgs : EventArgs
	{
		public BadWordEventArgs(ISpellCheckableEditor editor, CharRange badWord)
		{
			Editor = editor;
			BadWord = badWord;
		}

		/// <summary>The editor, with the bad word selected: setting its SelectedText corrects the word.</summary>
		public ISpellCheckableEditor Editor { get; }
		public CharRange BadWord { get; }
		/// <summary>Set to stop checking.</summary>
		public bool Cancel { get; set; }
	}

	public class C1SpellChecker : Component
	{
		private const string SystemWordList = "/usr/share/dict/words";
		private static readonly Regex s_Word = new Regex(@"(?<![\w'])[A-Za-z](?:[A-Za-z']*[A-Za-z])?(?![\w])");
		private static readonly string[] s_Endings = { "'s", "es", "s", "ed", "d", "ing", "ly", "er", "est" };
		private static HashSet<string> s_Words;

		/// <summary>More words to accept (a user's or the program's own list).</summary>
		public ISpellDictionary CustomDictionary { get; set; }

		/// <summary>Raised by CheckControl for each misspelt word, after selecting it in the editor.</summary>
		public event EventHandler<BadWordEventArgs> BadWordFound;

		/// <summary>The misspelt words of the text, in order.</summary>
		public List<CharRange> CheckText(string text)
		{
			var errors = new List<CharRange>();
			foreach (Match m in s_Word.Matches(text ?? ""))
				if (!IsCorrect(m.Value))
					errors.Add(new CharRange(m.Value, m.Index));
			return errors;
		}

		/// <summary>Checks the editor's text, block by block: selects each misspelt word and raises BadWordFound, where
		/// a handler may correct it. Returns how many misspelt words were found.</summary>
		public int CheckControl(ISpellCheckableEditor editor)
		{
			int found = 0;
			bool hide = editor.HideSelection;
			editor.BeginSpell();
			try
			{
				editor.HideSelection = false;
				do
				{
					int shift = 0;
					foreach (CharRange error in CheckText(editor.Text))
					{
						found++;
						editor.Select(error.Start + shift, error.Length);
						var e = new BadWordEventArgs(editor, new CharRange(error.Text, error.Start + shift));
						BadWordFound?.Invoke(this, e);
						if (e.Cancel)
							return found;
						shift += editor.SelectionLength - error.Length;
					}
				}
				while (editor.HasMoreText());
			}
			finally
			{
				editor.HideSelection = hide;
				editor.EndSpell();
			}
			return found;
		}

		private bool IsCorrect(string word)
		{
			if (word.Length > 1 && word.ToUpperInvariant() == word)
				return true;
			if (Known(word))
				return true;
			string lower = word.ToLowerInvariant();
			foreach (string ending in s_Endings)
				if (lower.Length > ending.Length + 1 && lower.EndsWith(ending, StringComparison.Ordinal))
				{
					string stem = lower.Substring(0, lower.Length - ending.Length);
					if (Known(stem) || ((ending == "ing" || ending == "er" || ending == "est") && Known(stem + "e")))
						return true;
				}
			return false;
		}

		private bool Known(string word)
		{
			string lower = word.ToLowerInvariant();
			HashSet<string> words = Words;
			return words.Contains(word) || words.Contains(lower) ||
				(CustomDictionary != null && (CustomDictionary.Contains(word) || CustomDictionary.Contains(lower)));
		}

		private static HashSet<string> Words
		{
			get
			{
				if (s_Words == null)
				{
					string text;
					if (File.Exists(SystemWordList))
						text = File.ReadAllText(SystemWordList);
					else
						using (var reader = new StreamReader(typeof(C1SpellChecker).Assembly.GetManifestResourceStream("words.txt")))
							text = reader.ReadToEnd();
					var words = new HashSet<string>(StringComparer.Ordinal);
					foreach (string line in text.Split('\n'))
						if (line.Trim().Length > 0)
							words.Add(line.Trim());
					s_Words = words;
				}
				return s_Words;
			}
		}
	}
}
