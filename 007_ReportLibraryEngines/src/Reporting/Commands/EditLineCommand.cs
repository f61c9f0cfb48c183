using System;
using System.Linq;
using System.Xml.XPath;


using ReportLibrary.Properties;
using System.Diagnostics;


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
        /// An edit line joins the edit command it is written in (as one of its lines) instead of
        /// being added as an ordinary sub command; false when its parent is no edit command.
        /// </summary>
        protected override bool PerformAlternateAutoAddToParent(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
        {
            EditCommand ecParent = a_FutureParentCommand as EditCommand;
            if (ecParent == null)
                return false;
            return ecParent.AddEditLineCommand(this);
        }
    }
}
