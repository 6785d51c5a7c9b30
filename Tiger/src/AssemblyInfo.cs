using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tiger.Tests")]
