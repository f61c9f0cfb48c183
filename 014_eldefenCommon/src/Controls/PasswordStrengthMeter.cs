/*
 * A Windows Forms user control that rates a password as None, Weak, Medium, Strong or Best and
 * shows the rating as four coloured bars. Text reaches Evaluate either by a direct call or through
 * the TextChanged event of the TextBox assigned to InputControl. Evaluate counts the character
 * sets once, then tries the levels from Best downward with CheckPasswordLevel, which tests length,
 * set count and a lookup in a small built-in word list. The bars are created in
 * InitializeComponent before the similarity map and word list are built, and ResizeControl lays
 * them out on Load and on every Resize.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
	[Guid("8efd46ed-5dcb-4b95-9a9e-91d0a89290e8"), LicenseProvider(typeof(landeRexProvider)),
	 ToolboxBitmap(typeof(PasswordStrengthMeter), "eldefen.Common.PasswordStrengthMeter.bmp")]

	public class PasswordStrengthMeter : UserControl
	{
		/// <summary>
		/// Minimum password lengths per level; CheckPasswordLevel rejects any password shorter than
		/// the value it is given.
		/// </summary>
		private const int kBestLength = 14;
		private const int kStrongLength = 8;
		private const int kMediumLength = 8;
		private const int kWeakLength = 1;
		/// <summary>
		/// Minimum number of sets counted by SpansCharacterSets, which can return at most 4.
		/// </summary>
		private const int kBestCharacterSets = 3;
		private const int kStrongCharacterSets = 3;
		private const int kMediumCharacterSets = 1;
		private const int kWeakCharacterSets = 0;
		/// <summary>
		/// Colours are 0xRRGGBB; DisplayPasswordStrength adds a full alpha byte before building a
		/// Color.
		/// </summary>
		private const int kWeakColor = 0xFF4545;
		private const int kMediumColor = 0xFFD35E;
		private const int kStrongColor = 0x3ABB1C;
		private const int kWeakColorBorder = 0xBB2B2B;
		private const int kMediumColorBorder = 0xE9AE10;
		private const int kStrongColorBorder = 0x267A12;

		/// <summary>
		/// Each value equals the number of bars Evaluate lights for that level.
		/// </summary>
		public enum StrengthLevelConstants
		{
			None = 0,
			Weak = 1,
			Medium = 2,
			Strong = 3,
			Best = 4
		}

		private enum CharactersetCheckType
		{
			kCapitalLetter,
			kSmallLetter,
			kDigit,
			kPunctuation,
			kAlpha
		}

		/// <summary>
		/// Exact looks up the lowercased password; Close also catches look-alike spellings and
		/// dictionary words that fill most of the password.
		/// </summary>
		private enum DictionaryCheckType
		{
			None,
			Exact,
			Close
		}

		/// <summary>
		/// Pairs one character set with whether a scanned password has used it.
		/// </summary>
		private class CharacterSetCheck
		{
			public CharacterSetCheck(CharactersetCheckType Type)
			{
				this.Type = Type;
				Result = false;
			}

			internal CharactersetCheckType Type;
			internal bool Result;
		}

		/// <summary>
		/// Keys and values are boxed chars, each mapping one symbol to one letter.
		/// </summary>
		private Hashtable moSimilarityMap;
		/// <summary>
		/// Only the keys are used, as lowercase words; every value is null.
		/// </summary>
		private ListDictionary moDictionList;
		/// <summary>
		/// Stays None until a non-empty password is evaluated.
		/// </summary>
		private StrengthLevelConstants mnStrengthLevel;
		private TextBox moInputControl;
		private License moLicense;
		private System.ComponentModel.IContainer components;
		private IndicatorControl lblStrength1;
		private IndicatorControl lblStrength2;
		private IndicatorControl lblStrength3;
		private IndicatorControl lblStrength4;

		#region "Designer Code"

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooks the input box, which may outlive this control.
				InputControl = null;
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.lblStrength1 = new IndicatorControl();
			this.lblStrength2 = new IndicatorControl();
			this.lblStrength3 = new IndicatorControl();
			this.lblStrength4 = new IndicatorControl();
			IndicatorControl[] arrIndicators = { lblStrength1, lblStrength2, lblStrength3, lblStrength4 };
			for (int i = 0; i < arrIndicators.Length; i++)
			{
				arrIndicators[i].Name = "lblStrength" + (i + 1);
				arrIndicators[i].TextAlign = ContentAlignment.MiddleCenter;
				// Every bar but the last joins the next one.
				arrIndicators[i].Connector = i < arrIndicators.Length - 1;
				this.Controls.Add(arrIndicators[i]);
			}
			this.Name = "PasswordStrengthMeter";
			this.Size = new Size(200, 18);
			this.Load += new System.EventHandler(this.PasswordStrengthMeter_Load);
			this.Resize += new System.EventHandler(this.PasswordStrengthMeter_Resize);
		}

		#endregion

		/// <summary>
		/// A Label painted as a flat bar with a one-pixel border: light top edge, dark bottom and
		/// left edges, and a dark right edge unless Connector is set.
		/// </summary>
		private class IndicatorControl : Label
		{
			private Color mnBorderColorLight, mnBorderColorDark;
			private bool mbConnector = false;

			public Color BorderColorDark
			{
				get { return mnBorderColorDark; }
				set
				{
					mnBorderColorDark = value;
					// Refresh repaints at once so the new border colour shows.
					Refresh();
				}
			}

			public Color BorderColorLight
			{
				get { return mnBorderColorLight; }
				set
				{
					mnBorderColorLight = value;
					Refresh();
				}
			}

			public bool Connector
			{
				get { return mbConnector; }
				set
				{
					mbConnector = value;
					Refresh();
				}
			}

			protected override void OnPaintBackground(PaintEventArgs pevent)
			{
				Rectangle rect = ClientRectangle;
				using (SolidBrush oBrush = new SolidBrush(BackColor))
					pevent.Graphics.FillRectangle(oBrush, rect);
				using (Pen oDark = new Pen(mnBorderColorDark), oLight = new Pen(mnBorderColorLight))
				{
					// Right - 1 and Bottom - 1 are used because ClientRectangle's Right and Bottom
					// lie one pixel past the last drawable pixel.
					pevent.Graphics.DrawLine(oLight, rect.Left, rect.Top, rect.Right - 1, rect.Top);
					pevent.Graphics.DrawLine(oDark, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
					pevent.Graphics.DrawLine(oDark, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
					// A connector runs on into the next bar, so its right edge stays open.
					if (!mbConnector)
						pevent.Graphics.DrawLine(oDark, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
				}
			}
		}

		/// <summary>
		/// ClearPasswordStrength writes to the bars, so InitializeComponent must run before it.
		/// </summary>
		public PasswordStrengthMeter()
		{
			InitializeComponent();
			InitSimilarityMap();
			InitDictionaryList();
			ClearPasswordStrength();
		}

		public override Color BackColor
		{
			get { return base.BackColor; }

			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Rates the password: the highest level whose length, character set and dictionary rules it
		/// meets. An empty password rates None.
		/// </summary>
		public void Evaluate(string Password)
		{
			if (string.IsNullOrEmpty(Password))
			{
				ClearPasswordStrength();
				return;
			}
			// Counted once and reused by all three level checks.
			int nSets = SpansCharacterSets(Password);
			// Levels are tried from highest down, so the first match wins. For example
			// "Summer2024!" has length 11 and 4 sets: Best fails on length, Strong passes because
			// its canonical form "summer2o2ai" holds no listed word.
			if (CheckPasswordLevel(Password, kBestLength, nSets, kBestCharacterSets, DictionaryCheckType.Close))
			{
				mnStrengthLevel = StrengthLevelConstants.Best;
				DisplayPasswordStrength(4, "Best", kStrongColor, kStrongColorBorder);
			}
			else if (CheckPasswordLevel(Password, kStrongLength, nSets, kStrongCharacterSets, DictionaryCheckType.Close))
			{
				mnStrengthLevel = StrengthLevelConstants.Strong;
				DisplayPasswordStrength(3, "Strong", kStrongColor, kStrongColorBorder);
			}
			else if (CheckPasswordLevel(Password, kMediumLength, nSets, kMediumCharacterSets, DictionaryCheckType.Exact))
			{
				mnStrengthLevel = StrengthLevelConstants.Medium;
				DisplayPasswordStrength(2, "Medium", kMediumColor, kMediumColorBorder);
			}
			else
			{
				// Every non-empty password meets the weak rules (length 1, no sets, no dictionary).
				mnStrengthLevel = StrengthLevelConstants.Weak;
				DisplayPasswordStrength(1, "Weak", kWeakColor, kWeakColorBorder);
			}
		}

		public override Font Font
		{
			get { return base.Font; }

			set
			{
				base.Font = value;
				// Each bar gets the same font explicitly, keeping caption text in step with the
				// control.
				foreach (Control oControl in Controls)
					oControl.Font = value;
			}
		}

		[Description("Password input Control."), Category("Behavior")]
		public TextBox InputControl
		{
			get { return moInputControl; }
			set
			{
				// Detaching first stops an old box from still driving this meter; assigning null
				// only detaches.
				if (moInputControl != null)
					moInputControl.TextChanged -= new EventHandler(InputControl_TextChange);
				moInputControl = value;
				if (moInputControl != null)
				{
					moInputControl.TextChanged += new EventHandler(InputControl_TextChange);
					// Rates the text already in the box, so the bars are right before the first
					// keystroke.
					Evaluate(moInputControl.Text);
				}
			}
		}

		public StrengthLevelConstants StrengthLevel
		{
			get { return mnStrengthLevel; }
		}

		private void InputControl_TextChange(System.Object sender, System.EventArgs e)
		{
			Evaluate(moInputControl.Text);
		}

		private void PasswordStrengthMeter_Load(System.Object sender, System.EventArgs e)
		{
			ResizeControl();
		}

		private void PasswordStrengthMeter_Resize(System.Object sender, System.EventArgs e)
		{
			ResizeControl();
		}

		/// <summary>
		/// Lower case, with look-alike digits and symbols (e.g. 0 for o, @ for a) put back to the
		/// letters they stand for.
		/// </summary>
		private string CanonicalizeWord(string szWord)
		{
			// ToLower uses the current culture.
			char[] arrChars = szWord.ToLower().ToCharArray();
			for (int i = 0; i < arrChars.Length; i++)
			{
				// For example "P@ss" becomes "pass"; characters with no entry stay as they are.
				if (moSimilarityMap.ContainsKey(arrChars[i]))
					arrChars[i] = (char)moSimilarityMap[arrChars[i]];
			}
			return new string(arrChars);
		}

		private bool CheckCharacterType(CharactersetCheckType Type, char szChar)
		{
			switch (Type)
			{
				case CharactersetCheckType.kCapitalLetter:
					return char.IsUpper(szChar);
				case CharactersetCheckType.kSmallLetter:
					return char.IsLower(szChar);
				case CharactersetCheckType.kDigit:
					return char.IsDigit(szChar);
				case CharactersetCheckType.kPunctuation:
					// Any character that is neither letter, digit nor whitespace counts here,
					// including symbols and control characters; spaces count toward no set.
					return !char.IsLetterOrDigit(szChar) && !char.IsWhiteSpace(szChar);
				case CharactersetCheckType.kAlpha:
					return char.IsLetter(szChar);
			}
			return false;
		}

		private bool CheckPasswordLevel(string szPassword, int nMininumLength, int nCharacterSetsSpanned, int nMinumumSetsToSpan, DictionaryCheckType DictionaryCheck)
		{
			// Length and set count are checked before any dictionary work.
			if (szPassword.Length < nMininumLength || nCharacterSetsSpanned < nMinumumSetsToSpan)
				return false;
			switch (DictionaryCheck)
			{
				case DictionaryCheckType.Exact:
					return !FoundInDictionary_Exact(szPassword);
				case DictionaryCheckType.Close:
					// 0.6 means a listed word must cover at least 60% of the canonical password.
					return !FoundInDictionary_Variation(szPassword, 0.6);
			}
			// DictionaryCheckType.None skips the word list.
			return true;
		}

		private void ClearPasswordStrength()
		{
			mnStrengthLevel = StrengthLevelConstants.None;
			foreach (IndicatorControl oIndicator in new IndicatorControl[] { lblStrength1, lblStrength2, lblStrength3, lblStrength4 })
			{
				oIndicator.Text = "";
				oIndicator.BackColor = SystemColors.Control;
				oIndicator.BorderColorDark = SystemColors.ControlDark;
				oIndicator.BorderColorLight = SystemColors.ControlLightLight;
			}
		}

		private bool DictionaryLookup(string szWord)
		{
			return moDictionList.Contains(szWord);
		}

		/// <summary>
		/// Colours the bars up to ControlCaptionIndex (1 to 4) and writes the caption in the last
		/// of them; the bars above it are cleared.
		/// </summary>
		private void DisplayPasswordStrength(int ControlCaptionIndex, string Caption, int RGBColor, int RBGColorBorder)
		{
			IndicatorControl[] arrIndicators = { lblStrength1, lblStrength2, lblStrength3, lblStrength4 };
			// For example 0x3ABB1C becomes 0xFF3ABB1C, fully opaque; with a zero alpha byte the
			// colour would be transparent.
			Color oColor = Color.FromArgb(RGBColor | unchecked((int)0xFF000000));
			Color oBorder = Color.FromArgb(RBGColorBorder | unchecked((int)0xFF000000));
			for (int i = 0; i < arrIndicators.Length; i++)
			{
				// For example index 2 lights bars 0 and 1 and puts the caption on bar 1.
				bool bOn = i < ControlCaptionIndex;
				arrIndicators[i].BackColor = bOn ? oColor : SystemColors.Control;
				arrIndicators[i].BorderColorDark = bOn ? oBorder : SystemColors.ControlDark;
				arrIndicators[i].BorderColorLight = bOn ? oBorder : SystemColors.ControlLightLight;
				arrIndicators[i].Text = (i == ControlCaptionIndex - 1) ? Caption : "";
			}
		}

		private bool FoundInDictionary_Exact(string szWord)
		{
			// Only case is folded here, so "p@ssword" does not match "password".
			return DictionaryLookup(szWord.ToLower());
		}

		/// <summary>
		/// True when, after canonicalizing, a dictionary word makes up at least dblThreshold of the
		/// password (e.g. "P@ssw0rd1" is "password" plus one digit).
		/// </summary>
		private bool FoundInDictionary_Variation(string szWord, double dblThreshold)
		{
			string szCanonical = CanonicalizeWord(szWord);
			if (DictionaryLookup(szCanonical))
				return true;
			// A linear scan over every entry. For example "Monkey!2024xyz" becomes
			// "monkeyi2o2axyz" (14 characters); "monkey" covers 6/14 ≈ 0.43, below 0.6, so it is
			// not found.
			foreach (string szEntry in moDictionList.Keys)
			{
				if (szCanonical.Contains(szEntry) && (double)szEntry.Length / szCanonical.Length >= dblThreshold)
					return true;
			}
			return false;
		}

		private void InitDictionaryList()
		{
			moDictionList = new ListDictionary();
			// Entries are lowercase because lookups lowercase the password first;
			// ListDictionary.Add throws on a duplicate key, so each word may appear once.
			foreach (string szWord in new string[] { "password", "passwort", "letmein", "welcome", "qwerty", "qwertyuiop", "asdfgh", "abc123", "123456", "12345678", "123456789", "111111", "iloveyou", "admin", "administrator", "login", "master", "monkey", "dragon", "sunshine", "princess", "football", "baseball", "shadow", "superman", "trustno1", "secret", "changeme" })
				moDictionList.Add(szWord, null);
		}

		private void InitSimilarityMap()
		{
			moSimilarityMap = new Hashtable();
			// Each symbol maps to a single letter, so '1' stands for 'l' but never 'i'.
			moSimilarityMap['0'] = 'o';
			moSimilarityMap['1'] = 'l';
			moSimilarityMap['!'] = 'i';
			moSimilarityMap['3'] = 'e';
			moSimilarityMap['4'] = 'a';
			moSimilarityMap['@'] = 'a';
			moSimilarityMap['5'] = 's';
			moSimilarityMap['$'] = 's';
			moSimilarityMap['7'] = 't';
			moSimilarityMap['+'] = 't';
			moSimilarityMap['8'] = 'b';
			moSimilarityMap['9'] = 'g';
		}

		/// <summary>
		/// Lays the four bars side by side across the full width and height.
		/// </summary>
		private void ResizeControl()
		{
			IndicatorControl[] arrIndicators = { lblStrength1, lblStrength2, lblStrength3, lblStrength4 };
			// Integer division leaves a remainder for the last bar: with width 202 each bar is 50
			// wide and the last is 202 - 150 = 52.
			int nWidth = ClientSize.Width / arrIndicators.Length;
			for (int i = 0; i < arrIndicators.Length; i++)
				arrIndicators[i].SetBounds(i * nWidth, 0, i == arrIndicators.Length - 1 ? ClientSize.Width - i * nWidth : nWidth, ClientSize.Height);
		}

		/// <summary>
		/// Counts the sets (capitals, small letters, digits, punctuation) the password draws on.
		/// </summary>
		private int SpansCharacterSets(string szPassword)
		{
			// Each check stops at its first matching character, so a set counts once and the
			// result is 0 to 4; "abc123" gives 2.
			CharacterSetCheck[] arrChecks = { new CharacterSetCheck(CharactersetCheckType.kCapitalLetter), new CharacterSetCheck(CharactersetCheckType.kSmallLetter), new CharacterSetCheck(CharactersetCheckType.kDigit), new CharacterSetCheck(CharactersetCheckType.kPunctuation) };
			int nSets = 0;
			foreach (CharacterSetCheck oCheck in arrChecks)
			{
				foreach (char szChar in szPassword)
				{
					if (CheckCharacterType(oCheck.Type, szChar))
					{
						oCheck.Result = true;
						nSets++;
						break;
					}
				}
			}
			return nSets;
		}
	}
}
