// The tests drive the viewer through its own (internal) classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
