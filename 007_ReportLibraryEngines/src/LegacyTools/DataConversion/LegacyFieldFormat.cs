/*
 * Wraps one 32-bit legacy field word and reads its packed bit fields: a 4-bit field type in the
 * low nibble, single-bit visibility and behaviour flags above it, number formatting and rounding
 * in the 0x00ff0000 byte, and alignment, style and calculation or transfer lock bits in the top
 * byte. Most checkers mask the Format property and compare, so they always see the current word.
 * The Set and Clear methods compute a new word and do not store it. The three-argument constructor
 * shows the pattern: assign each result back to Format, so the next call works on the previous
 * result.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
	/// <summary>
	/// This class holds strictly formatting constants used by legacy code and interfaces
	/// </summary>
	public partial class LegacyFieldFormat
	{
		#region Public Constants

		/// <summary>
		/// FF_ values live in the byte picked out by FF_MASK. FF_NOROUND is the all-clear value of
		/// the rounding field rather than a flag.
		/// </summary>
		public const uint FF_MASK = 0x00ff0000;
		public const uint FF_NUM = 0x00010000;
		public const uint FF_2DIGIT = 0x00020000;
		public const uint FF_COMMAS = 0x00040000;
		public const uint FF_PLUS = 0x00080000;
		/// <summary>
		/// FF_ROUND is a two-bit field, not a flag. A is 0x00100000, B is 0x00200000 and C is both
		/// bits, so a word with C set is neither A nor B when the rounding checkers compare after
		/// masking.
		/// </summary>
		public const uint FF_ROUND = 0x00300000;
		public const uint FF_NOROUND = 0x00000000;
        public const uint FF_ROUNDA = 0x00100000;
        public const uint FF_ROUNDB = 0x00200000;
        public const uint FF_ROUNDC = 0x00300000;

		/// <summary>
		/// FT_ values form an enumeration in the low nibble, not flags, so they are tested for
		/// equality after masking with FT_TYPE. FT_STATIC is zero, which is the type of a
		/// default-constructed object.
		/// </summary>
		public const uint FT_TYPE = 0x0000000f;
		public const uint FT_STATIC = 0x00000000;
		public const uint FT_EDIT = 0x00000001;
		public const uint FT_CHECK = 0x00000002;
		public const uint FT_BUTTON = 0x00000003;
		public const uint FT_POPUP = 0x00000004;
		public const uint FT_DATUM = 0x00000005;

		/// <summary>
		/// Each FV_ value is one independent bit, from 0x10 up to 0x8000, just above the type
		/// nibble.
		/// </summary>
		public const uint FV_NOEDIT = 0x00000010;
		public const uint FV_HIDDEN = 0x00000020;
		public const uint FV_NOPRINT = 0x00000040;
		public const uint FV_FOCUS = 0x00000080;
		public const uint FV_PASSFOCUS = 0x00000100;
		public const uint FV_NEWPAGEOK = 0x00000200;
		public const uint FV_ENTERSKIP = 0x00000400;
		public const uint FV_DATA = 0x00000800;
		public const uint FV_LOCKMOUSE = 0x00001000;
		public const uint FV_LOCKDRAW = 0x00002000;
		public const uint FV_LOCKEDIT = 0x00004000;
		public const uint FV_LOCKCLOSED = 0x00008000;

		public const uint FT_EXEDIT = (FT_EDIT | 0x00000100);
		public const uint FT_EXTYPE = (FT_TYPE | 0x00000100);

		public const uint FF_EXTENDED = 0x00400000;
		/// <summary>
		/// FORMAT_MASK and FO_FLAGS cover the whole top byte. That byte also holds FO_STYLE,
		/// FO_FMT, the FA_ alignment field and both FF_ lock bits, so masking with it affects all
		/// of them together.
		/// </summary>
		public const uint FORMAT_MASK = 0xff000000;

		public const uint FO_FLAGS = 0xff000000;

		public const uint FO_STYLE = 0x04000000;
		public const uint FO_FMT = 0x08000000;
		/// <summary>
		/// Alignment is a two-bit field: left and right each set one bit and center sets both. The
		/// alignment checkers therefore compare the masked value instead of testing single bits,
		/// and a value of zero matches none of them.
		/// </summary>
		public const uint FA_ALIGN = 0x30000000;
		public const uint FA_LEFT = 0x10000000;
		public const uint FA_RIGHT = 0x20000000;
		public const uint FA_CENTER = 0x30000000;

		/// <summary>
		/// Combined, this is 0xffff0470. These are the bits ChangeFormat keeps from the current
		/// format; every other bit, including the field type, comes from the override.
		/// </summary>
		public const uint CAN_BE_CHANGED = (FORMAT_MASK | FF_MASK | FV_ENTERSKIP | FV_NOPRINT | FV_HIDDEN | FV_NOEDIT);

        public const uint FF_NOCALC = 0x40000000;        // item not calculated
        public const uint FF_NOTRANSFERIN = 0x80000000;  // don't transfer data in 
        public const uint FF_NOTRANSFEROUT = 0x00000000; // don't transfer data out 
        /// <summary>
        /// FF_FIELDLOCK is the pair FF_NOCALC plus FF_NOTRANSFERIN. The lock checkers mask with it
        /// and compare, so each one tests an exact combination of the two bits.
        /// </summary>
        public const uint FF_FIELDLOCK = 0xc0000000;     // field is locked control flags 
		#endregion
		#region Private Member Variables

		/// <summary>
		/// Starts at zero, so a parameterless construction gives a static-type field with no flags,
		/// no alignment and no rounding.
		/// </summary>
		uint m_dwFmt = 0;

		#endregion

		#region Constructors and Destructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegacyFieldFormat(uint dwFmt)
		{
			Format = dwFmt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegacyFieldFormat(uint dwFmt, bool bLegacyCommaFix)
		{
			Format = dwFmt;
			if (bLegacyCommaFix)
			{
				//amusing, the legacy prog was bad about comma handling, this removes bad comms from old files that have an
				//invalid comma prefix, searches the string and removes comma is its preceeding char is not 0
				uint f = this.ClearCommas();
				Format = f;
			}
		}

		/// <summary>
		/// The comma strip runs before the no-print strip, each reading the Format left by the step
		/// before. With both flags false, the word is stored unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegacyFieldFormat(uint dwFmt, bool bLegacyCommaFix, bool bClearNoPrint)
		{
			Format = dwFmt;
			if (bLegacyCommaFix)
			{
				//this strips the commas from the format data, used for new non-money fields
				Format = ClearCommas();
			}
			if (bClearNoPrint)
			{
				Format = ClearNoPrint();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegacyFieldFormat()
		{
		}

		#endregion
		#region Public Properties, Methods, and Events

		#region Static Format checkers

		/// <summary>
		/// Extracts the low-nibble type. For example, 0x00010011 gives 1, which IsFieldTypeEdit
		/// matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private uint FieldType()
		{
			return (Format & FT_TYPE);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFieldTypeCheck()
		{
			return (FieldType() == FT_CHECK);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFieldTypeEdit()
		{
			return (FieldType() == FT_EDIT);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFieldTypePopup()
		{
			return (FieldType() == FT_POPUP);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFieldTypeDatum()
		{
			return (FieldType() == FT_DATUM);
		}
		/// <summary>
		/// The single-flag checkers each test one bit, so other bits in the word never affect their
		/// answer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsNoEdit()
		{
			return ((Format & FV_NOEDIT) == FV_NOEDIT);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsHidden()
		{
			return ((Format & FV_HIDDEN) == FV_HIDDEN);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsNoPrint()
		{
			return ((Format & FV_NOPRINT) == FV_NOPRINT);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEnterSkip()
		{
			return ((Format & FV_ENTERSKIP) == FV_ENTERSKIP);
		}
		/// <summary>
		/// Unlike the single-bit checkers, this is true when either FV_NOPRINT or FV_HIDDEN is set,
		/// not only when both are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEditEx()
		{
			return ((Format & (FV_NOPRINT | FV_HIDDEN)) != 0);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPassFocus()
        {
            return ((Format & FV_PASSFOCUS) == FV_PASSFOCUS);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsData()
        {
            return ((Format & FV_DATA) == FV_DATA);
        }
        /// <summary>
        /// Reads SeleciveNoCalcFlag rather than Format, and is true only when that value equals
        /// FF_NOCALC exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsSkip()
        {
            return (SeleciveNoCalcFlag == FF_NOCALC);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAlignLeft()
        {
            return ((Format & FA_ALIGN) == FA_LEFT);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAlignCenter()
        {
            return ((Format & FA_ALIGN) == FA_CENTER);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAlignRight()
        {
            return ((Format & FA_ALIGN) == FA_RIGHT);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsNumeric()
        {
            return ((Format & FF_NUM) == FF_NUM);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Is2Digit()
        {
            return ((Format & FF_2DIGIT) == FF_2DIGIT);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCommas()
        {
            return ((Format & FF_COMMAS) == FF_COMMAS);
        }
        /// <summary>
        /// Returns the current word with FF_COMMAS cleared and leaves Format itself unchanged; the
        /// scan runs over the lowercase hex text of that cleared word. For example, a Format of
        /// 0x00050001 comes back as 0x00010001.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ClearCommas()
        {
			//amusing, the legacy prog was bad about comma handling, this removes bad comms from old files that have an
			//invalid comma prefix, searches the string and removes comma is its preceeding char is not 0
			uint dwFmt = (Format & ~FF_COMMAS);
			string str = Convert.ToString(dwFmt,16);
			for (int i = (Convert.ToString(dwFmt,16).Length-1); i>0;--i)
			{
				if ((str[i] == 'C')||(str[i] =='c'))
				{
					int j = str[i-1];
					if (j != 0)
					{
						return (uint)(Convert.ToInt32(str,16) & ~FF_COMMAS);
					}

				}
			}
			return dwFmt;
        }

		/// <summary>
		/// Returns the current word with FV_NOPRINT cleared, without storing it. For example,
		/// 0x00000051 (no-print, no-edit, edit type) comes back as 0x00000011.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ClearNoPrint()
        {
            //amusing, the legacy prog was bad about comma handling, this removes bad comms from old files that have an
            //invalid comma prefix, searches the string and removes comma is its preceeding char is not 0
            uint dwFmt = (Format & ~FV_NOPRINT);
            string str = Convert.ToString(dwFmt, 16);
            for (int i = (Convert.ToString(dwFmt, 16).Length - 1); i > -1; --i)
            {
                if ((str[i] == 'N') || (str[i] == 'n'))
                {
                    int j = str[i - 1];
                    if (j != 0)
                    {
                        return (uint)(Convert.ToInt32(str, 16) & ~FV_NOPRINT);
                    }

                }
            }
            return dwFmt;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPlus()
        {
            return ((Format & FF_PLUS) == FF_PLUS);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRoundA()
        {
            return ((Format & FF_ROUND) == FF_ROUNDA);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRoundB()
        {
            return ((Format & FF_ROUND) == FF_ROUNDB);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsRoundC()
        {
            return ((Format & FF_ROUND) == FF_ROUNDC);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsExtended()
        {
            return ((Format & FF_EXTENDED) == FF_EXTENDED);
        }
        /// <summary>
        /// SetExtended and ClearExtended only compute the new word, like the style helpers below.
        /// The result has to be assigned to Format to take effect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint SetExtended()
        {
            return (Format | FF_EXTENDED);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public uint ClearExtended()
        {
            return (Format & ~FF_EXTENDED);
        }
		#endregion

		public uint Format
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_dwFmt; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_dwFmt = value; }
		}

		/// <summary>
		/// True when any top-byte bit is set, which includes alignment and the lock bits, not only
		/// FO_STYLE or FO_FMT.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsStyleOrFmt()
		{
			return ((Format & FORMAT_MASK) != 0);
		}
		/// <summary>
		/// Sets only FO_FMT, leaving FO_STYLE and every other bit as they were.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint SetStyleFmt()
		{
			return (Format | FO_FMT);
		}
		/// <summary>
		/// Clears the whole top byte, so alignment and both lock bits are dropped along with the
		/// style and format bits. For example, 0x20040011 becomes 0x00040011.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ClearStyleFmt()
		{
			return (Format & ~FORMAT_MASK);
		}
		/// <summary>
		/// Takes the bits outside CAN_BE_CHANGED from the override and the rest from the current
		/// word. For example, Format 0x20040011 with override 0x00000002 gives 0x2 | 0x20040010 =
		/// 0x20040012: the check type is taken, while right alignment, commas and no-edit are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint ChangeFormat(uint dwOverrideFormat)
		{
            return ((uint)(((dwOverrideFormat & ~CAN_BE_CHANGED) | (Format & CAN_BE_CHANGED))));
        }

        #region Additional functionality (Converted from Legacy C++ FIELD Object help functions)
        /// <summary>
        /// Requires both lock bits. With only FF_NOCALC set, IsLockedCalc is true but IsLocked and
        /// IsLockedTransfer are false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLocked()
        {
            return (Format & FF_FIELDLOCK) == FF_FIELDLOCK;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLockedCalc()
        {
            return (Format & FF_FIELDLOCK) == FF_NOCALC;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsLockedTransfer()
        {
            return (Format & FF_FIELDLOCK) == FF_NOTRANSFERIN;
        }
        #endregion
        /// <summary>
        /// Writes the word in decimal, so 0x00010001 prints as 65537.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Format.ToString();
        }

		#endregion
	}
}
