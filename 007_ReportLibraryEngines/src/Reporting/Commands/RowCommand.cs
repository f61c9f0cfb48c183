using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
	/// <summary>
	///This class allows navigating the report to a specific YPosition by row
	///instead of by an exact YPosition.  Also, the row command specifies a default
	///height that the row should be if the row is empty.
	///
	///	This control applies to all types of data rows and however many columns are 
	///	specified for a current row
	///
	///	If you have a report that alters its fields to make multiple columns per row, 
	///	and a specific row is completely empty you can lose track of what row you are 
	///	currently on.  The row command works by removing focus from the last row and giving
	///	focus to the new row.  If the last row was empty OR the focus does not change from
	///	one row to the next, the row height will then be used to make sure padding is added.
	///
	///	If you need to do a complex report design where a specific column needs to be fully
	///	controlled by the design, but numerous other controls contained in the same row need
	///	to be flexible, then the row command will do nothing except to ensure location
	///	accuracy between XYGoto commands,
    ///
    /// THIS COMMAND SHOULD BE LOCATED BEFORE ALL OTHER COMMANDS
	/// </summary>
	public class RowCommand
		:
		BaseCommand
	{
		/// <summary>
		/// Y and Y2 are the top and bottom edges of the row, and Height is derived from them.
		/// </summary>
		double m_dY = 0;
		double m_dY2 = 0;

		internal double Y
		{
			get { return m_dY; }
			set { m_dY = value; }
		}

		internal double Y2
		{
			get { return m_dY2; }
			set { m_dY2 = value; }
		}

		/// <summary>
		/// Height is always Y2 minus Y, so setting it moves only Y2; with Y at 10 and Height set to
		/// 5, Y2 becomes 15.
		/// </summary>
		public double Height
		{
			get { return Y2 - Y; }
			// Set Y before Height, because changing Y afterwards shifts the row without moving Y2
			// and so changes the height.
			set { Y2 = Y + value; }
		}

		/// <summary>The row's top edge (its Y), as the table reads it.</summary>
		public double Top
		{
			get { return Y; }
			set { Y = value; }
		}

		public RowCommand()
		{
		}
	
		internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
		{
            // No attributes are consumed by this command, so every attribute is reported as
            // unhandled.
            return false;
		}
	}
}
