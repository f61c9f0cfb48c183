using System;
using System.Collections.Generic;


namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// This command should always be a "root" command.  It contains a collection of FieldDescCommands, which themselves
	/// are accessible via LINQ or via a dictionary via helper methods, which take the field description key strings as a parameter.
	/// It serves as a way to share <fielddesc> field descriptions accross many reports.
	/// </summary>
    public class FieldDescriptionsCommand : BaseCommand
    {
		/// <summary>
		/// Keyed by the field description key string that &lt;fielddesc field=&gt; attributes refer
		/// to.
		/// </summary>
		public Dictionary<string, FieldDescCommand> m_FieldDescriptions;

		/// <summary>
		/// Property used to access the internal collection of <field desc=></fielddescs> that implies reference
		/// by <fielddesc field=></fielddesc> attributes.
		/// </summary>
		public Dictionary<string, FieldDescCommand> FieldDescriptions
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Make sure to instantiate the field descriptions
		/// collection.
		/// </summary>
        public FieldDescriptionsCommand()
            : base()
        {
        }

		// task 5551: setup a collection of types that can be added as sub commands
		private static ThreadSafeList<Type> sm_alFieldDescriptionsAllowedSubTypes;
		private static ThreadSafeList<Type> FieldDescriptionsAllowedSubTypes
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
		internal override ThreadSafeList<Type> AllowedSubCommandTypes
		{
			get
			{
				return null;
			}
		}


		
        // for fielddescripitons commands to work their tokens must perform consumeSyntaxToken potentially in constructors
        // any data they have is therefore not guaranteed until re-entry (on field entered) so this hook actually works here when
        // adding a sub-command field to a report engine.
        internal override bool AddSubCommandPreHelper(BaseCommand a_SubCommand)
        {
			return false;
        }


    }
}
