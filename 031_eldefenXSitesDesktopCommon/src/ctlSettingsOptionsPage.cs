using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// The Chat page of the desktop's options dialog: change to Away when idle, and after how
    /// many seconds; kept in the settings' ChatSettings section under these names, where the chat
    /// reads them.
    /// </summary>
    public class ctlSettingsOptionsPage : UserControl
    {
        public const string CHECKBOX_CHANGE_TO_AWAY_IDLE = "ChangeToAwayIdle";
        /// <summary>Seconds of no input before the state changes to Away.</summary>
        public const string COMBO_CHANGE_TO_AWAY_TIME = "ChangeToAwayTime";

        private readonly XSDSettings m_oSettings;
        private readonly CheckBox chkChangeToAwayIdle = new CheckBox { Name = "chkChangeToAwayIdle", Text = "Change my state to Away when idle for", AutoSize = true, Location = new Point(12, 14) };
        private readonly ComboBox cboChangeToAwayTime = new ComboBox { Name = "cboChangeToAwayTime", Location = new Point(250, 12), Width = 70 };

        public ctlSettingsOptionsPage(XSDSettings oSettings)
        {
            m_oSettings = oSettings;
            cboChangeToAwayTime.Items.AddRange(new object[] { "60", "300", "600", "900", "1800" });
            chkChangeToAwayIdle.Checked = m_oSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, CHECKBOX_CHANGE_TO_AWAY_IDLE) == "True";
            cboChangeToAwayTime.Text = m_oSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, COMBO_CHANGE_TO_AWAY_TIME) ?? "300";
            Controls.Add(chkChangeToAwayIdle);
            Controls.Add(cboChangeToAwayTime);
            Controls.Add(new Label { Text = "seconds", AutoSize = true, Location = new Point(326, 16) });
        }

        /// <summary>Keeps the options chosen (a time that is no whole number of seconds is not kept).</summary>
        public void Save()
        {
            int nSeconds;
            if (int.TryParse(cboChangeToAwayTime.Text, out nSeconds) && nSeconds > 0)
                m_oSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, COMBO_CHANGE_TO_AWAY_TIME, nSeconds.ToString());
            m_oSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, CHECKBOX_CHANGE_TO_AWAY_IDLE, (chkChangeToAwayIdle.Checked && int.TryParse(m_oSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, COMBO_CHANGE_TO_AWAY_TIME), out nSeconds)).ToString());
        }
    }
}
