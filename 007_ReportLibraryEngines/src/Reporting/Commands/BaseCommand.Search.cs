namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class BaseCommand
    {
        /// <summary>The command's name (a form's name, a field's name; else its command name).</summary>
        public virtual string Name
        {
            get { return CommandName; }
        }

        /// <summary>Set when the command's content was changed by an edit outside the engine (find and replace).</summary>
        public bool IsModified { get; set; }
    }

    public partial class FormCommand
    {
        public override string Name
        {
            get { return FormName ?? CommandName; }
        }
    }

    public partial class PageCommand
    {
        /// <summary>The form the page belongs to.</summary>
        public FormCommand Form
        {
            get
            {
                BaseCommand command = ParentCommand;
                while (command != null && !(command is FormCommand))
                    command = command.ParentCommand;
                return (FormCommand)command;
            }
        }
    }

    public abstract partial class BaseFieldCommand
    {
        public override string Name
        {
            get { return FieldName ?? CommandName; }
        }

        /// <summary>The page the field is on.</summary>
        public PageCommand Page
        {
            get { return GetParentPageCommand(); }
        }

        /// <summary>True when the field shows on screen.</summary>
        public bool Visible
        {
            get { return IsVisible; }
        }

        /// <summary>The field's value as text (Text).</summary>
        public string Data
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
