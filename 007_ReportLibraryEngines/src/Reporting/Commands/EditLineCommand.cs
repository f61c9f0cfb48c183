using System;
using System.Linq;
using System.Xml.XPath;

using ReportLibrary.Utils.BaseObject;

using ReportLibrary.Properties;
using ReportLibrary.Interop;
using System.Diagnostics;
using ReportLibrary.Common;


namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// This command is here solely due to legacy support.  When reports are regenerated, this command should be replaced with
    /// another command which better fits its newly assumed role.
    /// </summary>
    [Obsolete("This class is made obsolete by the gravy fields which have been introduced on Way 3, 2010")]
    public class EditLineCommand : BaseFieldCommand
    {
        public EditLineCommand()
            : base()
        {
        }

        /// <summary>
        /// Returning false defers attaching to the parent until parsing is done;
        /// PerformAlternateAutoAddToParent does it instead.
        /// </summary>
        protected override bool AutoAddToParentCommand
        {
            get
            {
                //We don't want this command to add this automatically; we want to do it after we parse this command
                return false;
            }
        }

        /// <summary>
        /// As of 5/27/2008, this is a non-dynamic command, so it is not a sub-object
        /// </summary>
        public override bool IsSubObjectOfField
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true whenever Field is set, even if no marker matched, so the caller treats the
        /// add as handled; false only when Field is null.
        /// </summary>
        protected override bool PerformAlternateAutoAddToParent(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
        {
            if (Field != null)
            {
                //find the reportelement that its going to go in
                ReportElementMarker remTemp = (from i in a_FutureParentCommand.ReportElementMarkers
                                               where i.Coords.Contains((Coords)Field.Coords)
                                               select i).ToList().AccessSafelyObjectWithIndex(0);

                if (remTemp != null)
                {
                    //if it is null somehow
                    if (Field.ControlType is EditBox)
                        Debug.WriteLine("EditLineCommand : Index " + a_ReportEngine.AddCommandToCommandList(this) + " - Weird! EditBox found instead of Edit Line (or similar) - Hopefully a TextBoxFormatter will rectify this situation!");

                    // Only runs when a report element marker's coords contain the field's coords;
                    // the first match is used, and with no match the command is not attached
                    // anywhere.
                    AddSubCommand(a_ReportEngine, Field.AssociatedCommand, remTemp.ReportElement, true);
                }
                return true;
            }

            return false;
        }
    }
}
