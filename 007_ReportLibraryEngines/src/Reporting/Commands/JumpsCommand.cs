using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// Corresponds to reports commands (XML nodes) that are &lt;jump ...&gt;.
	/// </summary>
	public class JumpsCommand : BaseCommand
	{
		/// <summary>
		/// The master collection of jump nodes.
		/// </summary>
		private List<JumpCommand> m_Jumps;

		/// <summary>
		/// A list of command types that the jumps command is allowed to have as subnodes.
		/// </summary>
		private static ThreadSafeList<Type> sm_alJumpsAllowedSubTypes;

		/// <summary>
		/// Callers receive the list itself, so any change they make is a change to this command's
		/// jumps.
		/// </summary>
		public List<JumpCommand> Jumps
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Creates a <see cref="JumpsCommand"/> instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JumpsCommand()
		{
		}

		/// <summary>
		/// Gets a ThreadSafeList that contains the types, and subtypes that are allowed for a Jumps instance to contain.
		/// It will only contain items of type <see cref="JumpCommand"/>.
		/// </summary>
		private static ThreadSafeList<Type> JumpsAllowedSubTypes
		{
			// The static list is shared by every JumpsCommand instance. Any change to it affects
			// all jumps commands at once.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Gets a list of types that are allowed to be inserted into the reports,
		/// specific to the class that overrides this property.
		/// </summary>
		internal override ThreadSafeList<Type> AllowedSubCommandTypes
		{
			// Only types in this list may be added beneath a jumps node, which means only
			// JumpCommand.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Adds a jump command if it passes a check.
		/// </summary>
		/// <returns>True if the jump command passes the check, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool AddSubCommandPreHelper(BaseCommand a_SubCommand)
		{
			// A false result rejects the sub command before it is added.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void UnloadCommandHelper()
		{
		}

		/// <summary>
		/// This writes the jumps node back to XML under a_FutureParentXmlNode inside
		/// a_ParentDocument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override XmlNode CommandToXmlNode(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode)
		{
			return null;
		}
	}
}
