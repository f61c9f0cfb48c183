/*
 * A list row for one contact: a status icon, a bold name and a status phrase. Each constructor
 * sets one key, either a numeric passport ID or a session ID string, and leaves the other at 0 or
 * empty. FullName reads and writes the name label directly, StatusMessage updates both its field
 * and the phrase label, and OnlineStatus swaps the icon. A click on the row or on the name toggles
 * the highlight and raises SelectedChangedEvent. A double-click on the name alone raises
 * DoubleClickedEvent, and every resize re-fits both labels to the row width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.XSitesDesktop.UI;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    public partial class ctlColleague : UserControl
    {
        /// <summary>
        /// Stays 0 when the row is built from a session ID.
        /// </summary>
        private int m_nPassportID;
        /// <summary>
        /// Stays the empty string when the row is built from a passport ID.
        /// </summary>
        private string m_strSessionID;
        private string m_strStatusMessage;
        private ctlState.OnlineState m_oState;

        public event SelectedChanged SelectedChangedEvent;
        public event DoubleClicked DoubleClickedEvent;
        public event DeleteRequest DeleteRequestEvent;
        public int PassportID { get { return m_nPassportID; } }
        public string SessionID { get { return m_strSessionID; } }
        public string FullName { get { return lblName.Text; } set { lblName.Text = value; } }
        public string StatusMessage { get { return m_strStatusMessage; } set { m_strStatusMessage = value; lblPhrase.Text = value; } }
        public ctlState.OnlineState OnlineStatus { get { return m_oState; } set { m_oState = value; SetStatusImage(); } }
        /// <summary>
        /// Selection is stored only as the background colour, so any colour other than Transparent
        /// reads as selected. Setting BackColor from anywhere else therefore also changes Selected.
        /// </summary>
        public bool Selected { get { return BackColor != Color.Transparent; } set { BackColor = value ? Color.LightSteelBlue : Color.Transparent; } }

        public delegate void SelectedChanged(ctlColleague sender);
        public delegate void DoubleClicked(ctlColleague sender);
        public delegate void DeleteRequest(ctlColleague sender);

        /// <summary>
        /// InitializeComponent has to run before FullName is set, because FullName writes straight
        /// into lblName, which does not exist until then.
        /// </summary>
        public ctlColleague(int nPassportID, string strName)
        {
            m_nPassportID = nPassportID;
            m_strSessionID = "";
            InitializeComponent();
            FullName = strName;
            RecalcLayout();
        }

        public ctlColleague(string strSessionID, string strName)
        {
            m_strSessionID = strSessionID;
            m_nPassportID = 0;
            InitializeComponent();
            FullName = strName;
            RecalcLayout();
        }

        private void ctlColleague_Resize(object sender, EventArgs e)
        {
            RecalcLayout();
        }

        private void RecalcLayout()
        {
            // The labels start at x = 28 and leave a 6-pixel gap on the right, so a 227-wide row
            // gives each label a width of 193.
            lblPhrase.Width = this.Width - 34;
            lblName.Width = this.Width - 34;
            // The name's line has to fit whole in the label, or it is not drawn at all.
            lblName.Height = Math.Max(lblName.Height, lblName.Font.Height + 1);
        }

        private void SetStatusImage()
        {
            // A state with no case here leaves the image already in the box. The four cases pick
            // consecutive entries of the shared icon list.
            switch (m_oState)
            {
                case ctlState.OnlineState.Available:
                    pictureBox1.Image = Global.IconImages.Images[4];
                    break;
                case ctlState.OnlineState.Away:
                    pictureBox1.Image = Global.IconImages.Images[5];
                    break;
                case ctlState.OnlineState.Busy:
                    pictureBox1.Image = Global.IconImages.Images[6];
                    break;
                case ctlState.OnlineState.Offline:
                    pictureBox1.Image = Global.IconImages.Images[7];
                    break;
            }

            pictureBox1.Update();
        }

        private void ctlColleague_Click(object sender, EventArgs e)
        {
            // The highlight is toggled before the event is raised, so handlers read the new
            // Selected value.
            Selected = !Selected;
            if (SelectedChangedEvent != null)
                SelectedChangedEvent(this);
        }

        private void lblName_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClickedEvent != null)
                DoubleClickedEvent(this);
        }
    }
}
