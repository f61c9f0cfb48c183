/*
 * Carries the details of a tab click: the tab's index, its name and the previously selected index,
 * which is -1 when the two-argument constructor is used.
 */
using System;

namespace eldefen.Common.Controls {
	public class TabClickEventArgs {
		private int mnPreviousIndex;
		private int mnIndex;
		private string m_strName;
		public int Index {
			get {
				return mnIndex;
			}
		}
		public int PreviousIndex {
			get {
				return mnPreviousIndex;
			}
		}
		public string Name {
			get {
				return m_strName;
			}
		}
		public TabClickEventArgs(int nIndex, string szName) {
			mnIndex=nIndex;
			m_strName=szName;
			mnPreviousIndex=-1;
		}
		public TabClickEventArgs(int nIndex, string szName, int PreviousIndex) {
			mnIndex=nIndex;
			m_strName=szName;
			mnPreviousIndex=PreviousIndex;
		}
	}
}
