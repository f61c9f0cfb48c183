/*
 * Builds a dialog around a ColumnLayout. The constructor fills a checked list from the layout's
 * AllItems and checks the ones whose text matches one of its DisplayedItems. The OK button's click
 * handler, Apply, writes the checked entries back as the new DisplayedItems. Cancel, or closing
 * the window, leaves the layout untouched.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mercury.Library
{
    /// <summary>
    /// Lets the user pick which of a ColumnLayout's columns the grid shows: every column of the
    /// layout is listed, the displayed ones checked; OK makes the checked ones, in list order, the
    /// layout's displayed columns.
    /// </summary>
    public class frmColumnChooser : Form
    {
        /// <summary>
        /// Apply changes this layout object in place, so the caller sees the new columns through
        /// the same reference it passed in.
        /// </summary>
        private readonly ColumnLayout m_oLayout;
        private readonly CheckedListBox clbColumns = new CheckedListBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public frmColumnChooser(ColumnLayout oLayout)
        {
            m_oLayout = oLayout;
            Name = "frmColumnChooser";
            Text = "Choose Columns";
            clbColumns.Name = "clbColumns";
            clbColumns.Dock = DockStyle.Fill;
            clbColumns.CheckOnClick = true;
            btnOK.Text = "OK"; btnOK.DialogResult = DialogResult.OK; btnOK.Dock = DockStyle.Bottom;
            btnCancel.Text = "Cancel"; btnCancel.DialogResult = DialogResult.Cancel; btnCancel.Dock = DockStyle.Bottom;
            // Enter also runs Apply, since btnOK is the AcceptButton.
            btnOK.Click += (s, e) => Apply();
            Controls.Add(clbColumns);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            // Displayed columns are matched to the full list by their ToString text, not by
            // object, so two columns with the same text are checked or unchecked together.
            var displayed = new HashSet<string>();
            foreach (ColumnLayout.ColumnXmlNode node in oLayout.DisplayedItems)
                displayed.Add(node.ToString());
            foreach (ColumnLayout.ColumnXmlNode node in oLayout.AllItems)
                clbColumns.Items.Add(node, displayed.Contains(node.ToString()));
        }

        public CheckedListBox Columns { get { return clbColumns; } }

        private void Apply()
        {
            // When nothing is checked, the layout gets an empty list of displayed columns.
            var chosen = new List<ColumnLayout.ColumnXmlNode>();
            foreach (ColumnLayout.ColumnXmlNode node in clbColumns.CheckedItems)
                chosen.Add(node);
            m_oLayout.DisplayedItems = chosen;
        }
    }
}
