using System.Runtime.CompilerServices;

// The tests reach the node tree and layout, which are internal.
[assembly: InternalsVisibleTo( "InfragisticsWin.Tests" )]
