namespace ReportLibrary.Utilities
{
    partial class SystemSettingEditor
    {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.m_tvSystemSettings = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.m_btAddRoot = new System.Windows.Forms.Button();
            this.m_btAddSub = new System.Windows.Forms.Button();
            this.m_btRemove = new System.Windows.Forms.Button();
            this.m_btUpdate = new System.Windows.Forms.Button();
            this.m_scMain = new System.Windows.Forms.SplitContainer();
            this.m_gbMain = new System.Windows.Forms.GroupBox();
            this.m_btClose = new System.Windows.Forms.Button();
            this.m_tbDefaultValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_tbKey = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_cbUserOverridable = new System.Windows.Forms.CheckBox();
            this.m_cbAccessibleToScripts = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_scMain)).BeginInit();
            this.m_scMain.Panel1.SuspendLayout();
            this.m_scMain.Panel2.SuspendLayout();
            this.m_scMain.SuspendLayout();
            this.m_gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_scMain
            // 
            this.m_scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_scMain.Location = new System.Drawing.Point(0, 0);
            this.m_scMain.Name = "m_scMain";
            this.m_scMain.Panel1.Controls.Add(this.m_tvSystemSettings);
            this.m_scMain.Panel1.Controls.Add(this.label1);
            this.m_scMain.Panel2.Controls.Add(this.m_gbMain);
            this.m_scMain.Size = new System.Drawing.Size(624, 361);
            this.m_scMain.SplitterDistance = 250;
            this.m_scMain.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "System Settings:";
            // 
            // m_tvSystemSettings
            // 
            this.m_tvSystemSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tvSystemSettings.HideSelection = false;
            this.m_tvSystemSettings.Location = new System.Drawing.Point(3, 24);
            this.m_tvSystemSettings.Name = "m_tvSystemSettings";
            this.m_tvSystemSettings.Size = new System.Drawing.Size(244, 334);
            this.m_tvSystemSettings.TabIndex = 1;
            this.m_tvSystemSettings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tvSystemSettings_AfterSelect);
            // 
            // m_gbMain
            // 
            this.m_gbMain.Controls.Add(this.label2);
            this.m_gbMain.Controls.Add(this.m_tbKey);
            this.m_gbMain.Controls.Add(this.label3);
            this.m_gbMain.Controls.Add(this.m_tbDefaultValue);
            this.m_gbMain.Controls.Add(this.m_cbUserOverridable);
            this.m_gbMain.Controls.Add(this.m_cbAccessibleToScripts);
            this.m_gbMain.Controls.Add(this.m_btUpdate);
            this.m_gbMain.Controls.Add(this.m_btAddRoot);
            this.m_gbMain.Controls.Add(this.m_btAddSub);
            this.m_gbMain.Controls.Add(this.m_btRemove);
            this.m_gbMain.Controls.Add(this.button1);
            this.m_gbMain.Controls.Add(this.m_btClose);
            this.m_gbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbMain.Location = new System.Drawing.Point(0, 0);
            this.m_gbMain.Name = "m_gbMain";
            this.m_gbMain.Size = new System.Drawing.Size(370, 361);
            this.m_gbMain.TabIndex = 0;
            this.m_gbMain.TabStop = false;
            this.m_gbMain.Text = "Setting";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Key:";
            // 
            // m_tbKey
            // 
            this.m_tbKey.Location = new System.Drawing.Point(100, 22);
            this.m_tbKey.Name = "m_tbKey";
            this.m_tbKey.Size = new System.Drawing.Size(258, 20);
            this.m_tbKey.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Default Value:";
            // 
            // m_tbDefaultValue
            // 
            this.m_tbDefaultValue.Location = new System.Drawing.Point(100, 52);
            this.m_tbDefaultValue.Name = "m_tbDefaultValue";
            this.m_tbDefaultValue.Size = new System.Drawing.Size(258, 20);
            this.m_tbDefaultValue.TabIndex = 3;
            // 
            // m_cbUserOverridable
            // 
            this.m_cbUserOverridable.AutoSize = true;
            this.m_cbUserOverridable.Location = new System.Drawing.Point(100, 82);
            this.m_cbUserOverridable.Name = "m_cbUserOverridable";
            this.m_cbUserOverridable.Size = new System.Drawing.Size(104, 17);
            this.m_cbUserOverridable.TabIndex = 4;
            this.m_cbUserOverridable.Text = "User Overridable";
            this.m_cbUserOverridable.UseVisualStyleBackColor = true;
            // 
            // m_cbAccessibleToScripts
            // 
            this.m_cbAccessibleToScripts.AutoSize = true;
            this.m_cbAccessibleToScripts.Location = new System.Drawing.Point(100, 105);
            this.m_cbAccessibleToScripts.Name = "m_cbAccessibleToScripts";
            this.m_cbAccessibleToScripts.Size = new System.Drawing.Size(126, 17);
            this.m_cbAccessibleToScripts.TabIndex = 5;
            this.m_cbAccessibleToScripts.Text = "Accessible To Scripts";
            this.m_cbAccessibleToScripts.UseVisualStyleBackColor = true;
            // 
            // m_btUpdate
            // 
            this.m_btUpdate.Location = new System.Drawing.Point(283, 130);
            this.m_btUpdate.Name = "m_btUpdate";
            this.m_btUpdate.Size = new System.Drawing.Size(75, 23);
            this.m_btUpdate.TabIndex = 6;
            this.m_btUpdate.Text = "Update";
            this.m_btUpdate.UseVisualStyleBackColor = true;
            this.m_btUpdate.Click += new System.EventHandler(this.m_btUpdate_Click);
            // 
            // m_btAddRoot
            // 
            this.m_btAddRoot.Location = new System.Drawing.Point(10, 180);
            this.m_btAddRoot.Name = "m_btAddRoot";
            this.m_btAddRoot.Size = new System.Drawing.Size(110, 23);
            this.m_btAddRoot.TabIndex = 7;
            this.m_btAddRoot.Text = "Add Root Setting";
            this.m_btAddRoot.UseVisualStyleBackColor = true;
            this.m_btAddRoot.Click += new System.EventHandler(this.m_btAddRoot_Click);
            // 
            // m_btAddSub
            // 
            this.m_btAddSub.Location = new System.Drawing.Point(126, 180);
            this.m_btAddSub.Name = "m_btAddSub";
            this.m_btAddSub.Size = new System.Drawing.Size(110, 23);
            this.m_btAddSub.TabIndex = 8;
            this.m_btAddSub.Text = "Add Sub Setting";
            this.m_btAddSub.UseVisualStyleBackColor = true;
            this.m_btAddSub.Click += new System.EventHandler(this.m_btAddSub_Click);
            // 
            // m_btRemove
            // 
            this.m_btRemove.Location = new System.Drawing.Point(242, 180);
            this.m_btRemove.Name = "m_btRemove";
            this.m_btRemove.Size = new System.Drawing.Size(116, 23);
            this.m_btRemove.TabIndex = 9;
            this.m_btRemove.Text = "Remove Setting";
            this.m_btRemove.UseVisualStyleBackColor = true;
            this.m_btRemove.Click += new System.EventHandler(this.m_btRemove_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 326);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Test";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button1_MouseClick);
            // 
            // m_btClose
            // 
            this.m_btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btClose.Location = new System.Drawing.Point(283, 326);
            this.m_btClose.Name = "m_btClose";
            this.m_btClose.Size = new System.Drawing.Size(75, 23);
            this.m_btClose.TabIndex = 11;
            this.m_btClose.Text = "Close";
            this.m_btClose.UseVisualStyleBackColor = true;
            this.m_btClose.Click += new System.EventHandler(this.m_btClose_Click);
            // 
            // SystemSettingEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 361);
            this.Controls.Add(this.m_scMain);
            this.Name = "SystemSettingEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "System Setting Editor";
            this.Load += new System.EventHandler(this.SystemSettingEditor_Load);
            this.m_scMain.Panel1.ResumeLayout(false);
            this.m_scMain.Panel1.PerformLayout();
            this.m_scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_scMain)).EndInit();
            this.m_scMain.ResumeLayout(false);
            this.m_gbMain.ResumeLayout(false);
            this.m_gbMain.PerformLayout();
            this.ResumeLayout(false);
        }

        System.Windows.Forms.TreeView m_tvSystemSettings;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button m_btAddRoot;
        System.Windows.Forms.Button m_btAddSub;
        System.Windows.Forms.Button m_btRemove;
        System.Windows.Forms.Button m_btUpdate;
        System.Windows.Forms.SplitContainer m_scMain;
        System.Windows.Forms.GroupBox m_gbMain;
        System.Windows.Forms.Button m_btClose;
        System.Windows.Forms.TextBox m_tbDefaultValue;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.TextBox m_tbKey;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.CheckBox m_cbUserOverridable;
        System.Windows.Forms.CheckBox m_cbAccessibleToScripts;
        System.Windows.Forms.Button button1;
    }
}
