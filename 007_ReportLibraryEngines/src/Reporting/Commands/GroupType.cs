namespace ReportLibrary.Engines.Reporting.Commands;

/// <summary>
/// Two group kinds, UADGroup and CustomGroup, valued 0 and 1.
/// </summary>
public enum GroupType
{
	UADGroup,
	CustomGroup
}
