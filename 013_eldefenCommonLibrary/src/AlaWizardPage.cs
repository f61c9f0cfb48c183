using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace eldefen.Common.Library {
	/// <summary>
	/// Wizard page linked to its neighbours through NextWizardPage and PrevWizardPage; both links
	/// start null until the host sets them.
	/// </summary>
	public class AlaWizardPage : UserControl, IWizardPage {
		private Form m_frmParent = null;
		private IWizardPage m_ctlNextWizardPage = null;
		private IWizardPage m_ctlPrevWizardPage = null;

		/// <summary>
		/// Flags allow combining buttons, e.g. Back | Next = 0x0003; All = 0x000F.
		/// </summary>
		[Flags]
		public enum WizardButtonState
		{
			Back = 0x0001,
			Next = 0x0002,
			Cancel = 0x0004,
			Finish = 0x0008,
			All = Back | Next | Cancel | Finish,
			// Names AlaWizardForm.SetButtonState uses for the same states.
			BACK = Back,
			NEXT = Next,
			BACK_NEXT = Back | Next,
			CANCEL = Cancel,
			FINISH = Finish,
			ALL_ON = All,
			ALL_OFF = 0
		}

		/// <summary>
		/// The buttons this page wants; AlaWizardForm shows Finish in place of Next when a page
		/// it moves to reports FINISH.
		/// </summary>
		public WizardButtonState WizardState { get; set; }

		/// <summary>
		/// Does nothing here; only a derived page that overrides it reacts to button state.
		/// </summary>
		public virtual void SetButtonState(WizardButtonState nState) { }
		public virtual Form WizardParent { get { return m_frmParent; } set { m_frmParent = value; } }
		public IWizardPage NextWizardPage { get { return m_ctlNextWizardPage; } set { m_ctlNextWizardPage = value; } }
		public IWizardPage PrevWizardPage { get { return m_ctlPrevWizardPage; } set { m_ctlPrevWizardPage = value; } }
		public virtual bool CanMove { get { return m_ctlNextWizardPage != null; } }

		// -------------------------------------------------------------------------------------------
		//	virtual functions to override in derived classes
		// -------------------------------------------------------------------------------------------
		public virtual bool OnSetActive() {
			// Every hook returns false unless a derived page overrides it.
			return false;
		}

		public virtual bool OnKillActive() {
			return false;
		}

		public virtual bool OnWizardBack() {
			return false;
		}

		public virtual bool OnWizardNext() {
			return false;
		}

		public virtual bool OnWizardFinish() {
			return false;
		}

		public virtual bool OnWizardClose() {
			return false;
		}

		/// <summary>
		/// Called once by the wizard after all pages are loaded.
		/// </summary>
		public virtual void OnInit() {
		}

		private void InitializeComponent() {
        }
        
        #region Constructor and Destructor

        public AlaWizardPage() {
            InitializeComponent();
        }

        #endregion
    }

}
