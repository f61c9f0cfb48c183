/*
 * Builds a fixed-size dialog in code, with a header panel, a contents panel, an optional check box
 * and three buttons in a row. Callers put their own controls into the panels through HeaderControl
 * and ContentsControl, then call SetButtons to choose which buttons show, what each returns and
 * which one is the accept button. A click looks its result up in m_results, so if SetButtons has
 * not been called, a shown button closes the box without a set result. After the box closes, the
 * caller reads DialogResult and DontShowAgainResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Message box whose header and body are controls supplied by the caller, with up to three
    /// buttons and a "do not show again" box. Each button closes the box with its DialogResult.
    /// </summary>
    public class CompoundMessageBox : EldefenForm
    {
        public enum ButtonAlignment
        {
            Left,
            LeftMost,
            Right,
            RightMost
        }

        private readonly Panel pnlHeader = new Panel();
        private readonly Panel pnlContents = new Panel();
        /// <summary>
        /// m_buttons and m_results are parallel: slot i of m_results is the DialogResult that
        /// button i closes the box with.
        /// </summary>
        private readonly Button[] m_buttons = { new Button(), new Button(), new Button() };
        private readonly DialogResult[] m_results = new DialogResult[3];
        private readonly CheckBox chkDontShowAgain = new CheckBox();

        public CompoundMessageBox()
        {
            ClientSize = new Size(443, 255);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            pnlHeader.SetBounds(12, 12, 419, 60);
            pnlContents.SetBounds(12, 78, 419, 116);
            chkDontShowAgain.SetBounds(12, 228, 220, 20);
            chkDontShowAgain.Visible = false;
            Controls.Add(pnlHeader);
            Controls.Add(pnlContents);
            Controls.Add(chkDontShowAgain);
            for (int i = 0; i < 3; i++)
            {
                // The copy is needed because a for loop shares one variable across iterations; a
                // lambda capturing i would see 3 after the loop and index past the array.
                int index = i;
                // The buttons are 120 wide and placed 145 apart, so their left edges are at 21,
                // 166 and 311.
                m_buttons[i].SetBounds(21 + 145 * i, 200, 120, 26);
                m_buttons[i].Visible = false;
                m_buttons[i].Click += (s, e) => { DialogResult = m_results[index]; Close(); };
                Controls.Add(m_buttons[i]);
            }
        }

        public Control HeaderControl { set { SetContent(pnlHeader, value); } }

        public Control ContentsControl { set { SetContent(pnlContents, value); } }

        private static void SetContent(Panel panel, Control control)
        {
            // Any earlier control is removed first, so setting the property again replaces the
            // content, and null leaves the panel empty.
            panel.Controls.Clear();
            if (control == null)
                return;
            control.Dock = DockStyle.Fill;
            panel.Controls.Add(control);
        }

        public bool ShowButton1 { get { return m_buttons[0].Visible; } set { m_buttons[0].Visible = value; } }
        public bool ShowButton2 { get { return m_buttons[1].Visible; } set { m_buttons[1].Visible = value; } }
        public bool ShowButton3 { get { return m_buttons[2].Visible; } set { m_buttons[2].Visible = value; } }

        public string ButtonText1 { get { return m_buttons[0].Text; } set { m_buttons[0].Text = value; } }
        public string ButtonText2 { get { return m_buttons[1].Text; } set { m_buttons[1].Text = value; } }
        public string ButtonText3 { get { return m_buttons[2].Text; } set { m_buttons[2].Text = value; } }

        public ButtonAlignment ButtonAlign1 { get; set; }
        public ButtonAlignment ButtonAlign2 { get; set; }
        public ButtonAlignment ButtonAlign3 { get; set; }

        public bool DontShowAgainVisible { get { return chkDontShowAgain.Visible; } set { chkDontShowAgain.Visible = value; } }
        public bool DontShowAgainResult { get { return chkDontShowAgain.Checked; } set { chkDontShowAgain.Checked = value; } }
        public string DontShowAgainText { get { return chkDontShowAgain.Text; } set { chkDontShowAgain.Text = value; } }

        /// <summary>
        /// Gives each button the result of its place in the MessageBoxButtons set, the label the
        /// caller chose (or the standard one), and the default button.
        /// </summary>
        public void SetButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            DialogResult[] results = AlaMessage.ResultsOf(buttons);
            for (int i = 0; i < 3; i++)
            {
                // Slots past the result array get None and are hidden below, so with a two-entry
                // result array button 3 disappears.
                m_results[i] = i < results.Length ? results[i] : DialogResult.None;
                // Only an empty caption is filled in, so ButtonText values must be set before
                // SetButtons to keep them.
                if (i < results.Length && string.IsNullOrEmpty(m_buttons[i].Text))
                    m_buttons[i].Text = results[i].ToString();
                m_buttons[i].Visible = i < results.Length;
            }
            // Button3 maps to slot 2 and Button2 to slot 1; Button1 and any other value select
            // slot 0.
            int index = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
            AcceptButton = m_buttons[index];
        }

        public void PerformButton(int index)
        {
            // The index must be 0 to 2; anything else throws IndexOutOfRangeException.
            m_buttons[index].PerformClick();
        }
    }
}
