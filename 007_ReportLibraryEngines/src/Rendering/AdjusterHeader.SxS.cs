using System;
using System.IO;
using System.Windows.Forms;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// What the side-by-side control asks of the adjuster header (view mode, auto adjuster, the
	/// suggested price) and the helpers its buttons run on: the application status kinds, the
	/// adjustment-set file chooser, and unzipping an adjustment set.
	/// </summary>
	public partial class AdjusterHeader
	{
		public enum SxSViewMode
		{
			Full,
			Partial
		}

		private System.ComponentModel.IContainer components;
		private string suggestedPrice = "";
		private static readonly LayoutResources layoutResources = new LayoutResources();

		public Control control
		{
			get { return ReportEngineControl; }
		}

		public int Column { get; private set; }

		public void SetColumn(int column)
		{
			Column = column;
		}

		public SxSViewMode ViewMode { get; private set; }

		/// <summary>The partial view leaves the instructions out.</summary>
		public void SetViewMode(SxSViewMode mode)
		{
			ViewMode = mode;
			instructionsLabel.Visible = mode == SxSViewMode.Full;
			Invalidate();
		}

		public bool HasAutoAdjuster { get; set; }

		public bool AutoAdjustVisible { get; set; }

		public string GetPrice()
		{
			return suggestedPrice;
		}

		public void SetPrice(string value)
		{
			suggestedPrice = value ?? "";
			Invalidate();
		}

		/// <summary>The header's caption (its title).</summary>
		public string Text
		{
			get { return titleLabel.Text; }
		}

		/// <summary>The named layouts of the header's parts.</summary>
		protected LayoutResources Resources
		{
			get { return layoutResources; }
		}

		/// <summary>Asks where to save the adjustment set (a .zip in the adjustment set folder); empty path when cancelled.</summary>
		private void SelectStackFileToSave(out string stackPath, out string stackName)
		{
			stackPath = null;
			stackName = null;
			Directory.CreateDirectory(ReportPageView.AdjustmentSetDirectory);
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.InitialDirectory = ReportPageView.AdjustmentSetDirectory;
				dialog.Filter = "Adjustment sets (*.zip)|*.zip";
				dialog.DefaultExt = "zip";
				if (dialog.ShowDialog(ReportEngineControl) == DialogResult.OK)
				{
					stackPath = dialog.FileName;
					stackName = Path.GetFileNameWithoutExtension(dialog.FileName);
				}
			}
		}

		/// <summary>Kinds of application status the header sets while it works.</summary>
		public static class Application
		{
			public static class Status
			{
				public enum Type
				{
					Idle,
					Busy,
					ActiveEdit,
					LoadAdjustment
				}
			}
		}

		private static class Utilities
		{
			public static bool IsImageExtension(string extension)
			{
				switch ((extension ?? "").ToLowerInvariant())
				{
					case ".jpg": case ".jpeg": case ".png": case ".gif": case ".bmp": case ".tif": case ".tiff": case ".emf": case ".wmf":
						return true;
				}
				return false;
			}
		}

		private static class MiscUtilities
		{
			public static void CopyStream(Stream input, Stream output)
			{
				input.CopyTo(output);
			}
		}

		private static class FileSystemMethods
		{
			public static void FileDelete(string path)
			{
				if (!string.IsNullOrEmpty(path) && File.Exists(path))
					File.Delete(path);
			}
		}

		private static class ZipCompression
		{
			/// <summary>
			/// Hands each entry of the zip that the filter takes to a_Write with its output path in
			/// a_strFolder (null: the report folder).
			/// </summary>
			public static void UnZip(string a_strZip, string a_strFolder, Func<string, bool> a_Filter, Action<Stream, string> a_Write)
			{
				string folder = a_strFolder ?? Path.GetFullPath(string.IsNullOrEmpty(Reporting.App.Current.ReportPath) ? "." : Reporting.App.Current.ReportPath);
				string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
				Directory.CreateDirectory(tmp);
				try
				{
					new eldefen.Common.Library.Zip().UnZIPFiles(a_strZip, tmp, "*.*");
					foreach (string file in Directory.GetFiles(tmp))
					{
						string name = Path.GetFileName(file);
						if (a_Filter != null && !a_Filter(name)) continue;
						using (Stream input = File.OpenRead(file))
							a_Write(input, Path.Combine(folder, name));
					}
				}
				finally
				{
					Directory.Delete(tmp, true);
				}
			}
		}
	}
}
