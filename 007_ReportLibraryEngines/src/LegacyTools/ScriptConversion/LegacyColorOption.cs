/*
 * Holds a legacy color option as an int in the inherited Value, read either as a raw number
 * through Fill or as an OptionColors member through OptionColor; parsing returns false for any
 * input and leaves the text unchanged.
 */
namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public class LegacyColorOption : LegacyOption
    {
        /// <summary>
        /// Members number from 0 with Null first, so BLACK is 1 and STANDARDFG is 28; these numbers
        /// differ from the slot constants in LegacyDataFieldFormat (standardfg is 16 there), and
        /// synonyms such as NAVY and DARKBLUE get separate numbers.
        /// </summary>
        public enum OptionColors
        {
            Null,
            BLACK,
            DARKBLUE,
            NAVY,
            DARKGREEN,
            GREEN,
            DARKCYAN,
            TEAL,
            DARKRED,
            MAROON,
            DARKMAGENTA,
            PURPLE,
            BROWN,
            OLIVE,
            LIGHTTGRAY,
            SILVER,
            DARKGRAY,
            GRAY,
            BLUE,
            LIGHTGREEN,
            LIME,
            CYAN,
            AQUA,
            RED,
            MAGENTA,
            FUCHSIA,
            YELLOW,
            WHITE,
            STANDARDFG,
            STANDARDBG,
            SELECTFG,
            SELECTBG,
            ACTIVEFLDFG,
            ACTIVEFLDBG,
            ACTIVEFG,
            ACTIVEBG,
            EDITFLDFG,
            EDITFLDBG,
            EDITFG,
            EDITBG,
            POPUPFG,
            POPUPBG,
            SUGGESTFG,
            TOUCHEDBG,
            SIDELABELFG,
            SIDELABELBG,
            SIZEWARNFG,
            SIZEWARNBG,
            SIZEERRFG,
            SIZEERRBG,
            SIDEBARFG,
            SIDEBARBG,
            ALTERNATEFG,
            ALTERNATEBG,
            ALTFG,
            ALTBG,
            LOCKFG,
            LOCKBG,
            TOUCHFG,
            TOUCHEDFG,
            ACTTRIGGER,
            INACTTRIGGER
        }

        /// <summary>
        /// The color as its OptionColors number, held in Value.
        /// </summary>
        public int Fill
        {
            // A null Value reads as 0, which is OptionColors.Null.
            get => Value == null ? 0 : (int)Value;
            set => Value = value;
        }

        public OptionColors OptionColor
        {
            // The cast does not check range, so a Fill of 99 gives an unnamed OptionColors value.
            get => (OptionColors) Fill;
            set => Fill = (int) value;
        }

        public LegacyColorOption()
        {
        }

        public override bool ParseHelper(ref string ar_strPostOptionNameContent)
        {
            return false;
        }
    }
}
