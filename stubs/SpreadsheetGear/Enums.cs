// Stand-in for the SpreadsheetGear option enums (SpreadsheetGear) that 046's spreadsheet engine takes in its signatures.
namespace SpreadsheetGear
{
	public enum InsertShiftDirection { Down, Right }

	public enum DeleteShiftDirection { Up, Left }

	public enum PasteType { All, Values, Formulas }

	public enum PasteOperation { None, Add, Subtract, Multiply, Divide }
}

namespace SpreadsheetGear.Printing
{
	public enum PrintWhat { Sheet, Selection, Workbook }
}
