/*
 * Holds one field read from legacy form data: its name, raw bytes, string value, a data flag and
 * its new field index. The readable properties return their backing fields unchanged, and nothing
 * here converts between the byte and string forms.
 */
using System;
using System.Collections.Specialized;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.DataConversion;

public class LegacyDataField
{
	private const string NO_OVERRIDES_DEFAULT_FORMAT = "134219873";

	private string m_name;

	/// <summary>
	/// DataBytes returns this same array by reference, so any change a caller makes to the array
	/// shows through here.
	/// </summary>
	private byte[] m_dataBytes;

	private string m_dataString;

	private bool m_isData;

	/// <summary>
	/// Stays 0 until NewFieldIndex is set.
	/// </summary>
	private int m_newFieldIndex;

	private NameValueCollection m_overrides;

	private BaseCommand m_newCommand;

	public LegacyAttributeInfo at;

	public Guid CommandID => default(Guid);

	public int NewFieldIndex
	{
		get
		{
			return m_newFieldIndex;
		}
		set
		{
			m_newFieldIndex = value;
		}
	}

	public string Name
	{
		get
		{
			return m_name;
		}
		set
		{
			m_name = value;
		}
	}

	public byte[] DataBytes
	{
		get
		{
			return m_dataBytes;
		}
		set
		{
			m_dataBytes = value;
		}
	}

	public string DataString
	{
		get
		{
			return m_dataString;
		}
		set
		{
			m_dataString = value;
		}
	}

	public bool IsData
	{
		get
		{
			return m_isData;
		}
		set
		{
			m_isData = value;
		}
	}

	public NameValueCollection Overrides => null;

	public LegacyFieldFormat LegacyOverrideFmt
	{
		set
		{
		}
	}

	public LegacyExtendedFieldFormat LegacyExtendedFmt
	{
		set
		{
		}
	}

	public LegacyAttributeInfo LegacyAttInfo
	{
		set
		{
		}
	}

	public BaseCommand NewCommand
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public LegacyDataField()
	{
	}

	private bool HasManualOverrides(LegacyFieldFormat a_Value)
	{
		return false;
	}

	private void DecodeOverrides(LegacyFieldFormat _value)
	{
	}

	private void DecodeExtendedOverrides(LegacyExtendedFieldFormat _value)
	{
	}

	private void DecodeLegacyAttributes(LegacyAttributeInfo _value)
	{
	}
}
