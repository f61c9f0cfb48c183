/*
 * Exception that PointFile throws when LoadFile is given a stream it cannot read or Save is given
 * a writer whose stream cannot be written.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Mortgage.LoanApp.Calyx
{
	internal class InvalidFileMode : System.ApplicationException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidFileMode() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidFileMode(string s) : base(s)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidFileMode(string s, System.Exception ex) : base(s, ex)
		{
		}
	}
}
