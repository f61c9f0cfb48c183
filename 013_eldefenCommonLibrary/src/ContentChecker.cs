/*
 * Exposes a content check whose constructor stores none of its arguments, so ContentExists stays
 * false, Title always reads null and ignores assignment, and ShowContent does nothing.
 */
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Common.Library.WinTOTALSvc;


namespace eldefen.Common.Library
{
	public class ContentChecker
	{
		private string m_strCustomerNumber;

		private SettingsManager m_oSettingsManager;

		private string m_strURL;

		private string m_strTitle;

		private string m_strSubject;

		private bool m_bContentExists;

		private ContentInfo m_oContentInfo;

		public ContentChecker( SettingsManager oSettingsManager, INet oInet, SnapshotProduct product, bool bAlertOnly)
		{
		}

        public bool ContentExists
		{
			get
			{
				return m_bContentExists;
			}
		}

		public string Title
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public void ShowContent()
		{
		}
	}
}
