namespace ReportLibrary.Engines.Reporting.Commands;

/// <summary>
/// Exposes a settable legacy command number alongside the command it belongs to.
/// </summary>
public interface ILegacySupportCommand
{
	int LegacyCommandNumber { get; set; }

	BaseCommand Command { get; }
}
