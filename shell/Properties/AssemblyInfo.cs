using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The company and the product name decide where the user settings are kept
// (LocalApplicationData\Jalvanor\<program>), which the project manager looks for on the first start.
[assembly: AssemblyTitle("Jalvanor.SRM3006.Shell")]
[assembly: AssemblyDescription("The shell of the field meter tools: it starts the services and loads the modules.")]
[assembly: AssemblyCompany("Jalvanor")]
[assembly: AssemblyProduct("Field meter tools")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("Jalvanor.SRM3006.Tests")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
