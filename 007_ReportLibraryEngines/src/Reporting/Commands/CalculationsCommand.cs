/*
 * Declares a command that is skipped when rendering and allows only AutoMathCommand as a
 * sub-command type. Instead of joining the command it is loaded under, it adds itself to the
 * parent report's Calculations command.
 */
using System;
using System.Diagnostics;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
	public class CalculationsCommand : BaseCommand
	{
		static private ThreadSafeList<Type>	sm_alCalculationsAllowedSubTypes = null;

		[DebuggerHidden]
		static private ThreadSafeList<Type> CalculationsAllowedSubTypes
		{
			get
			{
				// The list is built on first read into a local variable. It is stored only if no
				// other caller stored one in the meantime, so every later read returns the same
				// shared instance.
				if (sm_alCalculationsAllowedSubTypes == null)
				{
					ThreadSafeList<Type> tslAllowedSubCommandTypes = new ThreadSafeList<Type>();
					tslAllowedSubCommandTypes.Add(typeof(AutoMathCommand));

					if (sm_alCalculationsAllowedSubTypes == null)
						sm_alCalculationsAllowedSubTypes = tslAllowedSubCommandTypes;
				}

				return sm_alCalculationsAllowedSubTypes;
			}
			// Assignments are ignored, so the allowed-type list cannot be replaced from outside.
			set {}
		}

		[DebuggerHidden]
		public CalculationsCommand()
		{
			m_FormControlClassification = ReportFormControlClassifications.CalculationCommand;
		}

		public override bool SkipRender
		{
			[DebuggerHidden]
			get
			{
				return true;
			}
		}

		[DebuggerHidden]
		protected override bool PerformAlternateAutoAddToParent(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
		{
			// Each link in the chain is tested, so a missing engine, parent report or Calculations
			// command gives false instead of an exception.
			if (a_ReportEngine != null && a_ReportEngine.ParentReport != null && a_ReportEngine.ParentReport.Calculations != null)
				return a_ReportEngine.ParentReport.Calculations.AddSubCommand(this);

			return false;
		}

		protected override bool AutoAddToParentCommand
		{
			[DebuggerHidden]
			get
			{
				return false;
			}
		}

		internal override ThreadSafeList<Type> AllowedSubCommandTypes
		{
			[DebuggerHidden]
			get
			{
				return (CalculationsAllowedSubTypes);
			}
		}
	}
}
