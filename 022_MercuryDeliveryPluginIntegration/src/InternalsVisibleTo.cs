// The tests run the integration operations in process.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
