// The tests reach the part's internal controllers and the save task, and open a worksheet through
// SpreadsheetEngine.OpenWorksheet, which the report calls from inside the assembly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
