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
    using ReportLibrary.Engines.Rendering.PrintEngine;

    public class FormsGrid : UserControl
    {
        /// <summary>
        /// These column and tag names are static and shared by all instances. A static string field
        /// holds null until something assigns it.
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
        private FormsGridMode m_eGridMode;
        private PrintMode m_ePrintMode;
        private List<PageCommand> m_lstPages;
        private bool m_bShowPageIcons;
        /// <summary>
        /// System.Windows.Forms.Timer raises Tick on the UI thread through the message loop. Its
        /// handlers may touch the grid directly, but a busy UI thread delays or merges ticks.
        /// </summary>
        private System.Windows.Forms.Timer m_tmrClick;
        private System.Windows.Forms.Panel m_DragDropMarker;
        private bool m_bDragDropEnabled;
        private bool m_bRenameEnabled;
        private bool m_bHotTracking;
        /// <summary>
        /// An int field starts at 0, which is also the index of the first row. A value of 0 alone
        /// therefore cannot mean that no row is hovered.
        /// </summary>
        private int m_nHoverMouseRow;
        private JumpPopup m_JumpPopup;
        private bool m_bLoading;
        private bool m_bSuppressJumpToEvent;
        private bool m_bFirstPaintReceived;
        /// <summary>
        /// This also starts at 0, the first row's index, so it cannot tell on its own whether a
        /// drag is in progress.
        /// </summary>
        private int m_nDragRowIndex;
        private bool m_bSplitFormEnabled;
        /// <summary>
        /// This is static, so one value is shared by every FormsGrid in the process. Changing it
        /// from one grid changes it for all of them.
        /// </summary>
        public static bool FORM_SPLIT = false;
        /// <summary>
        /// Like any static bool that is never assigned, this starts as false and is shared by all
        /// instances.
        /// </summary>
        public static bool CAN_SPLIT;
        public FormsGrid()
        {
        }
        public FormsGrid(FormsGridMode mode)
        {
        }
        /// <summary>
        /// The static constructor runs once, before the first instance is created or any static
        /// member is used. Values set here are in place before any grid reads them.
        /// </summary>
        static FormsGrid()
        {
        }
        /// <summary>
        /// This is a class, so any FormsGridInfo handed out is a reference. Changing its fields
        /// changes the shared object rather than a copy.
        /// </summary>
        public class FormsGridInfo
        {
            /// <summary>
            /// Page holds a reference to the PageCommand, not a copy, so it reflects later changes
            /// made to that page elsewhere.
            /// </summary>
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
            public int Copies;
            public PrinterTypes PrinterType;
            public FormsGridInfo()
            {
            }
            /// <summary>
            /// The flags are passed in by the caller, so IsSplit and CanSplit describe the split
            /// state as the caller saw it when the object was built.
            /// </summary>
            public FormsGridInfo(PageCommand a_Page, bool a_IsSplit, bool a_CanSplit)
            {
            }
            public FormsGridInfo(string a_FormName, string a_FormTitle, int a_PageCount, string a_IconKey)
            {
            }
            public FormsGridInfo(string a_FormName, string a_FormTitle, int a_PageCount, string a_IconKey, bool a_bHasJumpToSections)
            {
            }
            private bool PageHasJumpToSections(PageCommand oPage)
            {
                return false;
            }

        }
    
        private void Init(FormsGridMode mode)
        {
        }

        public bool HotTracking
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public DataGridView DataGridView
        {
            get
            {
                return null;
            }
        }

        public DataGridViewRowCollection Rows
        {
            get
            {
                return null;
            }
        }

        public DataGridViewRow CurrentRow
        {
            get
            {
                return null;
            }
        }

        public DataGridViewColumnCollection Columns
        {
            get
            {
                return null;
            }
        }

        public bool CommitEdit(DataGridViewDataErrorContexts context)
        {
            return false;
        }
        public DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                return null;
            }
        }

        public int RowCount
        {
            get
            {
                return 0;
            }
        }

        public void ClearSelection()
        {
        }
        /// <summary>
        /// DataGridView.HitTest takes client coordinates of the grid. Screen coordinates must be
        /// converted with PointToClient first, or the hit row will be wrong.
        /// </summary>
        public DataGridView.HitTestInfo HitTest(int x, int y)
        {
            return null;
        }
        private Timer tmrPopup;
        /// <summary>
        /// DefaultValue only tells the designer which value needs no serialization and what Reset
        /// restores. It does not set the property when the control is created.
        /// </summary>
        [DefaultValue(true)]
        public bool RenameEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        /// <summary>
        /// As with RenameEnabled, this attribute affects only designer serialization and Reset, not
        /// the value a new grid starts with.
        /// </summary>
        [DefaultValue(true)]
        public bool SplitFormEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public bool DragDropEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public FormsGridMode GridMode
        {
            get
            {
                return FormsGridMode.CONTENTS;
            }
            set
            {
            }
        }
        public PrintMode GridPrintMode
        {
            get
            {
                return PrintMode.Printer;
            }
            set
            {
            }
        }
        public List<PageCommand> Pages
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        public bool ShowPageIcons
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public bool ShowInTOC(int a_nIndex)
        {
            return false;
        }
        public string FormName(int a_nIndex)
        {
            return null;
        }
        public int PageNumber(int a_nIndex)
        {
            return 0;
        }
        public FormsGridInfo FormGridInfo(int a_nIndex)
        {
            return null;
        }
        public PageCommand GetPage(int a_nIndex)
        {
            return null;
        }
        public PageCommand GetSelectedPage()
        {
            return null;
        }
        public void SetPage(PageCommand l_Page, int a_nIndex)
        {
        }
        public int GetPageIndex(string a_strFormName)
        {
            return 0;
        }
        public FormCommand ParentForm(int a_nIndex)
        {
            return null;
        }
        public bool IsSplit(int a_nIndex)
        {
            return false;
        }
        public string GetIconKey(int a_nIndex)
        {
            return null;
        }
        public void SetIconKey(int a_nIndex, string a_strIconKey)
        {
        }
        public void RenameForm(string a_strTitle, int a_nIndex)
        {
        }
        public bool CanSplit(int a_nIndex)
        {
            return false;
        }
        public int SelectRowByPage(PageCommand a_Page, bool a_bSuppressJumpToEvent)
        {
            return 0;
        }
        protected string GetNextFormKey(string strFormCode, string strSecCode)
        {
            return null;
        }
        protected string BuildFormKey(string strFormCode, string strSecCode, int nFormInstance)
        {
            return null;
        }
        public void ClearGrid()
        {
        }
        public bool LoadGrid(List<PageCommand> pages, FormsGridMode eMode)
        {
            return false;
        }
        private Image GetIcon(string a_strIconKey)
        {
            return null;
        }
        public int AddContentsForm(string a_strFormName, string a_strSecCode, string a_strFormTitle, int a_nPageCount, string a_strIconKey, int a_nInsertIndex, bool a_bShowInTOC)
        {
            return 0;
        }
        public int AddContentsForm(string a_strFormName, string a_strSecCode, string a_strFormTitle, int a_nPageCount, string a_strIconKey, int a_nInsertIndex)
        {
            return 0;
        }
        public int AddContentsForm(string a_strFormName, string a_strSecCode, string a_strFormTitle, int a_nPageCount, string a_strIconKey)
        {
            return 0;
        }
        public void RemoveContentsForm(int a_nIndex)
        {
        }
        public bool LoadContentsGrid()
        {
            return false;
        }
        public bool LoadJumpToGrid()
        {
            return false;
        }
        public bool LoadGrid()
        {
            return false;
        }
        public void RenumberPages()
        {
        }
        public void MarkAll(FormsGridMode a_Mode, bool bSelect)
        {
        }
        public void MoveRow(int a_nFrom, int a_nTo)
        {
        }
        private void SplitForm()
        {
        }
        private string GetPageDisplayTitle(FormsGridInfo a_Info)
        {
            return null;
        }
        private string GetPageDisplayTitle(FormsGridInfo a_Info, bool a_bStripBrackets)
        {
            return null;
        }
        public void SplitForm(int nIndex, bool bSplit)
        {
        }
        public void LinkFormPages(FormCommand a_Form, int a_Index)
        {
        }
        public void GetDisplayPages(List<PageCommand> a_Pages)
        {
        }
        /// <summary>
        /// CellIndex values run from Tag = 0 to SplitForm = 8 in declaration order. That is the
        /// same order as the COLUMN_ names and the column fields. Inserting or moving a member
        /// shifts every later value, so anything that casts these to a column or cell index would
        /// then point at a different column.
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
        }
        private void dgFormsGrid_DragDrop(object sender, DragEventArgs e)
        {
        }
        private void dgFormsGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
        }
        private void dgFormsGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void m_JumpPopup_OnJumpToSection(PageCommand oPage, string strFieldName)
        {
        }
        private void dgFormsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgFormsGrid_DragOver(object sender, DragEventArgs e)
        {
        }
        private bool CanDrop(int a_nFrom, int a_nTo)
        {
            return false;
        }
        private void dgFormsGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }
        private void dgFormsGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }
        private void dgFormsGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        public ContextMenuStrip mnuContext;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;
        private ToolStripMenuItem splitFormToolStripMenuItem;
        public delegate void OnPageMarkedToPrintHandler(int a_Row, bool a_bMarked);
        /// <summary>
        /// An event with no subscribers is null. Invoking it in that state throws
        /// NullReferenceException, and the same holds for the other events below.
        /// </summary>
        public event OnPageMarkedToPrintHandler OnPageMarkedToPrint;
        public void PageMarkedToPrint(int a_Row, bool a_bMarked)
        {
        }
        public delegate void OnPageMarkedToSignHandler(int a_Row, bool a_bMarked);
        public event OnPageMarkedToSignHandler OnPageMarkedToSign;
        public void PageMarkedToSign(int a_Row, bool a_bMarked)
        {
        }
        public delegate void OnJumpToPageHandler(PageCommand oPage, string strFieldName);
        public event OnJumpToPageHandler OnJumpToPage;
        public void JumpToPage(PageCommand oPage, string strFieldName)
        {
        }
        public delegate void OnPageMovedHandler(PageCommand a_oPageFrom, PageCommand a_oPageTo);
        public event OnPageMovedHandler OnPageMoved;
        public void PageMoved(PageCommand a_oPageFrom, PageCommand a_oPageTo)
        {
        }
        public delegate void OnContextMenuHandler(FormsGridContextMenuAction a_eAction);
        public event OnContextMenuHandler OnContextMenu;
        public enum FormsGridContextMenuAction
        {
            Remove,
            Rename,
            Split,
            MenuOpening
        }
        public void ContextMenu(FormsGridContextMenuAction a_eAction)
        {
        }
        private void dgFormsGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgFormsGrid_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void dgFormsGrid_MouseLeave(object sender, EventArgs e)
        {
        }
        private void m_JumpPopup_VisibleChanged(object sender, EventArgs e)
        {
        }
        private void dgFormsGrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
        }
        private void RenderRowBackground(DataGridViewRowPrePaintEventArgs e)
        {
        }
        private void tmrPopup_Tick(object sender, EventArgs e)
        {
        }
        private void DoJump(object sender, EventArgs e)
        {
        }
        private void dgFormsGrid_SelectionChanged(object sender, EventArgs e)
        {
        }
        private void StartJump()
        {
        }
        private void dgFormsGrid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        private void dgFormsGrid_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void m_tmrClick_Tick(object sender, EventArgs e)
        {
        }
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void splitFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void mnuContext_Opening(object sender, CancelEventArgs e)
        {
        }
        private void dgFormsGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        private void dgFormsGrid_MouseDown(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// CONTENTS is 0, so an enum field of this type, such as m_eGridMode, starts as CONTENTS
        /// until it is assigned. Adding a member ahead of it would change that starting value.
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
        /// Printer is 0 and so is the starting value of m_ePrintMode until it is assigned.
        /// </summary>
        public enum PrintMode
        {
            Printer,
            PDF,
            FAX,
            Photo
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from a finalizer.
        /// Only in the first case may other managed objects, such as components, be disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
        private System.ComponentModel.IContainer components;
        private DoubleBufferedDataGridView dgFormsGrid;
        private void InitializeComponent()
        {
        }
    }
}
