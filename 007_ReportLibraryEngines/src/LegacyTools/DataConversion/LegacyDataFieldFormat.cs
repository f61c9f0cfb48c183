/*
 * Defines bit masks for a legacy 32-bit field format word, constants for numbered color slots and
 * font weights, and a small holder for display attributes. The low nibble holds an enumerated
 * field type, bits 4 to 15 hold visibility and lock flags, bits 16 to 23 hold number-format and
 * rounding options, and the top byte holds alignment and option flags. Several groups reuse the
 * same bits, so a constant's meaning depends on which group the caller is decoding. The
 * constructor takes a field command but assigns nothing, so Fmt and FmtEx read 0 and at stays null
 * as shown.
 */
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
    internal class LegacyDataFieldFormat
    {
        /// <summary>
        /// FF_MASK covers bits 16 to 23; FF_NUM, FF_2DIGIT, FF_COMMAS and FF_PLUS are single bits
        /// inside it and can be combined.
        /// </summary>
        public const uint FF_MASK = 0x00FF0000;

        public const uint FF_NUM = 0x00010000;
        public const uint FF_2DIGIT = 0x00020000;
        public const uint FF_COMMAS = 0x00040000;
        public const uint FF_PLUS = 0x00080000;

        /// <summary>
        /// The rounding setting is a two-bit field (bits 20 and 21) holding one of four values, so
        /// compare the masked value, e.g. (fmt &amp; FF_ROUND) == FF_ROUNDB for 0x00200000;
        /// FF_ROUNDC equals the whole mask.
        /// </summary>
        public const uint FF_ROUND = 0x00300000;
        public const uint FF_NOROUND = 0x00000000;
        public const uint FF_ROUNDA = 0x00100000;
        public const uint FF_ROUNDB = 0x00200000;
        public const uint FF_ROUNDC = 0x00300000;

        /// <summary>
        /// The field type is an enumerated value 0 to 5 in the low nibble, compared after masking
        /// rather than tested bit by bit; FT_STATIC is 0, so a word with no type bits reads as
        /// static.
        /// </summary>
        public const uint FT_TYPE = 0x0000000F;
        public const uint FT_STATIC = 0x00000000;
        public const uint FT_EDIT = 0x00000001;
        public const uint FT_CHECK = 0x00000002;
        public const uint FT_BUTTON = 0x00000003;
        public const uint FT_POPUP = 0x00000004;
        public const uint FT_DATUM = 0x00000005;

        // These FormatFlags are set before the object field is built.
        public const uint FV_NOEDIT = 0x00000010;
        /// <summary>
        /// The visibility and lock flags are single bits from 0x10 to 0x8000, sitting just above
        /// the type nibble.
        /// </summary>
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

        /// <summary>
        /// These composites group related bits: a test (fmt &amp; FV_NOT_VISIBLE) != 0 is true when
        /// any member is set, while comparing with == needs all of them; FV_LOCK_OVER is 0xF000 and
        /// FV_LOCK_UNDER is 0x3000.
        /// </summary>
        public const uint FV_LOCK_OVER = (FV_LOCKMOUSE | FV_LOCKDRAW | FV_LOCKEDIT | FV_LOCKCLOSED);
        public const uint FV_LOCK_UNDER = (FV_LOCKMOUSE | FV_LOCKDRAW);
        public const uint FV_NOT_VISIBLE = (FV_LOCKDRAW | FV_HIDDEN);
        public const uint FV_NOT_EDITABLE = (FV_LOCKEDIT | FV_HIDDEN | FV_NOEDIT);
        public const uint FV_NOT_MOUSABLE = (FV_LOCKMOUSE | FV_LOCKEDIT | FV_HIDDEN | FV_NOEDIT);

        // Legacy Format Codes
        public const uint FT_EXEDIT = 0x00000101;
        /// <summary>
        /// FT_EXTYPE widens the type mask with bit 8, and FT_EXEDIT is FT_EDIT plus that bit; bit 8
        /// has the same value as FV_PASSFOCUS.
        /// </summary>
        public const uint FT_EXTYPE = 0x0000010F;
        public const uint FF_EXTENDED = 0x00400000;

        /// <summary>
        /// FORMAT_MASK covers the top byte and has the same value as FO_FLAGS.
        /// </summary>
        public const uint FORMAT_MASK = 0xFF000000;

        // Legacy Field Options, mapped from Legacy Format codes
        public const uint FF_FULLBOX = 0x00020000;

        public const uint FO_FLAGS = 0xFF000000;
        public const uint FO_STYLE = 0x04000000;
        public const uint FO_FMT = 0x08000000;

        /// <summary>
        /// Alignment is a two-bit field (bits 28 and 29); FA_CENTER equals the mask, so read it as
        /// (fmt &amp; FA_ALIGN) == FA_CENTER.
        /// </summary>
        public const uint FA_ALIGN = 0x30000000;
        public const uint FA_LEFT = 0x10000000;
        public const uint FA_RIGHT = 0x20000000;
        public const uint FA_CENTER = 0x30000000;
        /// <summary>
        /// The mask 0xFFFF0470 covers the whole upper 16 bits plus FV_ENTERSKIP, FV_NOPRINT,
        /// FV_HIDDEN and FV_NOEDIT (0x400 + 0x40 + 0x20 + 0x10), leaving out the type nibble and
        /// the other view flags.
        /// </summary>
        public const uint CAN_BE_CHANGED = 0xFFFF0470;

#pragma warning disable 219
        /// <summary>
        /// FF_FIELDLOCK is FF_NOCALC | FF_NOTRANSFERIN; FF_NOTRANSFEROUT is zero, so masking any
        /// word with it gives zero; FF_FORMINFO shares its value with FF_COMMAS and FF_DRAWEVENT
        /// with FF_ROUNDA.
        /// </summary>
        public const uint FF_NOCALC = 0x40000000;
        public const uint FF_NOTRANSFERIN = 0x80000000;
        public const uint FF_NOTRANSFEROUT = 0x00000000;
        public const uint FF_FIELDLOCK = 0xC0000000;
        public const uint FF_FORMINFO = 0x00040000;
        public const uint FF_DRAWEVENT = 0x00100000;
        public const uint FORMDRAW = 0x140015;
        public const uint FF_TOUCHED = 0x00000001;// Field has changed since it was added to the form
#pragma warning restore 219

        public LegacyDataFieldFormat.CAttributeInfo at;

        public LegacyDataFieldFormat(BaseFieldCommand a_Field)
        {
        }

        #region FieldFormat

        /// <summary>
        /// Color slot numbers 16 to 34, with acttrigger and inacttrigger at 62 and 63 out of
        /// numstdcolors (64) slots.
        /// </summary>
        const uint standardfg = 16;
        const uint standardbg = 17;
        const uint selectedfg = 18;
        const uint selectedbg = 19;
        const uint activefldfg = 20;
        const uint activefldbg = 21;
        const uint editfldfg = 22;
        const uint editfldbg = 23;
        const uint sizewarnfg = 24;
        const uint sizewarnbg = 25;
        const uint sizeerrfg = 26;
        const uint touchedbg = 27;
        const uint sidebarfg = 28;
        const uint sidebarbg = 29;
        const uint alternatefg = 30;
        const uint alternatebg = 31;
        const uint lockfg = 32;
        const uint lockbg = 33;
        const uint touchedfg = 34;

#pragma warning disable 219
        const uint acttrigger = 62;
        const uint inacttrigger = 63;
        const uint numstdcolors = 64;
#pragma warning restore 219

        /// <summary>
        /// FG_COLOR is numstdcolors - 1, i.e. 63, the last slot number.
        /// </summary>
        const byte FG_COLOR = ((byte)(numstdcolors - 1));

        /// <summary>
        /// WEIGHT_MASK keeps the low three bits of a style byte, enough for the weights 0 to 5
        /// defined below.
        /// </summary>
        const byte WEIGHT_MASK = 7;
        const byte STYLE_THIN = 0;
        const byte STYLE_LIGHT = 1;
        const byte STYLE_MEDIUM = 2;
        const byte STYLE_SEMIBOLD = 3;
        const byte STYLE_BOLD = 4;
        const byte STYLE_HEAVY = 5;

        /// <summary>
        /// A plain holder of one byte each for Fg, Bg, Frame, Style and Pts plus a face name; it
        /// does not check its values.
        /// </summary>
        public class CAttributeInfo
        {
            public byte Fg;
            public byte Bg;
            public byte Frame;
            public byte Style;
            public byte Pts;
            public string Face;
        }

        #endregion

        private uint m_dwFmt;
        private uint m_dwFmtEx;

        public uint Fmt => m_dwFmt;

        public uint FmtEx => m_dwFmtEx;
    }
}
