// Stand-in for SpreadsheetGear's calculation engine (SpreadsheetGear): computes a cell's formula when its value is read.
// Formulas hold numbers, "text", TRUE/FALSE, cell references (B2, $B$2, Sheet2!B2, 'My Sheet'!B2), ranges (A1:C3),
// + - * / &, unary minus, brackets and SUM.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SpreadsheetGear
{
	/// <summary>A cell error value, shown as its text ("#DIV/0!").</summary>
	internal sealed class ErrorValue
	{
		/// <summary>
		/// Circular shows as #CIRC! only in this stub; SpreadsheetGear, like Excel, has no such
		/// error value.
		/// </summary>
		internal static readonly ErrorValue Div0 = new ErrorValue("#DIV/0!"), Value = new ErrorValue("#VALUE!"),
			Name = new ErrorValue("#NAME?"), Ref = new ErrorValue("#REF!"), Circular = new ErrorValue("#CIRC!");
		private readonly string m_strText;
		private ErrorValue(string text) { m_strText = text; }
		public override string ToString() => m_strText;
	}

	internal static class Evaluator
	{
		[ThreadStatic] private static HashSet<Cell> s_Busy;

		/// <summary>
		/// A formula is parsed and computed anew each time its cell is read, and no result is kept;
		/// SpreadsheetGear calculates and stores cell values.
		/// </summary>
		internal static object CellValue(Cell cell)
		{
			if (cell == null)
				return null;
			if (cell.Formula == null)
				return cell.Constant;
			if (s_Busy == null)
				s_Busy = new HashSet<Cell>();
			if (!s_Busy.Add(cell))
				return ErrorValue.Circular;
			try
			{
				return Scalar(new Parser(cell.Formula.Substring(1), cell.Sheet).ParseAll());
			}
			catch (FormatException)
			{
				return ErrorValue.Name;
			}
			finally
			{
				s_Busy.Remove(cell);
			}
		}

		internal static object Scalar(object v)
		{
			if (v is Range r)
				return r.R1 == r.R2 && r.C1 == r.C2 ? CellValue(r.Sheet.GetCell(r.R1, r.C1, false)) : ErrorValue.Value;
			return v;
		}

		internal static object Number(object v)
		{
			switch (v = Scalar(v))
			{
				case null: return 0.0;
				case double _: return v;
				case bool b: return b ? 1.0 : 0.0;
				case string s:
					if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double d))
						return d;
					return ErrorValue.Value;
				default: return v;  // an error
			}
		}

		internal static IEnumerable<Cell> CellsOf(Range r)
		{
			foreach (Cell cell in new List<Cell>(r.Sheet.CellMap.Values))
				if (cell.Row >= r.R1 && cell.Row <= r.R2 && cell.Col >= r.C1 && cell.Col <= r.C2)
					yield return cell;
		}

		private static object Sum(List<object> args)
		{
			double total = 0;
			foreach (object arg in args)
			{
				if (arg is Range r)
				{
					// Within a range only numbers count; text and empty cells are passed over.
					foreach (Cell cell in CellsOf(r))
					{
						object v = CellValue(cell);
						if (v is ErrorValue)
							return v;
						if (v is double d)
							total += d;
					}
					continue;
				}
				object n = Number(arg);
				if (n is ErrorValue)
					return n;
				total += (double)n;
			}
			return total;
		}

		private class Parser
		{
			private readonly string m_s;
			private readonly Worksheet m_Sheet;
			private int m_i;

			internal Parser(string text, Worksheet sheet)
			{
				m_s = text;
				m_Sheet = sheet;
			}

			internal object ParseAll()
			{
				object v = Concat();
				// An operator the stub does not parse, such as ^, % or a comparison, stops the
				// parse here, and the cell reads as #NAME?; SpreadsheetGear handles these
				// operators.
				if (Peek() != '\0')
					throw new FormatException("Unexpected '" + Peek() + "' in formula.");
				return v;
			}

			private char Peek()
			{
				while (m_i < m_s.Length && m_s[m_i] == ' ')
					m_i++;
				return m_i < m_s.Length ? m_s[m_i] : '\0';
			}

			private void Expect(char c)
			{
				if (Peek() != c)
					throw new FormatException("'" + c + "' expected in formula.");
				m_i++;
			}

			private object Concat()
			{
				object v = Additive();
				while (Peek() == '&')
				{
					m_i++;
					object a = Scalar(v), b = Scalar(Additive());
					v = a is ErrorValue ? a : b is ErrorValue ? b : Range.Show(a) + Range.Show(b);
				}
				return v;
			}

			private object Additive()
			{
				object v = Term();
				for (char op = Peek(); op == '+' || op == '-'; op = Peek())
				{
					m_i++;
					v = Arith(op, v, Term());
				}
				return v;
			}

			private object Term()
			{
				object v = Unary();
				for (char op = Peek(); op == '*' || op == '/'; op = Peek())
				{
					m_i++;
					v = Arith(op, v, Unary());
				}
				return v;
			}

			private static object Arith(char op, object left, object right)
			{
				object a = Number(left), b = Number(right);
				if (a is ErrorValue)
					return a;
				if (b is ErrorValue)
					return b;
				double x = (double)a, y = (double)b;
				switch (op)
				{
					case '+': return x + y;
					case '-': return x - y;
					case '*': return x * y;
					default: return y == 0 ? ErrorValue.Div0 : x / y;
				}
			}

			private object Unary()
			{
				char c = Peek();
				if (c == '-' || c == '+')
				{
					m_i++;
					object n = Number(Unary());
					return c == '-' && n is double d ? -d : n;
				}
				return Primary();
			}

			private object Primary()
			{
				char c = Peek();
				if (c == '(')
				{
					m_i++;
					object v = Concat();
					Expect(')');
					return v;
				}
				if (c == '"')
					return QuotedText('"');
				if (char.IsDigit(c) || c == '.')
					return NumberLiteral();
				if (c == '\'')
				{
					string sheet = QuotedText('\'');
					Expect('!');
					return Reference(sheet);
				}
				if (char.IsLetter(c) || c == '$' || c == '_')
				{
					int start = m_i;
					while (m_i < m_s.Length && (char.IsLetterOrDigit(m_s[m_i]) || m_s[m_i] == '$' || m_s[m_i] == '_' || m_s[m_i] == '.'))
						m_i++;
					string word = m_s.Substring(start, m_i - start);
					if (m_i < m_s.Length && m_s[m_i] == '(')
						return Call(word);
					if (m_i < m_s.Length && m_s[m_i] == '!')
					{
						m_i++;
						return Reference(word);
					}
					if (word.Equals("TRUE", StringComparison.OrdinalIgnoreCase))
						return true;
					if (word.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
						return false;
					m_i = start;
					return Reference(null);
				}
				throw new FormatException("Unexpected '" + c + "' in formula.");
			}

			private string QuotedText(char quote)
			{
				m_i++;
				var sb = new System.Text.StringBuilder();
				while (true)
				{
					if (m_i >= m_s.Length)
						throw new FormatException("Unclosed quote in formula.");
					char ch = m_s[m_i++];
					if (ch == quote)
					{
						if (m_i < m_s.Length && m_s[m_i] == quote)
							m_i++;
						else
							return sb.ToString();
					}
					sb.Append(ch);
				}
			}

			private object NumberLiteral()
			{
				int start = m_i;
				while (m_i < m_s.Length && (char.IsDigit(m_s[m_i]) || m_s[m_i] == '.'))
					m_i++;
				if (m_i < m_s.Length && (m_s[m_i] == 'E' || m_s[m_i] == 'e'))
				{
					m_i++;
					if (m_i < m_s.Length && (m_s[m_i] == '+' || m_s[m_i] == '-'))
						m_i++;
					while (m_i < m_s.Length && char.IsDigit(m_s[m_i]))
						m_i++;
				}
				return double.Parse(m_s.Substring(start, m_i - start), NumberStyles.Float, CultureInfo.InvariantCulture);
			}

			/// <summary>A cell or range of the named sheet (this sheet when null); an unknown sheet or name gives an error.</summary>
			private object Reference(string sheetName)
			{
				Peek();
				int start = m_i;
				while (m_i < m_s.Length && (char.IsLetterOrDigit(m_s[m_i]) || m_s[m_i] == '$' || m_s[m_i] == ':' || m_s[m_i] == '_' || m_s[m_i] == '.'))
					m_i++;
				string text = m_s.Substring(start, m_i - start);
				Worksheet sheet = sheetName == null ? m_Sheet : m_Sheet.Book.Find(sheetName);
				if (!Range.TryParseArea(text, out int r1, out int c1, out int r2, out int c2))
					return sheetName == null ? ErrorValue.Name : ErrorValue.Ref;
				if (sheet == null)
					return ErrorValue.Ref;
				return new Range(sheet, r1, c1, r2, c2);
			}

			private object Call(string name)
			{
				Expect('(');
				var args = new List<object>();
				if (Peek() != ')')
				{
					args.Add(Concat());
					while (Peek() == ',')
					{
						m_i++;
						args.Add(Concat());
					}
				}
				Expect(')');
				if (name.Equals("SUM", StringComparison.OrdinalIgnoreCase))
					return Sum(args);
				// Every function other than SUM gives #NAME? in this stub; SpreadsheetGear
				// provides Excel's full set of functions.
				return ErrorValue.Name;
			}
		}
	}
}
