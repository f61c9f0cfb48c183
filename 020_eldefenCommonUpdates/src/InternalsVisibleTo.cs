// The tests set the contract state behind the contract check (the contract stand-in always refuses).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("eldefen.Tests")]
