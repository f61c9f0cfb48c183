/*
 * Lays out the subcommands of a table on its grid. The row and column subcommands define that
 * grid, and attributes refer to them by 1-based position. PostAddSubCommands splits them into
 * ordered lists. PositionSubCommand turns a subcommand's row and column attributes into an
 * engine-space span through GetRowData and GetColumnData, translates it to design coordinates and
 * writes X, Y, X2 and Y2 attributes. PerformAlign visits every subcommand: comments and quick
 * lines go through PositionSubCommand, fields take X and Y from the content areas' table offsets,
 * and nested tables have their offset and size grown by their cell span. Each subcommand is then
 * height-checked and executed; the Rows and Columns lists exist only after PostAddSubCommands has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using ReportLibrary.Engines.Reporting.XmlConstants;


using System.Xml;

using FieldCommand = ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The class that magically sorts and aligns text
    /// </summary>
    public partial class TableCommand : BaseGraphicCommand
    {
        #region Local variables

        // The x,x2's of all the columns.
        List<ColumnCommand> m_Columns;
        /// <summary>
        /// Row subcommands in the order they appear among SubCommands; a row attribute value n
        /// refers to m_Rows[n - 1].
        /// </summary>
        List<RowCommand> m_Rows;

        #endregion

        #region Local interface

        //----------------------------------------------------------
        /// <summary>
        /// Gets/Sets the Array of columns x,x2,width values
        /// </summary>
        private List<ColumnCommand> Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }
        //----------------------------------------------------------
        /// <summary>
        /// Gets/Sets the Array of row top,bottom,height values
        /// </summary>
        private List<RowCommand> Rows
        {
            get { return m_Rows; }
            set { m_Rows = value; }
        }
        //----------------------------------------------------------
        #endregion

        /// <summary>
        /// Defualt constructor.
        /// </summary>
        public TableCommand()
            : base()
        {
            // Both lists stay null until PostAddSubCommands fills them, and GetRowData,
            // GetColumnData, PostRemoveSubCommand and the nested-table branch of PerformAlign all
            // read them.
            m_Columns = null;
            m_Rows = null;
        }
        //----------------------------------------------------------
        #region Local implementation

        //----------------------------------------------------------
        /// <summary>
        /// Removes the subcommand.  We are only interested in Row/Column commands
        /// </summary>
        /// <param name="a_SubCommand"></param>
        /// <returns></returns>
        protected override bool PostRemoveSubCommand(BaseCommand a_SubCommand)
        {
            // Keeps the split lists in step with SubCommands, so entries after the removed one
            // shift down by one: removing row 2 of 3 makes the old row 3 become row 2.
            if (a_SubCommand is RowCommand) Rows.Remove((RowCommand)a_SubCommand);
            if (a_SubCommand is ColumnCommand) Columns.Remove((ColumnCommand)a_SubCommand);
            // Returns false whatever type of subcommand was removed.
            return false;
        }
        //----------------------------------------------------------
        /// <summary>
        /// Handles the subcommands, spliting off the row/col commands
        /// </summary>
        /// <param name="a_Node"></param>
        /// <returns></returns>
        protected override bool PostAddSubCommands(XmlNode a_Node)
        {
            // The lists are rebuilt from scratch on every call, so adding subcommands again does
            // not duplicate entries; subcommands that are neither rows nor columns go into neither
            // list.
            Columns = new List<ColumnCommand>();
            Rows = new List<RowCommand>();
            foreach (BaseCommand SubCommand in SubCommands)
            {
                if (SubCommand is RowCommand) Rows.Add((RowCommand)SubCommand);
                if (SubCommand is ColumnCommand) Columns.Add((ColumnCommand)SubCommand);
            }
            return false;
        }
        //----------------------------------------------------------
        /// <summary>
        /// Validates that the TABLE has a TABLE_ID and LAST_ROW property
        /// </summary>
        /// <returns></returns>
        internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
        {
            // Return if the attributes were fine
            if (base.ValidateAttributes(a_ReportEngine, a_FutureParentCommand) == true) return true;

            // validate attributes
            if (Attributes.ContainsKey(XmlString.A_TABLE_ID) == false)
            {
                // A missing table id is tolerated when the engine has a resource filename; only
                // without one does it fail validation.
                if (string.IsNullOrEmpty(a_ReportEngine.ResourceFilename))
                {
                    LogError(string.Format("Could not find Attribute No.'{0}'.", XmlString.A_TABLE_ID));
                    return false;
                }
            }

            // Same rule for the last-row attribute; PerformAlign silently skips alignment when
            // either attribute is absent.
            if (Attributes.ContainsKey(XmlString.A_LAST_ROW) == false)
            {
                if (string.IsNullOrEmpty(a_ReportEngine.ResourceFilename))
                {
                    LogError(string.Format("Could not find Attribute No.'{0}'.", XmlString.A_LAST_ROW));
                    return false;
                }
            }

            // Reached when both attributes are present or a resource filename excuses their
            // absence.
            return true;
        }
        //----------------------------------------------------------
        public void ReportEngine_OnPostFormLoad(ref bool ar_bRanOk, FormCommand a_FormCommand)
        {
            // Only ever clears the flag, for AcroForm forms; for any other form type the caller's
            // value is left as it was.
            if (a_FormCommand.FormType == FormType.AcroForm) ar_bRanOk = false;
        }
        //----------------------------------------------------------
        /// <summary>
        /// The total number of rows
        /// </summary>
        public int TotalRows
        {
            get
            {
                // Counts straight from SubCommands rather than the Rows list, so it works before
                // PostAddSubCommands and gives 0 for a table with no row subcommands.
                int iReturnRows = 0;
                foreach (BaseCommand SubCommand in SubCommands)
                    if (SubCommand is RowCommand)
                        iReturnRows++;
                return iReturnRows;
            }
        }
        //----------------------------------------------------------
        /// <summary>
        /// The total number of columns
        /// </summary>
        public int TotalColumns
        {
            get
            {
                // Same approach as TotalRows, counting column subcommands.
                int iReturnColumns = 0;
                foreach (BaseCommand SubCommand in SubCommands)
                    if (SubCommand is ColumnCommand)
                        iReturnColumns++;
                return iReturnColumns;
            }
        }
        //----------------------------------------------------------
        /// <summary>
        /// Gets the start and end of rows
        /// </summary>
        /// <param name="a_iRowStart"></param>
        /// <param name="a_iRowEnd"></param>
        /// <param name="ao_dStart"></param>
        /// <param name="ao_dEnd"></param>
        /// <returns></returns>
        private bool GetRowData(int a_iRowStart, int a_iRowEnd,
                                out double ao_dStart, out double ao_dEnd)
        {
            ao_dStart = 0;
            ao_dEnd = 0;

            // Both bounds are 1-based and must lie within 1..Rows.Count; on failure the outputs
            // stay 0.
            if (a_iRowStart < 1 || a_iRowStart > Rows.Count ||
                a_iRowEnd < 1 || a_iRowEnd > Rows.Count)
            {
                LogError(string.Format("Could not find starting row '{0}' and ending row '{1}.",
                                        a_iRowStart, a_iRowEnd));
                return false;
            }

            // Seeds the span with the starting row, so when a_iRowEnd is below a_iRowStart the
            // loop does not run and only the starting row's span is returned.
            ao_dStart = Rows[a_iRowStart - 1].Top;
            ao_dEnd = Rows[a_iRowStart - 1].Top + Rows[a_iRowStart - 1].Height;

            // Keeps the smallest top and largest bottom over the range. Example: rows (Top 10,
            // Height 20) and (Top 30, Height 25), range 1..2, give start 10 and end max(30, 55) =
            // 55.
            for (int i = a_iRowStart; i <= a_iRowEnd; i++)
            {
                ao_dStart = Math.Min(ao_dStart, Rows[i - 1].Top);
                ao_dEnd = Math.Max(ao_dEnd, Rows[i - 1].Top +
                                                Rows[i - 1].Height);
            }

            return true;
        }
        //----------------------------------------------------------
        /// <summary>
        /// Returns the start and end of columns
        /// </summary>
        /// <param name="a_iColumnStart"></param>
        /// <param name="a_iColumnEnd"></param>
        /// <param name="ao_dStart"></param>
        /// <param name="ao_dEnd"></param>
        /// <returns></returns>
        private bool GetColumnData(int a_iColumnStart, int a_iColumnEnd,
                                    out double ao_dStart, out double ao_dEnd)
        {
            ao_dStart = 0;
            ao_dEnd = 0;

            if (a_iColumnStart < 1 || a_iColumnStart > Columns.Count ||
                a_iColumnEnd < 1 || a_iColumnEnd > Columns.Count)
            {
                LogError(string.Format("Could not find starting column '{0}' and ending column '{1}.",
                                        a_iColumnStart, a_iColumnEnd));
                return false;
            }

            // Same 1-based rules as GetRowData, using the already rounded X and X2 of each column.
            // Example: columns (0, 50) and (50, 120), range 1..2, give 0 and 120.
            ao_dStart = Columns[a_iColumnStart - 1].X;
            ao_dEnd = Columns[a_iColumnStart - 1].X2;

            for (int i = a_iColumnStart; i <= a_iColumnEnd; i++)
            {
                ao_dStart = Math.Min(ao_dStart, Columns[i - 1].X);
                ao_dEnd = Math.Max(ao_dEnd, Columns[i - 1].X2);
            }

            return true;
        }
        //----------------------------------------------------------
        /// <summary>
        /// This positions a subcommand to follow the spacing of the table.
        /// </summary>
        /// <param name="a_Navigation"></param>
        /// <param name="a_SubCommand"></param>
        private void PositionSubCommand(EngineNavigation a_Navigation, BaseCommand a_SubCommand)
        {
            // Both row and column attributes are required; without them the subcommand keeps its
            // coordinates.
            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_ROW) == false ||
                a_SubCommand.Attributes.ContainsKey(XmlString.A_COLUMN) == false)
            {
                LogError(string.Format("Could not find an acceptable row or column in command '{0}'.",
                                       a_SubCommand.ToString()));
                return;
            }

            // Convert.ToInt32 on a non-numeric string throws FormatException.
            int iRow = Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_ROW].StringValue);
            int iColumn = Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_COLUMN].StringValue);
            int iRowEnd, iColumnEnd;

            // A missing end defaults to the start, giving a single-cell span.
            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_ROW_END) == false)
                iRowEnd = iRow;
            else
                iRowEnd = Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_ROW_END].StringValue);

            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_COLUMN_END) == false)
                iColumnEnd = iColumn;
            else
                iColumnEnd = Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_COLUMN_END].StringValue);

            double dStartCol, dEndCol;
            double dStartRow, dEndRow;

            // An out-of-range row or column is logged by GetRowData or GetColumnData and leaves
            // the subcommand unchanged.
            if (GetRowData(iRow, iRowEnd, out dStartRow, out dEndRow) == false) return;
            if (GetColumnData(iColumn, iColumnEnd, out dStartCol, out dEndCol) == false) return;

            // The engine span is truncated to integers before translation; the origin uses the
            // point overload and the span the size overload of EngineToDesignTranslate.
            PointF pntTablePoint = new Point((int)dStartCol, (int)dStartRow);
            pntTablePoint = a_Navigation.EngineToDesignTranslate(pntTablePoint);

            SizeF pntSize = new Size((int)(dEndCol - dStartCol), (int)(dEndRow - dStartRow));
            pntSize = a_Navigation.EngineToDesignTranslate(pntSize);

            // An existing X acts as an offset inside the cell: X 5 with a translated cell start of
            // 100 gives 105, and with no X the result is 100.
            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_X) == true)
                a_SubCommand.Attributes[XmlString.A_X] = new AttributeValue(XmlString.A_X,
                                                 Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_X].DoubleValue) + pntTablePoint.X);
            else
                a_SubCommand.Attributes[XmlString.A_X] = new AttributeValue(XmlString.A_X,
                                                 Convert.ToInt32(pntTablePoint.X));

            // X2 is built from the translated span width, not the cell start: an existing X2 of 40
            // with width 70 gives 110. Here the sum is rounded, whereas X is rounded before
            // adding.
            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_X2))
                a_SubCommand.Attributes[XmlString.A_X2] = new AttributeValue(XmlString.A_X2,
                                                  Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_X2].DoubleValue + pntSize.Width));
            else
                a_SubCommand.Attributes[XmlString.A_X2] = new AttributeValue(XmlString.A_X2,
                                                 Convert.ToInt32(pntSize.Width));

            // X is flagged as growing and X2 as not; Y and Y2 get the same flags below.
            a_SubCommand.Attributes[XmlString.A_X_INCREASES] = new AttributeValue(XmlString.A_X_INCREASES, true);
            a_SubCommand.Attributes[XmlString.A_X2_INCREASES] = new AttributeValue(XmlString.A_X2_INCREASES, false);

            // Y and Y2 follow the same rules as X and X2, using the cell's translated top and
            // height.
            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_Y) == true)
                a_SubCommand.Attributes[XmlString.A_Y] = new AttributeValue(XmlString.A_Y,
                                                 Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_Y].DoubleValue) + pntTablePoint.Y);
            else
                a_SubCommand.Attributes[XmlString.A_Y] = new AttributeValue(XmlString.A_Y,
                                                 Convert.ToInt32(pntTablePoint.Y));

            if (a_SubCommand.Attributes.ContainsKey(XmlString.A_Y2))
                a_SubCommand.Attributes[XmlString.A_Y2] = new AttributeValue(XmlString.A_Y2,
                                                  Convert.ToInt32(a_SubCommand.Attributes[XmlString.A_Y2].DoubleValue) + pntSize.Height);
            else
                a_SubCommand.Attributes[XmlString.A_Y2] = new AttributeValue(XmlString.A_Y2,
                                                  Convert.ToInt32(pntSize.Height));

            a_SubCommand.Attributes[XmlString.A_Y_INCREASES] = new AttributeValue(XmlString.A_Y_INCREASES, true);
            a_SubCommand.Attributes[XmlString.A_Y2_INCREASES] = new AttributeValue(XmlString.A_Y2_INCREASES, false);
        }
        //----------------------------------------------------------
        /// <summary>
        /// This method aligns a table based on the new calculated offsets.
        /// </summary>
        private void PerformAlign()
        {
            // Both attributes are needed for the offset lookup, so a table lacking either is not
            // aligned at all.
            if (!HasAttribute(XmlString.A_TABLE_ID)) return;
            if (!HasAttribute(XmlString.A_LAST_ROW)) return;

            string strTableID = Attributes[XmlString.A_TABLE_ID].StringValue;
            // Used below as a 1-based index into the content-area array for the field's Y.
            int iLastRow = Convert.ToInt32(Attributes[XmlString.A_LAST_ROW].StringValue);

            // loop though all the commands inside a table.
            foreach (BaseCommand Command in SubCommands)
            {
                // if it is a Comment or a Line just adjust it normally
                if (Command is CommentCommand ||
                    Command is QuickLineCommand)
                    PositionSubCommand(ParentFormCommand.Navigation, Command);
                // If it is a field move it too.
                else if (Command is FieldCommand)
                {
                    FieldCommand field = (FieldCommand)Command;
                    EngineContentArea[] p_ContentAreas = new EngineContentArea[EngineContentArea.Pages];
                    // Array.Clone makes a shallow copy, so the content-area objects are the same
                    // ones the navigation holds.
                    p_ContentAreas = (EngineContentArea[])ParentFormCommand.Navigation.ContentAreas.Clone();

                    // Get the row and column from the field.
                    int iRow, iColumn, iRow2, iColumn2;
                    // Row or column comes back as -1 when the field cannot be placed in the table.
                    GetFieldRowColumn(field, p_ContentAreas, out iRow, out iColumn, out iRow2, out iColumn2);

                    // if we could not find a row or column in the field we have to ignore it.
                    if (iRow == -1 || iColumn == -1)
                    { LogWarning("Could not find an acceptable row or column."); continue; }

                    // if the offset is 0 then the table has not been calculated yet so skip it.
                    if (p_ContentAreas[0].Tables[strTableID].Offsets[iColumn - 1, iRow - 1] == 0)
                    { continue; }

                    // set the fields x and y's to be the tables offsets at the indexes of the field cell.
                    field.X = (int)p_ContentAreas[0].Tables[strTableID].Offsets[iColumn - 1, iRow - 1];
                    // X comes from the first content area and Y from the content area at the
                    // last-row position, both at the field's [column - 1, row - 1] cell.
                    field.Y = (int)p_ContentAreas[iLastRow - 1].Tables[strTableID].Offsets[iColumn - 1, iRow - 1];
                }

                // [Sequential Alignment] 
                // if the subcommand is a Table AND the subcommand has a table read each line
                else if (Command is TableCommand &&
                         Command.Attributes.ContainsKey(XmlString.A_TABLE_ID))
                {
                    // if the row and column are found continue..
                    if (Command.Attributes.ContainsKey(XmlString.A_ROW) == false ||
                        Command.Attributes.ContainsKey(XmlString.A_COLUMN) == false)
                    { LogError(string.Format("Could not find an acceptable row or column in command '{0}'", Command.ToString())); return; }

                    // parse out the row, column,row end, column end.
                    int iRow = Convert.ToInt32(Command.Attributes[XmlString.A_ROW].StringValue);
                    // Reached only when both attributes exist; a missing one returns from
                    // PerformAlign, which stops all remaining subcommands rather than skipping
                    // this one.
                    int iColumn = Convert.ToInt32(Command.Attributes[XmlString.A_COLUMN].StringValue);
                    int iRowEnd, iColumnEnd;

                    if (Command.Attributes.ContainsKey(XmlString.A_ROW_END) == false)
                        iRowEnd = iRow;
                    else
                        iRowEnd = Convert.ToInt32(Command.Attributes[XmlString.A_ROW_END].StringValue);

                    if (Command.Attributes.ContainsKey(XmlString.A_COLUMN_END) == false)
                        iColumnEnd = iColumn;
                    else
                        iColumnEnd = Convert.ToInt32(Command.Attributes[XmlString.A_COLUMN_END].StringValue);

                    // initialize all the variables.
                    double dOffsetX = Columns[iColumn - 1].X;
                    // Unlike PositionSubCommand, these indexes are not range-checked, so a row or
                    // column beyond the lists throws ArgumentOutOfRangeException.
                    double dOffsetY = Rows[iRow - 1].Top;
                    // The span runs from the start column's X to the end column's X2, and from the
                    // start row's top to the end row's bottom. Example: column 2 X 50 and column 3
                    // X2 150 give dSizeX 100.
                    double dSizeX = Columns[iColumnEnd - 1].X2 - dOffsetX;
                    double dSizeY = Rows[iRowEnd - 1].Top + Rows[iRowEnd - 1].Height - dOffsetY;

                    // translate the x,y,x2,y2 from the engines to design(PDF)
                    PointF pntTablePointOffset = new PointF((float)dOffsetX, (float)dOffsetY);
                    pntTablePointOffset = ParentFormCommand.Navigation.EngineToDesignTranslate(pntTablePointOffset);

                    // The span is translated as a size, so it is added to Size as a width and
                    // height.
                    SizeF pntTablePointSize = new SizeF((float)dSizeX, (float)dSizeY);
                    pntTablePointSize = ParentFormCommand.Navigation.EngineToDesignTranslate(pntTablePointSize);

                    dOffsetX = pntTablePointOffset.X;
                    dOffsetY = pntTablePointOffset.Y;

                    dSizeX = pntTablePointSize.Width;
                    dSizeY = pntTablePointSize.Height;

                    // add to the translated x,y,x2,y2 to the commands offset and size.
                    Command.Offset.X = (int)(Command.Offset.X + dOffsetX);
                    // Offset and size are added to, not replaced, so aligning the same nested
                    // table twice adds the cell position twice.
                    Command.Offset.Y = (int)(Command.Offset.Y + dOffsetY);

                    Command.Size.Width = (int)(Command.Size.Width + dSizeX);
                    Command.Size.Height = (int)(Command.Size.Height + dSizeY);
                }

                // set the y2
                int iH = EngineUtility.CalcFieldHeight(Command);
                // Runs for every subcommand, including row and column commands and any type not
                // matched above.
                iH = EngineUtility.CalcFieldEndCoord(iH, Command.Size.Height);

                // The height is only ever increased here, never reduced.
                if (iH > Command.Size.Height)
                {
                    Command.Size.Height = iH;
                    LogWarning("Table command could not layout properly, auto-correcting.");
                }

                // execute the command.
                bool bRanOk = Command.Execute(ParentFormCommand.Navigation);
                // A failed execution stops alignment of all remaining subcommands.
                if (!bRanOk)
                { LogWarning("Table command could not layout properly"); return; }

            }
        }

        #endregion
    }
}
