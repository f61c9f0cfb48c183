using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// What the adjuster header's buttons ask of the engine control: the application status, the
	/// pages shown, and the user adjustment file with its adjustment sets (zips of it).
	/// </summary>
	public partial class ReportEngineControl
	{
		private readonly ApplicationStatus m_ApplicationStatus = new ApplicationStatus();
		private PageSet m_PageSet;

		/// <summary>Raised by BeginReportSelect: the host lets the user pick a report (ReportFilename) and sets PageResult.</summary>
		public event EventHandler ReportSelect;

		/// <summary>Raised by BeginDataEntry: the host returns to data entry.</summary>
		public event EventHandler DataEntry;

		public ApplicationStatus ApplicationStatus
		{
			get { return m_ApplicationStatus; }
		}

		public PageSet PageSet
		{
			get { return m_PageSet ?? (m_PageSet = new PageSet(this)); }
		}

		public EngineNavigation Navigation
		{
			get { return new EngineNavigation(m_Engine); }
		}

		/// <summary>The user adjustment file the adjuster edits.</summary>
		public string UserAdjustment { get; set; }

		/// <summary>The report picked by the last report selection (no extension).</summary>
		public string ReportFilename { get; set; }

		public ReportPageView.Result PageResult { get; set; } = ReportPageView.Result.Cancel;

		public void UpdateDisplays()
		{
			Invalidate();
		}

		internal void MarkReportChanged()
		{
			OnReportChanged();
		}

		public void BeginReportSelect()
		{
			PageResult = ReportPageView.Result.Cancel;
			if (ReportSelect != null)
				ReportSelect(this, EventArgs.Empty);
		}

		public void BeginDataEntry()
		{
			if (DataEntry != null)
				DataEntry(this, EventArgs.Empty);
		}

		/// <summary>Saves the user adjustment as an adjustment set (a zip of it).</summary>
		public void SaveAdjustment(string a_strStackPath)
		{
			if (string.IsNullOrEmpty(UserAdjustment) || !File.Exists(UserAdjustment)) return;
			new eldefen.Common.Library.Zip().ZipFiles(a_strStackPath, UserAdjustment);
		}

		/// <summary>Loads the adjustment set named a_strReport (from the adjustment set folder) as the user adjustment; false when there is none.</summary>
		public bool LoadUserAdjustment(string a_strReport, bool a_bReplace)
		{
			string stack = Path.Combine(ReportPageView.AdjustmentSetDirectory, a_strReport + ".zip");
			if (string.IsNullOrEmpty(a_strReport) || !File.Exists(stack) || string.IsNullOrEmpty(UserAdjustment)) return false;
			if (!a_bReplace && File.Exists(UserAdjustment)) return true;
			new eldefen.Common.Library.Zip().UnZIPFiles(stack, Path.GetDirectoryName(Path.GetFullPath(UserAdjustment)), Path.GetFileName(UserAdjustment), true);
			return File.Exists(UserAdjustment);
		}

		/// <summary>True when a user adjustment file is there to work on.</summary>
		public bool LoadSubjectAdjustment()
		{
			return !string.IsNullOrEmpty(UserAdjustment) && File.Exists(UserAdjustment);
		}

		/// <summary>True when there are subject pages and an adjustment to show.</summary>
		public bool LoadSubjectsAndAdjustments()
		{
			return PageCount > 0 && LoadSubjectAdjustment();
		}

		public DialogResult MessageBox(string a_strText, string a_strCaption, MessageBoxButtons a_Buttons, MessageBoxIcon a_Icon)
		{
			return System.Windows.Forms.MessageBox.Show(this, a_strText, a_strCaption, a_Buttons, a_Icon);
		}

		/// <summary>Goes back to the page holding the field with this id (the adjustment help).</summary>
		public bool NavigateBackwardWithDrawables(string a_strFieldId)
		{
			for (int i = CurrentPageNumber; i >= 1; i--)
			{
				foreach (object o in GetPageCommand(i).GetFields())
				{
					BaseFieldCommand field = o as BaseFieldCommand;
					if (field != null && field.FieldName == a_strFieldId)
					{
						NavigatePageNumber(i);
						return SetCurrentField(field);
					}
				}
			}
			return false;
		}
	}

	/// <summary>The statuses the application shows while it works; one Busy at a time.</summary>
	public class ApplicationStatus
	{
		private readonly List<AdjusterHeader.Application.Status.Type> m_Statuses = new List<AdjusterHeader.Application.Status.Type>();

		public IList<AdjusterHeader.Application.Status.Type> Statuses
		{
			get { return m_Statuses.AsReadOnly(); }
		}

		/// <summary>Sets a status; Idle ends Busy. A Busy asked for exclusively while Busy is refused (false).</summary>
		public bool SetStatus(AdjusterHeader.Application.Status.Type a_Type, object a_Message, bool a_bExclusive)
		{
			if (a_Type == AdjusterHeader.Application.Status.Type.Idle)
			{
				m_Statuses.Remove(AdjusterHeader.Application.Status.Type.Busy);
				return true;
			}
			if (a_bExclusive && m_Statuses.Contains(a_Type))
				return false;
			m_Statuses.Add(a_Type);
			return true;
		}

		public bool SetStatus(AdjusterHeader.Application.Status.Type a_Type)
		{
			return SetStatus(a_Type, null, false);
		}

		public void FindAndHide(AdjusterHeader.Application.Status.Type a_Type)
		{
			m_Statuses.RemoveAll(t => t == a_Type);
		}

		/// <summary>Hides the statuses the predicate takes (() => true: all).</summary>
		public void FindAndHide(Func<bool> a_Match)
		{
			if (a_Match())
				m_Statuses.RemoveAll(t => t != AdjusterHeader.Application.Status.Type.Busy);
		}

		public void Clear(bool a_bIncludingBusy)
		{
			m_Statuses.RemoveAll(t => a_bIncludingBusy || t != AdjusterHeader.Application.Status.Type.Busy);
		}
	}

	/// <summary>The pages an engine control shows.</summary>
	public class PageSet
	{
		private readonly ReportEngineControl m_Control;

		public PageSet(ReportEngineControl a_Control)
		{
			m_Control = a_Control;
		}

		public List<PageCommand> PageDisplaySet
		{
			get
			{
				List<PageCommand> pages = new List<PageCommand>();
				for (int i = 1; i <= m_Control.PageCount; i++)
					pages.Add(m_Control.GetPageCommand(i));
				return pages;
			}
		}

		/// <summary>Marks the report changed.</summary>
		public void Dirty()
		{
			m_Control.MarkReportChanged();
		}
	}

	public static class ReportPageView
	{
		public enum Result
		{
			Cancel,
			Select,
			Finished
		}

		/// <summary>Folder of the adjustment sets (zips named after their report).</summary>
		public static string AdjustmentSetDirectory { get; set; } = Path.Combine(Path.GetTempPath(), "AdjustmentSets");
	}

	public static class SideBySideAdjuster
	{
		/// <summary>Number of subjects in a report's adjustment set (one per *.xml entry of its zip).</summary>
		public static int GetSubjectCountForAdjustment(string a_strReport)
		{
			string stack = Path.Combine(ReportPageView.AdjustmentSetDirectory, a_strReport + ".zip");
			if (!File.Exists(stack)) return 0;
			string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tmp);
			try
			{
				new eldefen.Common.Library.Zip().UnZIPFiles(stack, tmp, "*.xml");
				return Directory.GetFiles(tmp, "*.xml").Length;
			}
			finally
			{
				Directory.Delete(tmp, true);
			}
		}
	}

	public static class FieldCommandBase
	{
		/// <summary>Name of the field that holds the adjustment help.</summary>
		public const string AdjustmentHelpFieldId = "AdjustmentHelp";
	}

	/// <summary>Header fonts scaled to the header's size (designed at 400 pixels wide).</summary>
	public static class Fonts
	{
		public static System.Drawing.Font GetFont(System.Drawing.SizeF a_Size, float a_fPoints)
		{
			float scale = a_Size.Width > 0 ? Math.Max(0.5f, Math.Min(2f, a_Size.Width / 400f)) : 1f;
			return new System.Drawing.Font("Tahoma", a_fPoints * scale);
		}
	}

	internal static class AdjusterCommandExtensions
	{
		/// <summary>Runs the action on each field of the page.</summary>
		public static void ForEachCommand(this PageCommand a_Page, bool a_bHidden, Action<BaseCommand> a_Action)
		{
			foreach (object o in a_Page.GetFields())
			{
				BaseCommand command = o as BaseCommand;
				if (command != null) a_Action(command);
			}
		}

		/// <summary>Empties the value of a field.</summary>
		public static void ClearEditValue(this BaseCommand a_Command, EngineNavigation a_Navigation)
		{
			BaseFieldCommand field = a_Command as BaseFieldCommand;
			if (field != null && field.GetFieldDataValueAsString(false).Length > 0)
				field.SetFieldDataValueFromString(a_Navigation, "", true);
		}
	}
}
