/*
 * Keeps report colors in two forms: fixed screen and printer colors as public static fields, and
 * two runtime tables that map a color name to a screen or a printer Color. SetStandardColor,
 * SetPrinterColor and SetColor fill the tables, GetStandardColor, GetPrinterColor and GetColor
 * read them, and ClearAllColors empties both. Every store and lookup passes the name through
 * Capitalize, so a lookup finds an entry stored under any name that Capitalize turns into the same
 * string. The lookups read only the two tables and never the static color fields.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using eldefen.Common.Library;
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.Reporting
{
    // The factory will maintain the color correspondence between standard and printer versions and maintain
    //      a list of "known" color names.
    //----------------
    public class ReportSystemColors
    {
        /// <summary>
        /// Screen colors keyed by capitalized name; it starts null and is created on the first read
        /// of StandardColorsKeyedByName.
        /// </summary>
        private static Dictionary<string, Color> sm_StandardColorsKeyedByName;

        /// <summary>
        /// Printer colors keyed by capitalized name, kept apart from the screen table; a printer
        /// lookup never falls back to the screen table.
        /// </summary>
        private static Dictionary<string, Color> sm_PrinterColorsKeyedByName;

        #region *** Building Blocks lifted from AlaForm ***
        // These represent the RGB that must be specified to get the corresponding color. There will be
        // two structures below for each of these.
        public static Color STANDARDFG = Color.Black;
        public static Color STANDARDBG = Color.White;

        public static Color SELECTFG = Color.White;
        public static Color SELECTBG = Color.Blue;

        public static Color ACTIVEFLDFG = Color.Black;
        public static Color ACTIVEFLDBG = Color.White;

        public static Color ACTIVEFG = Color.White;
        public static Color ACTIVEBG = Color.Black;

        public static Color EDITFLDFG = Color.Black;
        public static Color EDITFLDBG = Color.LightYellow;

        public static Color EDITFG = Color.White;
        public static Color EDITBG = Color.DarkBlue;

        public static Color POPUPFG = Color.Black;
        public static Color POPUPBG = Color.White;

        public static Color SUGGESTFG = Color.Blue;

        public static Color SIDELABELFG = Color.Black;
        public static Color SIDELABELBG = Color.FromArgb(238, 238, 214);

        public static Color SIZEWARNFG = Color.Black;
        public static Color SIZEWARNBG = Color.Yellow;

        public static Color SIZEERRFG = Color.White;
        public static Color SIZEERRBG = Color.Red;

        public static Color SIDEBARFG = Color.Black;
        public static Color SIDEBARBG = Color.LightBlue;

        public static Color ALTERNATEFG = Color.White;
        public static Color ALTERNATEBG = Color.Red;

        public static Color ALTFG = Color.White;
        public static Color ALTBG = Color.DarkBlue;

        public static Color LOCKFG = Color.Blue;
        public static Color LOCKBG = Color.LightGray;

        public static Color TOUCHFG = Color.Blue;

        public static Color TOUCHEDFG = Color.Red;
        public static Color TOUCHEDBG = Color.LightPink;

        public static Color ACTTRIGGER = Color.Blue;
        public static Color INACTTRIGGER = Color.LightGray;
        #endregion *** Building Blocks lifted from AlaForm ***

        #region *** Printer Colors ***
        /// <summary>
        /// Printer counterparts of the screen colors above. Static initializers run in textual
        /// order, so a field set from another field, such as ACTIVEFGAsPrinter from
        /// STANDARDFGAsPrinter, must come after it; otherwise it copies Color.Empty.
        /// </summary>
        public static Color STANDARDFGAsPrinter = Color.FromArgb(10, 10, 10);
        public static Color STANDARDBGAsPrinter = Color.FromArgb(250, 250, 250);

        public static Color SELECTFGAsPrinter = Color.FromArgb(250, 250, 250);
        public static Color SELECTBGAsPrinter = Color.FromArgb(64, 64, 64);

        public static Color ACTIVEFLDFGAsPrinter = Color.FromArgb(32, 32, 32);
        public static Color ACTIVEFLDBGAsPrinter = Color.FromArgb(225, 225, 225);

        /// <summary>
        /// Color is a struct, so this copies the value once when the type initializes; assigning
        /// STANDARDFGAsPrinter later leaves ACTIVEFGAsPrinter unchanged.
        /// </summary>
        public static Color ACTIVEFGAsPrinter = STANDARDFGAsPrinter; // Same as standard
        public static Color ACTIVEBGAsPrinter = ACTIVEFLDBGAsPrinter; // Same as activated fields

        public static Color EDITFLDFGAsPrinter = Color.Green;
        public static Color EDITFLDBGAsPrinter = Color.LightYellow;

        public static Color EDITFGAsPrinter = STANDARDFGAsPrinter; // Same as standard
        public static Color EDITBGAsPrinter = STANDARDBGAsPrinter; //Same as standard

        public static Color POPUPFGAsPrinter = Color.Black;
        public static Color POPUPBGAsPrinter = Color.FromArgb(240, 240, 240);

        public static Color SUGGESTFGAsPrinter = Color.Green;

        /// <summary>
        /// Copies the screen field declared earlier in this class, so textual order guarantees
        /// SIDELABELFG is already set when this runs.
        /// </summary>
        public static Color SIDELABELFGAsPrinter = SIDELABELFG; // Just use screen colors irsespective of printing or not.
        public static Color SIDELABELBGAsPrinter = SIDELABELBG; //Just use screen colors irsespective of printing or not.

        public static Color SIZEWARNFGAsPrinter = SIZEWARNFG; //Just use screen colors irsespective of printing or not.
        public static Color SIZEWARNBGAsPrinter = SIZEWARNBG; //Just use screen colors irsespective of printing or not.

        public static Color SIZEERRFGAsPrinter = SIZEERRFG; //Just use screen colors irsespective of printing or not.
        public static Color SIZEERRBGAsPrinter = SIZEERRBG; //Just use screen colors irsespective of printing or not.

        public static Color SIDEBARFGAsPrinter = SIDEBARFG; //Just use screen colors irsespective of printing or not.
        public static Color SIDEBARBGAsPrinter = SIDEBARBG; //Just use screen colors irsespective of printing or not.

        public static Color ALTERNATEFGAsPrinter = STANDARDFGAsPrinter; // Same as standard
        public static Color ALTERNATEBGAsPrinter = Color.White;

        public static Color ALTFGAsPrinter = STANDARDBGAsPrinter; // Same as STANDARDBG
        public static Color ALTBGAsPrinter = STANDARDFGAsPrinter; // Same as STANDARDFG

        public static Color LOCKFGAsPrinter = Color.Blue;
        public static Color LOCKBGAsPrinter = LOCKFGAsPrinter; // Same as LOCKFG

        public static Color TOUCHFGAsPrinter = Color.Blue;
        
        public static Color TOUCHEDFGAsPrinter = Color.Red;
        public static Color TOUCHEDBGAsPrinter = TOUCHEDFGAsPrinter;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetAlaformColorIndex(Color a_Color)
        {
            int nResult = -1;

            return nResult;
        }
        #endregion *** Printer Colors ***


        #region *** Color Management ***
        //---------
        //-------------------
        private static Dictionary<string, Color> StandardColorsKeyedByName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // The table is created on first use, so callers never see null; assigning null
                // through the setter makes the next read start a new, empty table.
                if (ReportSystemColors.sm_StandardColorsKeyedByName == null)
                {
                    ReportSystemColors.sm_StandardColorsKeyedByName = new Dictionary<string, Color>();
                }
                return ReportSystemColors.sm_StandardColorsKeyedByName; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ReportSystemColors.sm_StandardColorsKeyedByName = value; }
        }
        //-------------------
        private static Dictionary<string, Color> PrinterColorsKeyedByName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // Same lazy creation as the screen table, done separately, so each table can be
                // created or replaced on its own.
                if (ReportSystemColors.sm_PrinterColorsKeyedByName == null)
                {
                    ReportSystemColors.sm_PrinterColorsKeyedByName = new Dictionary<string, Color>();
                }
                
                return ReportSystemColors.sm_PrinterColorsKeyedByName; 
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { ReportSystemColors.sm_PrinterColorsKeyedByName = value; }
        }
        //-------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearAllColors()
        {
            // Empties both name tables but leaves every static color field as it is; until names
            // are set again, each GetColor call returns the caller's default.
            ReportSystemColors.StandardColorsKeyedByName.Clear();
            ReportSystemColors.PrinterColorsKeyedByName.Clear();
        }
        //-------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetStandardColor(string a_strColor, Color a_Default)
        {
            // Looks in the screen table only.
            return ReportSystemColors.GetColor(a_strColor, a_Default, false);
        }
        //-------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetPrinterColor(string a_strColor, Color a_Default)
        {
            // Looks in the printer table only; a name stored just with SetStandardColor yields the
            // default here.
            return ReportSystemColors.GetColor(a_strColor, a_Default, true);
        }
        //-------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color GetColor(string a_strColor, Color a_Default, bool a_bAsPrinter)
        {
            // Starts as the default, so an empty name returns it unchanged; a null name throws at
            // the Length check.
            Color Result = a_Default;

            if (a_strColor.Length > 0)
            {
                // The setters apply the same Capitalize, so stored keys and looked-up keys agree.
                a_strColor = a_strColor.Capitalize();
                // Short-circuiting picks exactly one table. For a printer lookup, the first clause
                // is false when the printer table has the name, which keeps that color; on a miss
                // the second clause is true at once. For a standard lookup the printer table is
                // never read, and the second clause is true only on a miss in the screen table.
                // For example, a printer lookup of a name held only in the screen table misses and
                // ends with the default.
                if ((!((a_bAsPrinter)
                    && (ReportSystemColors.PrinterColorsKeyedByName.TryGetValue(a_strColor, out Result))))
                    &&
                    (
                        ((a_bAsPrinter) || (!ReportSystemColors.StandardColorsKeyedByName.TryGetValue(a_strColor, out Result)))
                        )
                    )
                {
                    // A failed TryGetValue leaves Result as default(Color), which is Color.Empty,
                    // so the caller's default has to be restored here.
                    Result = a_Default;
                }
            }

            return Result;
        }
        //-------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetStandardColor(string a_strColorName, Color a_Color)
        {
            // An empty name is ignored, and a null name throws.
            if (a_strColorName.Length > 0)
            {
                string strColorName = a_strColorName.Capitalize();
                Color currentColor;

                // Dictionary.Add throws on a duplicate key, so any existing entry is removed
                // first; together the two steps overwrite the color for this name.
                if (ReportSystemColors.StandardColorsKeyedByName.TryGetValue(strColorName, out currentColor))
                {
                    ReportSystemColors.StandardColorsKeyedByName.Remove(strColorName);
                }

                ReportSystemColors.StandardColorsKeyedByName.Add(strColorName, a_Color);
            }
        }
        //---------
        //Although this method is named for the purpose to which it is
        //intended... The actual value associated with the colorname is
        //Still a .Net color value. Which by definition (will) have a RGbA 
        //value. But in the case of printer colors.. The A value is 
        //inconsequential.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPrinterColor(string a_strColorName, Color a_Color)
        {
            // Skips an empty name, as SetStandardColor does.
            if ((a_strColorName.Length > 0) && (a_Color != null))
            {
                string strColorName = a_strColorName.Capitalize();
                Color currentColor;

                // Remove followed by Add replaces any earlier printer color stored for this name.
                if (ReportSystemColors.PrinterColorsKeyedByName.TryGetValue(strColorName, out currentColor))
                {
                    ReportSystemColors.PrinterColorsKeyedByName.Remove(strColorName);
                }

                ReportSystemColors.PrinterColorsKeyedByName.Add(strColorName, a_Color);


                
            }
        }
        /// <summary>
        /// Sets both forms of one name, screen first and then printer; with an empty name neither
        /// table changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetColor(string a_strColorName,
            Color a_StandardColor, Color a_PrinterColor) 
        {
            
            ReportSystemColors.SetStandardColor(a_strColorName, a_StandardColor);
            ReportSystemColors.SetPrinterColor(a_strColorName, a_PrinterColor);
        }
        #endregion *** Color Management ***
        
    }
}
