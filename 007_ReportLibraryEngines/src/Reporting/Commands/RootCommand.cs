using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// This contains the root node of the Xml Tree.
	/// </summary>
	public class RootCommand : BaseCommand
	{
		/// <summary>
		/// Creates a <see cref="RootCommand"/> Instance.
		/// </summary>
		/// <param name="a_ReportEngine">The engine to create this root command for.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RootCommand(ReportEngine a_ReportEngine)
		{
			ParentReportEngine = a_ReportEngine;
		}

		private CalculationsCommand m_Calculations;

		/// <summary>The report's Calculations node (its automatic calculations).</summary>
		public CalculationsCommand Calculations
		{
			get
			{
				if (m_Calculations == null)
				{
					m_Calculations = new CalculationsCommand();
					AddHiddenSubCommand(m_Calculations);
				}
				return m_Calculations;
			}
		}

		/// <summary>
		/// Returns a string representation of the instance.
		/// </summary>
		/// <returns>A string version of this instance.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// This text is what the debugger and string formatting show for the root of the tree.
			return null;
		}
	}
}
