// The grid's tests reach its internal members (renderer helpers, row paths).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("WebGrid.Tests")]
