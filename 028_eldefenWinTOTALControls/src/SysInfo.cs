using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// System metrics from Windows (user32 SystemParametersInfo).
	/// </summary>
	internal static class SysInfo
	{
		public const int SPI_GETNONCLIENTMETRICS = 0x0029;

		[DllImport("user32.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern bool SystemParametersInfo(int uiAction, int uiParam, ref NONCLIENTMETRICS pvParam, int fWinIni);
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct LOGFONT
	{
		public int lfHeight;
		public int lfWidth;
		public int lfEscapement;
		public int lfOrientation;
		public int lfWeight;
		public byte lfItalic;
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		public string lfFaceName;
	}

	/// <summary>
	/// The sizes and fonts of window captions, menus and message boxes (Windows' NONCLIENTMETRICS
	/// without the Vista padded border). A new one carries its own size, as Windows asks.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct NONCLIENTMETRICS
	{
		public int cbSize;
		public int iBorderWidth;
		public int iScrollWidth;
		public int iScrollHeight;
		public int iCaptionWidth;
		public int iCaptionHeight;
		public LOGFONT lfCaptionFont;
		public int iSmCaptionWidth;
		public int iSmCaptionHeight;
		public LOGFONT lfSmCaptionFont;
		public int iMenuWidth;
		public int iMenuHeight;
		public LOGFONT lfMenuFont;
		public LOGFONT lfStatusFont;
		public LOGFONT lfMessageFont;

		public NONCLIENTMETRICS()
		{
			this = default(NONCLIENTMETRICS);
			cbSize = Marshal.SizeOf(typeof(NONCLIENTMETRICS));
		}
	}

	/// <summary>
	/// What the font picker asks of the running application: the system it runs on and its version
	/// (e.g. "v09.05.LX.11776": major, minor, build).
	/// </summary>
	internal static class AppSettings
	{
		public static bool WindowsXP
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				return os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor >= 1;
			}
		}

		public static string AppVersion
		{
			get
			{
				Version v = new Version(Application.ProductVersion);
				return "v" + v.Major.ToString("00") + "." + v.Minor.ToString("00") + ".LX." + v.Build;
			}
		}
	}

	/// <summary>
	/// The wizard window that hosts the font picker as an MDI child and keeps its error log.
	/// </summary>
	public class WizardForm : Form
	{
		public void LogError(string strMessage)
		{
			Logging.Logger.LogError(strMessage, null, Logging.eLogProducts.WINTOTAL);
		}
	}
}
