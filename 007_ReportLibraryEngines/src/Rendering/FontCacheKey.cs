/*
 * Hashable, value-compared key describing a font by family name, size, style and a GDI
 * vertical-font flag. Equals compares all four values exactly. GetHashCode mixes the last
 * character of the name, the size scaled by 1000 and the style, so keys that compare equal always
 * produce the same hash.
 */
using System.Drawing;

namespace ReportLibrary.Engines.Rendering
{
	public partial class FontCacheKey
	{
		/// <summary>
		/// Private setters keep the key fixed after construction, which a dictionary key needs so
		/// its hash cannot change while stored.
		/// </summary>
		private string familyName;
		private float size;
		private FontStyle style = FontStyle.Regular;
		private bool useGdiVerticalFont;

		public string FamilyName
		{
			get { return familyName; }
			private set { familyName = value; }
		}
		public float Size
		{
			get { return size; }
			private set { size = value; }
		}
		public FontStyle Style
		{
			get { return style; }
			private set { style = value; }
		}
		public bool UseGdiVerticalFont
		{
			get { return useGdiVerticalFont; }
			private set { useGdiVerticalFont = value; }
		}

		public FontCacheKey(string familyName, float size)
		{
			FamilyName = familyName;
			Size = size;
		}
		public FontCacheKey(string familyName, float size, FontStyle style)
		{
			FamilyName = familyName;
			Size = size;
			Style = style;
		}
		public FontCacheKey(string familyName, float size, FontStyle style, bool useGdiVerticalFont)
		{
			FamilyName = familyName;
			Size = size;
			Style = style;
			UseGdiVerticalFont = useGdiVerticalFont;
		}

		public override bool Equals(object obj)
		{
			FontCacheKey other = obj as FontCacheKey;
			return other != null && other.FamilyName == FamilyName && other.Size == Size && other.Style == Style && other.UseGdiVerticalFont == UseGdiVerticalFont;
		}
		/// <summary>
		/// Example: "Arial" at size 10, Regular, flag false: last char 'l' gives 108, magnitude
		/// 10000 adds 10000&gt;&gt;4 = 625 for 733; 733 % 5 = 3, so hash becomes 10733 &gt;&gt; 2 =
		/// 2683, and the flag would add 28.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			string name = FamilyName ?? "";
			int scaled = (int)(Size * 1000f);
			// Sizes whose scaled value is 0 or ±1 take the magnitude-1 branch, which returns 0
			// unless the vertical flag is set.
			if (scaled == 0) scaled = 1;
			int magnitude = scaled > 0 ? scaled : -scaled;
			// The cast to byte keeps only the low 8 bits of the character code.
			if (name.Length > 0) hash += (byte)name[name.Length - 1];
			hash += magnitude >> 4;
			if (magnitude == 1)
			{
				if (!UseGdiVerticalFont) return 0;
			}
			else
			{
				int mode = hash % 5; hash += magnitude;
				if (mode < 3) hash -= (int)Style;
				else if (mode == 3) hash >>= 2;
				else if (mode == 4) hash <<= 2;
				if (UseGdiVerticalFont) hash += mode == 4 ? 16 : 28;
			}
			return hash;
		}
	}
}
