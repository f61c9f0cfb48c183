// Stand-in for SpreadsheetGear.IRange (SpreadsheetGear): a block of cells of one worksheet, read and written through
// its top-left cell; a formula is computed when its value is read.
using System;
using System.Globalization;

namespace SpreadsheetGear
{
	public interface IRange
	{
		/// <summary>The top-left cell's value: a double, string, bool, an error or null for an empty cell.</summary>
		object Value { get; set; }
		/// <summary>The top-left cell's formula ("=A1*2"), or its constant as entered; setting it enters text as typed.</summary>
		string Formula { get; set; }
		/// <summary>The top-left cell's value as shown.</summary>
		string Text { get; }
		/// <summary>"B2" or "B2:D5".</summary>
		string Address { get; }
		/// <summary>Zero-based row and column of the top-left cell.</summary>
		int Row { get; }
		int Column { get; }
		int RowCount { get; }
		int ColumnCount { get; }
		IWorksheet Worksheet { get; }
		/// <summary>The cells at that address of the same worksheet.</summary>
		IRange this[string address] { get; }
		/// <summary>The cell at that offset (zero-based) from the top-left cell.</summary>
		IRange this[int row, int column] { get; }
		void ClearContents();
	}

	internal class Range : IRange
	{
		internal const int MaxRows = 1048576, MaxColumns = 16384;
		internal readonly Worksheet Sheet;
		internal readonly int R1, C1, R2, C2;

		internal Range(Worksheet sheet, int r1, int c1, int r2, int c2)
		{
			Sheet = sheet;
			R1 = Math.Min(r1, r2); R2 = Math.Max(r1, r2);
			C1 = Math.Min(c1, c2); C2 = Math.Max(c1, c2);
		}

		public IWorksheet Worksheet => Sheet;
		public int Row => R1;
		public int Column => C1;
		public int RowCount => R2 - R1 + 1;
		public int ColumnCount => C2 - C1 + 1;
		public string Address => R1 == R2 && C1 == C2 ? CellName(R1, C1) : CellName(R1, C1) + ":" + CellName(R2, C2);

		public IRange this[string address]
		{
			get
			{
				if (!TryParseArea(address, out int r1, out int c1, out int r2, out int c2))
					throw new ArgumentException("Not a cell address: " + address);
				return new Range(Sheet, r1, c1, r2, c2);
			}
		}

		public IRange this[int row, int column] => new Range(Sheet, R1 + row, C1 + column, R1 + row, C1 + column);

		public object Value
		{
			get => Evaluator.CellValue(Sheet.GetCell(R1, C1, false));
			set
			{
				Cell cell = Sheet.GetCell(R1, C1, true);
				cell.Formula = null;
				cell.Constant = Normalise(value);
			}
		}

		public string Formula
		{
			get
			{
				Cell cell = Sheet.GetCell(R1, C1, false);
				if (cell == null)
					return "";
				return cell.Formula ?? Show(cell.Constant);
			}
			set
			{
				Cell cell = Sheet.GetCell(R1, C1, true);
				cell.Formula = null;
				cell.Constant = null;
				if (string.IsNullOrEmpty(value))
					return;
				if (value.Length > 1 && value[0] == '=')
					cell.Formula = value;
				else if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double d))
					cell.Constant = d;
				else if (bool.TryParse(value, out bool b))
					cell.Constant = b;
				else
					cell.Constant = value;
			}
		}

		public string Text => Show(Value);

		public void ClearContents()
		{
			foreach (Cell cell in new System.Collections.Generic.List<Cell>(Sheet.CellMap.Values))
				if (cell.Row >= R1 && cell.Row <= R2 && cell.Col >= C1 && cell.Col <= C2)
					Sheet.CellMap.Remove(SpreadsheetGear.Worksheet.Key(cell.Row, cell.Col));
		}

		internal static object Normalise(object value)
		{
			switch (value)
			{
				case null: return null;
				case string s: return s.Length == 0 ? null : s;
				case bool _: return value;
				case DateTime dt: return dt.ToOADate();
				case IConvertible c when !(value is char):
					return c.ToDouble(CultureInfo.InvariantCulture);
				default: return value.ToString();
			}
		}

		internal static string Show(object value)
		{
			switch (value)
			{
				case null: return "";
				case double d: return d.ToString("G15", CultureInfo.CurrentCulture);
				case bool b: return b ? "TRUE" : "FALSE";
				default: return value.ToString();
			}
		}

		internal static string ColumnName(int col)
		{
			string s = "";
			for (col++; col > 0; col = (col - 1) / 26)
				s = (char)('A' + (col - 1) % 26) + s;
			return s;
		}

		internal static string CellName(int row, int col) => ColumnName(col) + (row + 1);

		/// <summary>Reads "B2", "$B$2", "B2:C4" into zero-based corners.</summary>
		internal static bool TryParseArea(string text, out int r1, out int c1, out int r2, out int c2)
		{
			r2 = c2 = -1;
			string[] parts = (text ?? "").Trim().Split(':');
			if (parts.Length > 2 || !TryParseCell(parts[0], out r1, out c1))
			{
				r1 = c1 = -1;
				return false;
			}
			if (parts.Length == 1)
			{
				r2 = r1; c2 = c1;
				return true;
			}
			return TryParseCell(parts[1], out r2, out c2);
		}

		internal static bool TryParseCell(string text, out int row, out int col)
		{
			row = col = -1;
			int i = 0, c = 0, r = 0;
			text = text.Trim().ToUpperInvariant();
			if (i < text.Length && text[i] == '$') i++;
			int start = i;
			while (i < text.Length && text[i] >= 'A' && text[i] <= 'Z' && i - start < 3)
				c = c * 26 + (text[i++] - 'A' + 1);
			if (i == start)
				return false;
			if (i < text.Length && text[i] == '$') i++;
			int digits = i;
			while (i < text.Length && char.IsDigit(text[i]) && i - digits < 7)
				r = r * 10 + (text[i++] - '0');
			if (i == digits || i != text.Length || r < 1 || r > MaxRows || c > MaxColumns)
				return false;
			row = r - 1;
			col = c - 1;
			return true;
		}
	}
}
