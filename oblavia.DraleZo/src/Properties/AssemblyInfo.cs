using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("oblavia.DraleZo")]
// frmUpdate compares this version with the one in the name of the published installer.
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("oblavia.Tests")]
