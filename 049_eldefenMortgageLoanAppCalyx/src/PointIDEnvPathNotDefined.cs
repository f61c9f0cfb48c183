/*
 * Exception that the PointFile constructor throws when the path to the field ID list is null,
 * empty or only whitespace, before any file is opened.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Mortgage.LoanApp.Calyx
{
	internal class PointIDEnvPathNotDefined : System.ApplicationException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointIDEnvPathNotDefined() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointIDEnvPathNotDefined(string s) : base(s)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointIDEnvPathNotDefined(string s, System.Exception ex) : base(s, ex)
		{
		}
	}
}
