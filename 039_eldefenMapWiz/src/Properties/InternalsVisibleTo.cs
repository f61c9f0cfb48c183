// The wizard's annotate viewer (MapWizVEAnnotateViewer) is internal: the tests and the example host create it as the
// wizard's map step does.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Examples.Host")]
