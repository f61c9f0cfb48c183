/*
 * Wizard page base that, on each activation, restores the parent wizard's Next caption and shows
 * and enables Back; WizardParent must be set before the page becomes active.
 */
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
	public class SetupWizardPage : AlaWizardPage
	{
		#region Local Members
		private frmSetupWizard m_frmParent;
		#endregion

		public override bool OnSetActive()
		{	if (!base.OnSetActive())
				return false;

			m_frmParent.btnNext.Text = m_frmParent.m_strNextText;
			m_frmParent.btnBack.Visible = true;
			m_frmParent.btnBack.Enabled = true;

			return true;
		}


		#region Properties
		public frmSetupWizard WizardParent
		{	get { return m_frmParent; }
			set { m_frmParent = value; }
		}
		#endregion
	}
}
