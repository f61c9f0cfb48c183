// The tests reach the part's internal controllers and the save task.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
