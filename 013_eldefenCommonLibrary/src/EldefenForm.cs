/*
 * A Windows Forms base window that keeps its geometry between runs. On Load it reads Left, Top,
 * Width, Height and WindowState under NodeName from the user settings, lets RestoreWindowState
 * handlers adjust or cancel, fits the result to the screens and applies it. On FormClosing it does
 * the reverse through SaveWindowState handlers and writes the settings file. A 500 ms timer,
 * restarted on every move or resize, records the window state once changes stop. The form also
 * re-raises Load, KeyDown and FormClosing as Action events, and forwards IEldefenFormViewProvider
 * members to its own Form members.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Xml;
using System.Runtime.CompilerServices;

using eldefen.Common;

namespace eldefen.Common.Library
{
	/// <summary>
	/// Base window that keeps its position, size and state in user settings and exposes itself to
	/// other code through IEldefenFormViewProvider.
	/// </summary>
	public class EldefenForm : Office2007Form, eldefen.Common.UI.ViewProviders.IEldefenFormViewProvider
	{
		#region Enum

		public enum WindowStyle
		{
			MainWindow,
			Dialog,
			Normal
		}

		#endregion

		#region Events

		/// <summary>
		/// Carries one geometry through a restore or save; handlers may change any value, and
		/// setting Cancel stops the operation before anything is applied or written.
		/// </summary>
		public class WindowStateEventArgs
		{
			#region Members

			/// <summary>
			/// The settings element of the window as found by StoreNode; null when the settings
			/// have no loaded document or no such element.
			/// </summary>
			private System.Xml.XmlNode m_XmlNode;
			private System.Windows.Forms.FormWindowState m_WindowState;
			private System.Drawing.Point m_Location;
			private System.Drawing.Size m_Size;
			private bool m_Cancel;
			/// <summary>
			/// Read only by Restore, where it wins over DefaultPosition and Location.
			/// </summary>
			private bool m_CenterToParent;
			private bool m_IgnoreSize;
			private bool m_IgnoreWindowState;
			/// <summary>
			/// On restore, keeps the location the form's StartPosition gives instead of the stored
			/// one.
			/// </summary>
			private bool m_DefaultPosition;

			#endregion

			#region Constructors

			[MethodImpl(MethodImplOptions.NoInlining)]
			public WindowStateEventArgs(Point a_Location, Size a_Size, FormWindowState a_WindowState, XmlNode a_XmlNode)
			{
				this.m_Location = a_Location;
				this.m_Size = a_Size;
				this.m_WindowState = a_WindowState;
				this.m_XmlNode = a_XmlNode;
			}

			#endregion

			#region Properties

			public bool DefaultPosition
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_DefaultPosition; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_DefaultPosition = value; }
			}

			public bool IgnoreWindowState
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_IgnoreWindowState; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_IgnoreWindowState = value; }
			}

			public bool IgnoreSize
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_IgnoreSize; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_IgnoreSize = value; }
			}

			public Point Location
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_Location; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_Location = value; }
			}

			public Size Size
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_Size; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_Size = value; }
			}

			public XmlNode XmlNode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_XmlNode; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_XmlNode = value; }
			}

			public FormWindowState WindowState
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_WindowState; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_WindowState = value; }
			}

			public bool Cancel
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_Cancel; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_Cancel = value; }
			}

			public bool CenterToParent
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get { return this.m_CenterToParent; }
				[MethodImpl(MethodImplOptions.NoInlining)]
				set { this.m_CenterToParent = value; }
			}

			#endregion
		}

		public delegate void SaveWindowStateHandler(WindowStateEventArgs a_EventArgs);

		public event SaveWindowStateHandler SaveWindowState;

		public delegate void RestoreWindowStateHandler(WindowStateEventArgs a_EventArgs);

		public event RestoreWindowStateHandler RestoreWindowState;
		#endregion

		#region Members

		/// <summary>
		/// Name of the settings element for this window; null or empty turns persistence off, as
		/// does a missing store.
		/// </summary>
		private string m_NodeName;
		private UserSettings m_UserSettings;
		private SettingsManager m_SettingsManager;
		private System.Xml.XmlNode m_XmlNode;
		private System.Windows.Forms.Timer m_tmrResizeTimer;
		/// <summary>
		/// A FormWindowState stored as long, set after a restore and on each timer tick.
		/// </summary>
		private long m_lLastWindowState;
		private EldefenForm.WindowStyle m_eFormStyle;
		private bool m_bSaveSettings;
		private int m_nDpi;
		#endregion

		#region Constructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EldefenForm()
			: base()
		{
			CommonConstruct();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EldefenForm(string a_NodeName, UserSettings a_UserSettings)
			: base()
		{
			// Either store may be given; when both end up set, Store prefers the UserSettings.
			this.m_NodeName = a_NodeName;
			this.m_UserSettings = a_UserSettings;
			CommonConstruct();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EldefenForm(string a_NodeName, SettingsManager a_SettingsManager)
			: base()
		{
			this.m_NodeName = a_NodeName;
			this.m_SettingsManager = a_SettingsManager;
			CommonConstruct();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CommonConstruct()
		{
			// Persistence is on by default, so a window with a node name and a store saves itself
			// unless told otherwise.
			this.m_bSaveSettings = true;
			this.m_eFormStyle = WindowStyle.Normal;
			InitializeComponent();
		}

		/// <summary>
		/// The settings the window state lives in: the UserSettings given, else those of the
		/// SettingsManager.
		/// </summary>
		private UserSettings Store
		{
			// The UserSettings field wins; the SettingsManager is only asked when that field is
			// null, and the result is null when neither is set.
			get { return this.m_UserSettings ?? (this.m_SettingsManager != null ? this.m_SettingsManager.UserSettings : null); }
		}

		private XmlNode StoreNode(UserSettings a_Store)
		{
			// Builds an XPath like "//Config/MainForm" for CurrentNode "Config" and NodeName
			// "MainForm", matching the first such element anywhere in the document.
			return a_Store.XmlDoc != null ? a_Store.XmlDoc.SelectSingleNode("//" + a_Store.CurrentNode + "/" + this.m_NodeName) : null;
		}

		#endregion

		#region Properties

		public bool SaveSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.m_bSaveSettings; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.m_bSaveSettings = value; }
		}

		public WindowStyle FormStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_eFormStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.m_eFormStyle = value; }
		}

		public SettingsManager SettingsManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_SettingsManager; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.m_SettingsManager = value; }
		}

		public UserSettings UserSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_UserSettings; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_UserSettings = value; }
		}

		public string NodeName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.m_NodeName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.m_NodeName = value; }
		}

		public long LastWindowState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.m_lLastWindowState; }
		}

		#endregion

		/// <summary>
		/// Applies the position, size and state stored under NodeName. Nothing happens when no
		/// settings, no node name or no stored position exist, or a RestoreWindowState handler
		/// cancels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Restore()
		{
			UserSettings l_Store = this.Store;
			if (!this.m_bSaveSettings || l_Store == null || string.IsNullOrEmpty(this.m_NodeName))
				return;

			int l_Left, l_Top, l_Width, l_Height, l_State;
			// All four values must parse, or nothing is applied; on a first run with no stored
			// Width, for example, the form keeps its designer geometry.
			if (!int.TryParse(l_Store.GetValue(this.m_NodeName, "Left", ""), out l_Left)
				|| !int.TryParse(l_Store.GetValue(this.m_NodeName, "Top", ""), out l_Top)
				|| !int.TryParse(l_Store.GetValue(this.m_NodeName, "Width", ""), out l_Width)
				|| !int.TryParse(l_Store.GetValue(this.m_NodeName, "Height", ""), out l_Height))
				return;
			// The state is optional and falls back to Normal when missing or not a number.
			if (!int.TryParse(l_Store.GetValue(this.m_NodeName, "WindowState", ""), out l_State))
				l_State = (int)FormWindowState.Normal;

			WindowStateEventArgs l_Args = new WindowStateEventArgs(new Point(l_Left, l_Top), new Size(l_Width, l_Height), (FormWindowState)l_State, StoreNode(l_Store));
			if (RestoreWindowState != null)
				RestoreWindowState(l_Args);
			if (l_Args.Cancel)
				return;

			// Values are read back after the handlers ran, so their changes are fitted to the
			// screens as well.
			Point l_Location = l_Args.Location;
			Size l_Size = l_Args.Size;
			VerifyScreenCoordinates(ref l_Location, ref l_Size);

			if (!l_Args.IgnoreSize)
				this.Size = l_Size;
			if (l_Args.CenterToParent)
				this.CenterToParent();
			else if (!l_Args.DefaultPosition)
			{
				// Without Manual, the StartPosition the form has would override the Location when
				// it is shown.
				this.StartPosition = FormStartPosition.Manual;
				this.Location = l_Location;
			}
			// A window is never brought back minimized.
			if (!l_Args.IgnoreWindowState && l_Args.WindowState != FormWindowState.Minimized)
				this.WindowState = l_Args.WindowState;
			// Records the state actually applied, which may differ from the stored one when it was
			// Minimized or ignored.
			this.m_lLastWindowState = (long)this.WindowState;
		}

		/// <summary>
		/// Takes the location and size by ref so that it can correct them in place for the caller.
		/// A window wider or taller than the working area of its screen is shrunk to it, and one
		/// that lies outside every screen is moved onto the primary screen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyScreenCoordinates(ref Point a_Location, ref Size a_Size)
		{
			Rectangle l_Bounds = new Rectangle(a_Location, a_Size);
			// Screen.GetWorkingArea picks the screen holding the largest part of the rectangle, or
			// the nearest one.
			Rectangle l_Area = Screen.GetWorkingArea(l_Bounds);
			bool l_Visible = false;
			// The window counts as visible if it overlaps the working area of any screen at all.
			foreach (Screen l_Screen in Screen.AllScreens)
				l_Visible |= l_Screen.WorkingArea.IntersectsWith(l_Bounds);
			if (!l_Visible)
			{
				l_Area = Screen.PrimaryScreen.WorkingArea;
				a_Location = l_Area.Location;
			}

			// Only the size is clamped; a stored 2000x1200 on a 1920x1040 working area becomes
			// 1920x1040, while a visible location is left as it was.
			a_Size = new Size(Math.Min(a_Size.Width, l_Area.Width), Math.Min(a_Size.Height, l_Area.Height));
		}

		/// <summary>
		/// Stores the normal-state position and size and the window state under NodeName and saves
		/// the settings file, unless SaveSettings is off or a SaveWindowState handler cancels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Save()
		{
			UserSettings l_Store = this.Store;
			if (!this.m_bSaveSettings || l_Store == null || string.IsNullOrEmpty(this.m_NodeName))
				return;

			// When maximized or minimized, RestoreBounds holds the normal-state geometry, so the
			// stored size stays usable for the next restore.
			Rectangle l_Bounds = this.WindowState == FormWindowState.Normal ? this.Bounds : this.RestoreBounds;
			WindowStateEventArgs l_Args = new WindowStateEventArgs(l_Bounds.Location, l_Bounds.Size, this.WindowState, StoreNode(l_Store));
			if (SaveWindowState != null)
				SaveWindowState(l_Args);
			if (l_Args.Cancel)
				return;

			// Minimized is stored as Normal, matching Restore, which never applies Minimized.
			FormWindowState l_State = l_Args.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : l_Args.WindowState;
			l_Store.SetValue(this.m_NodeName, "Left", l_Args.Location.X.ToString());
			l_Store.SetValue(this.m_NodeName, "Top", l_Args.Location.Y.ToString());
			l_Store.SetValue(this.m_NodeName, "Width", l_Args.Size.Width.ToString());
			l_Store.SetValue(this.m_NodeName, "Height", l_Args.Size.Height.ToString());
			// The state is stored as the enum's integer value, which Restore parses back.
			l_Store.SetValue(this.m_NodeName, "WindowState", ((int)l_State).ToString());
			// Writes the whole settings file, not just this window's element.
			l_Store.SaveSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GalletecForm_Load(object sender, EventArgs e)
		{
			Restore();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GalletecForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves only when no earlier FormClosing handler has canceled the close.
			if (!e.Cancel)
				Save();
		}

		/// <summary>
		/// Records the window state once moving or resizing has settled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void m_tmrResizeTimer_Tick(object sender, EventArgs e)
		{
			// Stopping makes the timer one-shot until the next move or resize restarts it.
			this.m_tmrResizeTimer.Stop();
			this.m_lLastWindowState = (long)this.WindowState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EldefenForm_LocationChanged(object sender, EventArgs e)
		{
			if (this.m_tmrResizeTimer == null)
				return;
			// Stop then Start restarts the 500 ms countdown, so a two-second drag yields one tick,
			// 500 ms after the last move; SizeChanged is wired here too.
			this.m_tmrResizeTimer.Stop();
			this.m_tmrResizeTimer.Start();
		}

		/// <summary>
		/// Handlers added through FormClosingAction, called from OnFormClosing.
		/// </summary>
		System.Action<FormClosingEventArgs> _FormClosing;
		public event System.Action<FormClosingEventArgs> FormClosingAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_FormClosing += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_FormClosing -= value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // base.OnFormClosing raises FormClosing first, so Save has already run when
            // FormClosingAction handlers see the arguments.
            base.OnFormClosing(e);
            if (_FormClosing != null)
                _FormClosing(e);
        }

		System.Action<KeyEventArgs> _KeyDown;
		public event System.Action<KeyEventArgs> KeyDownAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_KeyDown += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_KeyDown -= value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The standard KeyDown event is raised first, then the KeyDownAction handlers with the
            // same arguments.
            base.OnKeyDown(e);
            if (_KeyDown != null)
                _KeyDown(e);
        }

		Action _Load;
		public event Action LoadAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				_Load += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				_Load -= value;
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, which runs Restore, so LoadAction handlers see the restored
            // geometry.
            base.OnLoad(e);
            if (_Load != null)
                _Load();
        }

		/// <summary>
		/// Owns the resize timer, so disposing it also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The components container disposes the timer created in InitializeComponent.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the timer before the LocationChanged and SizeChanged handlers that restart it
		/// are attached, and wires Restore and Save to Load and FormClosing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_tmrResizeTimer = new System.Windows.Forms.Timer(this.components);
			this.m_tmrResizeTimer.Interval = 500;
			this.m_tmrResizeTimer.Tick += new EventHandler(this.m_tmrResizeTimer_Tick);
			this.Load += new EventHandler(this.GalletecForm_Load);
			this.FormClosing += new FormClosingEventHandler(this.GalletecForm_FormClosing);
			this.LocationChanged += new EventHandler(this.EldefenForm_LocationChanged);
			this.SizeChanged += new EventHandler(this.EldefenForm_LocationChanged);
		}

		#endregion

		#region IEldefenFormViewProvider Members

		/// <summary>
		/// Explicit interface members like this one can only be reached through a reference typed
		/// as the interface, not through EldefenForm itself.
		/// </summary>
		DialogResult UI.ViewProviders.IEldefenFormViewProvider.DialogResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Inside the class, this.DialogResult resolves to the Form property, not to this
				// explicit member, so there is no recursion.
				return this.DialogResult;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.DialogResult = value; }
		}

		Size UI.ViewProviders.IEldefenFormViewProvider.Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads and writes the Form's Size, so setting it through the interface resizes
				// the window and restarts the resize timer.
				return this.Size;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.Size = value; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.Activate()
		{
			// Each explicit member below calls the Form member of the same name, in the same way
			// as DialogResult.
			this.Activate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.BringToFront()
		{
			this.BringToFront();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.Close()
		{
			this.Close();
		}

		/// <summary>
		/// Public, not explicit, and returns the form itself, for use as an owner window in
		/// dialogs.
		/// </summary>
		public IWin32Window Win32Window
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool UI.ViewProviders.IEldefenFormViewProvider.Focus()
		{
			return this.Focus();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.ResumeLayout()
		{
			this.ResumeLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		DialogResult UI.ViewProviders.IEldefenFormViewProvider.ShowDialog()
		{
			// Blocks until the modal window closes, then returns its DialogResult.
			return this.ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.SuspendLayout()
		{
			this.SuspendLayout();
		}

		#endregion
	}
}
