namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>The position of a command (its X and Y, points), as a layout moves it.</summary>
    public class CommandOffset
    {
        private readonly BaseGraphicCommand m_Command;

        internal CommandOffset(BaseCommand a_Command)
        {
            m_Command = a_Command as BaseGraphicCommand;
        }

        public int X
        {
            get { return m_Command == null ? 0 : (int)m_Command.X; }
            set { if (m_Command != null) m_Command.X = value; }
        }

        public int Y
        {
            get { return m_Command == null ? 0 : (int)m_Command.Y; }
            set { if (m_Command != null) m_Command.Y = value; }
        }
    }

    /// <summary>The size of a command (its Width and Height, points), as a layout changes it.</summary>
    public class CommandSize
    {
        private readonly BaseGraphicCommand m_Command;

        internal CommandSize(BaseCommand a_Command)
        {
            m_Command = a_Command as BaseGraphicCommand;
        }

        public int Width
        {
            get { return m_Command == null ? 0 : (int)m_Command.Width; }
            set { if (m_Command != null) m_Command.Width = value; }
        }

        public int Height
        {
            get { return m_Command == null ? 0 : (int)m_Command.Height; }
            set { if (m_Command != null) m_Command.Height = value; }
        }
    }

    public partial class BaseCommand
    {
        public CommandOffset Offset
        {
            get { return new CommandOffset(this); }
        }

        public CommandSize Size
        {
            get { return new CommandSize(this); }
        }

        public FormCommand ParentFormCommand
        {
            get { return FormCommand; }
        }

        public bool HasAttribute(string a_strName)
        {
            return Attributes.ContainsKey(a_strName);
        }

        /// <summary>Notes an error in the command's form data in the trace log.</summary>
        protected void LogError(string a_strMessage)
        {
            System.Diagnostics.Trace.TraceError("{0}: {1}", ClassName, a_strMessage);
        }
    }
}
