/*
 * Shows a report's forms and pages as grid rows in which the user reorders, renames, splits and
 * marks them for signing, printing or the table of contents, or picks one to jump to. Each row
 * keeps a FormsGridInfo in its hidden first cell, and FillRow turns that info into the visible
 * title, icon, printer and split cells; most row readers and writers reach it through FormGridInfo
 * by row index. Rows come from LoadGrid (one per PageCommand), from AddContentsForm (a whole form
 * with no page yet, which LinkFormPages later ties to pages) or from AddRow for the sign dialog,
 * and each of these, like RemoveContentsForm and MoveRow, ends with RenumberPages. The mode set
 * through GridMode picks the visible columns, and LoadGrid sets it before filling rows because
 * FillRow chooses icons by it. User actions reach the host through events, and a selection jumps
 * to its page only after a double-click interval, while m_bLoading and m_bSuppressJumpToEvent keep
 * selections made by code from jumping.
 */
namespace eldefen.Appraisal.BusinessUI.Controls
{
    using ReportLibrary.Engines.Reporting.Commands;
    using eldefen.Appraisal.BusinessUI.Controls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using static ReportLibrary.Engines.Rendering.PrintEngine;

    /// <summary>
    /// A user control that wraps one DoubleBufferedDataGridView, whose columns are built in
    /// InitializeComponent in the order CellIndex names them, together with a context menu, two
    /// timers and a popup of page sections.
    /// </summary>
    public class FormsGrid : UserControl
    {
        /// <summary>
        /// Column names, set once by the static constructor and given to the columns in
        /// InitializeComponent.
        /// </summary>
        public static string COLUMN_TAG;
        public static string COLUMN_SIGNICON;
        public static string COLUMN_SIGNEDCHECK;
        public static string COLUMN_PRINTCHECK;
        public static string COLUMN_FORMNAME;
        public static string COLUMN_PAGENUMBER;
        public static string COLUMN_SHOWINTOCCHECK;
        public static string COLUMN_PRINTERTYPECOMBO;
        public static string COLUMN_SPLITFORMIMAGE;
        public static string PAGE_TAG;
        public static string PAGE_END_TAG;
        /// <summary>
        /// Read by FillRow, the mouse handlers and CanDrop; GridMode's setter also re-applies
        /// column visibility whenever it is assigned.
        /// </summary>
        private FormsGridMode m_eGridMode;
        private PrintMode m_ePrintMode;
        /// <summary>
        /// The list the parameterless loaders rebuild from; LoadGrid stores the caller's list
        /// itself here, not a copy.
        /// </summary>
        private List<PageCommand> m_lstPages;
        private bool m_bShowPageIcons;
        /// <summary>
        /// Single-shot delay of the system double-click time between a selection and its jump, so a
        /// double click can cancel the jump.
        /// </summary>
        private System.Windows.Forms.Timer m_tmrClick;
        /// <summary>
        /// Two-pixel black bar drawn across the grid at the place where a dragged row would land.
        /// </summary>
        private System.Windows.Forms.Panel m_DragDropMarker;
        private bool m_bDragDropEnabled;
        private bool m_bRenameEnabled;
        private bool m_bHotTracking;
        /// <summary>
        /// -1 (set by Init) means that no row is hovered; 0 is the first row.
        /// </summary>
        private int m_nHoverMouseRow;
        private JumpPopup m_JumpPopup;
        /// <summary>
        /// True while LoadGrid or MoveRow changes rows, so the selection changes they cause start
        /// no jump.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Set by SelectRowByPage only for the span of its own selection change, then reset in a
        /// finally block.
        /// </summary>
        private bool m_bSuppressJumpToEvent;
        private bool m_bFirstPaintReceived;
        /// <summary>
        /// The row being dragged, or -1 (set by Init) while no drag is in progress.
        /// </summary>
        private int m_nDragRowIndex;
        private bool m_bSplitFormEnabled;
        public static bool FORM_SPLIT = false;
        /// <summary>
        /// Shared by every grid and false until set; GridMode reads it only when assigned, so a
        /// change shows or hides the split column only at the next GridMode assignment.
        /// </summary>
        public static bool CAN_SPLIT;
        public FormsGrid()
        {
            // Without a mode the grid starts as a table-of-contents grid.
            Init(FormsGridMode.CONTENTS);
        }
        public FormsGrid(FormsGridMode mode)
        {
            Init(mode);
        }
        /// <summary>
        /// The static constructor runs once, before the first instance is created or any static
        /// member is used. Values set here are in place before any grid reads them: the column
        /// names and the markers that bracket a page's number in a row title.
        /// </summary>
        static FormsGrid()
        {
            COLUMN_TAG = "colTag";
            COLUMN_SIGNICON = "colSignIcon";
            COLUMN_SIGNEDCHECK = "colSign";
            COLUMN_PRINTCHECK = "colPrint";
            COLUMN_FORMNAME = "colFormPageName";
            COLUMN_PAGENUMBER = "colPageNumber";
            COLUMN_SHOWINTOCCHECK = "colShowInTOC";
            COLUMN_PRINTERTYPECOMBO = "colPrinterType";
            COLUMN_SPLITFORMIMAGE = "colSplitForm";
            // The tag starts with a space, so a form titled Report on its second page shows as
            // "Report [2]".
            PAGE_TAG = " [";
            PAGE_END_TAG = "]";
        }
        /// <summary>
        /// Everything a row stands for: a page (Page set) or a whole form that has no page yet
        /// (Page null, PageCount its number of pages).
        /// </summary>
        public class FormsGridInfo
        {
            public PageCommand Page;
            public int PageCount;
            public int PageNumber;
            public string FormName;
            public string FormTitle;
            public string PageTitle;
            public bool IsSplit;
            public bool CanSplit;
            public string IconKey;
            public bool HasJumpToSections;
            /// <summary>
            /// At least 1 for any info built from a page; the parameterless constructor starts it
            /// at 1.
            /// </summary>
            public int Copies;
            public PrinterTypes PrinterType;
            public FormsGridInfo()
            {
                Copies = 1;
            }
            /// <summary>
            /// The page must not be null, since its form is read at once; a page without a form
            /// counts as a one-page form whose first page it is.
            /// </summary>
            public FormsGridInfo(PageCommand a_Page, bool a_IsSplit, bool a_CanSplit) : this()
            {
                Page = a_Page;
                IsSplit = a_IsSplit;
                CanSplit = a_CanSplit;
                FormCommand oForm = a_Page.FormCommand;
                FormName = oForm == null ? null : oForm.FormName;
                // An empty form title falls back to the form's name.
                FormTitle = oForm == null ? null : (String.IsNullOrEmpty(oForm.Title) ? oForm.FormName : oForm.Title);
                PageTitle = a_Page.Title;
                PageCount = oForm == null ? 1 : oForm.PageCount;
                PageNumber = 1;
                // Finds the page's place in its form by reference; when the page is not among the
                // form's pages, the number stays 1.
                if (oForm != null)
                    for (int i = 0; i < oForm.PageCount; i++)
                        if (oForm[i] == a_Page)
                            PageNumber = i + 1;
                IconKey = a_Page.IconKey;
                HasJumpToSections = PageHasJumpToSections(a_Page);
                // A page with 0 or a negative count of printed copies still gets 1.
                Copies = Math.Max(1, a_Page.PrintedCopies);
                PrinterType = a_Page.LastPrinterType;
            }
            /// <summary>
            /// For a form row with no jump-to sections.
            /// </summary>
            public FormsGridInfo(string a_FormName, string a_FormTitle, int a_PageCount, string a_IconKey)
                : this(a_FormName, a_FormTitle, a_PageCount, a_IconKey, false)
            {
            }
            /// <summary>
            /// Builds the info of a whole form with no page, starting at page 1; AddContentsForm
            /// passes a generated key as the form name.
            /// </summary>
            public FormsGridInfo(string a_FormName, string a_FormTitle, int a_PageCount, string a_IconKey, bool a_bHasJumpToSections) : this()
            {
                FormName = a_FormName;
                FormTitle = a_FormTitle;
                PageCount = a_PageCount;
                PageNumber = 1;
                IconKey = a_IconKey;
                HasJumpToSections = a_bHasJumpToSections;
            }
            /// <summary>
            /// A page has jump-to sections when it holds a SectionCommand (a named place on the page).
            /// </summary>
            private bool PageHasJumpToSections(PageCommand oPage)
            {
                return oPage.FindCommands<SectionCommand>().Count > 0;
            }

        }
    
        /// <summary>
        /// InitializeComponent must run first, since the GridMode setter at the end changes the
        /// visibility of columns it creates.
        /// </summary>
        private void Init(FormsGridMode mode)
        {
            InitializeComponent();
            m_nHoverMouseRow = -1;
            m_nDragRowIndex = -1;
            m_bRenameEnabled = true;
            m_bSplitFormEnabled = true;
            m_bDragDropEnabled = true;
            m_lstPages = new List<PageCommand>();
            m_JumpPopup = new JumpPopup();
            // The popup's section choice is passed on to the host as OnJumpToPage.
            m_JumpPopup.OnJumpToSection += m_JumpPopup_OnJumpToSection;
            m_JumpPopup.VisibleChanged += m_JumpPopup_VisibleChanged;
            GridMode = mode;
        }

        /// <summary>
        /// When on, the row under the mouse is drawn on light blue; a change repaints the grid at
        /// once.
        /// </summary>
        public bool HotTracking
        {
            get
            {
                return m_bHotTracking;
            }
            set
            {
                m_bHotTracking = value;
                dgFormsGrid.Invalidate();
            }
        }

        /// <summary>
        /// Gives the host the inner grid itself, for anything the wrappers below do not cover.
        /// </summary>
        public DataGridView DataGridView
        {
            get
            {
                return dgFormsGrid;
            }
        }

        public DataGridViewRowCollection Rows
        {
            get
            {
                return dgFormsGrid.Rows;
            }
        }

        public DataGridViewRow CurrentRow
        {
            get
            {
                return dgFormsGrid.CurrentRow;
            }
        }

        public DataGridViewColumnCollection Columns
        {
            get
            {
                return dgFormsGrid.Columns;
            }
        }

        public bool CommitEdit(DataGridViewDataErrorContexts context)
        {
            return dgFormsGrid.CommitEdit(context);
        }
        public DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                return dgFormsGrid.SelectedRows;
            }
        }

        public int RowCount
        {
            get
            {
                return dgFormsGrid.RowCount;
            }
        }

        public void ClearSelection()
        {
            dgFormsGrid.ClearSelection();
        }
        public DataGridView.HitTestInfo HitTest(int x, int y)
        {
            return dgFormsGrid.HitTest(x, y);
        }
        /// <summary>
        /// Single-shot 600 ms hover delay before the section popup opens in the jump-to grid.
        /// </summary>
        private Timer tmrPopup;
        /// <summary>
        /// DefaultValue only tells the designer which value needs no serialization and what Reset
        /// restores; Init starts every grid with renaming on.
        /// </summary>
        [DefaultValue(true)]
        public bool RenameEnabled
        {
            get
            {
                return m_bRenameEnabled;
            }
            set
            {
                m_bRenameEnabled = value;
            }
        }
        /// <summary>
        /// As with RenameEnabled, the attribute is for the designer; Init starts every grid with
        /// splitting on.
        /// </summary>
        [DefaultValue(true)]
        public bool SplitFormEnabled
        {
            get
            {
                return m_bSplitFormEnabled;
            }
            set
            {
                m_bSplitFormEnabled = value;
                // Re-assigning the same mode re-applies column visibility, which hides or shows
                // the split column.
                GridMode = m_eGridMode;
            }
        }
        public bool DragDropEnabled
        {
            get
            {
                return m_bDragDropEnabled;
            }
            set
            {
                m_bDragDropEnabled = value;
                // The inner grid then stops taking drops; CanDrop also checks the flag, so no move
                // is offered.
                dgFormsGrid.AllowDrop = value;
            }
        }
        /// <summary>
        /// The mode picks the columns shown: sign marks in SIGN, print marks in the PRINT modes
        /// (with the printer of each page in PRINT_CUSTOM), table-of-contents marks and the split
        /// button in CONTENTS.
        /// </summary>
        public FormsGridMode GridMode
        {
            get
            {
                return m_eGridMode;
            }
            set
            {
                m_eGridMode = value;
                bool bPrint = value == FormsGridMode.PRINT || value == FormsGridMode.PRINT_SIGNED || value == FormsGridMode.PRINT_CUSTOM;
                // The sign icon column also carries page icons, so ShowPageIcons keeps it shown in
                // every mode.
                colSignIcon.Visible = value == FormsGridMode.SIGN || value == FormsGridMode.PRINT_SIGNED || m_bShowPageIcons;
                colSign.Visible = value == FormsGridMode.SIGN;
                colPrint.Visible = bPrint;
                colPrinterType.Visible = value == FormsGridMode.PRINT_CUSTOM;
                colShowInTOC.Visible = value == FormsGridMode.CONTENTS;
                // The split button needs all three: the contents mode, SplitFormEnabled and the
                // shared CAN_SPLIT.
                colSplitForm.Visible = value == FormsGridMode.CONTENTS && m_bSplitFormEnabled && CAN_SPLIT;
            }
        }
        /// <summary>
        /// Only stored here; nothing in the grid reads it.
        /// </summary>
        public PrintMode GridPrintMode
        {
            get
            {
                return m_ePrintMode;
            }
            set
            {
                m_ePrintMode = value;
            }
        }
        public List<PageCommand> Pages
        {
            get
            {
                return m_lstPages;
            }
            set
            {
                m_lstPages = value;
            }
        }
        public bool ShowPageIcons
        {
            get
            {
                return m_bShowPageIcons;
            }
            set
            {
                m_bShowPageIcons = value;
                // Re-applies the mode so the icon column follows the new setting.
                GridMode = m_eGridMode;
            }
        }
        public bool ShowInTOC(int a_nIndex)
        {
            // An empty cell reads as false.
            return Convert.ToBoolean(dgFormsGrid.Rows[a_nIndex].Cells[(int)CellIndex.ShowInTOC].Value);
        }
        public string FormName(int a_nIndex)
        {
            return FormGridInfo(a_nIndex).FormName;
        }
        public int PageNumber(int a_nIndex)
        {
            // The number RenumberPages last wrote for the row, not the page's number within its
            // form.
            return Convert.ToInt32(dgFormsGrid.Rows[a_nIndex].Cells[(int)CellIndex.PageNumber].Value);
        }
        /// <summary>
        /// Null when the row's tag cell holds no FormsGridInfo; callers that read a member of the
        /// result need a row that has one.
        /// </summary>
        public FormsGridInfo FormGridInfo(int a_nIndex)
        {
            return dgFormsGrid.Rows[a_nIndex].Cells[(int)CellIndex.Tag].Value as FormsGridInfo;
        }
        public PageCommand GetPage(int a_nIndex)
        {
            FormsGridInfo oInfo = FormGridInfo(a_nIndex);
            return oInfo == null ? null : oInfo.Page;
        }
        public PageCommand GetSelectedPage()
        {
            if (dgFormsGrid.CurrentRow == null)
                return null;
            return GetPage(dgFormsGrid.CurrentRow.Index);
        }
        /// <summary>
        /// The row must already hold an info; the new page takes its place there and the row is
        /// redrawn, but the info's title and numbers are not rebuilt from the page.
        /// </summary>
        public void SetPage(PageCommand l_Page, int a_nIndex)
        {
            FormsGridInfo oInfo = FormGridInfo(a_nIndex);
            oInfo.Page = l_Page;
            FillRow(dgFormsGrid.Rows[a_nIndex], oInfo);
        }
        /// <summary>
        /// The index of the first row of the form of that name (or key), or -1.
        /// </summary>
        public int GetPageIndex(string a_strFormName)
        {
            for (int i = 0; i < dgFormsGrid.Rows.Count; i++)
                if (FormName(i) == a_strFormName)
                    return i;
            return -1;
        }
        /// <summary>
        /// Null both for rows without a page and for pages without a form.
        /// </summary>
        public FormCommand ParentForm(int a_nIndex)
        {
            PageCommand oPage = GetPage(a_nIndex);
            return oPage == null ? null : oPage.FormCommand;
        }
        public bool IsSplit(int a_nIndex)
        {
            return FormGridInfo(a_nIndex).IsSplit;
        }
        public string GetIconKey(int a_nIndex)
        {
            return FormGridInfo(a_nIndex).IconKey;
        }
        /// <summary>
        /// The key goes to the page too, so it lasts beyond the grid.
        /// </summary>
        public void SetIconKey(int a_nIndex, string a_strIconKey)
        {
            FormsGridInfo oInfo = FormGridInfo(a_nIndex);
            oInfo.IconKey = a_strIconKey;
            if (oInfo.Page != null)
                oInfo.Page.IconKey = a_strIconKey;
            FillRow(dgFormsGrid.Rows[a_nIndex], oInfo);
        }
        /// <summary>
        /// Gives the row a new title: the page's title where the row is a page, else the form's.
        /// </summary>
        public void RenameForm(string a_strTitle, int a_nIndex)
        {
            FormsGridInfo oInfo = FormGridInfo(a_nIndex);
            if (oInfo.Page != null)
            {
                oInfo.PageTitle = a_strTitle;
                oInfo.Page.Title = a_strTitle;
            }
            else
                oInfo.FormTitle = a_strTitle;
            // Only the title cell is refreshed; icon and split cells keep their values.
            dgFormsGrid.Rows[a_nIndex].Cells[(int)CellIndex.FormName].Value = GetPageDisplayTitle(oInfo);
        }
        public bool CanSplit(int a_nIndex)
        {
            // A row can be split only when its form has several pages and splitting is on both for
            // this grid and for all grids.
            return FormGridInfo(a_nIndex).CanSplit && m_bSplitFormEnabled && CAN_SPLIT;
        }
        /// <summary>
        /// Selects the row of the page and returns its index (-1 when the page has no row). With
        /// a_bSuppressJumpToEvent the selection raises no OnJumpToPage.
        /// </summary>
        public int SelectRowByPage(PageCommand a_Page, bool a_bSuppressJumpToEvent)
        {
            // Pages are compared by reference, so a null page selects the first row that has no
            // page.
            for (int i = 0; i < dgFormsGrid.Rows.Count; i++)
            {
                if (GetPage(i) != a_Page)
                    continue;
                // The selection change events raised by the next lines read this flag while they
                // run.
                m_bSuppressJumpToEvent = a_bSuppressJumpToEvent;
                try
                {
                    dgFormsGrid.ClearSelection();
                    dgFormsGrid.CurrentCell = dgFormsGrid.Rows[i].Cells[(int)CellIndex.FormName];
                    dgFormsGrid.Rows[i].Selected = true;
                }
                finally
                {
                    m_bSuppressJumpToEvent = false;
                }
                return i;
            }
            return -1;
        }
        /// <summary>
        /// The first key of that form and section that no row uses yet.
        /// </summary>
        protected string GetNextFormKey(string strFormCode, string strSecCode)
        {
            // Counts up from 1 until a key is free: with rows named A.B.1 and A.B.2 the result is
            // A.B.3.
            int nInstance = 1;
            while (GetPageIndex(BuildFormKey(strFormCode, strSecCode, nInstance)) >= 0)
                nInstance++;
            return BuildFormKey(strFormCode, strSecCode, nInstance);
        }
        /// <summary>
        /// For form code A, section code B and instance 2 the key is "A.B.2".
        /// </summary>
        protected string BuildFormKey(string strFormCode, string strSecCode, int nFormInstance)
        {
            return String.Format("{0}.{1}.{2}", strFormCode, strSecCode, nFormInstance);
        }
        public void ClearGrid()
        {
            // Only the rows go; the page list is kept.
            dgFormsGrid.Rows.Clear();
        }
        /// <summary>
        /// One row per page, in the order of the list, numbered from 1.
        /// </summary>
        public bool LoadGrid(List<PageCommand> pages, FormsGridMode eMode)
        {
            m_bLoading = true;
            try
            {
                // The mode comes first, because FillRow picks each row's icon by it.
                GridMode = eMode;
                m_lstPages = pages;
                ClearGrid();
                // With no list the grid is left empty and the stored list becomes null.
                if (pages == null)
                    return false;
                foreach (PageCommand oPage in pages)
                {
                    FormCommand oForm = oPage.FormCommand;
                    // Only a page of a form with more than one page gets a split button.
                    bool bCanSplit = oForm != null && oForm.PageCount > 1;
                    AddInfoRow(new FormsGridInfo(oPage, oPage.FormSplit, bCanSplit), -1, oPage.ShowInTOC);
                }
                RenumberPages();
                // Adding rows selects the first one; clearing keeps the new grid without a
                // selected row.
                dgFormsGrid.ClearSelection();
                return true;
            }
            finally
            {
                m_bLoading = false;
            }
        }
        /// <summary>
        /// Null, empty and "None" all show picNone; any key not listed shows picDefault.
        /// </summary>
        private Image GetIcon(string a_strIconKey)
        {
            switch (a_strIconKey)
            {
                case null:
                case "":
                case "None": return picNone.Image;
                case "MajorForm": return picMajorForm.Image;
                case "MinorForm": return picMinorForm.Image;
                case "PhotoPage": return picPhotoPage.Image;
                case "Sketch": return picSketch.Image;
                case "LocationMap": return picLocationMap.Image;
                case "Invoice": return picInvoice.Image;
                default: return picDefault.Image;
            }
        }
        /// <summary>
        /// Adds a row for a whole form with no page yet, named by a fresh key so that two copies of
        /// one form and section stay apart, and returns its index.
        /// </summary>
        public int AddContentsForm(string a_strFormName, string a_strSecCode, string a_strFormTitle, int a_nPageCount, string a_strIconKey, int a_nInsertIndex, bool a_bShowInTOC)
        {
            FormsGridInfo oInfo = new FormsGridInfo(GetNextFormKey(a_strFormName, a_strSecCode), a_strFormTitle, a_nPageCount, a_strIconKey);
            int nIndex = AddInfoRow(oInfo, a_nInsertIndex, a_bShowInTOC);
            // Renumbers because every row after the new one moves on by the form's page count.
            RenumberPages();
            return nIndex;
        }
        public int AddContentsForm(string a_strFormName, string a_strSecCode, string a_strFormTitle, int a_nPageCount, string a_strIconKey, int a_nInsertIndex)
        {
            return AddContentsForm(a_strFormName, a_strSecCode, a_strFormTitle, a_nPageCount, a_strIconKey, a_nInsertIndex, true);
        }
        public int AddContentsForm(string a_strFormName, string a_strSecCode, string a_strFormTitle, int a_nPageCount, string a_strIconKey)
        {
            return AddContentsForm(a_strFormName, a_strSecCode, a_strFormTitle, a_nPageCount, a_strIconKey, -1);
        }
        /// <summary>
        /// Only the grid row goes; the page list and the page objects are not touched.
        /// </summary>
        public void RemoveContentsForm(int a_nIndex)
        {
            dgFormsGrid.Rows.RemoveAt(a_nIndex);
            RenumberPages();
        }
        public bool LoadContentsGrid()
        {
            return LoadGrid(m_lstPages, FormsGridMode.CONTENTS);
        }
        public bool LoadJumpToGrid()
        {
            return LoadGrid(m_lstPages, FormsGridMode.JUMPTO);
        }
        public bool LoadGrid()
        {
            return LoadGrid(m_lstPages, m_eGridMode);
        }
        /// <summary>
        /// Numbers the rows' pages in grid order from 1; a row of a whole form counts its pages.
        /// </summary>
        public void RenumberPages()
        {
            int nPage = 1;
            foreach (DataGridViewRow oRow in dgFormsGrid.Rows)
            {
                FormsGridInfo oInfo = oRow.Cells[(int)CellIndex.Tag].Value as FormsGridInfo;
                oRow.Cells[(int)CellIndex.PageNumber].Value = nPage;
                if (oInfo != null && oInfo.Page != null)
                    oInfo.Page.PageNumber = nPage.ToString();
                // A row without info or with a page takes one number; a form row takes its page
                // count, or 1 when that is 0 or less.
                nPage += (oInfo == null || oInfo.Page != null) ? 1 : Math.Max(1, oInfo.PageCount);
            }
        }
        /// <summary>
        /// Marks or unmarks every row in the column of the mode: sign, print or table of contents.
        /// </summary>
        public void MarkAll(FormsGridMode a_Mode, bool bSelect)
        {
            // SIGN marks the sign column, CONTENTS the table-of-contents column and every other
            // mode the print column.
            CellIndex eCell = a_Mode == FormsGridMode.SIGN ? CellIndex.Signed : a_Mode == FormsGridMode.CONTENTS ? CellIndex.ShowInTOC : CellIndex.Print;
            // Any edit in progress is ended first, so no cell is still in edit mode when its value
            // is set.
            dgFormsGrid.EndEdit();
            foreach (DataGridViewRow oRow in dgFormsGrid.Rows)
            {
                oRow.Cells[(int)eCell].Value = bSelect;
                // Each row raises its own mark event, so listeners get one call per row.
                MarkChanged(oRow.Index, eCell, bSelect);
            }
        }
        /// <summary>
        /// Moves a row to another place, renumbers the pages and raises OnPageMoved with the page
        /// moved and the page that held the new place.
        /// </summary>
        public void MoveRow(int a_nFrom, int a_nTo)
        {
            if (a_nFrom == a_nTo)
                return;
            // The pages are read before the row is moved, while both indices still point at the
            // rows they had.
            PageCommand oPageFrom = GetPage(a_nFrom);
            PageCommand oPageTo = GetPage(a_nTo);
            DataGridViewRow oRow = dgFormsGrid.Rows[a_nFrom];
            m_bLoading = true;
            try
            {
                dgFormsGrid.Rows.RemoveAt(a_nFrom);
                // a_nTo counts after the removal: moving row 1 to 3 in five rows leaves the row at
                // index 3, below the row that was there.
                dgFormsGrid.Rows.Insert(a_nTo, oRow);
                RenumberPages();
                dgFormsGrid.ClearSelection();
                // Setting the current cell changes the selection, which m_bLoading keeps from
                // starting a jump.
                dgFormsGrid.CurrentCell = dgFormsGrid.Rows[a_nTo].Cells[(int)CellIndex.FormName];
            }
            finally
            {
                m_bLoading = false;
            }
            // Raised after m_bLoading is cleared, so a listener sees the grid in its normal state.
            PageMoved(oPageFrom, oPageTo);
        }
        /// <summary>
        /// Toggles the split of the current row's form; nothing happens when no row is current.
        /// </summary>
        private void SplitForm()
        {
            if (dgFormsGrid.CurrentRow == null)
                return;
            int nIndex = dgFormsGrid.CurrentRow.Index;
            SplitForm(nIndex, !IsSplit(nIndex));
        }
        private string GetPageDisplayTitle(FormsGridInfo a_Info)
        {
            return GetPageDisplayTitle(a_Info, false);
        }
        /// <summary>
        /// The page's own title, else its form's; a page of a form of several pages (not split)
        /// gets its number in the form between PAGE_TAG and PAGE_END_TAG unless a_bStripBrackets.
        /// </summary>
        private string GetPageDisplayTitle(FormsGridInfo a_Info, bool a_bStripBrackets)
        {
            // The page's title wins, then the form's title, then the form's name.
            string strTitle = !String.IsNullOrEmpty(a_Info.PageTitle) ? a_Info.PageTitle
                : !String.IsNullOrEmpty(a_Info.FormTitle) ? a_Info.FormTitle : a_Info.FormName;
            // A split page stands alone, so it shows no number; a row without a page or of a
            // one-page form has none to show.
            if (a_bStripBrackets || a_Info.Page == null || a_Info.PageCount < 2 || a_Info.IsSplit)
                return strTitle;
            return strTitle + PAGE_TAG + a_Info.PageNumber + PAGE_END_TAG;
        }
        /// <summary>
        /// Splits (or joins) every row of the row's form: each page then stands alone, titled
        /// without its number in the form.
        /// </summary>
        public void SplitForm(int nIndex, bool bSplit)
        {
            // Rows are matched by form name, so every page row of that form that can be split
            // changes together.
            string strFormName = FormName(nIndex);
            foreach (DataGridViewRow oRow in dgFormsGrid.Rows)
            {
                FormsGridInfo oInfo = oRow.Cells[(int)CellIndex.Tag].Value as FormsGridInfo;
                if (oInfo == null || oInfo.FormName != strFormName || !oInfo.CanSplit)
                    continue;
                oInfo.IsSplit = bSplit;
                if (oInfo.Page != null)
                    oInfo.Page.FormSplit = bSplit;
                FillRow(oRow, oInfo);
            }
        }
        /// <summary>
        /// Points the rows from a_Index on at the pages of the form, in order.
        /// </summary>
        public void LinkFormPages(FormCommand a_Form, int a_Index)
        {
            for (int i = 0; i < a_Form.PageCount && a_Index + i < dgFormsGrid.Rows.Count; i++)
            {
                FormsGridInfo oInfo = FormGridInfo(a_Index + i);
                oInfo.Page = a_Form[i];
                oInfo.PageNumber = i + 1;
                oInfo.PageCount = a_Form.PageCount;
                FillRow(dgFormsGrid.Rows[a_Index + i], oInfo);
            }
            // The rows now have pages and each takes one number.
            RenumberPages();
        }
        /// <summary>
        /// Fills the list with the rows' pages in grid order.
        /// </summary>
        public void GetDisplayPages(List<PageCommand> a_Pages)
        {
            // The list is emptied first; rows without a page add nothing.
            a_Pages.Clear();
            for (int i = 0; i < dgFormsGrid.Rows.Count; i++)
            {
                PageCommand oPage = GetPage(i);
                if (oPage != null)
                    a_Pages.Add(oPage);
            }
        }
        /// <summary>
        /// Matches the order in which InitializeComponent adds the columns, so casting a column
        /// index to CellIndex names its column.
        /// </summary>
        public enum CellIndex
        {
            Tag,
            SignIcon,
            Signed,
            Print,
            FormName,
            PageNumber,
            ShowInTOC,
            PrinterType,
            SplitForm
        }
        private void dgFormsGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only once the mouse, with the left button held, leaves the name cell's
            // row it was pressed on.
            DataGridView.HitTestInfo oHit = dgFormsGrid.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Left && m_nDragRowIndex >= 0 && m_bDragDropEnabled && oHit.RowIndex != m_nDragRowIndex)
            {
                // DoDragDrop returns when the drag ends, after DragDrop has run, and the pending
                // drag is then cleared.
                dgFormsGrid.DoDragDrop(dgFormsGrid.Rows[m_nDragRowIndex], DragDropEffects.Move);
                m_nDragRowIndex = -1;
                m_DragDropMarker.Visible = false;
            }
        }
        DataGridViewTextBoxColumn colTag;
        DataGridViewImageColumn colSignIcon;
        DataGridViewCheckBoxColumn colSign;
        DataGridViewCheckBoxColumn colPrint;
        DataGridViewTextBoxColumn colFormPageName;
        DataGridViewTextBoxColumn colPageNumber;
        DataGridViewCheckBoxColumn colShowInTOC;
        DataGridViewComboBoxColumn colPrinterType;
        DataGridViewImageColumn colSplitForm;
        /// <summary>
        /// Hold the images of page icons, the sign mark and the split and reassemble buttons;
        /// FillRow and GetIcon take their Image.
        /// </summary>
        private PictureBox picNone;
        private PictureBox picMajorForm;
        private PictureBox picMinorForm;
        private PictureBox picPhotoPage;
        private PictureBox picSketch;
        private PictureBox picLocationMap;
        private PictureBox picInvoice;
        private PictureBox picDefault;
        private PictureBox picSignIcon;
        public PictureBox picSplitForms;
        public PictureBox picReassembleForms;
        private void dgFormsGrid_DragEnter(object sender, DragEventArgs e)
        {
            // Entering gets the same check and marker as moving over the grid.
            dgFormsGrid_DragOver(sender, e);
        }
        private void dgFormsGrid_DragDrop(object sender, DragEventArgs e)
        {
            m_DragDropMarker.Visible = false;
            // The drop is accepted only when DragOver left a Move effect, which it sets only where
            // CanDrop holds.
            int nTo = DropRowIndex(e);
            if (e.Data.GetDataPresent(typeof(DataGridViewRow)))
            {
                DataGridViewRow oRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
                MoveRow(oRow.Index, nTo);
            }
        }
        private void dgFormsGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            m_bFirstPaintReceived = true;
        }
        /// <summary>
        /// A mark (sign, print, table of contents) is committed at once and reported; a click on
        /// the split button splits or joins the form.
        /// </summary>
        private void dgFormsGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            // The cast relies on the column order that CellIndex follows.
            CellIndex eCell = (CellIndex)e.ColumnIndex;
            if (eCell == CellIndex.Signed || eCell == CellIndex.Print || eCell == CellIndex.ShowInTOC)
            {
                // A check box cell's value changes only when its edit is committed, so without
                // this the old value would be read.
                dgFormsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                MarkChanged(e.RowIndex, eCell, Convert.ToBoolean(dgFormsGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value));
            }
            else if (eCell == CellIndex.SplitForm && CanSplit(e.RowIndex))
            {
                // The grid splits or joins the form itself, then tells the host with a Split
                // action.
                SplitForm(e.RowIndex, !IsSplit(e.RowIndex));
                ContextMenu(FormsGridContextMenuAction.Split);
            }
        }
        private void m_JumpPopup_OnJumpToSection(PageCommand oPage, string strFieldName)
        {
            JumpToPage(oPage, strFieldName);
        }
        private void dgFormsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks open the popup only in the jump-to grid; row -1 is the header row.
            if (e.RowIndex < 0 || m_eGridMode != FormsGridMode.JUMPTO)
                return;
            FormsGridInfo oInfo = FormGridInfo(e.RowIndex);
            if (oInfo.HasJumpToSections)
                m_JumpPopup.ShowSections(oInfo.Page, dgFormsGrid, dgFormsGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Location);
        }
        private void dgFormsGrid_DragOver(object sender, DragEventArgs e)
        {
            // Starts at None so that anything but a row of this grid is refused.
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent(typeof(DataGridViewRow)))
                return;
            DataGridViewRow oRow = (DataGridViewRow)e.Data.GetData(typeof(DataGridViewRow));
            int nTo = DropRowIndex(e);
            if (!CanDrop(oRow.Index, nTo))
            {
                m_DragDropMarker.Visible = false;
                return;
            }
            e.Effect = DragDropEffects.Move;
            Rectangle rcRow = dgFormsGrid.GetRowDisplayRectangle(nTo, false);
            // The bar goes under the target row when moving down and over it when moving up, where
            // MoveRow will put the row.
            m_DragDropMarker.SetBounds(0, nTo > oRow.Index ? rcRow.Bottom - 1 : rcRow.Top, dgFormsGrid.Width, 2);
            m_DragDropMarker.Visible = true;
            m_DragDropMarker.BringToFront();
        }
        /// <summary>
        /// Rows move only in the contents grid, with drag and drop on, to another row of the grid.
        /// </summary>
        private bool CanDrop(int a_nFrom, int a_nTo)
        {
            return m_bDragDropEnabled && m_eGridMode == FormsGridMode.CONTENTS && a_nFrom != a_nTo
                && a_nFrom >= 0 && a_nTo >= 0 && a_nFrom < dgFormsGrid.Rows.Count && a_nTo < dgFormsGrid.Rows.Count;
        }
        /// <summary>
        /// Only the marks and the printer are edited in the grid; titles change through RenameForm.
        /// </summary>
        private void dgFormsGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CellIndex eCell = (CellIndex)e.ColumnIndex;
            // Editing is cancelled in every other column, including the image columns that react
            // to clicks only.
            e.Cancel = !(eCell == CellIndex.Signed || eCell == CellIndex.Print || eCell == CellIndex.ShowInTOC || eCell == CellIndex.PrinterType);
        }
        private void dgFormsGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox oCombo = e.Control as ComboBox;
            if (oCombo == null)
                return;
            // The grid may reuse its editing combo box, so the handler is removed before it is
            // added to keep it from running twice.
            oCombo.SelectedIndexChanged -= Combo_SelectedIndexChanged;
            oCombo.SelectedIndexChanged += Combo_SelectedIndexChanged;
        }
        private void dgFormsGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click stops the pending jump of its first click.
            m_tmrClick.Stop();
            if (e.RowIndex >= 0 && (CellIndex)e.ColumnIndex == CellIndex.FormName && m_bRenameEnabled)
                ContextMenu(FormsGridContextMenuAction.Rename);
        }
        /// <summary>
        /// Hidden columns after the grid's own, named colGroupGUID, colPageGUID and colColorState,
        /// that CommonGridColumns reaches by index.
        /// </summary>
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        /// <summary>
        /// The printer chosen for a page in the custom print grid goes to its row and its page.
        /// </summary>
        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox oCombo = (ComboBox)sender;
            if (dgFormsGrid.CurrentRow == null || oCombo.SelectedItem == null)
                return;
            // The combo box holds the names of PrinterTypes, so each item parses back to its
            // value.
            PrinterTypes eType = (PrinterTypes)Enum.Parse(typeof(PrinterTypes), oCombo.SelectedItem.ToString());
            FormsGridInfo oInfo = FormGridInfo(dgFormsGrid.CurrentRow.Index);
            oInfo.PrinterType = eType;
            if (oInfo.Page != null)
                oInfo.Page.LastPrinterType = eType;
        }
        /// <summary>
        /// Public so the host can change the menu, for example when it gets MenuOpening.
        /// </summary>
        public ContextMenuStrip mnuContext;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripMenuItem splitFormToolStripMenuItem;
        public delegate void OnPageMarkedToPrintHandler(int a_Row, bool a_bMarked);
        /// <summary>
        /// An event with no subscribers is null; the raisers below invoke each event only when it
        /// has one.
        /// </summary>
        public event OnPageMarkedToPrintHandler OnPageMarkedToPrint;
        /// <summary>
        /// Raised for each row whose print mark changes, with the row's index and its new mark.
        /// </summary>
        public void PageMarkedToPrint(int a_Row, bool a_bMarked)
        {
            OnPageMarkedToPrint?.Invoke(a_Row, a_bMarked);
        }
        public delegate void PageMarkedToSignHandler(int a_Row, bool a_bMarked);
        public event PageMarkedToSignHandler OnPageMarkedToSign;
        /// <summary>
        /// Raised for each row whose sign mark changes; MarkChanged has already set the row's
        /// colour state.
        /// </summary>
        public void PageMarkedToSign(int a_Row, bool a_bMarked)
        {
            OnPageMarkedToSign?.Invoke(a_Row, a_bMarked);
        }
        public delegate void OnJumpToPageHandler(PageCommand oPage, string strFieldName);
        public event OnJumpToPageHandler OnJumpToPage;
        /// <summary>
        /// A null field name, as DoJump sends, means the page itself; the popup sends the chosen
        /// section's field.
        /// </summary>
        public void JumpToPage(PageCommand oPage, string strFieldName)
        {
            OnJumpToPage?.Invoke(oPage, strFieldName);
        }
        public delegate void OnPageMovedHandler(PageCommand a_oPageFrom, PageCommand a_oPageTo);
        public event OnPageMovedHandler OnPageMoved;
        /// <summary>
        /// The pages are the moved row's and the target row's from before the move; either can be
        /// null for a row without a page.
        /// </summary>
        public void PageMoved(PageCommand a_oPageFrom, PageCommand a_oPageTo)
        {
            OnPageMoved?.Invoke(a_oPageFrom, a_oPageTo);
        }
        public delegate void OnContextMenuHandler(FormsGridContextMenuAction a_eAction);
        public event OnContextMenuHandler OnContextMenu;
        /// <summary>
        /// The grid has already split or joined the form before it raises Split; Remove and Rename
        /// are left to the host.
        /// </summary>
        public enum FormsGridContextMenuAction
        {
            Remove,
            Rename,
            Split,
            MenuOpening
        }
        public void ContextMenu(FormsGridContextMenuAction a_eAction)
        {
            OnContextMenu?.Invoke(a_eAction);
        }
        private void dgFormsGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header; it counts as no row.
            m_nHoverMouseRow = e.RowIndex;
            if (m_bHotTracking)
                dgFormsGrid.Invalidate();
            tmrPopup.Stop();
            // The popup timer restarts on every row entered, so it fires only after 600 ms on one
            // row of the jump-to grid.
            if (m_eGridMode == FormsGridMode.JUMPTO && e.RowIndex >= 0)
                tmrPopup.Start();
        }
        private void dgFormsGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            tmrPopup.Stop();
        }
        private void dgFormsGrid_MouseLeave(object sender, EventArgs e)
        {
            tmrPopup.Stop();
            // While the popup is open the hovered row keeps its highlight; the popup clears it
            // when it closes.
            if (m_JumpPopup.Visible)
                return;
            m_nHoverMouseRow = -1;
            if (m_bHotTracking)
                dgFormsGrid.Invalidate();
        }
        private void m_JumpPopup_VisibleChanged(object sender, EventArgs e)
        {
            // When the popup closes, no row counts as hovered any more.
            if (m_JumpPopup.Visible)
                return;
            m_nHoverMouseRow = -1;
            dgFormsGrid.Invalidate();
        }
        private void dgFormsGrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // An empty colour state cell reads as 0, so only rows marked signed through AddRow or
            // MarkChanged get the green background.
            if ((m_bHotTracking && e.RowIndex == m_nHoverMouseRow) || Convert.ToInt32(dgFormsGrid.Rows[e.RowIndex].Cells[(int)CommonGridColumns.ColorState].Value) == 1)
                RenderRowBackground(e);
        }
        /// <summary>
        /// A hovered row is drawn on light blue, a row whose colour state is 1 (signed) on light green.
        /// </summary>
        private void RenderRowBackground(DataGridViewRowPrePaintEventArgs e)
        {
            // Selected rows keep the grid's own selection colours.
            if ((e.State & DataGridViewElementStates.Selected) != 0)
                return;
            Color oColor = e.RowIndex == m_nHoverMouseRow && m_bHotTracking ? Color.AliceBlue : Color.Honeydew;
            using (SolidBrush oBrush = new SolidBrush(oColor))
                e.Graphics.FillRectangle(oBrush, e.RowBounds);
            // The grid then paints the row without its own backgrounds over the fill.
            e.PaintParts &= ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.ContentBackground);
            // The cells take the same colour, so their painted parts match the fill.
            foreach (DataGridViewCell oCell in dgFormsGrid.Rows[e.RowIndex].Cells)
                oCell.Style.BackColor = oColor;
        }
        private void tmrPopup_Tick(object sender, EventArgs e)
        {
            // The timer is stopped so it fires once per hover.
            tmrPopup.Stop();
            // The hovered row may have gone since the timer started, and no second popup opens
            // over an open one.
            if (m_nHoverMouseRow < 0 || m_nHoverMouseRow >= dgFormsGrid.Rows.Count || m_JumpPopup.Visible)
                return;
            FormsGridInfo oInfo = FormGridInfo(m_nHoverMouseRow);
            if (oInfo.HasJumpToSections)
            {
                Rectangle rcRow = dgFormsGrid.GetRowDisplayRectangle(m_nHoverMouseRow, false);
                // The popup opens beside the row, at its right edge.
                m_JumpPopup.ShowSections(oInfo.Page, dgFormsGrid, new Point(rcRow.Right, rcRow.Top));
            }
        }
        private void DoJump(object sender, EventArgs e)
        {
            PageCommand oPage = GetSelectedPage();
            if (oPage != null)
                JumpToPage(oPage, null);
        }
        /// <summary>
        /// A selection made by the user (not while loading, moving or selecting by page) jumps
        /// to the page once the click timer ends, so a double click does not jump.
        /// </summary>
        private void dgFormsGrid_SelectionChanged(object sender, EventArgs e)
        {
            if (m_bLoading || m_bSuppressJumpToEvent)
                return;
            StartJump();
        }
        private void StartJump()
        {
            // Stopping first restarts the full wait on every new selection.
            m_tmrClick.Stop();
            m_tmrClick.Start();
        }
        private void dgFormsGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            m_tmrClick.Stop();
        }
        private void dgFormsGrid_MouseClick(object sender, MouseEventArgs e)
        {
            // A click that ended without a drag clears the row a drag would have moved.
            m_nDragRowIndex = -1;
        }
        private void m_tmrClick_Tick(object sender, EventArgs e)
        {
            // Fires once; the next selection starts it again.
            m_tmrClick.Stop();
            DoJump(sender, e);
        }
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContextMenu(FormsGridContextMenuAction.Remove);
        }
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContextMenu(FormsGridContextMenuAction.Rename);
        }
        private void splitFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu's split item toggles the current row's form, then tells the host.
            SplitForm();
            ContextMenu(FormsGridContextMenuAction.Split);
        }
        private void mnuContext_Opening(object sender, CancelEventArgs e)
        {
            // The menu opens only in the contents grid and only on a current row.
            if (dgFormsGrid.CurrentRow == null || m_eGridMode != FormsGridMode.CONTENTS)
            {
                e.Cancel = true;
                return;
            }
            int nIndex = dgFormsGrid.CurrentRow.Index;
            renameToolStripMenuItem.Enabled = m_bRenameEnabled;
            splitFormToolStripMenuItem.Enabled = CanSplit(nIndex);
            // The item reads as the opposite of the form's present state.
            splitFormToolStripMenuItem.Text = IsSplit(nIndex) ? "Reassemble Form" : "Split Form";
            // The host can still change the menu before it shows.
            ContextMenu(FormsGridContextMenuAction.MenuOpening);
        }
        /// <summary>
        /// A right click selects the row under the mouse before the context menu opens.
        /// </summary>
        private void dgFormsGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex < 0)
                return;
            dgFormsGrid.ClearSelection();
            // The current row is the one the menu's actions work on.
            dgFormsGrid.CurrentCell = dgFormsGrid.Rows[e.RowIndex].Cells[(int)CellIndex.FormName];
        }
        private void dgFormsGrid_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo oHit = dgFormsGrid.HitTest(e.X, e.Y);
            // A drag can begin only from a name cell pressed with the left button; any other press
            // clears the drag row.
            m_nDragRowIndex = (e.Button == MouseButtons.Left && oHit.Type == DataGridViewHitTestType.Cell
                && (CellIndex)oHit.ColumnIndex == CellIndex.FormName) ? oHit.RowIndex : -1;
        }
        /// <summary>
        /// The modes GridMode sets; JUMPTO shows the names and page numbers only, with the section
        /// popup.
        /// </summary>
        public enum FormsGridMode
        {
            CONTENTS,
            SIGN,
            PRINT,
            PRINT_SIGNED,
            JUMPTO,
            PRINT_CUSTOM
        }

        /// <summary>
        /// The output chosen for printing, held by GridPrintMode.
        /// </summary>
        public enum PrintMode
        {
            Printer,
            PDF,
            FAX,
            Photo
        }

        #region rows of the sign dialog (frmSign)

        /// <summary>
        /// Lets the sign dialog allow several selected rows.
        /// </summary>
        public bool MultiSelect
        {
            get { return dgFormsGrid.MultiSelect; }
            set { dgFormsGrid.MultiSelect = value; }
        }

        /// <summary>
        /// Adds a row for one page of a report group: its title, GUIDs, image and marks. The page
        /// command may be null; a_Tag goes to the row's Tag. Returns the row's index.
        /// </summary>
        public int AddRow(string a_strTitle, string a_strGroupGUID, string a_strPageGUID, Image a_PageImage, bool a_bShowInTOC, bool a_bSigned, PageCommand a_Page, object a_Tag)
        {
            if (m_eGridMode != FormsGridMode.SIGN)
                GridMode = FormsGridMode.SIGN; // the sign dialog's rows: their sign marks are shown to be set
            // Without a page the row's form name is the page GUID, so GetPageIndex finds the row
            // by it; the row can never be split.
            FormsGridInfo oInfo = a_Page != null ? new FormsGridInfo(a_Page, false, false) : new FormsGridInfo(a_strPageGUID, a_strTitle, 1, null);
            // The given title replaces the page's own.
            oInfo.PageTitle = a_strTitle;
            int nIndex = AddInfoRow(oInfo, -1, a_bShowInTOC);
            DataGridViewRow oRow = dgFormsGrid.Rows[nIndex];
            // The page image goes into the icon column, over the icon FillRow put there.
            oRow.Cells[(int)CommonGridColumns.Image].Value = a_PageImage ?? s_imgEmpty;
            oRow.Cells[(int)CommonGridColumns.CheckBox].Value = a_bSigned;
            oRow.Cells[(int)CommonGridColumns.GroupGUID].Value = a_strGroupGUID;
            oRow.Cells[(int)CommonGridColumns.PageGUID].Value = a_strPageGUID;
            // A signed row gets colour state 1 and so the green background.
            oRow.Cells[(int)CommonGridColumns.ColorState].Value = a_bSigned ? 1 : 0;
            oRow.Tag = a_Tag;
            RenumberPages();
            return nIndex;
        }

        /// <summary>
        /// Shows the page images of the rows: the image column is shown when a row has one, and
        /// each such row is made tall enough for its image at the column's width.
        /// </summary>
        public void RefreshImages()
        {
            bool bAny = false;
            foreach (DataGridViewRow oRow in dgFormsGrid.Rows)
            {
                Image oImage = oRow.Cells[(int)CommonGridColumns.Image].Value as Image;
                if (oImage == null || oImage == s_imgEmpty)
                    continue;
                bAny = true;
                // Height follows the image's shape at the column's width: a 100 by 150 image in a
                // 20-pixel column needs 30 pixels; rows never get lower than the template.
                oRow.Height = Math.Max(dgFormsGrid.RowTemplate.Height, colSignIcon.Width * oImage.Height / oImage.Width);
            }
            // The column is shown when some row has an image, and never hidden here.
            if (bAny)
                colSignIcon.Visible = true;
            dgFormsGrid.Invalidate();
        }

        /// <summary>
        /// Counts rows whose sign mark is set; an empty cell counts as unmarked.
        /// </summary>
        public int NumberOfPagesMarkedToSign
        {
            get
            {
                int nCount = 0;
                foreach (DataGridViewRow oRow in dgFormsGrid.Rows)
                    if (Convert.ToBoolean(oRow.Cells[(int)CommonGridColumns.CheckBox].Value))
                        nCount++;
                return nCount;
            }
        }

        #endregion

        /// <summary>
        /// Adds a row for the info at a_nInsertIndex (at the end when it is out of range) and
        /// returns its index.
        /// </summary>
        private int AddInfoRow(FormsGridInfo a_Info, int a_nInsertIndex, bool a_bShowInTOC)
        {
            // An index below 0 or past the end appends: with 5 rows both -1 and 7 give 5.
            int nIndex = (a_nInsertIndex < 0 || a_nInsertIndex > dgFormsGrid.Rows.Count) ? dgFormsGrid.Rows.Count : a_nInsertIndex;
            dgFormsGrid.Rows.Insert(nIndex, 1);
            DataGridViewRow oRow = dgFormsGrid.Rows[nIndex];
            // A new row's sign mark follows its page; its print mark always starts off.
            oRow.Cells[(int)CellIndex.Signed].Value = a_Info.Page != null && a_Info.Page.Signed;
            oRow.Cells[(int)CellIndex.Print].Value = false;
            oRow.Cells[(int)CellIndex.ShowInTOC].Value = a_bShowInTOC;
            FillRow(oRow, a_Info);
            return nIndex;
        }

        /// <summary>
        /// Shows the info in its row: title, icon, printer and split button.
        /// </summary>
        private void FillRow(DataGridViewRow a_Row, FormsGridInfo a_Info)
        {
            // The info is stored in the row first, so all later reads by index see it.
            a_Row.Cells[(int)CellIndex.Tag].Value = a_Info;
            a_Row.Cells[(int)CellIndex.FormName].Value = GetPageDisplayTitle(a_Info);
            // In the sign modes the icon column shows the sign mark of signed pages only; in the
            // others it shows the page's icon.
            a_Row.Cells[(int)CellIndex.SignIcon].Value = (m_eGridMode == FormsGridMode.SIGN || m_eGridMode == FormsGridMode.PRINT_SIGNED
                ? (a_Info.Page != null && a_Info.Page.Signed ? picSignIcon.Image : null) : GetIcon(a_Info.IconKey)) ?? s_imgEmpty;
            // Stored as the enum's name, matching the combo box items.
            a_Row.Cells[(int)CellIndex.PrinterType].Value = a_Info.PrinterType.ToString();
            // Rows that cannot be split show no button; split forms offer to reassemble.
            a_Row.Cells[(int)CellIndex.SplitForm].Value = (!a_Info.CanSplit ? null : a_Info.IsSplit ? picReassembleForms.Image : picSplitForms.Image) ?? s_imgEmpty;
        }

        /// <summary>
        /// What an image cell shows where it has no image (an empty cell, not the grid's error image).
        /// </summary>
        private static readonly Image s_imgEmpty = new Bitmap(1, 1);

        /// <summary>
        /// The row under the drop point (the last row below the rows).
        /// </summary>
        private int DropRowIndex(DragEventArgs e)
        {
            // The drag's point is on the screen and must be turned into the grid's own
            // coordinates.
            Point pt = dgFormsGrid.PointToClient(new Point(e.X, e.Y));
            int nRow = dgFormsGrid.HitTest(pt.X, pt.Y).RowIndex;
            // A drop below the rows lands on the last row; with no rows the result is -1, which
            // CanDrop refuses.
            return nRow < 0 ? dgFormsGrid.Rows.Count - 1 : nRow;
        }

        /// <summary>
        /// A mark set or cleared in a row goes to its page and to the listeners of that mark.
        /// </summary>
        private void MarkChanged(int a_nRow, CellIndex a_eCell, bool a_bMarked)
        {
            PageCommand oPage = GetPage(a_nRow);
            switch (a_eCell)
            {
                case CellIndex.Signed:
                    // The row's colour follows its sign mark.
                    dgFormsGrid.Rows[a_nRow].Cells[(int)CommonGridColumns.ColorState].Value = a_bMarked ? 1 : 0;
                    PageMarkedToSign(a_nRow, a_bMarked);
                    break;
                case CellIndex.Print:
                    PageMarkedToPrint(a_nRow, a_bMarked);
                    break;
                case CellIndex.ShowInTOC:
                    // Only the table-of-contents mark is written to the page here.
                    if (oPage != null)
                        oPage.ShowInTOC = a_bMarked;
                    break;
            }
        }

        /// <summary>
        /// The timers and context menu belong to components; the popup, made in Init, is disposed
        /// on its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                if (m_JumpPopup != null)
                    m_JumpPopup.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The inner grid, docked to fill the control; the drag marker is added before it so it
        /// lies on top.
        /// </summary>
        private DoubleBufferedDataGridView dgFormsGrid;
        /// <summary>
        /// Builds the columns in CellIndex order, the images, timers, marker and context menu, and
        /// wires the grid's events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            dgFormsGrid = new DoubleBufferedDataGridView();
            colTag = new DataGridViewTextBoxColumn { Name = COLUMN_TAG, Visible = false };
            colSignIcon = new DataGridViewImageColumn { Name = COLUMN_SIGNICON, HeaderText = "", Width = 20, ImageLayout = DataGridViewImageCellLayout.Zoom };
            colSign = new DataGridViewCheckBoxColumn { Name = COLUMN_SIGNEDCHECK, HeaderText = "Sign", Width = 36 };
            colPrint = new DataGridViewCheckBoxColumn { Name = COLUMN_PRINTCHECK, HeaderText = "Print", Width = 36 };
            colFormPageName = new DataGridViewTextBoxColumn { Name = COLUMN_FORMNAME, HeaderText = "Form / Page", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, ReadOnly = true };
            colPageNumber = new DataGridViewTextBoxColumn { Name = COLUMN_PAGENUMBER, HeaderText = "Page", Width = 40, ReadOnly = true };
            colShowInTOC = new DataGridViewCheckBoxColumn { Name = COLUMN_SHOWINTOCCHECK, HeaderText = "TOC", Width = 36 };
            colPrinterType = new DataGridViewComboBoxColumn { Name = COLUMN_PRINTERTYPECOMBO, HeaderText = "Printer", Width = 70 };
            colPrinterType.Items.AddRange(Enum.GetNames(typeof(PrinterTypes)));
            colSplitForm = new DataGridViewImageColumn { Name = COLUMN_SPLITFORMIMAGE, HeaderText = "", Width = 20 };
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn { Name = "colGroupGUID", Visible = false };
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn { Name = "colPageGUID", Visible = false };
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn { Name = "colColorState", Visible = false };
            dgFormsGrid.Columns.AddRange(new DataGridViewColumn[] { colTag, colSignIcon, colSign, colPrint, colFormPageName, colPageNumber,
                colShowInTOC, colPrinterType, colSplitForm, dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3 });
            dgFormsGrid.Dock = DockStyle.Fill;
            dgFormsGrid.AllowUserToAddRows = false;
            dgFormsGrid.AllowUserToDeleteRows = false;
            dgFormsGrid.AllowUserToResizeRows = false;
            dgFormsGrid.RowHeadersVisible = false;
            dgFormsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgFormsGrid.MultiSelect = false;
            dgFormsGrid.BackgroundColor = SystemColors.Window;
            dgFormsGrid.BorderStyle = BorderStyle.None;
            dgFormsGrid.AllowDrop = true;

            picNone = new PictureBox();
            picMajorForm = new PictureBox();
            picMinorForm = new PictureBox();
            picPhotoPage = new PictureBox();
            picSketch = new PictureBox();
            picLocationMap = new PictureBox();
            picInvoice = new PictureBox();
            picDefault = new PictureBox();
            picSignIcon = new PictureBox();
            picSplitForms = new PictureBox();
            picReassembleForms = new PictureBox();

            m_tmrClick = new System.Windows.Forms.Timer(components) { Interval = SystemInformation.DoubleClickTime };
            m_tmrClick.Tick += m_tmrClick_Tick;
            tmrPopup = new Timer(components) { Interval = 600 };
            tmrPopup.Tick += tmrPopup_Tick;
            m_DragDropMarker = new System.Windows.Forms.Panel { BackColor = Color.Black, Visible = false, Height = 2 };

            removeToolStripMenuItem = new ToolStripMenuItem("Remove", null, removeToolStripMenuItem_Click);
            renameToolStripMenuItem = new ToolStripMenuItem("Rename", null, renameToolStripMenuItem_Click);
            splitFormToolStripMenuItem = new ToolStripMenuItem("Split Form", null, splitFormToolStripMenuItem_Click);
            mnuContext = new ContextMenuStrip(components);
            mnuContext.Items.AddRange(new ToolStripItem[] { removeToolStripMenuItem, renameToolStripMenuItem, splitFormToolStripMenuItem });
            mnuContext.Opening += mnuContext_Opening;
            dgFormsGrid.ContextMenuStrip = mnuContext;

            dgFormsGrid.MouseMove += dgFormsGrid_MouseMove;
            dgFormsGrid.MouseDown += dgFormsGrid_MouseDown;
            dgFormsGrid.MouseClick += dgFormsGrid_MouseClick;
            dgFormsGrid.MouseDoubleClick += dgFormsGrid_MouseDoubleClick;
            dgFormsGrid.MouseLeave += dgFormsGrid_MouseLeave;
            dgFormsGrid.DragEnter += dgFormsGrid_DragEnter;
            dgFormsGrid.DragOver += dgFormsGrid_DragOver;
            dgFormsGrid.DragDrop += dgFormsGrid_DragDrop;
            dgFormsGrid.CellPainting += dgFormsGrid_CellPainting;
            dgFormsGrid.CellContentClick += dgFormsGrid_CellContentClick;
            dgFormsGrid.CellClick += dgFormsGrid_CellClick;
            dgFormsGrid.CellBeginEdit += dgFormsGrid_CellBeginEdit;
            dgFormsGrid.EditingControlShowing += dgFormsGrid_EditingControlShowing;
            dgFormsGrid.CellContentDoubleClick += dgFormsGrid_CellContentDoubleClick;
            dgFormsGrid.CellMouseEnter += dgFormsGrid_CellMouseEnter;
            dgFormsGrid.CellMouseLeave += dgFormsGrid_CellMouseLeave;
            dgFormsGrid.CellMouseDown += dgFormsGrid_CellMouseDown;
            dgFormsGrid.RowPrePaint += dgFormsGrid_RowPrePaint;
            dgFormsGrid.SelectionChanged += dgFormsGrid_SelectionChanged;

            Controls.Add(m_DragDropMarker);
            Controls.Add(dgFormsGrid);
            Name = "FormsGrid";
            Size = new Size(220, 300);
        }
    }

    /// <summary>
    /// Cells of the rows that AddRow makes, by their meaning: the sign mark, title, page
    /// number, page image and table-of-contents mark are the grid's own columns; the group and
    /// page GUIDs and the colour state (1 for a signed page) are hidden columns after them.
    /// </summary>
    public enum CommonGridColumns
    {
        /// <summary>
        /// Each member shares the number of a FormsGrid column, so the same cell is reached by
        /// either name.
        /// </summary>
        CheckBox = FormsGrid.CellIndex.Signed,
        Title = FormsGrid.CellIndex.FormName,
        Page = FormsGrid.CellIndex.PageNumber,
        Image = FormsGrid.CellIndex.SignIcon,
        ShowInTOC = FormsGrid.CellIndex.ShowInTOC,
        /// <summary>
        /// The hidden columns follow the split column, at 9, 10 and 11.
        /// </summary>
        GroupGUID = FormsGrid.CellIndex.SplitForm + 1,
        PageGUID,
        ColorState
    }
}
