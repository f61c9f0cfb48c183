/*
 * Unpacks a two-byte legacy text attribute into colour, frame, style and point-size fields, then
 * answers colour-name, alignment and font-weight questions from those fields through bit masks.
 * The constructor is the only code here that fills the fields from bytes. With bIsExtends true it
 * reads nothing, so every byte field stays 0 and Face stays null. Fg, Bg and Style are public, so
 * writing them changes every answer derived from them.
 */
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines;

#region ".NET Port Crap"


#endregion

namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
    public class LegacyAttributeInfo
    {
        #region CONSTANTS

        private const int STANDARDFG = 16;
        private const int STANDARDBG = 17;
        private const int SELECTEDFG = 18;
        private const int SELECTEDBG = 19;
        private const int ACTIVEFLDFG = 20;
        private const int ACTIVEFLDBG = 21;
        private const int EDITFLDFG = 22;
        private const int EDITFLDBG = 23;
        private const int SIZEWARNFG = 24;
        private const int SIZEWARNBG = 25;
        private const int SIZEERRFG = 26;
        private const int TOUCHEDBG = 27;
        private const int SIDEBARFG = 28;
        private const int SIDEBARBG = 29;
        private const int ALTERNATEFG = 30;
        private const int ALTERNATEBG = 31;
        private const int LOCKFG = 32;
        private const int LOCKBG = 33;
        private const int TOUCHEDFG = 34;
        private const int ACTTRIGGER = 62;
        private const int INACTTRIGGER = 63;
        private const int NUMSTDCOLORS = 64;

        /// <summary>
        /// Mask for the low six bits of Fg or Bg, which give a colour code from 0 to 63.
        /// </summary>
        private const byte FG_COLOR = 63;
        /// <summary>
        /// Weight keeps only the low three bits of Style, so codes run 0 to 7, and only 0 to 5 have
        /// their own STYLE_ value.
        /// </summary>
        private const byte WEIGHT_MASK = 7;
        private const byte STYLE_THIN = 0;
        private const byte STYLE_LIGHT = 1;
        private const byte STYLE_MEDIUM = 2;
        private const byte STYLE_SEMIBOLD = 3;
        private const byte STYLE_BOLD = 4;
        private const byte STYLE_HEAVY = 5;

        #endregion

        #region FIELDS and PROPERTIES

        public byte Fg = 0;
        public byte Bg = 0;
        private byte Frame = 0;
        public byte Style = 0;
        private byte Pts = 0;
        private string Face;
        private string[] m_astrColorNames;
        
        #endregion

        #region CONSTRUCTORS DESTRUCTORS

        public LegacyAttributeInfo(byte[] bytData, bool bIsExtends)
        {
            if (!bIsExtends)
            {
                // Fg takes the whole first byte, so its top two bits also carry the alignment that
                // AlignValue reads.
                Fg |= bytData[0];
                // bytData[0] and bytData[1] make the attribute word, low byte first: Style is
                // bits 8 to 10 of it and Pts bits 11 to 15.
                int iAttr = bytData[0] | (bytData[1] << 8);
                // Bits 6 and 7 of the first byte are moved down three places, so Bg is 0, 8, 16 or
                // 24; for a first byte of 197 (0xC5), 197 & 192 = 192 and 192 / 8 = 24.
                Bg |= (byte)((bytData[0] & 192) / 8);
                // Bits 4 and 5 of the first byte, giving 0 to 3.
                Frame |= (byte)((bytData[0] & 48) / 16);
                Style = (byte)((iAttr & 1792) / 256);
                Pts = (byte)((iAttr & 63488) / 2048);
                Face = "Arial";
            }
        }

        public LegacyAttributeInfo(byte[] bytData)
            : this(bytData, false)
        { 
        }

        #endregion

        #region METHODS

        private int FGCode
        {
            get { return Fg & FG_COLOR; }
        }

        private int BGCode
        {
            get { return Bg & FG_COLOR; }
        }

        public string ForeColorName
        {
            // Indexes m_astrColorNames by the six-bit code, so every code from 0 to 63 resolves
            // only if the table has at least 64 entries.
            get { return m_astrColorNames[FGCode]; }
        }

        public string BackColorName
        {
            get { return m_astrColorNames[BGCode]; }
        }

        /// <summary>
        /// Bits 6 and 7 of Fg and Bg ORed together, giving 0 to 3: 0 is centred, 1 left and 2
        /// right, and 3 matches none of the three tests. For Fg 69 (0x45), 69 &amp; 192 = 64 and 64
        /// / 64 = 1, so IsAlignLeft is true.
        /// </summary>
        private int AlignValue
        {
            get { return  (byte)(((Fg | Bg) & 192) / 64); }
        }

        public bool IsAlignCentered()
        {
            return AlignValue == 0;
        }

        public bool IsAlignLeft()
        {
            return AlignValue == 1;
        }

        public bool IsAlignRight()
        {
            return AlignValue == 2;
        }

        public int Weight
        {
            get { return Style & WEIGHT_MASK; }
        } // from enum JCOMP_REPORTS.LINE_CHAR_WEIGHT;

        public bool IsPtsNeg
        {
            get { return (Pts & 64) == 64; }
        }

        public uint AbsPts()
        {
            return AbsPts(Pts);
        }
        public static uint AbsPts(byte P)
        {
            return (uint)(P & 1023);
        }

        public int SgnPts()
        {
            return SgnPts(Pts);
        }

        /// <summary>
        /// Returns -1 when bit 6 (value 64) of p is set and 1 otherwise; IsPtsNeg tests the same
        /// bit.
        /// </summary>
        public static int SgnPts(byte p)
        {
            return (p & 64) == 64 ? -1 : 1;
        }

        /// <summary>
        /// Codes 0 to 5 map to 100, 300, 500, 600, 700 and 900; codes 6 and 7 fall to the default
        /// of 500, the same as medium.
        /// </summary>
        public int WindowsFontWeight
        {
            get
            {
                switch(Weight)
                {
                    case STYLE_THIN:
                        return 100;
                    case STYLE_LIGHT:
                        return 300;
                    case STYLE_MEDIUM:
                        return 500;
                    case STYLE_SEMIBOLD:
                        return 600;
                    case STYLE_BOLD:
                        return 700;
                    case STYLE_HEAVY:
                        return 900;
                    default:
                        return 500;
                }
            }
        }

        public bool FontBold
        {
            // Any weight above 400 counts, so medium and the default 500 report bold as well; only
            // thin and light give false.
            get { return WindowsFontWeight > 400; }
        }

        public bool FontRegular
        {
            get { return WindowsFontWeight == 400; }
        }

        public string FontFaceName
        {
            get { return Face; }
            set { Face = value; }
        }

        #endregion
    }
}
