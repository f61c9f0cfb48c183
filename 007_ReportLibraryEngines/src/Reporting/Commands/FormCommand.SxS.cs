using System;
using System.Collections;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// A form as the side-by-side comparables control walks it: its pages in order, found by
	/// position or key, and reordered when a comp moves.
	/// </summary>
	public partial class FormCommand : IEnumerable<PageCommand>
	{
		/// <summary>Raised when a comp tool has reordered the pages (PGComp4).</summary>
		public event EventHandler PagesReordered;

		public void OnPagesReordered()
		{
			if (PagesReordered != null)
				PagesReordered(this, EventArgs.Empty);
		}

		/// <summary>Four comparables side by side instead of three.</summary>
		public bool QuadLayout { get; set; }

		public IEnumerator<PageCommand> GetEnumerator()
		{
			return GetPages().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		/// <summary>The page at this 0-based position.</summary>
		public PageCommand this[int a_nIndex]
		{
			get { return GetPages()[a_nIndex]; }
		}

		/// <summary>The page with this key (PageCaption); null when there is none.</summary>
		public PageCommand this[string a_strKey]
		{
			get { return FindFirstPage(p => p.PageCaption == a_strKey); }
		}

		public bool Contains(string a_strKey)
		{
			return this[a_strKey] != null;
		}

		public PageCommand FindFirstPage(Predicate<PageCommand> a_Match)
		{
			return GetPages().Find(a_Match);
		}

		public List<PageCommand> FindAllPages(Predicate<PageCommand> a_Match)
		{
			return GetPages().FindAll(a_Match);
		}

		public void Remove(PageCommand a_Page)
		{
			Pages.Remove(a_Page);
		}

		public void Insert(int a_nIndex, PageCommand a_Page)
		{
			List<PageCommand> pages = GetPages();
			pages.Remove(a_Page);
			pages.Insert(Math.Min(Math.Max(a_nIndex, 0), pages.Count), a_Page);
			SetPageOrder(pages);
		}

		public void Sort(Comparison<PageCommand> a_Comparison)
		{
			List<PageCommand> pages = GetPages();
			// a stable sort, so pages of equal sequence keep their order
			List<PageCommand> sorted = new List<PageCommand>(pages);
			sorted.Sort((a, b) => { int c = a_Comparison(a, b); return c != 0 ? c : pages.IndexOf(a).CompareTo(pages.IndexOf(b)); });
			SetPageOrder(sorted);
		}

		/// <summary>Moves the page at a_nFrom to a_nTo (0-based places).</summary>
		public void MovePageTo(int a_nFrom, int a_nTo)
		{
			List<PageCommand> pages = GetPages();
			PageCommand page = pages[a_nFrom];
			pages.RemoveAt(a_nFrom);
			pages.Insert(Math.Min(Math.Max(a_nTo, 0), pages.Count), page);
			SetPageOrder(pages);
		}

		private void SetPageOrder(List<PageCommand> a_Pages)
		{
			Pages.Clear();
			foreach (PageCommand page in a_Pages)
				Pages.Add(page);
		}
	}
}
