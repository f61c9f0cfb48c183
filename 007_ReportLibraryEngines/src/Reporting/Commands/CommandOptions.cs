using System;
using System.Collections.Generic;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// How a report engine builds commands from form XML: a node named X or XCommand becomes an
    /// instance of the command class XCommand (case ignored), and the host may hook the creation of forms.
    /// </summary>
    public class CommandOptions
    {
        private static Dictionary<string, Type> sm_CommandTypesByNodeName;
        private static readonly object sm_Lock = new object();

        /// <summary>The form the engine loads its other forms into; forms below it are kept as sub forms.</summary>
        public FormCommand MasterForm { get; set; }

        /// <summary>Raised for each form as soon as it is created, before its sub commands.</summary>
        public event Action<FormCommand> FormCreated;

        /// <summary>Raised for each form after its sub commands have been built.</summary>
        public event Action<FormCommand, BaseCommand, XmlNode> FormSubCommandsCreated;

        private static Dictionary<string, Type> CommandTypesByNodeName
        {
            get
            {
                lock (sm_Lock)
                {
                    if (sm_CommandTypesByNodeName == null)
                    {
                        var types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
                        foreach (Type t in typeof(BaseCommand).Assembly.GetTypes())
                        {
                            if (t.IsAbstract || !typeof(BaseCommand).IsAssignableFrom(t) || t.GetConstructor(Type.EmptyTypes) == null)
                                continue;
                            string name = t.Name.EndsWith("Command") ? t.Name.Substring(0, t.Name.Length - "Command".Length) : t.Name;
                            types[name] = t;
                            // Commands are saved under their class name (BaseCommand.CommandToXmlNode).
                            types[t.Name] = t;
                        }
                        sm_CommandTypesByNodeName = types;
                    }
                    return sm_CommandTypesByNodeName;
                }
            }
        }

        /// <summary>
        /// A new command for the XML node name, or null for a node that is no command (comments,
        /// text, unknown names).
        /// </summary>
        public BaseCommand CreateNewCommand(string a_strNodeName)
        {
            Type t;
            if (string.IsNullOrEmpty(a_strNodeName) || !CommandTypesByNodeName.TryGetValue(a_strNodeName, out t))
                return null;
            return (BaseCommand)Activator.CreateInstance(t);
        }

        public void ExternalOnCreateForm(FormCommand a_Form)
        {
            FormCreated?.Invoke(a_Form);
        }

        public void ExternalOnCreateFormSubCommands(FormCommand a_Form, BaseCommand a_ParentCommand, XmlNode a_XmlNode)
        {
            FormSubCommandsCreated?.Invoke(a_Form, a_ParentCommand, a_XmlNode);
        }
    }
}
