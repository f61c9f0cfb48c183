namespace ReportLibrary.Engines.LegacyTools.KeyMapConversion;

/// <summary>
/// Holds one legacy key-map entry, with one value for each navigation key.
/// </summary>
public struct KeyInfo
{
	public short Enter;

	public short Tab;

	public short ShiftEnter;

	public short ShiftTab;

	public short Down;

	public short Up;

	public short CtrlRight;

	public short CtrlLeft;

	// the key-map file record: key number, key name, description and user-defined function
	public double num;

	public string name;

	public string description;

	public uint udf;
}
