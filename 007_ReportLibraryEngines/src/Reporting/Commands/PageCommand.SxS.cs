using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// What a page of a side-by-side comparables form carries: the user component shown on it,
	/// the data table and row it edits, its comparable slot and its place in the comp sequence.
	/// </summary>
	public partial class PageCommand
	{
		private readonly CustomVarCollection m_CustomVars = new CustomVarCollection();

		public ReportLibrary.Engines.Rendering.UserComponents.UserComponent UserComponent { get; set; }

		/// <summary>Kind of side-by-side page (detail, price, adjust, ...).</summary>
		public CmdId Type { get; set; }

		/// <summary>Data table the page edits: "Subject", "SubComp" or "Adjust".</summary>
		public string PageTable { get; set; } = "";

		/// <summary>1-based place of a comp page in the comp sequence.</summary>
		public int SeqIndex { get; set; }

		/// <summary>Comparable id of the page; 0 for a page that holds no comparable.</summary>
		public int Id { get; set; }

		/// <summary>The page's key in its form (e.g. "23-1A-P4").</summary>
		public string PageCaption { get; set; }

		public string PageTitle
		{
			get { return Title; }
		}

		public CustomVarCollection CustomVars
		{
			get { return m_CustomVars; }
		}

		public string GetVar(DbKey a_Key)
		{
			return m_CustomVars[a_Key];
		}

		public void SetVar(DbKey a_Key, string a_strValue)
		{
			m_CustomVars[a_Key] = a_strValue;
		}

		public static int CompareBySeq(PageCommand a_Left, PageCommand a_Right)
		{
			return a_Left.SeqIndex.CompareTo(a_Right.SeqIndex);
		}

		/// <summary>A page's variables by key; a missing one reads null.</summary>
		public class CustomVarCollection
		{
			private readonly Dictionary<DbKey, string> m_Values = new Dictionary<DbKey, string>();

			public string this[DbKey a_Key]
			{
				get { string value; return m_Values.TryGetValue(a_Key, out value) ? value : null; }
				set { m_Values[a_Key] = value; }
			}
		}
	}
}
