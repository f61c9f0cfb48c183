using System;
using System.Xml;
using System.Windows.Forms;
using System.Threading;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	/// Child command hosting an embedded panel whose control type is given by ClassName; the panel
	/// belongs to the thread that created it.
	/// </summary>
	public class ChildCommand : BaseFieldCommand, ILegacySupportCommand
	{
		#region private members

		private IChildCommand m_ChildCommandControlInstance;

		private Panel m_Panel;
		/// <summary>
		/// Lock object for access to m_Panel; nothing else should be used to lock the panel.
		/// </summary>
		private object panelSyncRoot;

		/// <summary>
		/// Control that gets focus when the child command is reached through the Enter command.
		/// </summary>
		Control m_FocusControl;

		private DateTime m_dtModifiedTime;

		/// <summary>
		/// Nullable so that "not yet set" stays separate from an explicit false.
		/// </summary>
		private bool? m_bVisible;

		/// <summary>
		/// Nullable so that "not yet assigned" stays separate from any real legacy number.
		/// </summary>
		private int? m_iLegacyCommandNumber;

		private string m_strClassName;   // the full dotNet type name for the class to instantiate to use as our sub-control

		private string m_strChildName;

		#endregion

		public ChildCommand()
			: base()
		{
		}

		#region public properties

		/// <summary>
		/// stores the control to focus to when the child command receives focus from
		/// the traditional Enter command.
		/// </summary>
		public System.Windows.Forms.Control FocusControl
		{
			get { return m_FocusControl; }
			set { m_FocusControl = value; }
		}

		/// <summary>
		/// Useful property for control to cache validation step info from the last time 
		/// the command was entered in ReportEngine (once per instantiation).
		/// </summary>
		public DateTime ModifiedTime
		{
			get { return m_dtModifiedTime; }
			set { m_dtModifiedTime = value; }
		}

		#endregion

		#region Overridden BaseFieldCommand methods

		protected override void OnEnterFieldHelper(ReportLibrary.Engines.Reporting.EngineNavigation a_Navigation)
		{
		}

		#region To interact with control "thread-safely":
		/// <summary>
		/// Performs the action <paramref name="action"/> on the control.
		/// If invoked on the same thread as the panel creator, the action is executed
		/// synchronously. If another thread calls this function, the control's thread
		/// invokes the action and deadlocks ensue without DoEvents().
		/// In the latter case if waiting for the action to complete is undesirable, an
		/// optional <paramref name="context"/> can be passed to be used for asynchronous
		/// communication with the control's message queue.
		/// </summary>
		/// <param name="action">The action to exectute.</param>
		/// <param name="context">A synchronization context whose thread owns the control
		/// and its message queue. If <c>null</c>, the <c>SynchronizationContext.Current</c>
		/// is used instead. If this is also null in the non-blocking case, nothing is
		/// done.</param>
		public void UsePanel(Action<Panel> action, SynchronizationContext context = null)
		{
		}

		public bool IsPanelCreated()
		{
			return false;
		}

		public void UsePanelIfExists(Action<Panel> action)
		{
		}

		#endregion

		/// <summary>
		/// Joins the child to the report's command tree (as a hidden command of its root, at the
		/// page's tree level) and marks it linked.
		/// </summary>
		public void PopulateReportTree(RootCommand a_ReportRoot, int a_iTreeLevel, bool a_bRecursive)
		{
			if (a_ReportRoot != null && !a_ReportRoot.HiddenSubCommands.Contains(this))
				a_ReportRoot.AddHiddenSubCommand(this);
			IsLinked = true;
		}

		public void SetFocusToChild()
		{
		}

		/// <summary>
		/// A null ChildName shows as "&lt;Not yet determined&gt;". The n0 format groups digits with
		/// no decimals, so line 12345 prints as "12,345" under an en-US culture.
		/// </summary>
		public override string ToString()
		{
			return string.Format("ChildCommand - {0} - ln#:{1:n0}",
				this.ChildName ?? "<Not yet determined>",
				this.LineNumber);
		}

		private void SetFocusToChild(Panel panel)
		{
		}

		#endregion

		/// <summary>
		/// Called once for each XML attribute of the child tag while the template loads.
		/// </summary>
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
			return false;
		}

		internal override ThreadSafeList<Type> AllowedSubCommandTypes
		{
			get
			{
				return null;
			}
		}

		public override double Height
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		/// <summary>
		/// Useful ability to get/set the associated command in a property for any logic that may wish to retrieve this information.
		/// </summary>
		public override BaseCommand Command
		{
			get
			{
				return null;
			}
		}

		public override int LegacyCommandNumber
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public string ChildName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public bool Visible
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		public IChildCommand ChildCommandControlInstance
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public string ClassName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		private void DisposePanel()
		{
		}

		protected override void UnloadCommandHelper()
		{
		}

		internal override bool AddedToParentCommandPostHelper()
		{
			return false;
		}
	}
}
