using System;
using System.Runtime.InteropServices;

namespace eldefen.Common.PDFLib
{
	/// <summary>
	/// Unmanaged byte strings with a 32-bit length stored just before the data, as the engine
	/// reads them. Free the result with Marshal.FreeHGlobal.
	/// </summary>
	internal static class CustomMarshaler
	{
		public const int LenForIntString = 4;

		public static IntPtr IntStringToPtr(byte[] data)
		{
			IntPtr block = Marshal.AllocHGlobal(LenForIntString + data.Length);
			Marshal.WriteInt32(block, data.Length);
			Marshal.Copy(data, 0, block + LenForIntString, data.Length);
			return block;
		}

		/// <summary>
		/// Appends data to a string made by IntStringToPtr; the old block is freed.
		/// </summary>
		public static IntPtr AddIntStringToPtr(IntPtr p, byte[] data)
		{
			int len = Marshal.ReadInt32(p);
			byte[] all = new byte[len + data.Length];
			Marshal.Copy(p + LenForIntString, all, 0, len);
			Array.Copy(data, 0, all, len, data.Length);
			Marshal.FreeHGlobal(p);
			return IntStringToPtr(all);
		}
	}
}
