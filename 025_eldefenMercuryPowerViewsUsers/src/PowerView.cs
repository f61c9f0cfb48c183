using System;

namespace eldefen.Mercury.PowerView
{
	/// <summary>
	/// A Mercury power view: its id, its menu entry and the page of the Mercury web site it shows
	/// (beside the MercuryDesktop service, whose address Mercury.Library's settings give its proxy).
	/// </summary>
	public class View
	{
		public const int VIEW_USERS = 1;

		readonly int m_nView;
		readonly string m_strName;

		public View( int nView, string strName )
		{
			m_nView = nView;
			m_strName = strName;
		}

		/// <summary>The menu path of the Users view.</summary>
		public string View_Users { get { return @"Views\" + m_strName; } }

		/// <summary>The web page of this view.</summary>
		public Uri Url
		{
			get
			{
				string strPage = m_nView == VIEW_USERS ? "powerviews/users.aspx" : "powerviews/view.aspx?id=" + m_nView;
				return new Uri( new Uri( global::Mercury.Library.WebServices._MercuryDesktopSvc_Mercury().Url ), strPage );
			}
		}
	}
}
