using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using eldefen.Common.PluginLib;

namespace eldefen.Mercury.PowerViews.Users
{
	/// <summary>
	/// Users Form
	/// </summary>
	public class Users : UserControl, IPlugin
	{
		/// <summary>
		/// Reference to the attribute IPlugin interface
		/// </summary>
		IShell m_oShell;

		#region Menu Items
		/// <summary>
		/// The Menu Items to display in Mercury
		/// </summary>
		List<DynamicMenu> m_oMenuItems;

		/// <summary>
		/// Creates the menu items.
		/// </summary>
		[CLSCompliant(false)]
		void CreateMenuItems()
		{
			#region Initialize Menu List
			// A fresh list on each call, so calling this twice replaces the earlier entries rather
			// than adding duplicates.
			m_oMenuItems = new List<DynamicMenu>();
			#endregion

			#region Create Menu Items
			// Users
			PowerView.View oPowerView = new PowerView.View( PowerView.View.VIEW_USERS, "Users" );
			// Only one entry is built, so GetMenuItems always returns a single item; the assembly
			// and full type name let the shell find this panel again.
			m_oMenuItems.Add( new MercuryMenu( oPowerView.View_Users, KeyboardShortcuts.None, AddStyle.New, Placement.Top, false, false, false, this.GetType().Assembly, this.GetType().FullName ) );
			#endregion
		}// End CreateMenuItems() Function

		#endregion	// End Menu Items Region

		/// <summary>
		/// Shell Reference
		/// </summary>
		/// <value>The shell.</value>
		public IShell Shell
		{
			get { return m_oShell; }
			set { m_oShell = value; }
		}

		/// <summary>
		/// Gets the menu items.
		/// </summary>
		/// <returns>List&lt;DynamicMenu&gt;.</returns>
		[CLSCompliant(false)]
		public List<DynamicMenu> GetMenuItems()
		{
			return m_oMenuItems;
		}

		// Send these to Subscribers
		/// <summary>
		/// Fires when the Shell action event.
		/// </summary>
		/// <param name="args">The <see cref="ShellEventArgs"/> instance containing the event data.</param>
		public void Shell_ShellActionEvent( ShellEventArgs args )
		{
			// this is a subscriber so no need to put in anything here unless we wanted to send something from a subscriber to subscribers.
		}

		// Receive these from Publishers
		/// <summary>
		/// Commands the line args.
		/// </summary>
		/// <param name="args">The args.</param>
		[CLSCompliant(false)]
		public void CommandLineArgs( string[] args )
		{

		}

		/// <summary>
		/// Plugin has been Activated.
		/// </summary>
		public void Activated()
		{
			// Shell stays null until the shell sets it, so activation before that leaves the
			// status bar untouched.
			if( m_oShell != null )
			{
				m_oShell.UpdateStatusBarText( "Users View" );
			}

			// Each activation loads the users page of the Mercury web site again.
			wbUsers.Navigate( new PowerView.View( PowerView.View.VIEW_USERS, "Users" ).Url );
		}// End Activated() Function

		/// <summary>
		/// Plugin has been De-Activated.
		/// </summary>
		public void Deactive()
		{
			// Clearing with an empty string blanks the text set in Activated rather than leaving
			// "Users View" behind.
			if( m_oShell != null )
			{
				m_oShell.UpdateStatusBarText( "" );
			}
		}// End Deactive() Function

		#region "Private Variables"
		/// <summary>
		/// Keep track of whether or not this Plugin thinks its Dirty.
		/// Mercury will ask this Property whenever users try to close.
		/// </summary>
		private bool m_bIsDirty;
		#endregion	// End Private Variables Region

		#region "Public Properties"
		/// <summary>
		/// Gets a value indicating whether this instance is dirty.
		/// </summary>
		/// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
		public bool IsDirty { get { return m_bIsDirty; } }
		#endregion	// End Public Properties Region

		#region Unloading Events
		/// <summary>
		/// Determines whether this instance [can unload].
		/// </summary>
		/// <returns><c>true</c> if this instance [can unload]; otherwise, <c>false</c>.</returns>
		public bool CanUnload()
		{
			// Nothing here tracks unsaved work, so closing is never refused.
			return true;	// Sure, go ahead and close if you want to
		}// End CanUnload() Function

		/// <summary>
		/// Unloads this instance.
		/// </summary>
		/// <returns><c>true</c> if this instance is closing; otherwise, <c>false</c>.</returns>
		public bool Unload()
		{
			// Reports that the panel is closing; no state is released here, that happens in
			// Dispose.
			return true;
		}// End Unload() Function
		#endregion	// Unloading Events Region

		#region "Constructors"
		#region Init Function - Default Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="Users" /> class.
		/// </summary>
		[CLSCompliant(false)]
		public Users()
		{
			// Must run before CreateMenuItems so the browser control exists before the panel is
			// offered to the shell.
			InitializeComponent();

			// Make the Menu Items
			CreateMenuItems();
		}// End Default Constructor
		#endregion	// End Init Function Region
		#endregion	// End Constructors Region

		#region IDisposable Implementation
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are only released on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				// The designer code never fills components, so it can be null here.
				if( components != null )
				{
					components.Dispose();
				}// End if..components is not null
			}// End if..if Disposing is true :)

			// Runs in both paths so the base control frees its own handle and child controls, the
			// browser included.
			base.Dispose( disposing );
		}// End Dispose() Function
		#endregion	// End IDisposable Implementation Region

		#region "Windows Forms Generated Code"
		#region Form Components
		/// <summary>
		/// The components
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion	// End Form Components Region

		#region Form Controls
		/// <summary>
		/// Anchored on all four sides at 0,0 with the panel's own size, so the browser fills the
		/// panel and resizes with it.
		/// </summary>
		private System.Windows.Forms.WebBrowser wbUsers;
		#endregion	// End Form Controls Region

		#region Form Init
		#region void InitializeComponent()
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.wbUsers = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// wbUsers
			// 
			this.wbUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.wbUsers.Location = new System.Drawing.Point(0, 0);
			this.wbUsers.Margin = new System.Windows.Forms.Padding(0);
			this.wbUsers.MinimumSize = new System.Drawing.Size(20, 20);
			this.wbUsers.Name = "wbUsers";
			this.wbUsers.Size = new System.Drawing.Size(234, 205);
			this.wbUsers.TabIndex = 0;
			// 
			// Users
			// 
			this.Controls.Add(this.wbUsers);
			this.Name = "Users";
			this.Size = new System.Drawing.Size(234, 205);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion	// End Form Init Region

		#endregion	// End Windows Forms Generated Code Region
	}// End Users Class
}// End eldefen.Mercury.PowerViews.Users Namespace
