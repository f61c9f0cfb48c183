// The tests open a worksheet through SpreadsheetEngine.OpenWorksheet, which the report calls from inside the assembly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
