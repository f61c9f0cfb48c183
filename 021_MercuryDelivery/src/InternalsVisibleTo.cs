[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
