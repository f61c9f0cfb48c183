using System;
using System.Runtime.CompilerServices;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// Handles the library's InitVariable function for setting runtime variables.
	/// </summary>
	public class InitVariableScriptPart : ScriptPart
	{
		/// <summary>
		/// The given AsField function.
		/// </summary>
		private BaseFieldCommand m_FieldInstance;

		/// <summary>
		/// The variable's name.
		/// </summary>
		private String m_strVariableName;

		/// <summary>
		/// The variables as operator flag.
		/// </summary>
		private bool m_bAsOperator;

		/// <summary>
		/// This is the flag for using the variable as an operator.
		/// </summary>
		public bool AsOperator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		#region Constructors

		/// <summary>
		/// Creates an InitVariable function with no FieldInstance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitVariableScriptPart()
		{
		}

		/// <summary>
		/// Creates an InitVariable function with a FieldInstance specified.
		/// </summary>
		/// <param name="a_strVariableName">The variable's name.</param>
		/// <param name="a_OptionalFieldInstance">The InitVariable function's associated field command.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitVariableScriptPart(String a_strVariableName, BaseFieldCommand a_OptionalFieldInstance)
		{
		}

		#endregion Constructors

		/// <summary>
		/// Determines whether the value of this function is null.
		/// </summary>
		/// <param name="a_ReportEngine">Not in use.</param>
		/// <returns>False.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool HasNullValue(ReportEngine a_ReportEngine)
		{
			// This always reports a non-null value, even though the calculated value is null.
			// Callers must not use this test to detect an empty result.
			return false;
		}

		/// <summary>
		/// Gets a string with the content that shows before the number of an automatically generated name.
		/// The autoname occurs when a script's args are unparsed.
		/// </summary>
		protected override String UnParseHelperAutoNamePrefix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Specifically does a NOP.
		/// </summary>
		/// <param name="a_Navigation">Not in use.</param>
		/// <returns>Specifically returns null.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			// Setting up the variable is the whole effect of this function, so no value is
			// produced.
			return null;
		}

		/// <summary>
		/// Gets the variableName as specified in its arguments.
		/// </summary>
		public String PureVariableName
		{
			// This is the name exactly as given in the arguments. It can differ from VariableName,
			// which may be set separately.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		/// <summary>
		/// Gets or sets the variable name that is defined by this script.
		/// </summary>
		public String VariableName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Gets or sets the FieldInstance object that these arguments contain.
		/// </summary>
		public BaseFieldCommand FieldInstance
		{
			// This may be null, because the field instance is optional when the function is
			// constructed.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
}
