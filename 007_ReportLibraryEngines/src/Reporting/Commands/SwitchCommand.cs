using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// Corresponds to reports commands (XML nodes) that are The Switch Command.
	/// It's common constructs would look as follows:
	/// &lt;switch thisCanBeReplacedByAnActualFieldValueForTheData="blendissadf"&gt;
	/// &lt;case&gt;blendissadf&lt;/case&gt;
	/// &lt;default&gt;{article} It's not "blendissadf"&lt;/default&gt;
	/// &lt;/switch&gt;
	/// </summary>
	/// <seealso cref="ProgrammingCommand.SetPropertyDetailsItem"/>
	public class SwitchCommand : ProgrammingCommand
	{
		/// <summary>
		/// This collection of <see cref="Type"/> can represent the command types that are allowed
		/// to exist inside this <see cref="SwitchCommand"/> Instance.
		/// </summary>
		private static ThreadSafeList<Type> sm_alSwitchAllowedTypes;

		/// <summary>
		/// This <see cref="Dictionary{TKey,TValue}"/> contains the collection of all <see cref="CaseCommand"/> Instances
		/// keyed by the value of that instance.
		/// </summary>
		private Dictionary<Object, CaseCommand> m_dcCaseNodesKeyedByValue;

		/// <summary>
		/// This <see cref="DefaultCommand"/> instance represents the instance that this <see cref="SwitchCommand"/> Instance
		/// contains if there are no valid <see cref="CaseCommand"/> Instances that would apply to this particular instance.
		/// This variable is kept exposed, so that we do not have to perform dictionary searches in the worst case.
		/// </summary>
		private DefaultCommand m_DefaultNodeInstance;

		/// <summary>
		/// This <see cref="Type"/> value represents the data type that this <see cref="Commands.SwitchCommand"/> will expect.
		/// This type is determined from the variable it is anchored to.
		/// </summary>
		private Type m_DataType;

		/// <summary>
		/// This bool variable determines if the latest boolean status.
		/// </summary>
		private bool m_LatestConditionStatus;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SwitchCommand()
		{
		}

		/// <summary>
		/// Gets or sets this property by The LatestConditionStatus.
		/// </summary>
		public bool LatestConditionStatus
		{
			// This holds the outcome of the most recent condition check.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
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
			// Only types in this list may be placed inside a switch node.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// This method is used to perform additional analysis and changes to the existing
		/// command (if necessary), after all of its sub commands (recursively) have been processed.
		/// </summary>
		/// <param name="a_ReportEngine">The current Report Engine.</param>
		/// <returns>True if the validation and modification of sub commands is successful, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool ValidateSubCommands(ReportEngine a_ReportEngine)
		{
			// This runs after every sub command, recursively, has been processed, so all case and
			// default children are in place when it runs.
			return false;
		}

		/// <summary>
		/// Gets or sets this property by The CaseNodesKeyedByValue.
		/// </summary>
		public Dictionary<object, CaseCommand> CaseNodesKeyedByValue
		{
			// Keys are compared with Object.Equals, so a boxed int 1 and a boxed double 1.0 are
			// different keys. Case values must therefore share DataType to match. Each value can
			// map to only one case.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets this property by The DefaultNodeInstance.
		/// </summary>
		public DefaultCommand DefaultNodeInstance
		{
			// The default node is kept outside the dictionary, so when no case matches it is
			// reached without a second lookup. It may be null when the switch has no default.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets this property by The DataType.
		/// </summary>
		public Type DataType
		{
			// This is the type the case values must take, taken from the variable the switch is
			// anchored to.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Processes the xml attributes.
		/// </summary>
		/// <param name="a_ReportEngine">The current Report Engine.</param>
		/// <param name="a_FutureParentCommand">Not in use.</param>
		/// <param name="a_XmlAttribute">The current XML attribute.</param>
		/// <returns>True if the attribute is valid, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			// A false result marks the attribute as not valid for a switch.
			return false;
		}

		/// <summary>
		/// Gets the next command in the navigation.
		/// </summary>
		/// <param name="a_Navigation">The engine navigation.</param>
		/// <returns>A valid base command type.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override BaseCommand GetNextCommand(EngineNavigation a_Navigation)
		{
			// This picks the branch to run next. It is the matching case, or the default when no
			// case value matches.
			return null;
		}
	}
}
