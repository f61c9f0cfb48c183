// The tests reach the chat windows, colleague lists and managers the plug-in shows.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
