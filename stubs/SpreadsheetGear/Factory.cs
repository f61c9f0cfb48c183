// Stand-in for SpreadsheetGear.Factory (SpreadsheetGear): makes new workbook sets and workbooks held in memory.
namespace SpreadsheetGear
{
	public static class Factory
	{
		public static IWorkbookSet GetWorkbookSet()
		{
			return new WorkbookSet();
		}

		/// <summary>A new workbook with one empty worksheet, in a workbook set of its own.</summary>
		public static IWorkbook GetWorkbook()
		{
			return GetWorkbookSet().Workbooks.Add();
		}
	}
}
