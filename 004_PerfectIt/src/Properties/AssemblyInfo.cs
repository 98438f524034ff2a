using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("IxvoTro.Tests")]
