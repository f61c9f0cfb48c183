/*
 * Computes CRCs of byte arrays for one of three parameter sets chosen at construction. Init sets
 * the model, derives the mask, the top bit and both forms of the initial value, then fills the
 * table used by Table and TableFast. Table and BitByBit start from the indirect value and push
 * zero bits after the message, while TableFast and BitByBitFast start from the direct value and
 * skip that step. CalcCRCITT ignores the instance's settings.
 */
namespace eldefen.Common.Library
{
	/// <summary>
	/// Summary description for Checksum.
	/// </summary>
	public class Checksum
	{
		public enum CodeType
		{
			CRC_CCITT = 0,
			CRC16 = 1,
			CRC32 = 2
		}

		public Checksum()
		{
			Init(CodeType.CRC32);
		}

		public Checksum(CodeType _CodeType)
		{
			Init(_CodeType);
		}

		/// <summary>
		/// Width of the CRC in bits: 16 or 32.
		/// </summary>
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
			// Parameters of the classic CRC models (as in the "CRC RevEng" catalogue):
			// CCITT-FALSE, CRC-16/ARC and CRC-32.
			switch (_CodingType)
			{
				case CodeType.CRC_CCITT:
					m_Order = 16; m_Polynom = 0x1021; m_CRCInit = 0xFFFF; m_CRCXor = 0; m_RefIn = 0; m_RefOut = 0;
					break;
				case CodeType.CRC16:
					m_Order = 16; m_Polynom = 0x8005; m_CRCInit = 0; m_CRCXor = 0; m_RefIn = 1; m_RefOut = 1;
					break;
				// Any value not matched above, CRC32 included, takes the 32-bit parameters.
				default:
					m_Order = 32; m_Polynom = 0x04C11DB7; m_CRCInit = 0xFFFFFFFF; m_CRCXor = 0xFFFFFFFF; m_RefIn = 1; m_RefOut = 1;
					break;
			}
			m_Direct = 1;
			// Built in two shifts so no shift spans the full width; for order 16 it gives ((0x8000
			// - 1) << 1) | 1 = 0xFFFF.
			m_Mask = ((((ulong)1 << (m_Order - 1)) - 1) << 1) | 1;
			m_HighBit = (ulong)1 << (m_Order - 1);

			// The initial value in the other (direct / nondirect) form.
			ulong crc = m_CRCInit;
			// m_Direct was set to 1 just above, so the else branch is the one taken.
			if (m_Direct == 0)
			{
				m_InitIndirect = m_CRCInit;
				for (int i = 0; i < m_Order; i++)
				{
					ulong bit = crc & m_HighBit;
					crc <<= 1;
					if (bit != 0) crc ^= m_Polynom;
				}
				m_InitDirect = crc & m_Mask;
			}
			else
			{
				// Runs the register backwards m_Order times: a set low bit is XORed out with the
				// polynomial, then the top bit is restored after the right shift.
				m_InitDirect = m_CRCInit;
				for (int i = 0; i < m_Order; i++)
				{
					ulong bit = crc & 1;
					if (bit != 0) crc ^= m_Polynom;
					crc >>= 1;
					if (bit != 0) crc |= m_HighBit;
				}
				m_InitIndirect = crc;
			}
			BuildCRCTable();
		}

		private ulong[] m_Tab;

		/// <summary>
		/// Each entry is one byte, placed in the top byte and shifted eight times; for reflected
		/// models it goes in reflected and comes out reflected, so the loops index by the low byte.
		/// </summary>
		private void BuildCRCTable()
		{
			m_Tab = new ulong[256];
			for (ulong i = 0; i < 256; i++)
			{
				ulong crc = i;
				if (m_RefIn != 0) crc = Reflect(crc, 8);
				crc <<= m_Order - 8;
				for (int j = 0; j < 8; j++)
				{
					ulong bit = crc & m_HighBit;
					crc <<= 1;
					if (bit != 0) crc ^= m_Polynom;
				}
				if (m_RefIn != 0) crc = Reflect(crc, m_Order);
				m_Tab[i] = crc & m_Mask;
			}
		}

		/// <summary>
		/// The lowest _BitNum bits of _CRC in reverse order.
		/// </summary>
		private ulong Reflect(ulong _CRC, int _BitNum)
		{
			// For example, Reflect(0x01, 8) gives 0x80; bits above _BitNum are dropped.
			ulong j = 1, crcout = 0;
			for (ulong i = (ulong)1 << (_BitNum - 1); i != 0; i >>= 1)
			{
				if ((_CRC & i) != 0) crcout |= j;
				j <<= 1;
			}
			return crcout;
		}

		public ushort CalcCRCITT(byte[] _Param)
		{
			// CRC-CCITT (polynomial 0x1021, start 0xFFFF), whatever this instance's code type.
			ushort crc = 0xFFFF;
			// An empty array returns 0xFFFF.
			foreach (byte b in _Param)
			{
				crc ^= (ushort)(b << 8);
				for (int i = 0; i < 8; i++)
					crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
			}
			return crc;
		}

		public ulong Table(byte[] _Param)
		{
			ulong crc = m_InitIndirect;
			if (m_RefIn != 0) crc = Reflect(crc, m_Order);
			if (m_RefIn == 0)
				foreach (byte b in _Param)
					crc = ((crc << 8) | b) ^ m_Tab[(crc >> (m_Order - 8)) & 0xFF];
			else
				foreach (byte b in _Param)
					crc = ((crc >> 8) | ((ulong)b << (m_Order - 8))) ^ m_Tab[crc & 0xFF];
			// Pushes m_Order / 8 zero bytes through, the augmentation the indirect start value
			// needs.
			for (int i = 0; i < m_Order / 8; i++)
				crc = m_RefIn == 0 ? (crc << 8) ^ m_Tab[(crc >> (m_Order - 8)) & 0xFF] : (crc >> 8) ^ m_Tab[crc & 0xFF];
			// A reflected register is already in output order, so it is reflected only when RefIn
			// and RefOut differ.
			if ((m_RefOut ^ m_RefIn) != 0) crc = Reflect(crc, m_Order);
			return (crc ^ m_CRCXor) & m_Mask;
		}

		public ulong TableFast(byte[] _Param)
		{
			ulong crc = m_InitDirect;
			if (m_RefIn != 0) crc = Reflect(crc, m_Order);
			if (m_RefIn == 0)
				foreach (byte b in _Param)
					crc = (crc << 8) ^ m_Tab[((crc >> (m_Order - 8)) & 0xFF) ^ b];
			else
				foreach (byte b in _Param)
					crc = (crc >> 8) ^ m_Tab[(crc & 0xFF) ^ b];
			if ((m_RefOut ^ m_RefIn) != 0) crc = Reflect(crc, m_Order);
			return (crc ^ m_CRCXor) & m_Mask;
		}

		public ulong BitByBit(byte[] _Param)
		{
			ulong crc = m_InitIndirect;
			foreach (byte b in _Param)
			{
				ulong c = b;
				if (m_RefIn != 0) c = Reflect(c, 8);
				for (ulong j = 0x80; j != 0; j >>= 1)
				{
					ulong bit = crc & m_HighBit;
					crc <<= 1;
					if ((c & j) != 0) crc |= 1;
					if (bit != 0) crc ^= m_Polynom;
				}
			}
			// Pushes m_Order zero bits through, as Table does with zero bytes.
			for (int i = 0; i < m_Order; i++)
			{
				ulong bit = crc & m_HighBit;
				crc <<= 1;
				if (bit != 0) crc ^= m_Polynom;
			}
			// This register is never reflected while running, so RefOut alone decides.
			if (m_RefOut != 0) crc = Reflect(crc & m_Mask, m_Order);
			return (crc ^ m_CRCXor) & m_Mask;
		}

		public ulong BitByBitFast(byte[] _Param)
		{
			ulong crc = m_InitDirect;
			foreach (byte b in _Param)
			{
				ulong c = b;
				if (m_RefIn != 0) c = Reflect(c, 8);
				for (ulong j = 0x80; j != 0; j >>= 1)
				{
					ulong bit = crc & m_HighBit;
					crc <<= 1;
					// Feeding the message bit into the top-bit test removes the need for trailing
					// zero bits.
					if ((c & j) != 0) bit ^= m_HighBit;
					if (bit != 0) crc ^= m_Polynom;
				}
			}
			if (m_RefOut != 0) crc = Reflect(crc & m_Mask, m_Order);
			return (crc ^ m_CRCXor) & m_Mask;
		}

		public ulong GetCRCFromFile(string _File)
		{
			return TableFast(System.IO.File.ReadAllBytes(_File));
		}

		public ulong GetCRCFromString(string _Text)
		{
			// The text is hashed as its UTF-8 bytes.
			return TableFast(System.Text.Encoding.UTF8.GetBytes(_Text));
		}
	}
}
