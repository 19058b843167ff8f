using System.Runtime.CompilerServices;

// The tests read the post-back state parser and the renderers' state directly.
[assembly: InternalsVisibleTo("WebNavigator.Tests")]
