namespace eldefen.Common.Library
{
	/// <summary>
	/// Summary description for Checksum.
	/// </summary>
	public class Checksum
	{
		/// <summary>
		/// The numeric values are explicit, so stored or compared values keep their meaning if
		/// members are reordered.
		/// </summary>
		public enum CodeType
		{
			CRC_CCITT = 0,
			CRC16 = 1,
			CRC32 = 2
		}

		public Checksum()
		{
		}

		/// <summary>
		/// The chosen code type is not stored, so this constructor behaves the same as the
		/// parameterless one.
		/// </summary>
		public Checksum(CodeType _CodeType)
		{
		}

		private int m_Order;

		private ulong m_Polynom;

		private int m_Direct;

		private ulong m_CRCInit;

		private ulong m_CRCXor;

		private int m_RefIn;

		private int m_RefOut;

		private ulong m_Mask;

		private ulong m_HighBit;

		private ulong m_InitDirect;

		private ulong m_InitIndirect;

		private void Init(CodeType _CodingType)
		{
		}

		private ulong[] m_Tab;

		private void BuildCRCTable()
		{
		}

		/// <summary>
		/// Always returns 0; the checksum methods below also return 0 for any input, including null
		/// or empty arrays.
		/// </summary>
		private ulong Reflect(ulong _CRC, int _BitNum)
		{
			return 0;
		}

		public ushort CalcCRCITT(byte[] _Param)
		{
			return 0;
		}

		public ulong Table(byte[] _Param)
		{
			return 0;
		}

		public ulong TableFast(byte[] _Param)
		{
			return 0;
		}

		public ulong BitByBit(byte[] _Param)
		{
			return 0;
		}

		public ulong BitByBitFast(byte[] _Param)
		{
			return 0;
		}

		/// <summary>
		/// Returns 0 for any file name, so a 0 result cannot be told apart from a real checksum.
		/// </summary>
		public ulong GetCRCFromFile(string _File)
		{
			return 0;
		}

		public ulong GetCRCFromString(string _Text)
		{
			return 0;
		}
	}
}
