/*
 * Exception that PointFile's LoadFile throws when a stream lacks the expected signature, ends
 * before every field is read, or holds a malformed string length.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Mortgage.LoanApp.Calyx
{
	internal class InvalidPointFile : ApplicationException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidPointFile() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidPointFile(string s) : base(s)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidPointFile(string s, System.Exception ex) : base(s, ex)
		{
		}
	}
}
