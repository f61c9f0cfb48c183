// Stand-in for the SpreadsheetGear workbook model (SpreadsheetGear): workbook sets, workbooks and worksheets held in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SpreadsheetGear
{
	public interface IWorkbookSet
	{
		IWorkbooks Workbooks { get; }
	}

	public interface IWorkbooks
	{
		int Count { get; }
		IWorkbook this[int index] { get; }
		/// <summary>Adds a new workbook holding one empty worksheet.</summary>
		IWorkbook Add();
		/// <summary>Opens a workbook file. This stand-in reads its own plain XML form:
		/// &lt;Workbook&gt;&lt;Worksheet Name="Sheet1"&gt;&lt;Cell Address="A1" Formula="=B1*2"/&gt;…</summary>
		IWorkbook Open(string fileName);
	}

	public interface IWorkbook
	{
		string Name { get; set; }
		IWorkbookSet WorkbookSet { get; }
		IWorksheets Worksheets { get; }
		IWorksheet ActiveWorksheet { get; }
		void Close();
	}

	public interface IWorksheets
	{
		int Count { get; }
		IWorksheet this[int index] { get; }
		/// <summary>The worksheet of that name (case-insensitive), or null.</summary>
		IWorksheet this[string name] { get; }
		IWorksheet Add();
	}

	public interface IWorksheet
	{
		string Name { get; set; }
		int Index { get; }
		IWorkbook Workbook { get; }
		/// <summary>All the cells of the sheet; index it with an address ("B2", "A1:C3") or a row and column.</summary>
		IRange Cells { get; }
		void Delete();
	}

	internal class WorkbookSet : IWorkbookSet, IWorkbooks
	{
		private readonly List<Workbook> m_Books = new List<Workbook>();

		public IWorkbooks Workbooks => this;
		public int Count => m_Books.Count;
		public IWorkbook this[int index] => m_Books[index];

		public IWorkbook Add()
		{
			Workbook book = new Workbook(this, "Book" + (m_Books.Count + 1));
			book.Worksheets.Add();
			m_Books.Add(book);
			return book;
		}

		public IWorkbook Open(string fileName)
		{
			XmlDocument xml = new XmlDocument { XmlResolver = null };
			xml.Load(fileName);
			Workbook book = new Workbook(this, Path.GetFileName(fileName));
			foreach (XmlElement xSheet in xml.SelectNodes("Workbook/Worksheet"))
			{
				IWorksheet sheet = book.Worksheets.Add();
				if (xSheet.HasAttribute("Name"))
					sheet.Name = xSheet.GetAttribute("Name");
				foreach (XmlElement xCell in xSheet.SelectNodes("Cell"))
					sheet.Cells[xCell.GetAttribute("Address")].Formula = xCell.GetAttribute("Formula");
			}
			if (book.Count == 0)
				book.Worksheets.Add();
			m_Books.Add(book);
			return book;
		}

		internal void Remove(Workbook book) => m_Books.Remove(book);

		internal Workbook Find(string name) =>
			m_Books.Find(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));
	}

	internal class Workbook : IWorkbook, IWorksheets
	{
		private readonly WorkbookSet m_Set;
		private readonly List<Worksheet> m_Sheets = new List<Worksheet>();
		private int m_nNamed;

		internal Workbook(WorkbookSet set, string name)
		{
			m_Set = set;
			Name = name;
		}

		public string Name { get; set; }
		public IWorkbookSet WorkbookSet => m_Set;
		public IWorksheets Worksheets => this;
		public IWorksheet ActiveWorksheet => m_Sheets.Count == 0 ? null : m_Sheets[0];
		public void Close() => m_Set.Remove(this);

		public int Count => m_Sheets.Count;
		public IWorksheet this[int index] => m_Sheets[index];
		public IWorksheet this[string name] => Find(name);

		public IWorksheet Add()
		{
			string name;
			do
				name = "Sheet" + ++m_nNamed;
			while (Find(name) != null);
			Worksheet sheet = new Worksheet(this, name);
			m_Sheets.Add(sheet);
			return sheet;
		}

		internal Worksheet Find(string name) =>
			m_Sheets.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

		internal int IndexOf(Worksheet sheet) => m_Sheets.IndexOf(sheet);

		internal void Remove(Worksheet sheet)
		{
			if (m_Sheets.Count == 1)
				throw new InvalidOperationException("A workbook must keep at least one worksheet.");
			m_Sheets.Remove(sheet);
		}

		internal WorkbookSet Set => m_Set;
	}

	internal class Worksheet : IWorksheet
	{
		private readonly Workbook m_Book;
		private string m_strName;
		internal readonly Dictionary<long, Cell> CellMap = new Dictionary<long, Cell>();

		internal Worksheet(Workbook book, string name)
		{
			m_Book = book;
			m_strName = name;
		}

		public string Name
		{
			get => m_strName;
			set
			{
				if (string.IsNullOrEmpty(value))
					throw new ArgumentException("A worksheet needs a name.");
				Worksheet other = m_Book.Find(value);
				if (other != null && other != this)
					throw new ArgumentException("A worksheet named '" + value + "' already exists.");
				m_strName = value;
			}
		}

		public int Index => m_Book.IndexOf(this);
		public IWorkbook Workbook => m_Book;
		internal Workbook Book => m_Book;
		public IRange Cells => new Range(this, 0, 0, Range.MaxRows - 1, Range.MaxColumns - 1);
		public void Delete() => m_Book.Remove(this);

		internal static long Key(int row, int col) => ((long)row << 20) | (uint)col;

		internal Cell GetCell(int row, int col, bool create)
		{
			if (!CellMap.TryGetValue(Key(row, col), out Cell cell) && create)
				CellMap[Key(row, col)] = cell = new Cell(this, row, col);
			return cell;
		}
	}

	/// <summary>One cell: a constant value or a formula, whose value is computed each time it is read.</summary>
	internal class Cell
	{
		internal readonly Worksheet Sheet;
		internal readonly int Row, Col;
		internal object Constant;
		internal string Formula;

		internal Cell(Worksheet sheet, int row, int col)
		{
			Sheet = sheet;
			Row = row;
			Col = col;
		}
	}
}
