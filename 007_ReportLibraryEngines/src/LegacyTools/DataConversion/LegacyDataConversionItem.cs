/*
 * Describes one legacy conversion job: the form data file to read, the form script file that goes
 * with it, whether that script is in legacy form, the target form and task ids, and the fields
 * read. Each property is a plain get and set with no checks.
 */
namespace ReportLibrary.Engines.LegacyTools.DataConversion;

public class LegacyDataConversionItem
{
	private string m_sLegacyFormDataFileName;

	private string m_sFormScriptFileName;

	private bool m_bIsLegacyFormScript;

	public string LegacyFormDataFileName
	{
		get
		{
			return m_sLegacyFormDataFileName;
		}
		set
		{
			m_sLegacyFormDataFileName = value;
		}
	}

	public string FormScriptFileName
	{
		get
		{
			return m_sFormScriptFileName;
		}
		set
		{
			m_sFormScriptFileName = value;
		}
	}

	public bool IsLegacyFormScript
	{
		get
		{
			return m_bIsLegacyFormScript;
		}
		set
		{
			m_bIsLegacyFormScript = value;
		}
	}

	/// <summary>
	/// Leaves both file names null and the flag false until the properties are set.
	/// </summary>
	public LegacyDataConversionItem()
	{
	}

	public LegacyDataConversionItem(string _sLegacyFormDataFileName, string _sFormScriptFileName, bool _bIsLegacyFormScript)
	{
		m_sLegacyFormDataFileName = _sLegacyFormDataFileName;
		m_sFormScriptFileName = _sFormScriptFileName;
		m_bIsLegacyFormScript = _bIsLegacyFormScript;
	}

	/// <summary>
	/// The form and task the converted fields belong to, and the fields read from the data file.
	/// </summary>
	public int FormID { get; set; }

	public int TaskID { get; set; }

	/// <summary>
	/// Starts as an empty list under either constructor, so fields can be added at once.
	/// </summary>
	public System.Collections.Generic.List<LegacyDataField> DataFields { get; set; } = new System.Collections.Generic.List<LegacyDataField>();
}
