/*
 * Describes one scroll target for the renderer. The constructor fixes which kind of target it is.
 * The command, point, quick note and field-at-top flag are optional extras that callers set
 * afterwards, and nothing here checks which extras go with which Item.
 */
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Rendering
{
	public class ScrollRequest
	{
		public enum Item
		{
			Top,
			Form,
			Page,
			PreviousPage,
			NextPage,
			StartOfCurrentPage,
			EndOfCurrentPage,
			PageUp,
			PageDown,
			Field,
			ActiveField,
			Point,
			QuickNote,
			Addenda
		}

		private Item m_ScrollItem;
		private BaseCommand m_Command;
		private bool m_bPositionFieldAtTop;
		private System.Drawing.Point m_Point;
		private QuickNoteData m_QuickNote;

		/// <summary>
		/// The setter is private, so the kind given to the constructor can't be changed from
		/// outside afterwards.
		/// </summary>
		public Item ScrollItem
		{
			get { return m_ScrollItem; }
			private set { m_ScrollItem = value; }
		}

		public BaseCommand Command
		{
			get { return m_Command; }
			set { m_Command = value; }
		}

		public bool PositionFieldAtTop
		{
			get { return m_bPositionFieldAtTop; }
			set { m_bPositionFieldAtTop = value; }
		}

		public System.Drawing.Point Point
		{
			get { return m_Point; }
			set { m_Point = value; }
		}

		public QuickNoteData QuickNote
		{
			get { return m_QuickNote; }
			set { m_QuickNote = value; }
		}

		public ScrollRequest(Item item)
		{
			this.ScrollItem = item;
		}
	}
}
