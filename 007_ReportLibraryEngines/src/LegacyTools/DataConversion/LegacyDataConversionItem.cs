namespace ReportLibrary.Engines.LegacyTools.DataConversion;

/// <summary>
/// Pairs an older-format form data file with the form script file used to convert it.
/// </summary>
public class LegacyDataConversionItem
{
	private string m_sLegacyFormDataFileName;

	private string m_sFormScriptFileName;

	/// <summary>
	/// Tells whether the script file is itself in the older format and must be read as such.
	/// </summary>
	private bool m_bIsLegacyFormScript;

	public string LegacyFormDataFileName
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public string FormScriptFileName
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public bool IsLegacyFormScript
	{
		get
		{
			return false;
		}
		set
		{
		}
	}

	public LegacyDataConversionItem()
	{
	}

	public LegacyDataConversionItem(string _sLegacyFormDataFileName, string _sFormScriptFileName, bool _bIsLegacyFormScript)
	{
	}
}
