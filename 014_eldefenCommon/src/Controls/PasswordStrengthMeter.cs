using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// The fixed Guid gives the control a stable COM identity, and LicenseProvider names the
	/// provider that LicenseManager asks to validate it.
	/// </summary>
	[Guid("8efd46ed-5dcb-4b95-9a9e-91d0a89290e8"), LicenseProvider(typeof(landeRexProvider)),
	 ToolboxBitmap(typeof(PasswordStrengthMeter), "eldefen.Common.PasswordStrengthMeter.bmp")]

	public class PasswordStrengthMeter : UserControl
	{
		/// <summary>
		/// Each level has a minimum length and a minimum count of character sets. Strong and Medium
		/// share a length of 8, so only their set counts (3 against 1) tell them apart.
		/// </summary>
		private const int kBestLength = 14;
		private const int kStrongLength = 8;
		private const int kMediumLength = 8;
		private const int kWeakLength = 1;
		private const int kBestCharacterSets = 3;
		private const int kStrongCharacterSets = 3;
		private const int kMediumCharacterSets = 1;
		private const int kWeakCharacterSets = 0;
		/// <summary>
		/// Each fill colour has a matching border colour below.
		/// </summary>
		private const int kWeakColor = 0xFF4545;
		private const int kMediumColor = 0xFFD35E;
		private const int kStrongColor = 0x3ABB1C;
		private const int kWeakColorBorder = 0xBB2B2B;
		private const int kMediumColorBorder = 0xE9AE10;
		private const int kStrongColorBorder = 0x267A12;

		/// <summary>
		/// Values rise with strength, so levels can be compared numerically. None means nothing has
		/// been rated.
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

		private enum DictionaryCheckType
		{
			None,
			Exact,
			Close
		}

		private class CharacterSetCheck
		{
			/// <summary>
			/// Result starts false until a check finds a character from this set.
			/// </summary>
			public CharacterSetCheck(CharactersetCheckType Type)
			{
				this.Type = Type;
				Result = false;
			}

			internal CharactersetCheckType Type;
			internal bool Result;
		}

		private Hashtable moSimilarityMap;
		private ListDictionary moDictionList;
		private StrengthLevelConstants mnStrengthLevel;
		private TextBox moInputControl;
		private License moLicense;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Four bars, one for each level above None.
		/// </summary>
		private IndicatorControl lblStrength1;
		private IndicatorControl lblStrength2;
		private IndicatorControl lblStrength3;
		private IndicatorControl lblStrength4;

		#region "Designer Code"

		protected override void Dispose(bool disposing)
		{

		}

		private void InitializeComponent()
		{

		}

		#endregion

		private class IndicatorControl : Label
		{
			private Color mnBorderColorLight, mnBorderColorDark;
			private bool mbConnector = false;

			public Color BorderColorDark
			{
				get { return mnBorderColorDark; }
				// Refresh repaints at once, so a border change shows without waiting for the next
				// paint.
				set
				{
					mnBorderColorDark = value;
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
				// Refresh repaints at once, so the connector change shows immediately.
				set
				{
					mbConnector = value;
					Refresh();
				}
			}

			protected override void OnPaintBackground(PaintEventArgs pevent)
			{

			}
		}

		public PasswordStrengthMeter()
		{

		}

		public override Color BackColor
		{
			get { return Color.Empty; }

			set
			{

			}
		}

		public void Evaluate(string Password)
		{

		}

		public override Font Font
		{
			get { return null; }

			set { }
		}

		[Description("Password input Control."), Category("Behavior")]
		public TextBox InputControl
		{
			get { return null; }
			set
			{

			}
		}

		public StrengthLevelConstants StrengthLevel
		{
			get { return StrengthLevelConstants.None; }
		}

		private void InputControl_TextChange(System.Object sender, System.EventArgs e)
		{

		}

		private void PasswordStrengthMeter_Load(System.Object sender, System.EventArgs e)
		{

		}

		private void PasswordStrengthMeter_Resize(System.Object sender, System.EventArgs e)
		{

		}

		private string CanonicalizeWord(string szWord)
		{
			return null;
		}

		private bool CheckCharacterType(CharactersetCheckType Type, char szChar)
		{
			return false;
		}

		private bool CheckPasswordLevel(string szPassword, int nMininumLength, int nCharacterSetsSpanned, int nMinumumSetsToSpan, DictionaryCheckType DictionaryCheck)
		{
			return false;
		}

		private void ClearPasswordStrength()
		{

		}

		private bool DictionaryLookup(string szWord)
		{
			return false;
		}

		private void DisplayPasswordStrength(int ControlCaptionIndex, string Caption, int RGBColor, int RBGColorBorder)
		{

		}

		private bool FoundInDictionary_Exact(string szWord)
		{
			return false;
		}

		private bool FoundInDictionary_Variation(string szWord, double dblThreshold)
		{
			return false;
		}

		private void InitDictionaryList()
		{

		}

		private void InitSimilarityMap()
		{

		}

		private void ResizeControl()
		{

		}

		private int SpansCharacterSets(string szPassword)
		{
			return 0;
		}
	}
}
