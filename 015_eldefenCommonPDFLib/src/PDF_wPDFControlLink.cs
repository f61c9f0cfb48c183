/*
 * Declares the native side of the PDF engine. CallBack fixes the four-argument signature the
 * engine calls back with. StructCreator is a MemoryStream that lays values out byte by byte for
 * native structures; each Append writes in machine byte order and returns the count written.
 * wRTF2PDFDLL binds static methods to exports of wRTF2PDF03.DLL with stdcall and ANSI strings.
 * Every import except SetLicenseKey and InitializeEngine takes the int environment first, and
 * three managed methods share the WPDF_ExecCommand export with differently marshaled arguments.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace eldefen.Common.PDFLib
{
	//
	// Link to wRTF2PDF.DLL
	//

	#region Callback helper
	//=========================================================================
	//
	// Callback implementation
	//
	//=========================================================================
	//
	// Sample callback procedure 
	// void CALLBACK PDFCallback(HWP_ENV env, int id, void* buf, int buf_size)
	//
	// Parameters:
	// env - handle to the currently used PDF environment
	// id - callback event id (WPDF_CB_CUSTOM_FONTNAME, WPDF_CB_MFONTNAME). 
	// buf - pointer to a callback data buffer. 
	// buf_size - size of buffer
	// 
	internal delegate void CallBack(int pdfenv, int number, IntPtr buffer, int bufsize);
	#endregion

	#region Custom Win32 Structure implementation with utility shortcuts
	//
	// Custom Win32 Structure implementation with utility shortcuts
	//
	class StructCreator : System.IO.MemoryStream
	{
		/// <summary>
		/// Returns the stream's internal array, so only its first Length bytes hold appended data;
		/// the rest is spare capacity.
		/// </summary>
		public byte[] GetBytes() { return base.GetBuffer(); }
		// Append functions
		#region Utility functions
		public int Append(bool Data)
		{
			// A bool takes a single byte, 1 for true and 0 for false.
			byte[] uint_Data = { (byte)(Data ? 1 : 0) };
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(char Data)
		{
			// A char is written as its two UTF-16 bytes.
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(double Data)
		{
			// Eight bytes in machine byte order; the integer overloads below do the same at their
			// own sizes.
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(Int16 Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(Int32 Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(Int64 Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(float Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(UInt16 Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(UInt32 Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(UInt64 Data)
		{
			byte[] uint_Data = BitConverter.GetBytes(Data);
			this.Write(uint_Data, 0, uint_Data.Length);
			return uint_Data.Length;
		}

		public int Append(string Data)
		{
			// Writes UTF-16 bytes with no terminator: "AB" adds 4 bytes and returns 4.
			byte[] buffer = Encoding.Unicode.GetBytes(Data);
			this.Write(buffer, 0, buffer.Length);
			return buffer.Length;
		}

		public int AppendW(string Data)
		{
			// Same as Append(string) plus a two-byte zero terminator: "AB" adds 6 bytes and
			// returns 6, and an empty string adds just the 2 zero bytes.
			byte[] buffer = Encoding.Unicode.GetBytes(Data);
			this.Write(buffer, 0, buffer.Length);
			byte[] zero = { 0, 0 }; // append zero at the end of string
			this.Write(zero, 0, 2);
			return buffer.Length + 2;
		}
		#endregion
	}
	#endregion

	#region DLL definition - Do NOT change this !
	//=========================================================================
	//
	// WPDF Dynamic Link Library definition - Do NOT change this !
	//
	//=========================================================================
	internal class wRTF2PDFDLL
	{
		/// <summary>
		/// Every import binds to this file name; the runtime loads it on the first call and throws
		/// DllNotFoundException if it cannot be found.
		/// </summary>
		private const string DLLNAME = "wRTF2PDF03.DLL";

		/// <summary>
		/// ExactSpelling stops the runtime from also trying A or W suffixed names, and CharSet.Ansi
		/// sends strings as ANSI char pointers.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_SetLicenseKey",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int SetLicenseKey(UInt32 Number, string Name, string Code);

		/// <summary>
		/// The int it returns is the value to pass as env to the other imports.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_Initialize",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int InitializeEngine();

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_Finalize",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void FinalizeEngine(int env);

		/// <summary>
		/// bool is marshaled as a four-byte Win32 BOOL in both directions.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_BeginDoc",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern bool BeginDoc(int env, string fileName, bool UseStream);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_EndDoc",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void EndDoc(int env);

		/// <summary>
		/// The managed name StartPage binds to the StartPageEx export.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_StartPageEx",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void StartPage(int env, int Width, int Height, int Rotation);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_EndPage",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void EndPage(int env);

		/// <summary>
		/// Binds to the StartWatermarkEx export.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_StartWatermarkEx",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void StartWatermark(int env, string Name, int Width, int Height);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_EndWatermark",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void EndWatermark(int env);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawWatermark",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void DrawWatermark(int env, string Name, int Rotation);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DC",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr GetDC(int env);

		/// <summary>
		/// Binds to the DrawMetafileEx export.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawMetafileEx",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void DrawMetafile(int env, IntPtr meta, int x, int y, int w, int h, int xres, int yres);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawMetafileBuf",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void DrawMetafileBuf(int env, IntPtr meta_h_global, int buflen, int x, int y, int w, int h, int xres, int yres);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawBMP",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int DrawBMP(int env, int x, int y, int w, int h, IntPtr BitmapHandle);

		/// <summary>
		/// The byte array is passed as a pointer to its first element for the duration of the call,
		/// and buflen gives the count of bytes in it.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawJPEG",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int DrawJPEG(int env, int x, int y, int w, int h, int jpeg_w, int jpeg_h, byte[] buffer, int buflen);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawBitmapFile",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int DrawBitmapFile(int env, int x, int y, int w, int h, string FileName);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_DrawBitmapClone",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int DrawBitmapClone(int env, int x, int y, int w, int h, int BitmapID);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_SetSProp",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void SetSProp(int env, int id, string Value);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_SetIProp",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void SetIProp(int env, int id, int Value);

		/// <summary>
		/// The delegate is passed as a function pointer, so it must stay reachable for as long as
		/// the DLL may call it.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_SetCallback",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern void SetCallback(int env, int id, CallBack PDFCallback);

		/// <summary>
		/// This, ExecXCommand and ExecEmbCommand share one export: Text goes as an ANSI string,
		/// Buffer as a raw pointer, and data as a by-value EmDataRec.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_ExecCommand",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int ExecCommand(int env, int id, int Value, string Text, int TextLen);

		[DllImport(DLLNAME,
		EntryPoint = "WPDF_ExecCommand",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int ExecXCommand(int env, int id, int Value, IntPtr Buffer, int BufferLen);

		/// <summary>
		/// The record's fields are marshaled in declared order, with DataStream as an interface
		/// pointer; the wrapper passes Marshal.SizeOf(data) as BufferLen.
		/// </summary>
		[DllImport(DLLNAME,
		EntryPoint = "WPDF_ExecCommand",
		ExactSpelling = true,
		CharSet = CharSet.Ansi,
		CallingConvention = CallingConvention.StdCall)]
		public static extern int ExecEmbCommand(int env, int id, int Value, [MarshalAs(UnmanagedType.Struct)] EmDataRec data, int BufferLen);
	}
	#endregion
}
