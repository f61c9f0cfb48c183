// The suite's tests point the web service URL settings (Properties.Settings) at the stand-in server.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
