// Stand-in for SpreadsheetGear.Commands (SpreadsheetGear): the command manager that 046's TotalCommandManager derives
// from; a command is an action on a workbook set that the manager runs.
namespace SpreadsheetGear.Commands
{
	public abstract class Command
	{
		/// <summary>Does the command's work; false when it could not.</summary>
		public abstract bool Execute(IWorkbookSet workbookSet);
	}

	public class CommandManager
	{
		public CommandManager(IWorkbookSet workbookSet)
		{
			WorkbookSet = workbookSet;
		}

		public IWorkbookSet WorkbookSet { get; }

		public virtual bool Execute(Command command)
		{
			return command.Execute(WorkbookSet);
		}
	}
}
