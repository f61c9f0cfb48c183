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
		/// Handlers receive this one instance by reference, so any change they make to its
		/// properties is seen by the code that raised the event.
		/// </summary>
		public class WindowStateEventArgs
		{
			#region Members

			private System.Xml.XmlNode m_XmlNode;
			private System.Windows.Forms.FormWindowState m_WindowState;
			private System.Drawing.Point m_Location;
			private System.Drawing.Size m_Size;
			/// <summary>
			/// All flags start as false, so a handler that sets nothing leaves the default
			/// behaviour in place.
			/// </summary>
			private bool m_Cancel;
			/// <summary>
			/// CenterToParent, IgnoreSize, IgnoreWindowState and DefaultPosition let a handler
			/// override parts of the stored state without cancelling the whole operation.
			/// </summary>
			private bool m_CenterToParent;
			private bool m_IgnoreSize;
			private bool m_IgnoreWindowState;
			private bool m_DefaultPosition;

			#endregion

			#region Constructors

			[MethodImpl(MethodImplOptions.NoInlining)]
			public WindowStateEventArgs(Point a_Location, Size a_Size, FormWindowState a_WindowState, XmlNode a_XmlNode)
			{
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

		/// <summary>
		/// Raised with the values about to be written, so a handler can change them or set Cancel
		/// before they are stored.
		/// </summary>
		public delegate void SaveWindowStateHandler(WindowStateEventArgs a_EventArgs);

		public event SaveWindowStateHandler SaveWindowState;

		/// <summary>
		/// Raised with the values read from settings, so a handler can adjust them or set Cancel
		/// before they are applied.
		/// </summary>
		public delegate void RestoreWindowStateHandler(WindowStateEventArgs a_EventArgs);

		public event RestoreWindowStateHandler RestoreWindowState;
		#endregion

		#region Members

		private string m_NodeName;
		private UserSettings m_UserSettings;
		private SettingsManager m_SettingsManager;
		private System.Xml.XmlNode m_XmlNode;
		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so its handler may touch the form
		/// directly.
		/// </summary>
		private System.Windows.Forms.Timer m_tmrResizeTimer;
		/// <summary>
		/// Kept as a long and exposed read-only through LastWindowState; outside code cannot set
		/// it.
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
		}

		/// <summary>
		/// Two constructors let a caller supply either a UserSettings or a SettingsManager as the
		/// store for the node named by a_NodeName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EldefenForm(string a_NodeName, UserSettings a_UserSettings)
			: base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EldefenForm(string a_NodeName, SettingsManager a_SettingsManager)
			: base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CommonConstruct()
		{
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
				// This getter always reports MainWindow, and the setter does not keep the value it
				// is given.
				return WindowStyle.MainWindow;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ; }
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Restore()
		{
		}

		/// <summary>
		/// Takes the location and size by ref so that it can correct them in place for the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void VerifyScreenCoordinates(ref Point a_Location, ref Size a_Size)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Save()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GalletecForm_Load(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GalletecForm_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void m_tmrResizeTimer_Tick(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EldefenForm_LocationChanged(object sender, EventArgs e)
		{

		}

		System.Action<FormClosingEventArgs> _FormClosing;
		/// <summary>
		/// The add and remove accessors are written out by hand, so the _FormClosing field is the
		/// only place handlers can be kept.
		/// </summary>
		public event System.Action<FormClosingEventArgs> FormClosingAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
        }

		System.Action<KeyEventArgs> _KeyDown;
		/// <summary>
		/// Same pattern as FormClosingAction, using _KeyDown as the field that holds handlers.
		/// </summary>
		public event System.Action<KeyEventArgs> KeyDownAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

		Action _Load;
		/// <summary>
		/// Same pattern again, with _Load as the field that holds handlers.
		/// </summary>
		public event Action LoadAction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
        }

		/// <summary>
		/// Container for components the designer creates; it belongs to this form and is released
		/// with it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// disposing is true when Dispose() is called directly and false from a finalizer. Managed
		/// members should only be touched when it is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
		}

		#region Windows Form Designer generated code

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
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
				return DialogResult.None;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ; }
		}

		Size UI.ViewProviders.IEldefenFormViewProvider.Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new Size();
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { ; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.Activate()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.BringToFront()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.Close()
		{
		}

		public IWin32Window Win32Window
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// This getter always returns null, so code that passes it on as an owner window
				// gets no owner.
				return null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool UI.ViewProviders.IEldefenFormViewProvider.Focus()
		{
			// This implementation always reports false.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.ResumeLayout()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		DialogResult UI.ViewProviders.IEldefenFormViewProvider.ShowDialog()
		{
			// This implementation always returns DialogResult.None.
			return DialogResult.None;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void UI.ViewProviders.IEldefenFormViewProvider.SuspendLayout()
		{
		}

		#endregion
	}
}
