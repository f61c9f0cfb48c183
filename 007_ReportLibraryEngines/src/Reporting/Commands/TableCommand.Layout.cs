using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;

using ReportLibrary.Engines.Reporting.XmlConstants;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The table's layout pass: executing a table places its rows (stacked down from the table's
    /// corner, each as high as its height attribute) and columns (x/x2 from the table's corner),
    /// records the cell corners in the form's content areas and aligns the cells (PerformAlign).
    /// </summary>
    public partial class TableCommand
    {
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            if (Rows == null || Columns == null)
                return false;
            double dTop = Y;
            foreach (RowCommand row in Rows)
            {
                row.Top = dTop;
                row.Height = ReadAttributeAsDouble(row, XmlString.A_HEIGHT, 0);
                dTop += row.Height;
            }
            foreach (ColumnCommand column in Columns)
            {
                column.X = X + ReadAttributeAsDouble(column, XmlString.A_X, 0);
                column.X2 = X + ReadAttributeAsDouble(column, XmlString.A_X2, 0);
            }
            RecordOffsets();
            RestoreWrittenAttributes();
            PerformAlign();
            return true;
        }

        private readonly Dictionary<BaseCommand, KeyValuePair<List<AttributeValue>, double[]>> m_WrittenCells =
            new Dictionary<BaseCommand, KeyValuePair<List<AttributeValue>, double[]>>();

        /// <summary>
        /// Each layout starts from the cells as the form file gives them: their attributes (the
        /// alignment writes the cell's place into them, and takes a written x or y as an offset)
        /// and their place and size (a table in a cell is moved by its offset).
        /// </summary>
        private void RestoreWrittenAttributes()
        {
            foreach (BaseCommand command in SubCommands)
            {
                BaseGraphicCommand graphic = command as BaseGraphicCommand;
                KeyValuePair<List<AttributeValue>, double[]> written;
                if (!m_WrittenCells.TryGetValue(command, out written))
                {
                    m_WrittenCells[command] = new KeyValuePair<List<AttributeValue>, double[]>(new List<AttributeValue>(command.Attributes.Values),
                        graphic == null ? null : new[] { graphic.X, graphic.Y, graphic.Width, graphic.Height });
                    continue;
                }
                command.Attributes.Clear();
                foreach (AttributeValue av in written.Key)
                    command.Attributes[av.Name] = av;
                if (graphic != null)
                {
                    graphic.X = written.Value[0];
                    graphic.Y = written.Value[1];
                    graphic.Width = written.Value[2];
                    graphic.Height = written.Value[3];
                }
            }
        }

        /// <summary>
        /// The cell corners go to the form's content areas: area 0 keeps each cell's left edge,
        /// area LAST_ROW-1 (the area the table ends in) each cell's top, as PerformAlign reads them;
        /// a table whose LAST_ROW is 1 keeps both in area 0, the top last.
        /// </summary>
        private void RecordOffsets()
        {
            if (!HasAttribute(XmlString.A_TABLE_ID) || !HasAttribute(XmlString.A_LAST_ROW))
                return;
            string strTableID = Attributes[XmlString.A_TABLE_ID].StringValue;
            int iLastRow = Convert.ToInt32(Attributes[XmlString.A_LAST_ROW].StringValue);
            EngineNavigation nav = ParentFormCommand.Navigation;
            nav.ContentAreas = EngineContentArea.Grow(nav.ContentAreas, iLastRow);
            double[,] adLeft = nav.ContentAreas[0].GetTable(strTableID, Columns.Count, Rows.Count).Offsets;
            double[,] adTop = nav.ContentAreas[iLastRow - 1].GetTable(strTableID, Columns.Count, Rows.Count).Offsets;
            for (int c = 0; c < Columns.Count; c++)
                for (int r = 0; r < Rows.Count; r++)
                {
                    adLeft[c, r] = Columns[c].X;
                    adTop[c, r] = Rows[r].Top;
                }
        }

        private double ReadAttributeAsDouble(BaseCommand a_Command, string a_strName, double a_dDefault)
        {
            double d;
            AttributeValue av;
            if (a_Command.Attributes.TryGetValue(a_strName, out av) && ProcessAttributeAsDouble(ParentReportEngine, av.StringValue, a_dDefault, out d))
                return d;
            return a_dDefault;
        }

        /// <summary>The cell of a field: its row and column attributes (-1 when it has none).</summary>
        private void GetFieldRowColumn(BaseFieldCommand a_Field, EngineContentArea[] a_ContentAreas,
                                       out int ao_iRow, out int ao_iColumn, out int ao_iRow2, out int ao_iColumn2)
        {
            ao_iRow = a_Field.HasAttribute(XmlString.A_ROW) ? Convert.ToInt32(a_Field.Attributes[XmlString.A_ROW].StringValue) : -1;
            ao_iColumn = a_Field.HasAttribute(XmlString.A_COLUMN) ? Convert.ToInt32(a_Field.Attributes[XmlString.A_COLUMN].StringValue) : -1;
            ao_iRow2 = a_Field.HasAttribute(XmlString.A_ROW_END) ? Convert.ToInt32(a_Field.Attributes[XmlString.A_ROW_END].StringValue) : ao_iRow;
            ao_iColumn2 = a_Field.HasAttribute(XmlString.A_COLUMN_END) ? Convert.ToInt32(a_Field.Attributes[XmlString.A_COLUMN_END].StringValue) : ao_iColumn;
        }

        /// <summary>A cell has the table as its parent (a table in a table is aligned by it).</summary>
        internal override bool AddSubCommandPostHelper(BaseCommand a_SubCommand)
        {
            a_SubCommand.ParentCommand = this;
            return base.AddSubCommandPostHelper(a_SubCommand);
        }

        /// <summary>A table lays itself out once its cells are read; a table in a table is laid out by its parent.</summary>
        protected override bool PostValidateSubCommands(XmlNode a_Node)
        {
            if (!(ParentCommand is TableCommand) && ParentFormCommand != null)
                Execute(ParentFormCommand.Navigation);
            return base.PostValidateSubCommands(a_Node);
        }
    }

    /// <summary>A comment written on the form (text in a table cell).</summary>
    public class CommentCommand : TextCommand
    {
    }

    /// <summary>A line drawn across a table cell.</summary>
    public class QuickLineCommand : LineCommand
    {
    }
}
