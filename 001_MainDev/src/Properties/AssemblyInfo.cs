using System.Runtime.CompilerServices;

// the framework's tests reach the pane's internal geometry (e.g. where the close button is)
[assembly: InternalsVisibleTo("ObroVik.Tests")]
