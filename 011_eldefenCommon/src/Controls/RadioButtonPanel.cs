/*
 * Tracks the radio buttons placed in the panel and keeps the index of the checked one. Buttons are
 * recorded and hooked as they are added and unhooked as they are removed. Every check change,
 * every add of a checked button and every removal goes through UpdateSelection. UpdateSelection
 * rescans the list and raises RadioSelectionChanged only when the index actually moves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Panel holding one group of radio buttons. SelectedIndex is the position, among the radio
    /// buttons in the order they were added, of the checked one (-1 when none is);
    /// RadioSelectionChanged reports each change.
    /// </summary>
    public class RadioButtonPanel : Panel
    {
        /// <summary>
        /// Order of addition defines each button's index. Controls that are not RadioButtons are
        /// never recorded.
        /// </summary>
        private readonly List<RadioButton> m_lstButtons = new List<RadioButton>();
        private int m_nSelectedIndex = -1;

        public event RadioSelectionChangedEventHandler RadioSelectionChanged;

        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set
            {
                // Any negative value unchecks every button; the CheckedChanged calls that follow
                // bring the stored index to -1 and raise the event. A value at or past the count
                // throws from the list indexer.
                if (value < 0)
                {
                    foreach (RadioButton button in m_lstButtons)
                        button.Checked = false;
                }
                else
                {
                    // Only checks the target; the CheckedChanged handler unchecks the others and
                    // updates the index, so the field is not written here.
                    m_lstButtons[value].Checked = true;
                }
            }
        }

        public RadioButton SelectedButton
        {
            get { return m_nSelectedIndex >= 0 ? m_lstButtons[m_nSelectedIndex] : null; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            RadioButton button = e.Control as RadioButton;
            if (button == null)
                return;
            m_lstButtons.Add(button);
            button.CheckedChanged += new EventHandler(this.button_CheckedChanged);
            // A button added already checked becomes the selection only if no earlier button is
            // checked, since UpdateSelection takes the first checked one in list order.
            if (button.Checked)
                this.UpdateSelection();
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            RadioButton button = e.Control as RadioButton;
            if (button == null || !m_lstButtons.Remove(button))
                return;
            button.CheckedChanged -= new EventHandler(this.button_CheckedChanged);
            // Removing the selected button, or one before it, clears or shifts the index, so it is
            // recomputed.
            this.UpdateSelection();
        }

        protected virtual void OnRadioSelectionChanged(RadioSelectionChangedEventArgs e)
        {
            if (this.RadioSelectionChanged != null)
                this.RadioSelectionChanged(this, e);
        }

        private void button_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            // Buttons without AutoCheck (or outside WinForms' own grouping) are unchecked here so
            // that one stays checked.
            if (button.Checked)
            {
                // Example: A (index 0) is checked and then B is checked. Unchecking A here
                // re-enters this handler for A, whose UpdateSelection finds B and raises 0→1; the
                // call below then sees 1 again and raises nothing.
                foreach (RadioButton other in m_lstButtons)
                    if (other != button && other.Checked)
                        other.Checked = false;
            }
            this.UpdateSelection();
        }

        private void UpdateSelection()
        {
            int index = m_lstButtons.FindIndex(b => b.Checked);
            // Skipping an equal index keeps the nested calls from reporting the same change twice.
            if (index == m_nSelectedIndex)
                return;
            int old = m_nSelectedIndex;
            m_nSelectedIndex = index;
            this.OnRadioSelectionChanged(new RadioSelectionChangedEventArgs(old, index));
        }
    }
}
