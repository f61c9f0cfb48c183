using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Indexes of the folder tree's images (FolderTree's imageList1). 5 and 6 are the report and sync
	/// subfolders, 0 and 1 a removable drive or any other folder, closed and open.
	/// </summary>
	internal static class FMImages
	{
		public const int PrivateReportsFolderClosed = 2;
		public const int PrivateReportsFolderOpen = 3;
		public const int PublicReportsFolderClosed = 4;
		public const int PublicReportsFolderOpen = 7;
		public const int DaVinciSyncFolderClosed = 8;
		public const int DaVinciSyncFolderOpen = 9;
		public const int AuroraFolderClosed = 10;
		public const int AuroraFolderOpen = 11;
		public const int DeletedReportsFolderClosed = 12;
		public const int DeletedReportsFolderOpen = 13;
		public const int DriveFixed = 14;
	}

	internal static class FMFolderTypeText
	{
		/// <summary>
		/// The text a folder type's root shows. The drives root is "Drive", which the tree looks for.
		/// </summary>
		public static string Locale(this FMFolderType eFolderType)
		{
			switch (eFolderType)
			{
				case FMFolderType.RootPrivate: return "Private Reports";
				case FMFolderType.RootPublic: return "Public Reports";
				case FMFolderType.RootApp: return "Mobile Sync Folders";
				case FMFolderType.RootAurora: return "Aurora";
				case FMFolderType.RootDeleted: return "Deleted Items";
				case FMFolderType.RootPortfolio: return "Portfolio";
				default: return eFolderType.ToString();
			}
		}
	}

	/// <summary>
	/// The running system, and the volume label of a drive.
	/// </summary>
	internal static class FMApp
	{
		/// <summary>
		/// Windows 8 or later (NT 6.2 and up).
		/// </summary>
		public static bool IsWindows8()
		{
			OperatingSystem os = Environment.OSVersion;
			return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 2);
		}

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, int nVolumeNameSize,
			out int lpVolumeSerialNumber, out uint lpMaximumComponentLength, out uint lpFileSystemFlags,
			StringBuilder lpFileSystemNameBuffer, int nFileSystemNameSize);
	}

	internal static class NativeMethods
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool GetVolumeInformation(string lpRootPathName, StringBuilder lpVolumeNameBuffer, int nVolumeNameSize,
			IntPtr lpVolumeSerialNumber, IntPtr lpMaximumComponentLength, IntPtr lpFileSystemFlags,
			StringBuilder lpFileSystemNameBuffer, int nFileSystemNameSize);
	}

	/// <summary>
	/// Small checks and the error message of the folder controls.
	/// </summary>
	internal static class Macros
	{
		public static bool Exists(object oValue)
		{
			return oValue != null && oValue != DBNull.Value;
		}

		public static bool HasValue(string strValue)
		{
			return !string.IsNullOrEmpty(strValue);
		}

		/// <summary>
		/// A legacy P2 product folder, marked by its ._p2_folder.inf file.
		/// </summary>
		public static bool IsP2File(string strFolderPath)
		{
			return File.Exists(Path.Combine(strFolderPath, "._p2_folder.inf"));
		}

		public static void DisplayError(Exception oEx)
		{
			Logging.Logger.LogError(oEx);
			MessageBox.Show(oEx.Message, Application.ProductName + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
