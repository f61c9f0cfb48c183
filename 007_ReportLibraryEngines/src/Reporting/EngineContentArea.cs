using System;
using System.Collections.Generic;
using System.Drawing;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// An area of the form the layout fills; it keeps, per table id, the grid of cell offsets
    /// (points) the table's layout recorded, [column, row].
    /// </summary>
    public class EngineContentArea
    {
        /// <summary>The number of content areas a form's layout keeps (the most any table asked for).</summary>
        public static int Pages { get; private set; } = 1;

        public Dictionary<string, TableOffsets> Tables { get; } = new Dictionary<string, TableOffsets>();

        public class TableOffsets
        {
            public double[,] Offsets;
        }

        /// <summary>The offsets of a table in this area, made (all 0) with the given grid size when new.</summary>
        internal TableOffsets GetTable(string a_strTableID, int a_iColumns, int a_iRows)
        {
            TableOffsets table;
            if (!Tables.TryGetValue(a_strTableID, out table) || table.Offsets.GetLength(0) != a_iColumns || table.Offsets.GetLength(1) != a_iRows)
                Tables[a_strTableID] = table = new TableOffsets { Offsets = new double[a_iColumns, a_iRows] };
            return table;
        }

        /// <summary>The areas, with new ones added up to a_iCount.</summary>
        internal static EngineContentArea[] Grow(EngineContentArea[] a_Areas, int a_iCount)
        {
            int iHave = a_Areas == null ? 0 : a_Areas.Length;
            if (iHave >= a_iCount)
                return a_Areas;
            EngineContentArea[] areas = new EngineContentArea[a_iCount];
            for (int i = 0; i < a_iCount; i++)
                areas[i] = i < iHave ? a_Areas[i] : new EngineContentArea();
            Pages = Math.Max(Pages, a_iCount);
            return areas;
        }
    }

    /// <summary>Field measures for the layout.</summary>
    public static class EngineUtility
    {
        /// <summary>
        /// The height (points) a command's text needs: one line of the 8 point field font the
        /// page is drawn with, for fields and text; 0 for other commands.
        /// </summary>
        public static int CalcFieldHeight(Commands.BaseCommand a_Command)
        {
            if (!(a_Command is Commands.BaseFieldCommand) && !(a_Command is Commands.TextCommand))
                return 0;
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f, GraphicsUnit.Point))
                return (int)Math.Ceiling(font.GetHeight(72f));
        }

        /// <summary>Where a command ends: its own height, or the height its content needs when more.</summary>
        public static int CalcFieldEndCoord(int a_iNeededHeight, int a_iHeight)
        {
            return Math.Max(a_iNeededHeight, a_iHeight);
        }
    }
}
