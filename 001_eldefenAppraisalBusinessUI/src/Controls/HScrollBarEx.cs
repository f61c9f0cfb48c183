using System;
using System.Windows.Forms;

namespace eldefen.Appraisal.BusinessUI.Controls
{
	public class HScrollBarEx : HScrollBar
	{
		//--- scroll event 만들기 (track thumb drag & page up/down : play autoscroll)
		public event ScrollExHandler ScrollEx
		{
			add { m_ScrollEx += value; }
			remove { m_ScrollEx -= value; }
		}
		public delegate void ScrollExHandler(object sender, ScrollEventArgs e);
		ScrollExHandler m_ScrollEx;
		public void SetValue(int nNewValue, bool bRaiseScrollExEvent)
		{
			//--- raise event 일경우만 event 를 발생시키도록
			if(bRaiseScrollExEvent)
			{
				ScrollEventArgs si;
				if(m_ScrollEx!=null)
				{
					// Value is not set here; the handler gets current Value as old and nNewValue
					// as new.
					si = new ScrollEventArgs(ScrollEventType.ThumbTrack, this.Value, nNewValue);
					m_ScrollEx(this,si);
				}
			}
			else 					base.Value = nNewValue;
		}
		protected override void OnScroll(ScrollEventArgs se)
		{
			// EndScroll reaches no handler; only small steps and ThumbPosition reach base.OnScroll
			// and the Scroll event.
			if(se.Type == ScrollEventType.EndScroll)	return;
			if(m_ScrollEx != null)	m_ScrollEx(this, se);
			//--- track thumb scrolling
			if(se.Type == ScrollEventType.ThumbTrack)	return;
			//--- page scrolling => ScrollExHandler로 넘기고 return
			if(se.Type == ScrollEventType.LargeDecrement || se.Type == ScrollEventType.LargeIncrement)
			{
				return;
			}
			//--- first/last scrolling => ScrollExHandle로 넘기고 event 처리 않함
			if(se.Type == ScrollEventType.First || se.Type == ScrollEventType.Last)
			{
				return;
			}
			base.OnScroll(se);
		}
	}
}
