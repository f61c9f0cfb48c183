/*
 * Subclass of SpreadsheetGear's CommandManager that keeps the SpreadsheetEngine it is given and
 * overrides Execute so every command returns false without being run.
 */
using SpreadsheetGear;
using SpreadsheetGear.Commands;
using System.Windows.Forms;
namespace eldefen.Appraisal.Report
{
    public class TotalCommandManager : CommandManager
    {
        private SpreadsheetEngine Engine;

        public TotalCommandManager(IWorkbookSet workbookSet, SpreadsheetEngine engine) : base(workbookSet)
        {
            this.Engine = engine;
        }

        override public bool Execute(Command command)
        {
            return false;
        }
    }
}
