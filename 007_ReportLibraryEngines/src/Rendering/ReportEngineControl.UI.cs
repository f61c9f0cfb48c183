// ReportEngineControl, its pop-ups: the drop-down list (or calendar) of a field with choices,
// and the forms of the quick notes of the page shown.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Rendering
{
    public partial class ReportEngineControl
    {
        private RenderingState m_RenderingState;
        private EditComboListControl m_ComboList;
        private readonly Dictionary<QuickNoteData, QuickNoteForm> m_QuickNoteForms = new Dictionary<QuickNoteData, QuickNoteForm>();
        private bool m_bHidingQuickNotes;

        /// <summary>What the drop-downs this control opens know of it.</summary>
        public RenderingState RenderingState
        {
            get { return m_RenderingState ?? (m_RenderingState = new RenderingState(this)); }
        }

        #region Drop-down list

        /// <summary>The drop-down list of the current field, while it is open; else null.</summary>
        public EditComboListControl ComboList
        {
            get { return m_ComboList != null && m_ComboList.Visible ? m_ComboList : null; }
        }

        /// <summary>Opens the drop-down of this field under it; false when the field has none.</summary>
        public bool ShowComboBoxControl(BaseFieldCommand a_Field)
        {
            if (a_Field == null || a_Field.ComboBoxMode == BaseFieldCommand.ComboBoxModes.None)
                return false;
            if (m_ComboList == null)
            {
                m_ComboList = new EditComboListControl();
                m_ComboList.AutoSize = true;
                m_ComboList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                Controls.Add(m_ComboList);
            }
            SetCurrentField(a_Field);
            a_Field.RenderingState = RenderingState;
            m_ComboList.ParentCommand = a_Field;
            m_ComboList.ComboBoxMode = a_Field.ComboBoxMode;
            m_ComboList.ListValues = new object[0];
            m_ComboList.RefreshList();
            m_ComboList.SetHeight();
            Rectangle bounds = CalculatePageBoundsOnScreen(a_Field);
            m_ComboList.Location = new Point(bounds.Left, bounds.Bottom);
            ((Control)m_ComboList).Visible = true;
            m_ComboList.Visible = true;
            m_ComboList.BringToFront();
            m_ComboList.AutoLookup(a_Field.Value, false);
            return true;
        }

        /// <summary>
        /// Closes the drop-down; unless cancelled, the list's selected choice becomes its field's
        /// value (a calendar sets the value itself when a day is picked).
        /// </summary>
        public void CloseComboBoxControl(EditComboListControl a_Combo, bool a_bCancel)
        {
            if (a_Combo == null)
                return;
            if (!a_bCancel && a_Combo.ComboBoxMode == BaseFieldCommand.ComboBoxModes.List && a_Combo.SelectedIndex >= 0)
                a_Combo.ParentCommand.Value = Convert.ToString(a_Combo.ListBox.Items[a_Combo.SelectedIndex]);
            a_Combo.Visible = false;
            ((Control)a_Combo).Visible = false;
            Focus();
            Invalidate();
            OnReportChanged();
        }

        /// <summary>Ends the choice in the open drop-down (the chosen item is taken unless cancelled).</summary>
        public void SetCommand(bool a_bCancel)
        {
            if (ComboList != null)
                CloseComboBoxControl(m_ComboList, a_bCancel);
        }

        /// <summary>
        /// With a drop-down open, arrows move its selection, Enter takes it and Escape closes it;
        /// else F4 or Alt+Down opens the current field's drop-down.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ProcessInput && ComboList != null)
            {
                if (keyData == Keys.Escape || keyData == Keys.Enter)
                {
                    SetCommand(keyData == Keys.Escape);
                    return true;
                }
                if (m_ComboList.ProcessArrowKey(keyData))
                    return true;
            }
            else if (ProcessInput && (keyData == Keys.F4 || keyData == (Keys.Alt | Keys.Down)) && ShowComboBoxControl(CurrentField))
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Lets a child pop-up (a quick note's form) hand its command keys to this control.</summary>
        internal bool InvokeProcessCmdKey(Message msg, Keys keyData)
        {
            return ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Quick notes

        /// <summary>Adds a quick note about the current field and opens its form; null without a current field.</summary>
        public QuickNoteForm AddQuickNote(QuickNoteData.Categories a_eCategory, string a_strUser, string a_strContent)
        {
            if (CurrentField == null)
                return null;
            Engine.AddQuickNoteToField(CurrentField, a_eCategory, a_strUser, a_strContent);
            QuickNoteForm form = ShowQuickNote(Engine.GetQuickNoteByField(CurrentField));
            form.SetFocus();
            return form;
        }

        /// <summary>The forms of the quick notes shown now.</summary>
        public IEnumerable<QuickNoteForm> QuickNoteForms
        {
            get { return m_QuickNoteForms.Values; }
        }

        /// <summary>Shows the forms of the open notes of the current page and none of other pages.</summary>
        public void ShowQuickNotes()
        {
            m_bHidingQuickNotes = true;
            foreach (QuickNoteForm form in m_QuickNoteForms.Values.ToList())
                form.Dispose();
            m_bHidingQuickNotes = false;
            PageCommand page = CurrentPage;
            if (page == null || page.QuickNotes == null)
                return;
            foreach (QuickNoteData note in page.QuickNotes)
                if (note.FormOpen)
                    ShowQuickNote(note);
        }

        /// <summary>
        /// Shows the note's form where the note wants it (first beside its field) and moves it
        /// when the note is moved; closing the form closes the note.
        /// </summary>
        public QuickNoteForm ShowQuickNote(QuickNoteData a_Note)
        {
            QuickNoteForm form;
            if (m_QuickNoteForms.TryGetValue(a_Note, out form))
                return form;
            if (a_Note.DesiredPosition == Point.Empty)
            {
                BaseFieldCommand field = GetPageFields().Find(f => f.FieldName == a_Note.FieldName);
                Rectangle bounds = CalculatePageBoundsOnScreen(field);
                a_Note.DesiredPosition = field == null ? PageOrigin : new Point(bounds.Right + 4, bounds.Top);
            }
            form = new QuickNoteForm(a_Note);
            form.Location = a_Note.RealPosition = a_Note.DesiredPosition;
            a_Note.FormOpen = true;
            QuickNoteForm shown = form;
            EventHandler moved = (sender, e) => shown.Location = a_Note.RealPosition = a_Note.DesiredPosition;
            a_Note.PositionChanged += moved;
            form.Disposed += (sender, e) =>
            {
                a_Note.PositionChanged -= moved;
                m_QuickNoteForms.Remove(a_Note);
                if (!m_bHidingQuickNotes)
                    a_Note.FormOpen = false;
            };
            m_QuickNoteForms[a_Note] = form;
            Controls.Add(form);
            form.BringToFront();
            return form;
        }

        #endregion
    }
}
