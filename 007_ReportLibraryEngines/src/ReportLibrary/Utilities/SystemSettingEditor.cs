/*
 * Edits the tree of system settings held by SystemSettingStore.Instance, and a second instance
 * serves as the modal dialog for creating one setting. On Load the tree view is rebuilt from
 * ListedSettings, with each node carrying its SystemSetting in Tag, and selecting a node copies
 * that setting into the detail fields. Add Root and Add Sub open another instance with NewSetting
 * set and a parent assigned. Its Update button creates the setting in the parent's collection and
 * returns OK, after which the opener adds a node. Without NewSetting, Update edits the selected
 * setting in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Utilities
{
    public partial class SystemSettingEditor : Form
    {
        /// <summary>
        /// Owner of the collection a new setting goes into; it must be non-null before Update is
        /// pressed while NewSetting is true, since its SubSystemSettings is read there.
        /// </summary>
        SystemSetting m_ParentSystemSettingToAddTo;
        public SystemSetting ParentSystemSettingToAddTo
        {
            get 
            {
                return m_ParentSystemSettingToAddTo;
            }
            set
            {
                m_ParentSystemSettingToAddTo = value;
            }
        }

        /// <summary>
        /// Setting shown in the detail pane: it is set by tree selection, or by Update when a new
        /// setting is created, and the opening form reads it back after an OK result.
        /// </summary>
        SystemSetting m_CurrentSystemSetting;
        public SystemSetting CurrentSystemSetting
        {
            get 
            {
                return m_CurrentSystemSetting;
            }
            set
            {
                m_CurrentSystemSetting = value;
            }
        }

        /// <summary>
        /// Chooses how Update and Close behave: true creates a setting under
        /// ParentSystemSettingToAddTo, false edits CurrentSystemSetting.
        /// </summary>
        bool m_bNewSetting = false;
        public bool NewSetting
        {
            get
            {
                return m_bNewSetting;
            }
            set
            {
                m_bNewSetting = value;
            }
        }

        public SystemSettingEditor()
        {
            InitializeComponent();
        } //end SystemSettingEditor ctor

        void m_tvSystemSettings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only AddSettingToList creates nodes and it always stores the SystemSetting in Tag,
            // so this cast matches every node.
            m_CurrentSystemSetting = (SystemSetting)e.Node.Tag;
            RefreshCurrentSystemSetting();
        } //end m_tvSystemSettings_AfterSelect

        void RefreshCurrentSystemSetting()
        {
            // With nothing selected, Update and Remove are disabled, but the text boxes keep
            // whatever they showed before.
            if (m_CurrentSystemSetting == null)
            {
                m_btUpdate.Enabled = false;
                m_btRemove.Enabled = false;
            }
            else
            {
                m_tbKey.Text = m_CurrentSystemSetting.Key;
                m_tbDefaultValue.Text = m_CurrentSystemSetting.Value;
                m_cbUserOverridable.Checked = m_CurrentSystemSetting.UserOverridable;
                m_cbAccessibleToScripts.Checked = m_CurrentSystemSetting.AccessibleToScripts;
                m_btUpdate.Enabled = true;
                // Remove is offered only for leaf settings, which matches the refusal in
                // m_btRemove_Click.
                if (m_CurrentSystemSetting.SubSystemSettings.Count > 0)
                {
                    m_btRemove.Enabled = false;
                }
                else
                {
                    m_btRemove.Enabled = true;
                }
            }
            // Both add buttons stay enabled in every case; Add Sub itself returns when no node is
            // selected.
            m_btAddRoot.Enabled = true;
            m_btAddSub.Enabled = true;
        } //end RefreshCurrentSystemSetting

        /// <summary>
        /// Works depth-first: the node is attached first, then each sub-setting recurses with this
        /// node as its parent, and a null parent makes a top-level node.
        /// </summary>
        void AddSettingToList(TreeNode a_ParentTreeNode, SystemSetting a_SystemSetting)
        {
            TreeNode newTreeNode = new TreeNode();
            newTreeNode.Text = a_SystemSetting.Key;
            newTreeNode.Tag = a_SystemSetting;
            if (a_ParentTreeNode == null)
            {
                m_tvSystemSettings.Nodes.Add(newTreeNode);
            }
            else
            {
                a_ParentTreeNode.Nodes.Add(newTreeNode);
            }

            ListedSettingCollection subSettings = a_SystemSetting.SubSystemSettings;
            for (int i = 0; i < subSettings.Count; ++i)
            {
                SystemSetting systemSetting = subSettings[i];
                AddSettingToList(newTreeNode, systemSetting);
            }

            newTreeNode.Expand();
        } //end AddSettingToList

        void RefreshSettingList()
        {
            ListedSettingCollection settings = SystemSettingStore.Instance.ListedSettings;

            // The tree is rebuilt from scratch, so earlier selection and expansion are lost.
            m_tvSystemSettings.Nodes.Clear();

            //no need to include the hidden root
            for (int i = 0; i < settings.Count; ++i)
            {
                SystemSetting systemSetting = settings[i];
                AddSettingToList(null, systemSetting);
            }

            // Setting SelectedNode raises AfterSelect, which loads the first root into the detail
            // fields before the refresh below.
            if (m_tvSystemSettings.Nodes.Count > 0)
            {
                m_tvSystemSettings.SelectedNode = m_tvSystemSettings.Nodes[0];
                m_tvSystemSettings.Select();
            }
            // On a first load with an empty store, the current setting is still null, so Update
            // and Remove end up disabled.
            RefreshCurrentSystemSetting();
        } //end RefreshSettingList

        void SystemSettingEditor_Load(object sender, EventArgs e)
        {
            RefreshSettingList();
        } //end SystemSettingEditor_Load

        void m_btAddRoot_Click(object sender, EventArgs e)
        {
            // The child dialog targets the store's HiddenRoot, so the new setting becomes a
            // top-level entry.
            SystemSettingEditor editor = new SystemSettingEditor();
            editor.ParentSystemSettingToAddTo = SystemSettingStore.Instance.HiddenRoot;
            editor.NewSetting = true;
            // With NewSetting true, the child sets OK only after a successful Update, which has
            // already added the setting to the store; this form only mirrors it in the tree.
            if (editor.ShowDialog() == DialogResult.OK)
            {
                AddSettingToList(null, editor.CurrentSystemSetting);
                editor.Close();
            }

        } //end m_btAddRoot_Click

        void m_btAddSub_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = m_tvSystemSettings.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            // The selected setting becomes the parent, so the new one goes into its
            // SubSystemSettings and appears under its node.
            SystemSetting selectedSetting = (SystemSetting)selectedNode.Tag;
            SystemSettingEditor editor = new SystemSettingEditor();
            editor.ParentSystemSettingToAddTo = selectedSetting;
            editor.NewSetting = true;
            if (editor.ShowDialog() == DialogResult.OK)
            {
                AddSettingToList(selectedNode, editor.CurrentSystemSetting);
                editor.Close();
            }

        } //end m_btAddSub_Click

        void m_btRemove_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = m_tvSystemSettings.SelectedNode;
            if (selectedNode == null)
            {
                return;
            }
            SystemSetting selectedSetting = (SystemSetting)selectedNode.Tag;
            // A parent cannot be removed until its sub-settings are gone; for example, a setting
            // with one child shows this error and nothing changes.
            if (selectedSetting.SubSystemSettings.Count > 0)
            {
                string strMessage = "The system setting \"" + selectedSetting.Key + "\" cannot be removed because it has ";
                strMessage += "one or more sub-settings.  You must remove those sub-settings first before you can remove any parent settings.";
                MessageBox.Show(strMessage, "System Setting Deletion", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                string strMessage = "Are you sure that you want to delete the system setting \"" + selectedSetting.Key + "\".";
                if (MessageBox.Show(strMessage, "System Setting Deletion",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    // The store removal goes by key through the parent's collection, and the
                    // selection is cleared before the tree node is dropped.
                    selectedSetting.ParentSystemSetting.SubSystemSettings.Remove(selectedSetting.Key);
                    m_tvSystemSettings.SelectedNode = null;
                    m_tvSystemSettings.Nodes.Remove(selectedNode);
                }
            }
        } //end m_btRemove_Click

        void m_btClose_Click(object sender, EventArgs e)
        {
            // A new-setting dialog closed this way reports Cancel, so the opener adds no node; in
            // edit mode the result is OK.
            DialogResult = m_bNewSetting ? System.Windows.Forms.DialogResult.Cancel : System.Windows.Forms.DialogResult.OK;
            Close();
        } //end m_btClose_Click

        void m_btUpdate_Click(object sender, EventArgs e)
        {
            if (m_bNewSetting)
            {
                // The trimmed key text becomes the new key, so "  Timeout " is checked and stored
                // as "Timeout"; an empty string is not rejected here.
                string strOldValue = m_tbKey.Text.Trim();
                if (m_ParentSystemSettingToAddTo.SubSystemSettings.KeyExists(strOldValue))
                {
                    string strMessage = "Can not add new setting since the setting \"" + strOldValue + "\" already exists in \"" + m_ParentSystemSettingToAddTo.Key + "\".";
                    MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    m_CurrentSystemSetting = m_ParentSystemSettingToAddTo.SubSystemSettings.AddNewSetting(strOldValue);
                    m_CurrentSystemSetting.Value = m_tbDefaultValue.Text.Trim();
                    m_CurrentSystemSetting.UserOverridable = m_cbUserOverridable.Checked;
                    m_CurrentSystemSetting.AccessibleToScripts = m_cbAccessibleToScripts.Checked;
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            else
            {
                string strOldValue = m_CurrentSystemSetting.Key;
                SystemSetting parentSetting = m_CurrentSystemSetting.ParentSystemSetting;
                SystemSetting parentOfFoundSetting;
                // Update is refused when KeyExistsAnywhereInCollection reports a match within the
                // parent's sub-settings, or when the key was changed and a sibling already uses
                // it; for example, renaming "A" to "B" beside an existing "B" fails.
                if (ListedSettingCollection.KeyExistsAnywhereInCollection(m_CurrentSystemSetting, parentSetting.SubSystemSettings, out parentOfFoundSetting)
                    || (m_tbKey.Text.Trim() != strOldValue && parentSetting.SubSystemSettings.KeyExists(m_tbKey.Text.Trim())))
                {
                    string strMessage = "Can not update since the setting \"" + strOldValue + "\" already exists in \"" + parentSetting.Key + "\".";
                    MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Edits are written onto the existing setting object in place, with the key
                    // and value trimmed.
                    m_CurrentSystemSetting.Key = m_tbKey.Text.Trim();
                    m_CurrentSystemSetting.Value = m_tbDefaultValue.Text.Trim();
                    m_CurrentSystemSetting.UserOverridable = m_cbUserOverridable.Checked;
                    m_CurrentSystemSetting.AccessibleToScripts = m_cbAccessibleToScripts.Checked;
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        } //end m_btUpdate_Click

        void button1_MouseClick(object sender, MouseEventArgs e)
        {
            // Reloads the tree, then replaces the store's tag qualifiers with one fixed entry and
            // puts the store's lookup of DefaultApplicationLevel in the default-value box, where a
            // later Update would save it.
            RefreshSettingList();

            SystemSettingStore.Instance.TagsQualifiers.Clear();
            SystemSettingStore.Instance.TagsQualifiers.Add("Eldefen");
            m_tbDefaultValue.Text = SystemSettingStore.Instance["DefaultApplicationLevel"];

        }

    } //end class SystemSettingEditor : Form
} //end namespace ReportLibrary.Utilities
