/*
 * Shows one QuickNoteData as a small draggable panel with a category list, a multiline text box
 * and a footer of author, date and time, and keeps both in step. Edits made in the list and the
 * text box are written into the note, and the note's CategoryChanged and ContentChanged events
 * refresh the panel. Init loads the panel under the InLoad flag, so the text box handler does not
 * echo the loaded text back. Dragging sets NoteIcon.Offset without changing this control's own
 * Location, and Alt+arrow keys step NoteIcon.DesiredPosition by its grid. Modified keys are first
 * offered to the parent control through reflection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using ReportLibrary.Engines.Reporting.DataValues;
using System.Diagnostics;

namespace ReportLibrary.Engines.Rendering
{
    public class QuickNoteForm : UserControl
    {
        #region Member Variables

        /// <summary>
        /// Screen position of the cursor at the last mouse-down or drag step; each move measures
        /// its delta from this point.
        /// </summary>
        private Point m_LastDrag;
        /// <summary>
        /// Set on every left-button move and cleared on mouse-down, so it tells whether the latest
        /// press turned into a drag.
        /// </summary>
        private bool m_bDidDrag;
        /// <summary>
        /// True while the panel copies values from the note, so m_tbContent_TextChanged does not
        /// write them back.
        /// </summary>
        private bool m_bInLoad;
        private bool m_bIsNew;
        /// <summary>
        /// Re-entry guard for m_tbContent_TextChanged while the new text is being assigned to
        /// NoteIcon.Content.
        /// </summary>
        private bool changingText;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button m_btClose;
        private Panel m_plMouse;
        private TableLayoutPanel tableLayoutPanel3;
        private Label m_lblInformation;
        private TableLayoutPanel tableLayoutPanel4;
        private Label m_lblDate;
        private Label m_lblTime;
        public ComboBox m_cbxCategory;
        public TextBox m_tbContent;

        #endregion

        #region Properties

        public bool IsNew
        {
            get { return m_bIsNew; }
            set { m_bIsNew = value; }
        }

        public Point LastDrag
        {
            get { return m_LastDrag; }
            set { m_LastDrag = value; }
        }

        public bool DidDrag
        {
            get { return m_bDidDrag; }
            set { m_bDidDrag = value; }
        }

        private bool InLoad
        {
            get { return m_bInLoad; }
            set { m_bInLoad = value; }
        }

        public QuickNoteData NoteIcon { get; private set; }

        private Point m_RelativePositionFromDevice;
        public Point RelativePositionFromDevice
        {
            get { return m_RelativePositionFromDevice; }
            set { m_RelativePositionFromDevice = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because Init writes into the controls it creates. The
        /// note's handlers are attached before Init, and Dispose removes them again.
        /// </summary>
        public QuickNoteForm(QuickNoteData noteIcon)
        {
            InitializeComponent();
            NoteIcon = noteIcon;
            NoteIcon.CategoryChanged += noteIcon_CategoryChanged;
            NoteIcon.ContentChanged += noteIcon_ContentChanged;
            Init();
        }


        #endregion

        /// <summary>
        /// Select makes the text box the active control, and Focus gives it keyboard input.
        /// </summary>
        public void SetFocus() 
        {
            if (m_tbContent != null) 
            {
                m_tbContent.Select();
                m_tbContent.Focus();
            }
        }

        /// <summary>
        /// The note's category value is used directly as the list index, so it must lie in 0..2
        /// (Green, Yellow, Red) or the ComboBox throws. The note's BackColor is then copied from
        /// the list's BackColor, with alpha forced to 255 by the three-argument FromArgb.
        /// </summary>
        private void RefreshCategory()
        {
            InLoad = true;
            m_cbxCategory.SelectedIndex = (int)NoteIcon.Category;
            Color l_Color = m_cbxCategory.BackColor;
            NoteIcon.BackColor = Color.FromArgb(l_Color.R, l_Color.G, l_Color.B);
            InLoad = false;
        }

        /// <summary>
        /// Closing disposes the control, which also detaches it from the note's events.
        /// </summary>
        private void m_btClose_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// With data-entry stamping, the footer shows who changed the note, the time in h:mmtt form
        /// and the short date. Otherwise it shows fixed text, a fixed time label and today's date.
        /// </summary>
        private void RefreshTitleBar()
        {
            if (NoteIcon.DataEntryAndTimeStamp)   // Update content to reflect data entry
            {
                m_lblInformation.Text = "\"" + NoteIcon.ChangedBy + "\"  Took note on: " + NoteIcon.ChangedOn.ToString();
                m_lblTime.Text = NoteIcon.ChangedOn.ToString("h:mmtt");
                m_lblDate.Text = NoteIcon.ChangedOn.ToShortDateString();
            }
            else
            {
                m_lblInformation.Text = "This QuickNote is not saved in a report.";
                m_lblTime.Text = "12:00am";
                m_lblDate.Text = System.DateTime.Now.ToShortDateString();
            }
        }

        private void Init()
        {
            InLoad = true;

            m_tbContent.Text = NoteIcon.Content;
            RefreshCategory();
            RefreshTitleBar();

            InLoad = false;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Cursor.Current = Cursors.Arrow;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Unsubscribing keeps the note's later events from reaching the labels and list of
            // this disposed control.
            if (disposing && NoteIcon != null)
            {
                NoteIcon.CategoryChanged -= noteIcon_CategoryChanged;
                NoteIcon.ContentChanged -= noteIcon_ContentChanged;
            }
            base.Dispose(disposing);
        }

        private void QuickNoteForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DidDrag = true;
                Cursor.Current = Cursors.SizeAll;

                // The new left/top is the cursor movement since the last step plus the current
                // Left/Top. Example: the cursor moves from (100,50) to (110,55) with Left 200 and
                // Top 80, giving (210,85); with RealPosition (200,80), the offset becomes (10,5).
                int l_X = Cursor.Position.X - LastDrag.X + Left;
                int l_Y = Cursor.Position.Y - LastDrag.Y + Top;

                NoteIcon.Offset = new Point(l_X - NoteIcon.RealPosition.X, l_Y - NoteIcon.RealPosition.Y);

                // Resetting the reference point makes the next move measure only its own step.
                LastDrag = Cursor.Position;
            }
        }

        private void QuickNoteForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // BringToFront keeps the pressed note above its sibling controls while it is
                // dragged.
                NoteIcon.Clicked = true;
                BringToFront();
                LastDrag = Cursor.Position;
                DidDrag = false;
            }
        }

        private void QuickNoteForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                NoteIcon.Clicked = false;
            }
        }

        private void m_cbxCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list index maps straight onto the Categories enum in the order Green, Yellow,
            // Red. As in RefreshCategory, the color pushed to the note drops the list's alpha.
            NoteIcon.Category = (QuickNoteData.Categories)m_cbxCategory.SelectedIndex;
            Color l_Color = m_cbxCategory.BackColor;
            NoteIcon.BackColor = Color.FromArgb(l_Color.R, l_Color.G, l_Color.B);
        }

        private void m_btClose_MouseEnter(object sender, EventArgs e)
        {
            if (m_btClose.FlatStyle != FlatStyle.Popup)
                m_btClose.FlatStyle = FlatStyle.Popup;
        }

        private void m_btClose_MouseLeave(object sender, EventArgs e)
        {
            m_btClose.FlatStyle = FlatStyle.Standard;
        }

        private void m_btClose_MouseDown(object sender, MouseEventArgs e)
        {
            m_btClose.BackColor = SystemColors.Control;
        }

        private void m_btClose_MouseUp(object sender, MouseEventArgs e)
        {
            m_btClose.BackColor = Color.LightGray;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys with none of the Alt, Control, Shift or F1 bits set take the normal path; all
            // other keys are first offered to the parent.
            if ((keyData & Keys.Alt) != Keys.Alt && (keyData & Keys.Control) != Keys.Control && (keyData & Keys.Shift) != Keys.Shift && (keyData & Keys.F1) != Keys.F1)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            else
            {
                // A copy of the message, addressed to the parent's handle, is passed to the
                // parent's non-public InvokeProcessCmdKey, which reflection finds ignoring case.
                // Parent must be set and its type must have that method, or InvokeMember throws.
                // Only a boxed true counts as handled; any other result falls back to base
                // processing with the readdressed message.
                Message message = Message.Create(Parent.Handle, msg.Msg, msg.WParam, msg.LParam);
                message.HWnd = Parent.Handle;
                if (Parent.GetType().InvokeMember("InvokeProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.FlattenHierarchy | BindingFlags.IgnoreCase, Type.DefaultBinder, Parent, new object[]
                {
                message,
                keyData
                }) as Boolean? == true)
                {
                    return true;
                }
                else
                {
                    return base.ProcessCmdKey(ref message, keyData);
                }
            }
        }

        private void m_tbContent_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+arrow moves the note's DesiredPosition one grid step and suppresses the key so
            // the text box caret stays put. Example: DesiredPosition (40,60) with GridPoint
            // (10,10) and Alt+Left gives (30,60). Other Alt keys return early and still reach the
            // text box.
            if ((e.Modifiers & Keys.Alt) == Keys.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        NoteIcon.DesiredPosition = new Point(NoteIcon.DesiredPosition.X - NoteIcon.GridPoint.X, NoteIcon.DesiredPosition.Y);
                        break;
                    case Keys.Right:
                        NoteIcon.DesiredPosition = new Point(NoteIcon.DesiredPosition.X + NoteIcon.GridPoint.X, NoteIcon.DesiredPosition.Y);
                        break;
                    case Keys.Up:
                        NoteIcon.DesiredPosition = new Point(NoteIcon.DesiredPosition.X, NoteIcon.DesiredPosition.Y - NoteIcon.GridPoint.Y);
                        break;
                    case Keys.Down:
                        NoteIcon.DesiredPosition = new Point(NoteIcon.DesiredPosition.X, NoteIcon.DesiredPosition.Y + NoteIcon.GridPoint.Y);
                        break;
                    default:
                        return;
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Re-reads the list selection and the note color when the note's category changes from
        /// elsewhere.
        /// </summary>
        private void noteIcon_CategoryChanged(object sender, EventArgs e)
        {
            InLoad = true;
            RefreshCategory();
            InLoad = false;
        }

        /// <summary>
        /// Content changes only refresh the footer; the text box is not reloaded from
        /// NoteIcon.Content here.
        /// </summary>
        private void noteIcon_ContentChanged(object sender, EventArgs e)
        {
            RefreshTitleBar();
        }

        private void m_tbContent_TextChanged(object sender, EventArgs e)
        {
            // Writes user edits through to the note, except while Init runs or while an earlier
            // call is still assigning Content.
            if (InLoad == false && changingText == false)
            {
                changingText = true;
                Debug.Assert(NoteIcon != null, "(NoteIcon != null)");
                NoteIcon.Content = m_tbContent.Text;
                changingText = false;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds three rows in a 200×160 panel. The first is a 24-pixel header with the category
        /// list, the drag panel m_plMouse and the close button; the text box fills the middle row;
        /// the last is an 18-pixel footer with the information, date and time labels. The drag
        /// handlers are attached both to m_plMouse and to the control itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.m_cbxCategory = new ComboBox();
            this.m_plMouse = new Panel();
            this.m_btClose = new Button();
            this.m_tbContent = new TextBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.m_lblInformation = new Label();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.m_lblDate = new Label();
            this.m_lblTime = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_tbContent, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.tableLayoutPanel1.Size = new Size(200, 160);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 22F));
            this.tableLayoutPanel2.Controls.Add(this.m_cbxCategory, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_plMouse, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_btClose, 2, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(200, 24);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // m_cbxCategory
            // 
            this.m_cbxCategory.Dock = DockStyle.Fill;
            this.m_cbxCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbxCategory.FlatStyle = FlatStyle.Flat;
            this.m_cbxCategory.FormattingEnabled = true;
            this.m_cbxCategory.Items.AddRange(new object[] { "Green", "Yellow", "Red" });
            this.m_cbxCategory.Location = new Point(1, 1);
            this.m_cbxCategory.Margin = new Padding(1);
            this.m_cbxCategory.Name = "m_cbxCategory";
            this.m_cbxCategory.Size = new Size(88, 21);
            this.m_cbxCategory.TabIndex = 0;
            this.m_cbxCategory.SelectedIndexChanged += new EventHandler(this.m_cbxCategory_SelectedIndexChanged);
            // 
            // m_plMouse
            // 
            this.m_plMouse.Dock = DockStyle.Fill;
            this.m_plMouse.Location = new Point(90, 0);
            this.m_plMouse.Margin = new Padding(0);
            this.m_plMouse.Name = "m_plMouse";
            this.m_plMouse.Size = new Size(88, 24);
            this.m_plMouse.TabIndex = 1;
            this.m_plMouse.MouseDown += new MouseEventHandler(this.QuickNoteForm_MouseDown);
            this.m_plMouse.MouseMove += new MouseEventHandler(this.QuickNoteForm_MouseMove);
            this.m_plMouse.MouseUp += new MouseEventHandler(this.QuickNoteForm_MouseUp);
            // 
            // m_btClose
            // 
            this.m_btClose.BackColor = Color.LightGray;
            this.m_btClose.Dock = DockStyle.Fill;
            this.m_btClose.FlatStyle = FlatStyle.Standard;
            this.m_btClose.Location = new Point(179, 1);
            this.m_btClose.Margin = new Padding(1);
            this.m_btClose.Name = "m_btClose";
            this.m_btClose.Size = new Size(20, 22);
            this.m_btClose.TabIndex = 2;
            this.m_btClose.Text = "X";
            this.m_btClose.UseVisualStyleBackColor = false;
            this.m_btClose.Click += new EventHandler(this.m_btClose_Click);
            this.m_btClose.MouseDown += new MouseEventHandler(this.m_btClose_MouseDown);
            this.m_btClose.MouseEnter += new EventHandler(this.m_btClose_MouseEnter);
            this.m_btClose.MouseLeave += new EventHandler(this.m_btClose_MouseLeave);
            this.m_btClose.MouseUp += new MouseEventHandler(this.m_btClose_MouseUp);
            // 
            // m_tbContent
            // 
            this.m_tbContent.BorderStyle = BorderStyle.None;
            this.m_tbContent.Dock = DockStyle.Fill;
            this.m_tbContent.Location = new Point(3, 27);
            this.m_tbContent.Multiline = true;
            this.m_tbContent.Name = "m_tbContent";
            this.m_tbContent.ScrollBars = ScrollBars.Vertical;
            this.m_tbContent.Size = new Size(194, 112);
            this.m_tbContent.TabIndex = 1;
            this.m_tbContent.TextChanged += new EventHandler(this.m_tbContent_TextChanged);
            this.m_tbContent.KeyDown += new KeyEventHandler(this.m_tbContent_KeyDown);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tableLayoutPanel3.Controls.Add(this.m_lblInformation, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 142);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(200, 18);
            this.tableLayoutPanel3.TabIndex = 2;
            // 
            // m_lblInformation
            // 
            this.m_lblInformation.AutoEllipsis = true;
            this.m_lblInformation.Dock = DockStyle.Fill;
            this.m_lblInformation.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.m_lblInformation.Location = new Point(0, 0);
            this.m_lblInformation.Margin = new Padding(0);
            this.m_lblInformation.Name = "m_lblInformation";
            this.m_lblInformation.Size = new Size(90, 18);
            this.m_lblInformation.TabIndex = 0;
            this.m_lblInformation.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.m_lblDate, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_lblTime, 1, 0);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(90, 0);
            this.tableLayoutPanel4.Margin = new Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new Size(110, 18);
            this.tableLayoutPanel4.TabIndex = 1;
            // 
            // m_lblDate
            // 
            this.m_lblDate.Dock = DockStyle.Fill;
            this.m_lblDate.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.m_lblDate.Location = new Point(0, 0);
            this.m_lblDate.Margin = new Padding(0);
            this.m_lblDate.Name = "m_lblDate";
            this.m_lblDate.Size = new Size(55, 18);
            this.m_lblDate.TabIndex = 0;
            this.m_lblDate.TextAlign = ContentAlignment.MiddleRight;
            // 
            // m_lblTime
            // 
            this.m_lblTime.Dock = DockStyle.Fill;
            this.m_lblTime.Font = new Font("Microsoft Sans Serif", 6.75F);
            this.m_lblTime.Location = new Point(55, 0);
            this.m_lblTime.Margin = new Padding(0);
            this.m_lblTime.Name = "m_lblTime";
            this.m_lblTime.Size = new Size(55, 18);
            this.m_lblTime.TabIndex = 1;
            this.m_lblTime.TextAlign = ContentAlignment.MiddleRight;
            // 
            // QuickNoteForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "QuickNoteForm";
            this.Size = new Size(200, 160);
            this.MouseDown += new MouseEventHandler(this.QuickNoteForm_MouseDown);
            this.MouseMove += new MouseEventHandler(this.QuickNoteForm_MouseMove);
            this.MouseUp += new MouseEventHandler(this.QuickNoteForm_MouseUp);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
