// The pieces a side-by-side comparables form is made of, as SideBySideCompsControl and its headers
// read them: the per-page keys, the county property classes, and the user component each page of
// the form carries (subject location, comparable detail/price/data columns, final adjuster).
using System;
using System.Collections.Generic;
using System.Drawing;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// Names of a side-by-side page's variables: RowId is the data row the page edits, INT the
	/// comparable slot (1 first, 2 second, else last).
	/// </summary>
	public enum DbKey
	{
		RowId,
		INT
	}

	/// <summary>Navigation flags of a comp header event.</summary>
	[Flags]
	public enum CompHeaderNavigation
	{
		None = 0x0,
		CompNumber = 0x1
	}

	public static class CountyDataHelper
	{
		/// <summary>Major property classes of county data.</summary>
		public enum MajType
		{
			None,
			OneFam,
			Condo,
			EHUnit,
			MultiFmly,
			Mobile,
			Commercial
		}
	}

	public static class TwigNameUtility
	{
		/// <summary>Market area prefix of the sales comparables.</summary>
		public const string SalesCompRPrefix = "R";
	}

	public interface IUseButton
	{
		void EnableUseButton(bool enable);
	}

	/// <summary>The subject's location page component.</summary>
	public class LocationControl : UserComponent
	{
		public LocationControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }
	}

	/// <summary>The final adjuster page component.</summary>
	public class FinalAdjuster : UserComponent
	{
		public FinalAdjuster(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }
	}

	/// <summary>An included side-by-side grid that follows the form's property type.</summary>
	public class SideBySideControl : UserComponent
	{
		public SideBySideControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }

		public PropertyType PropertyType { get; set; }
	}

	/// <summary>A comparable's data column: its photo and its named values.</summary>
	public class DataControl : UserComponent
	{
		private Image m_Image;
		protected readonly Dictionary<string, string> m_Values = new Dictionary<string, string>();

		public DataControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }

		public Image GetImage()
		{
			return m_Image;
		}

		public void SetImage(Image image)
		{
			m_Image = image;
			Invalidate();
		}

		public string GetDataValue(string name)
		{
			string value;
			return m_Values.TryGetValue(name, out value) ? value : "";
		}

		public void SetDataValue(string name, string value)
		{
			m_Values[name] = value;
			Invalidate();
		}
	}

	/// <summary>A comparable's detail column: one data value (price/address) and the Use button.</summary>
	public class DetailControl : DataControl, IUseButton
	{
		public DetailControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }

		public bool UseButtonEnabled { get; private set; }

		public void SetDataValue(string value)
		{
			SetDataValue("Value", value);
		}

		public void EnableUseButton(bool enable)
		{
			UseButtonEnabled = enable;
			Invalidate();
		}
	}

	/// <summary>A data column with a main value besides its named values.</summary>
	public class DataWithValueControl : DataControl
	{
		public DataWithValueControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }

		public string GetValue(string name)
		{
			return GetDataValue(name);
		}
	}

	/// <summary>A detail column with a price (data value, under LabelText) and an address (main value).</summary>
	public class DetailWithValueControl : DataWithValueControl, IUseButton
	{
		public DetailWithValueControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }

		public string LabelText { get; set; } = "Price:";

		public bool UseButtonEnabled { get; private set; }

		public void SetDataValue(string value)
		{
			SetDataValue("Price", value);
		}

		public void SetValue(string value)
		{
			SetDataValue("Address", value);
		}

		public void EnableUseButton(bool enable)
		{
			UseButtonEnabled = enable;
			Invalidate();
		}
	}

	/// <summary>A comparable's weighting column (gross factor, indicated value, market area, weight).</summary>
	public class RadioDWVControl : DataWithValueControl
	{
		public RadioDWVControl(ReportEngineControl reportEngineControl) : base(reportEngineControl) { }
	}

	/// <summary>The captions of the form shown; ComplexElement holds the report's caption (a ReportCaption).</summary>
	public class FormCaptions
	{
		public object ComplexElement { get; set; }
	}

	public class ReportCaption
	{
		public ReportCaptionHead Head { get; } = new ReportCaptionHead();
	}

	public class ReportCaptionHead
	{
		public PropertyType PropertyType { get; set; }
	}

	/// <summary>
	/// The report a comp header works on: it runs the report's input forms (the host answers
	/// InputFormRequested; with no host the form is backed out of) and keeps the comps' bed/bath
	/// adjustments.
	/// </summary>
	public class ReportForm
	{
		/// <summary>Arguments of an input form: its name and the list it reads and fills in.</summary>
		public class InputFormEventArgs : EventArgs
		{
			public string FormName { get; set; }
			public string[] List { get; set; }
			public int Result { get; set; }
		}

		public event EventHandler<InputFormEventArgs> InputFormRequested;

		/// <summary>Adjustments by "comp:item" (e.g. "2:Bath").</summary>
		public Dictionary<string, string[]> Adjustments { get; } = new Dictionary<string, string[]>();

		public static int DO_BACK() { return 33332; }

		public static int DO_CENTER() { return 33333; }

		public int InputForm(string a_strFormName, ref string[] ar_List)
		{
			InputFormEventArgs e = new InputFormEventArgs { FormName = a_strFormName, List = ar_List, Result = DO_BACK() };
			if (InputFormRequested != null)
				InputFormRequested(this, e);
			ar_List = e.List;
			return e.Result;
		}
	}

	/// <summary>Bed and bath adjustments of a comparable.</summary>
	public class BEVHandler
	{
		private readonly ReportForm m_Report;

		public BEVHandler(ReportForm a_Report)
		{
			m_Report = a_Report;
		}

		public void AdjustForBath(int a_nComp, string a_strFull, string a_strHalf, int a_nFullCount, int a_nHalfCount)
		{
			m_Report.Adjustments[a_nComp + ":Bath"] = new[] { a_strFull, a_strHalf, a_nFullCount.ToString(), a_nHalfCount.ToString() };
		}

		public void RemoveBath(int a_nComp)
		{
			m_Report.Adjustments.Remove(a_nComp + ":Bath");
		}

		public void AdjustForBed(int a_nComp, string a_strBeds, string a_strAmount)
		{
			m_Report.Adjustments[a_nComp + ":Bed"] = new[] { a_strBeds, a_strAmount };
		}

		public void RemoveBed(int a_nComp)
		{
			m_Report.Adjustments.Remove(a_nComp + ":Bed");
		}
	}

	/// <summary>Comp ordering of the side-by-side grid.</summary>
	public static class PGComp4
	{
		/// <summary>
		/// Swaps comp a_nComp (the pages of that SeqIndex) with the comp right (or left) of it and
		/// re-sorts the form by sequence.
		/// </summary>
		public static void sortCondo(FormCommand a_Form, int a_nComp, bool a_bRight, PropertyType a_PropertyType)
		{
			if (a_Form == null) return;
			List<PageCommand> comps = a_Form.FindAllPages(p => p.PageTable == "SubComp");
			List<int> seqs = new List<int>();
			foreach (PageCommand page in comps)
				if (!seqs.Contains(page.SeqIndex)) seqs.Add(page.SeqIndex);
			seqs.Sort();
			int index = seqs.IndexOf(a_nComp);
			int other = a_bRight ? index + 1 : index - 1;
			if (index < 0 || other < 0 || other >= seqs.Count) return;
			int otherSeq = seqs[other];
			foreach (PageCommand page in comps)
			{
				if (page.SeqIndex == a_nComp) page.SeqIndex = otherSeq;
				else if (page.SeqIndex == otherSeq) page.SeqIndex = a_nComp;
			}
			a_Form.Sort(PageCommand.CompareBySeq);
			a_Form.OnPagesReordered();
		}
	}
}
