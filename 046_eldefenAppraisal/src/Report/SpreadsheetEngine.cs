/*
 * Connects a SpreadsheetGear workbook view to an appraisal report, so that spreadsheet cells can
 * show report field values. The constructor stores the report and settings, starts an empty
 * SpreadsheetData link set and clipboard list, and then builds the view together with a
 * TotalCommandManager bound to that view's workbook set. OpenWorksheet opens a workbook file,
 * loads the link records from a data file into Data, and then calls PushLinkedFields.
 * PushLinkedFields finds each link's cell through GetLinkedCell and writes the report field's
 * current value into that cell. The engine's view, Data and command manager are shared by all of
 * these steps.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using System.Linq;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Microsoft.Win32;

using Atalasoft.Imaging;


using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Appraisal.Library;
using eldefen.Appraisal.Legacy;
using eldefen.Appraisal.Report;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Imaging;
using eldefen.Appraisal.Contacts;
using eldefen.Common.Win32;
using eldefen.Common.Controls;

namespace eldefen.Appraisal.Report
{
    public class SpreadsheetEngine : IDisposable
    {
        /// <summary>
        /// Win32 entry points for finding a top-level window by class or title, extracting and
        /// freeing a shell icon, sending or posting window messages, and forcing a repaint.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("shell32.dll")]
        static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);
        [DllImport("user32.dll")]
        static extern int SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        static extern int PostMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        static extern bool InvalidateRect(IntPtr hWnd, IntPtr lpRect, bool bErase);
        [DllImport("user32.dll", SetLastError = true)]
        static extern int DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// Standard Windows message number that sets a window's big or small icon when sent with
        /// SendMessage or PostMessage.
        /// </summary>
        const int WM_SETICON = 0x80;

        /// <summary>
        /// Chooses whether an insert or delete, and the matching link move, acts on single cells or
        /// on whole rows or columns.
        /// </summary>
        public enum CellsRowsColumns
        {
            Cells,
            Rows,
            Columns
        }

        /// <summary>
        /// Names the clipboard operation that SaveCopyCutLinks records links for.
        /// </summary>
        private enum ClipboardAction
        {
            Copy,
            Cut,
            Paste
        }

        public delegate void OnToolbarStateChangeHandler(ToolbarStateEventArgs e);

        /// <summary>
        /// Enabled flags for the three link commands on the toolbar: link a cell, link a field, and
        /// unlink.
        /// </summary>
        struct _ToolState
        {
            public bool LinkCellEnabled;
            public bool LinkFieldEnabled;
            public bool UnlinkEnabled;
        }
        private _ToolState toolState;

        public event OnToolbarStateChangeHandler OnToolbarStateChange;
        public void ToolbarStateChange(ToolbarStateEventArgs e)
        {
        }

        public delegate void OnNewWorkbookHandler();
        public event OnNewWorkbookHandler OnNewWorkbook;

        public void NewWorkbook()
        {
        }

        protected bool m_bDisposed = false;
        private SettingsManager m_oSettingsManager;
        private alaReport m_oReport;
        private SpreadsheetData m_Data;
        /// <summary>
        /// Link items held across a copy or cut so they can be placed again on paste; it starts
        /// empty in the constructor.
        /// </summary>
        private List<SpreadsheetItem> m_ClipboardItems;
        private WorkbookView m_WorkbookView;

        private Thread m_FindWindowThread;
        public bool RightClickOnTab = false;

        private System.Windows.Forms.Timer m_tmrFocus;
        private bool m_bIsDirty = false;
        private System.Windows.Forms.Timer tmrPaste;
        private System.Windows.Forms.Timer tmrAutoFill;
        public TotalCommandManager CommandManager;
        public bool AutoFillCommandExecutedReplicateCompLinksInSelection = false;
        public SpreadsheetGear.IRange RangeAutoFillBegin,
                                      RangeAutoFillEnd;
        /// <summary>
        /// A new Guid is made for each engine instance when the engine is constructed.
        /// </summary>
        private Guid m_gProcessingLinksGuid = Guid.NewGuid();

        private bool m_bMoveCutCopiedLinksOnPaste = false;

        /// <summary>
        /// The report, settings, Data and clipboard list are assigned before CreateNewWorkbookView,
        /// so they are already set when the view and the command manager are built. In the shown
        /// code, m_Data is assigned only here, so Data is never null after construction.
        /// </summary>
        public SpreadsheetEngine(alaReport oReport, SettingsManager oSettingsManager)
        {
            m_oReport = oReport;
            m_oSettingsManager = oSettingsManager;
            m_Data = new SpreadsheetData();
            m_ClipboardItems = new List<SpreadsheetItem>();
            CreateNewWorkbookView();
        }

        private void m_tmrFocus_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns whichever view CreateNewWorkbookView made most recently, so a reference saved
        /// before a later call points to the replaced view.
        /// </summary>
        public WorkbookView WorkbookView
        {
            get
            {
                return m_WorkbookView;
            }
        }
        public SpreadsheetData Data
        {
            get
            {
                return m_Data;
            }
        }

        private void m_WorkbookView_Calculate(object sender, CalculateEventArgs e)
        {
        }

        private void m_WorkbookView_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void m_WorkbookView_RangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
        }

        private void m_WorkbookView_RangeChanged(object sender, RangeChangedEventArgs e)
        {
        }

        private void m_WorkboolView_CellEndEdit(object sender, CellEndEditEventArgs e)
        {
        }

        private void oCurField_OnFieldChanged(BaseFieldCommand a_Command)
        {
        }

        private void FocusControl()
        {
        }

        /// <summary>
        /// True only for a "Cell" link whose Value is non-empty and contains "Comp"
        /// (case-sensitive), and whose FieldName is exactly "CompBookmark" followed by one or more
        /// digits. For example, "CompBookmark12" passes, while "CompBookmark" and "CompBookmark1a"
        /// fail. A null item or a null Value gives false.
        /// </summary>
        private bool CellLinkedToCompField(SpreadsheetItem item)
        {
            if (item == null)
                return false;

            if (item.LinkType != "Cell" ||
                item.Value == null ||
                item.Value.ToString().Length <= 0)
                return false;

            if (!item.Value.ToString().Contains("Comp"))
                return false;

            // A null FieldName is treated as "", which cannot match. The ^ and $ anchors require
            // the whole name to match, so a Count above 0 means the name matched.
            return System.Text.RegularExpressions.Regex.Matches(item.FieldName ?? "", "^CompBookmark[0-9]+$").Count > 0;
        }

        private string GetNextCompField(string fieldName, ref int nNum)
        {
            return null;
        }

        
        private void AutoFillCompLinksInSelection(IRange RangeAutoFillBegin, IRange RangeAutoFillEnd)
        {
        }

        private void tmrAutoFill_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The command manager is rebuilt from the new view's ActiveWorkbookSet, so its commands
        /// act on the workbooks of the view that was just created and not on an earlier one.
        /// </summary>
        internal void CreateNewWorkbookView()
        {
            m_WorkbookView = new WorkbookView();
            CommandManager = new TotalCommandManager(m_WorkbookView.ActiveWorkbookSet, this);
        }

        protected void AddBlankWorksheets()
        {
        }

        internal void ClearWorksheetItems()
        {
        }

        internal void ClearWorkbookEvents()
        {
        }

        internal void HookupWorkbookEvents()
        {
        }

        private void m_WorkbookView_LostFocus(object sender, EventArgs e)
        {
        }

        private void m_WorkbookView_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void m_WorkbookView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void m_WorkbookView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        public void PerformUndo()
        {
        }

        public void PerformRedo()
        {
        }

        private void InsertCurrentDate()
        {
        }

        private void m_WorkbookView_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void m_WorkbookView_CellBeginEdit(object sender, CellBeginEditEventArgs e)
        {
        }
        
        private void RenameLinks(string strOldSheet, string strNewSheet)
        {
        }

        private void DeleteLinks(string strSheet)
        {
        }

        /// <summary>
        /// Puts each linked report field's value into its cell, entered as typed, so the formulas
        /// that read those cells compute from the report.
        /// </summary>
        internal void PushLinkedFields()
        {
            // With no link collection loaded there is nothing to push, and no cell is touched.
            if (m_Data.Items == null)
                return;
            foreach (SpreadsheetItem item in m_Data.Items.Values)
            {
                IRange cell = GetLinkedCell(item);
                // Items with no reachable cell or no field name are skipped, and their Value stays
                // as it was.
                if (cell == null || string.IsNullOrEmpty(item.FieldName))
                    continue;
                // The fetched value is stored on the item as well, so the link record and the cell
                // hold the same value after the push.
                item.Value = m_oReport.GetFieldByNameValue(item.FieldName);
                cell.Formula = item.Value;
            }
        }

        /// <summary>
        /// The item's cell (its Row and Column): on the worksheet its Sheet numbers ("[2]" is the
        /// second), else on the active worksheet; null when there is no such worksheet or cell.
        /// </summary>
        private IRange GetLinkedCell(SpreadsheetItem item)
        {
            IWorkbook book = m_WorkbookView.ActiveWorkbook;
            IWorksheet sheet = book.ActiveWorksheet;
            int nSheet;
            // Brackets are trimmed before parsing, so "[2]" becomes 2 and selects Worksheets[1]. A
            // Sheet value that is not numeric, such as "Sheet1", fails TryParse, and the active
            // worksheet is used instead.
            if (!string.IsNullOrEmpty(item.Sheet) && int.TryParse(item.Sheet.Trim('[', ']'), out nSheet))
                sheet = nSheet >= 1 && nSheet <= book.Worksheets.Count ? book.Worksheets[nSheet - 1] : null;
            if (sheet == null || item.Row < 1 || item.Column < 1)
                return null;
            // Row and Column count from 1, while the Cells indexer counts from 0. For example, Row
            // 3 and Column 2 give Cells[2, 1], which is cell B3.
            return sheet.Cells[item.Row - 1, item.Column - 1];
        }
      
        internal void PushLinkedCells()
        {
        }  
      
        internal BaseFieldCommand ScrollToField(SpreadsheetItem oItem)
        {
            return null;
        }

        internal BaseFieldCommand GetField(SpreadsheetItem oItem)
        {
            return null;
        }
            
        /// <summary>
        /// Opens a workbook file into the view with the links of its SpreadsheetInfo data file,
        /// and fills the linked cells from the report's fields.
        /// </summary>
        internal void OpenWorksheet(string strWorksheetFile, string strWorksheetData)
        {
            // The opened workbook becomes the active workbook, and GetLinkedCell resolves sheet
            // numbers against it.
            m_WorkbookView.ActiveWorkbook = m_WorkbookView.ActiveWorkbookSet.Workbooks.Open(strWorksheetFile);
            // Links have to be loaded before the push, because PushLinkedFields reads m_Data.Items
            // and returns at once when Items is null.
            m_Data.LoadDataFile(strWorksheetData);
            PushLinkedFields();
        }

        internal void HookupFieldChangedEvents()
        {
        }

        public void UpdateToolbarState()
        {
        }

        public void UpdateLinks(FormCommand fcOld, FormCommand fcNew)
        {
        }

        public void RemoveLinks(FormCommand fc)
        {
        }

        private bool LinkExists(BaseFieldCommand command, string strLinkType)
        {
            return false;
        }
        private BaseFieldCommand GetMainFieldFromShare(BaseFieldCommand field)
        {
            return null;
        }

        private BaseFieldCommand GetSxSFieldFromShare(BaseFieldCommand field)
        {
            return null;
        }

        public bool LinkField()
        {
            return false;
        }

        public bool LinkField(IRange cells, BaseFieldCommand field)
        {
            return false;
        }

        public void LinkCell()
        {
        }

        private void oCurField_OnUnlockAllowed(BaseFieldCommand a_Command, ref bool a_bUnlockAllowed)
        {
        }

        public bool IsDirty()
        {
            return false;
        }

        public bool FormatCell()
        {
            return false;
        }

        public bool Unlink()
        {
            return false;
        }

        public bool New()
        {
            return false;
        }

        public bool Open()
        {
            return false;
        }

        private int UpgradeWorkSheet(string strWorksheetFile, string strWorksheetData, string strNewWorksheetFile, string strNewWorksheetData)
        {
            return 0;
        }

        public bool Save(string strFolder, string strWorkbookName)
        {
            return false;
        }

        public bool Print(DialogResult dlgResult, SpreadsheetGear.Printing.PrintWhat printWhat)
        {
            return false;
        }
            
        public void InsertCells(InsertShiftDirection isd, CellsRowsColumns crc)
        {
        }

        private void SaveLinkedCellValues()
        {
        }

        public void DeleteCells(DeleteShiftDirection dsd, CellsRowsColumns crc)
        {
        }
            
        public void ShowShapes()
        {
        }
            
        public void ShowCharts()
        {
        }
            
        public void ShowWorkbookExplorer()
        {
        }
            
        public void ClearContents()
        {
        }
            
        public void ClearContents(bool bRemoveLinks)
        {
        }
            
        public void AddWorksheet()
        {
        }
            
        public void DeleteWorksheet(bool promptUser = true)
        {
        }

        public void RenameWorksheet(string strName)
        {
        }

        public void Copy()
        {
        }

        public void Cut()
        {
        }

        public void Paste()
        {
        }

        public void PasteSpecial(SpreadsheetGear.PasteType pasteType, SpreadsheetGear.PasteOperation pasteOperation, bool bSkipBlanks, bool bTranspose)
        {
        }

        private bool SaveCopyCutLinks(ClipboardAction eAction)
        {
            return false;
        }

        private void StartPasteTimer()
        {
        }

        private void StopPasteTimer()
        {
        }

        private void tmrPaste_Tick(object sender, EventArgs e)
        {
        }

        private void FindWindowThread(object oSpreadsheetEngine)
        {
        }

        private void RemoveLinksInRangeSelection()
        {
        }

        private void MoveLinksDown(int nRow, int nCol, string strSheet, CellsRowsColumns crc)
        {
        }

        private void MoveLinksRight(int nRow, int nCol, string strSheet, CellsRowsColumns crc)
        {
        }

        private void MoveLinksLeft(int nRow, int nCol, string strSheet, CellsRowsColumns crc)
        {
        }

        private void MoveLinksLeft(int nRow, int nCol, string strSheet, CellsRowsColumns crc, int nNumColsDeleted)
        {
        }

        private void MoveLinksUp(int nRow, int nCol, string strSheet, CellsRowsColumns crc)
        {
        }

        private void MoveLinksUp(int nRow, int nCol, string strSheet, CellsRowsColumns crc, int nRowsDeleted)
        {
        }

        public void NameRange(string strName, SpreadsheetGear.IRange range)
        {
        }

        #region IDisposable members

        public void Dispose()
        {
        }

        protected void Dispose(bool bDisposing)
        {
        }
        #endregion
    }
}
