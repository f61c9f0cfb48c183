using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Common.PluginLib;

namespace eldefen.Examples.Host
{
    /// <summary>
    /// The power view shell's part (the Mercury shell is not in the tree): a window with a status bar
    /// that a plug-in loaded through PluginController is shown in; what the plug-in sends the shell
    /// (status text, events) is shown and printed.
    /// </summary>
    class PowerViewShell : IShell
    {
        /// <summary>
        /// KeyPreview lets the form see KeyDown before the focused child does, so Escape closes the
        /// window even while the plug-in's control has focus.
        /// </summary>
        readonly Form m_form = new Form { Width = 900, Height = 600, StartPosition = FormStartPosition.CenterScreen, KeyPreview = true };
        readonly ToolStripStatusLabel m_status = new ToolStripStatusLabel();

        public PowerViewShell()
        {
            StatusStrip strip = new StatusStrip();
            strip.Items.Add(m_status);
            m_form.Controls.Add(strip);
            m_form.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Escape) m_form.Close(); };
        }

        /// <summary>Shows the plug-in's control filling the window until it is closed.</summary>
        public void Show(string title, Control view)
        {
            Application.EnableVisualStyles();
            m_form.Text = title;
            // The strip is docked before the view is added, and BringToFront puts the view first
            // in z-order, so it takes the space left above the strip instead of lying under it.
            view.Dock = DockStyle.Fill;
            m_form.Controls.Add(view);
            view.BringToFront();
            // Blocks until the form closes, whether by Escape, CloseSelectedTabPage or the close
            // box.
            m_form.ShowDialog();
        }

        public Hashtable Data { get; set; } = new Hashtable();
        public Hashtable Settings { get; set; } = new Hashtable();
        public ShellMenuControllerBase ShellMenuController { get { return null; } }
        public List<DynamicMenu> GetStaticMenus() { return new List<DynamicMenu>(); }
        public Dictionary<string, DynamicMenu> GetStaticMenusDict() { return new Dictionary<string, DynamicMenu>(); }
        /// <summary>
        /// nResolution is not used; the width is the window's current client width.
        /// </summary>
        public int GetPluginWidthAt(int nResolution) { return m_form.ClientSize.Width; }

        public event ShellAction ShellActionEvent;
        public void RaiseShellEvent(ShellEventArgs args)
        {
            Console.WriteLine("shell event: " + args.Name);
            // With no subscribers the event is only printed.
            if (ShellActionEvent != null) ShellActionEvent(args);
        }

        public object UserData { get { return null; } }
        /// <summary>
        /// Trims the trailing separator BaseDirectory ends with, so "C:\app\" becomes "C:\app".
        /// </summary>
        public string ApplicationPath { get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); } }
        public Form ParentForm { get { return m_form; } }
        public ApplicationSettings GetSettings() { return null; }
        /// <summary>
        /// The folder is not created here.
        /// </summary>
        public string GetStoragePath() { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "eldefen", "PowerViews"); }

        /// <summary>
        /// Both status methods end in the label and the console.
        /// </summary>
        public void UpdateStatus(string strStatus) { UpdateStatusBarText(strStatus); }
        public void UpdateStatusBarText(string strText)
        {
            m_status.Text = strText;
            Console.WriteLine("status: " + strText);
        }
        public void UpdateActionProgress(int nPercent) { }

        public void ActivePlugin(IPlugin plugin) { }
        public void SetMenuCategory(string strCategory) { }
        public void ShowMenuItem(DynamicMenu menu) { Console.WriteLine("menu: " + menu.Path); }
        public void CloseSelectedTabPage() { m_form.Close(); }
    }
}
