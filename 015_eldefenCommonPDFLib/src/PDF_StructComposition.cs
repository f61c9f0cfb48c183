/*
 * Declares BWMode, a three-value choice, and the shapes passed to native code. EmDataRec is a
 * sequential record whose field order fixes its native layout. IWPStream is a COM dual interface
 * whose members have fixed dispatch ids.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

//
//  Special users functions
//
namespace eldefen.Common.PDFLib
{
	// 변환 Image 종류
	public enum BWMode
	{
		By_Lightness = 0,
		By_RGB_Value,
		All_Non_White
	}

	//
	// Embedded object structure
	//
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct EmDataRec
	{
		/// <summary>
		/// Marshaled as a COM interface pointer, so the record carries a reference to a stream
		/// object and not its data.
		/// </summary>
		[MarshalAs(UnmanagedType.Interface)]
		public IWPStream DataStream;
		public int DataPtr;
		public int DataLen;
		public int X;
		public int Y;
		public int W;
		public int H;
		public int Params;
		public int ParamsW;
		public int ParamsLen;
		public int Options;
		public int Reserved;
	}

	[ComImport, Guid("6E876673-C4DF-46B2-A6BF-0CD2EAD934B2"),
	TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IWPStream
	{
		[DispId(1)]
		void MakeBuffer([In, Out] ref int DataPtr, [In, Out] ref int DataMax);
		[DispId(2)]
		int ReadData([In] int Len);
		[DispId(3)]
		int WriteData([In] int Len);
		[DispId(4)]
		void Close();
		[DispId(5)]
		int Seek([In] int Offset, [In] int Origin);
		[DispId(6)]
		int GetSize();
		[DispId(201)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetExceptionText();
		[DispId(202)]
		int GetHGlobal();
	}
}
