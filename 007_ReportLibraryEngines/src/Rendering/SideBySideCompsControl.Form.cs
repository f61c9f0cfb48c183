using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Xml;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// The side-by-side form a SideBySideFormBuilder built, as the control loads it, and the
	/// headers it shows over the engine control.
	/// </summary>
	public partial class SideBySideCompsControl
	{
		/// <summary>The header built for each page (subject, comp or adjuster header).</summary>
		public IDictionary<PageCommand, UserComponent> Headers
		{
			get { return new ReadOnlyDictionary<PageCommand, UserComponent>(compHeaderControls); }
		}

		/// <summary>
		/// Loads a side-by-side form file (xfdf, as SideBySideFormBuilder writes it) into the engine
		/// and shows it. Each grid page (the pages after the cover) gives one page per column: the
		/// subject's fields (column 1), then each comparable's (fields with column="n", n from 2);
		/// a field's table="..." puts it on a page of that table (e.g. "Adjust") instead. A page's
		/// key is column-formCode-Pnumber (e.g. "2-1A-P4" for comp 2 on grid page 4); comp pages
		/// hold the comp's price and address, the subject page its location. Pages come in comp
		/// order (SeqIndex: the column), each comp's pages in grid order.
		/// </summary>
		public bool LoadSxSForm(string a_strFile)
		{
			XmlDocument sxs = new XmlDocument();
			try { sxs.Load(a_strFile); }
			catch (Exception) { return false; }
			XmlNode pagesNode = sxs.SelectSingleNode("/xfdf/pages");
			if (pagesNode == null) return false;
			XmlNode codeNode = sxs.SelectSingleNode("/xfdf/formProperties/@code");
			string formCode = codeNode != null ? codeNode.Value : "";

			XmlDocument formDoc = new XmlDocument();
			XmlElement formNode = formDoc.CreateElement("Form");
			formNode.SetAttribute("name", Path.GetFileNameWithoutExtension(a_strFile));
			formDoc.AppendChild(formNode);
			List<string[]> layout = new List<string[]>();
			foreach (XmlElement gridPage in pagesNode.SelectNodes("page"))
			{
				string number = gridPage.GetAttribute("number");
				if (number == "1") continue;
				// the columns of the page, in the order their first field comes
				List<string> keys = new List<string>();
				Dictionary<string, XmlElement> pages = new Dictionary<string, XmlElement>();
				foreach (XmlElement text in gridPage.SelectNodes("text[@type='Field']"))
				{
					int column;
					if (!int.TryParse(text.GetAttribute("column"), out column)) column = 1;
					string table = text.HasAttribute("table") ? text.GetAttribute("table") : column == 1 ? "Subject" : "SubComp";
					string key = table + "|" + column;
					XmlElement page;
					if (!pages.TryGetValue(key, out page))
					{
						page = formDoc.CreateElement("Page");
						page.SetAttribute("width", Inches(gridPage.GetAttribute("width"), 8.5));
						page.SetAttribute("height", Inches(gridPage.GetAttribute("height"), 11));
						formNode.AppendChild(page);
						pages[key] = page;
						keys.Add(key);
						layout.Add(new[] { table, column.ToString(CultureInfo.InvariantCulture), column + "-" + formCode + "-P" + number });
					}
					XmlElement edit = formDoc.CreateElement("Edit");
					edit.SetAttribute("name", text.GetAttribute("name"));
					edit.SetAttribute("x", Inches(text.GetAttribute("x"), 0) + "in");
					edit.SetAttribute("y", Inches(text.GetAttribute("y"), 0) + "in");
					edit.SetAttribute("width", Inches(text.GetAttribute("width"), 1) + "in");
					edit.SetAttribute("height", Inches(text.GetAttribute("height"), 0.2) + "in");
					if (text.HasAttribute("value")) edit.SetAttribute("value", text.GetAttribute("value"));
					page.AppendChild(edit);
				}
			}
			if (layout.Count == 0) return false;

			string formFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			formDoc.Save(formFile);
			ReportEngine engine = reportEngineControl.ReportEngine;
			int shown = engine.DisplayPages.Count;
			try
			{
				if (!engine.LoadForm(formFile, formNode.GetAttribute("name"), formNode.GetAttribute("name"), "1")) return false;
			}
			finally
			{
				File.Delete(formFile);
			}
			FormCommand form = engine.DisplayPages[shown].FormCommand;
			List<PageCommand> formPages = form.GetPages();
			for (int i = 0; i < formPages.Count && i < layout.Count; i++)
			{
				PageCommand page = formPages[i];
				string table = layout[i][0];
				int column = int.Parse(layout[i][1], CultureInfo.InvariantCulture);
				page.PageTable = table;
				page.PageCaption = layout[i][2];
				page.SeqIndex = column;
				page.Id = table == "SubComp" ? column : 0;
				page.SetVar(DbKey.RowId, table == "Subject" ? table : table + column);
				if (table == "SubComp")
				{
					page.CustomVars[DbKey.INT] = (column - 1).ToString(CultureInfo.InvariantCulture);
					page.Type = CmdId.Detail2Price;
					page.UserComponent = new DetailWithValueControl(reportEngineControl);
				}
				else if (table == "Adjust")
				{
					page.Type = CmdId.Adjust;
					page.UserComponent = new FinalAdjuster(reportEngineControl);
				}
				else page.UserComponent = new LocationControl(reportEngineControl);
			}
			// the pages of a comparable side by side: in comp order, each comp's pages in grid order
			form.Sort(PageCommand.CompareBySeq);
			ReportCaption caption = new ReportCaption();
			caption.Head.PropertyType = propertyType;
			reportEngineControl.FormCaptions = new FormCaptions { ComplexElement = caption };
			if (reportEngineControl.ReportForm == null) reportEngineControl.ReportForm = new ReportForm();
			FormCommand = form;
			SetupPages();
			return true;
		}

		/// <summary>A length of the form file (thousandths of an inch) in inches.</summary>
		private static string Inches(string a_strValue, double a_dDefault)
		{
			double value;
			double inches = double.TryParse(a_strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value / 1000 : a_dDefault;
			return inches.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Puts the built headers over the engine control, each over its column.</summary>
		private void ShowHeaders()
		{
			reportEngineControl.UserComponents.Clear();
			if (formCommand != null)
			{
				foreach (PageCommand page in formCommand)
				{
					UserComponent header;
					if (!compHeaderControls.TryGetValue(page, out header)) continue;
					header.Height = 30;
					CompHeaderBase compHeader = header as CompHeaderBase;
					// the subject over column 0, comp n over the column n - 1 (n in a quad layout)
					if (compHeader != null) compHeader.SetColumn(page.SeqIndex <= 1 ? 0 : page.SeqIndex - 1 + (formCommand.QuadLayout ? 1 : 0));
					reportEngineControl.UserComponents.Add(header);
				}
			}
			reportEngineControl.Invalidate();
		}
	}
}
